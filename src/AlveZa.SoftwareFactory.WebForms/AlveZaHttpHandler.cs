using AlveZa.SoftwareFactory.Common;
using AlveZa.SoftwareFactory.Metadata;
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Configuration;
using System.Web.Caching;
using System.Web.Security;

namespace AlveZa.SoftwareFactory.WebForms
{
	/// <summary>
	/// HttpHandler is IHttpHandler implementator that works in MVP
	/// Handles ProcessRequest, and provide IView implementation for MVPificated HttpHandler
	/// Use AlveZaHttpHandler as the base class of your HttpHandler implementation
	/// </summary>
	public abstract class AlveZaHttpHandler : IHttpHandler, IView
	{
		/// <summary>
		/// The presenter binds at construction, before ProcessRequest raises Load.
		/// </summary>
		protected AlveZaHttpHandler()
			: base()
		{
			PresenterBinder.Bind(this);
		}

		public string CurrentUserName
		{
			get
			{
				// Throws when no user is attached to the current request.
				return HttpContext.Current.User.Identity.Name;
			}
		}

		/// <summary>
		/// Returns null when the membership provider has no user with the current name.
		/// </summary>
		public object CurrentUserId
		{
			get
			{
                MembershipUser currentUser = Membership.GetUser(CurrentUserName);
                if (currentUser != null)
                {
                    return currentUser.ProviderUserKey;
                }
                else
                    return null;
			}
		}

        #region IHttpHandler implementation

        /// <summary>
        /// Each request raises Load exactly once; it is skipped when nothing is subscribed.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            //here is the place we put code that handles pseudo-page-cycle of MVP
            //even "Load".
            if (_load != null)
                _load(this, EventArgs.Empty);
        }

		/// <summary>
		/// Flags the ASP.NET factory to reuse instances
		/// of the managed class. It's false by default.
		/// </summary>
		public virtual bool IsReusable
		{
			// Instances are not reused, so presenter state bound in the constructor stays per
			// request.
			get
			{
				return false;
			}
		}
		#endregion

		#region IView implementation

		private EventHandler _load;
		public event EventHandler Load
		{
			add { _load += value; }
			remove { _load -= value; }
		}

		/// <summary>
		/// This method makes Load event lazy loaded. call it whenever you want 
		/// </summary>
		protected virtual void OnLoad()
		{
			// Can be raised again after ProcessRequest, which triggers the same subscribers
			// another time.
			if (_load != null)
				_load(this, EventArgs.Empty);
		}
		#endregion
	}
}
