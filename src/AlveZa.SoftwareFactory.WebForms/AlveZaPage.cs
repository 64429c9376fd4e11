using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AlveZa.SoftwareFactory.Common;
using AlveZa.SoftwareFactory.Common.Providers;

namespace AlveZa.SoftwareFactory.WebForms
{
    /// <summary>
    /// Base abstract class for all pages represented in Model View Presenter pattern
    /// Inherit from this class and implement any corresponding IView (that your page imlements as well)
    /// </summary>
    public abstract class AlveZaPage : Page, IView, IViewStateControl
    {
        /// <summary>
        /// Base page acting as an MVP view; the presenter is bound before the page lifecycle
        /// starts.
        /// </summary>
        protected AlveZaPage()
            : base()
        {
            PresenterBinder.Bind(this);
        }

        /// <summary>
        /// Reads the handler that the application stores at startup; the cast fails unless it is a
        /// SimpleExceptionHandlerProvider.
        /// </summary>
        protected SimpleExceptionHandlerProvider ExceptionHandler
        {
            get
            {
                return (SimpleExceptionHandlerProvider)Application["ExceptionHandler"];
            }
        }

        protected void Page_Error(object sender, EventArgs e)
        {
            // Get last error from the server
            Exception exc = Server.GetLastError();

            // Throws NullReferenceException if application startup left no handler in application
            // state.
            ExceptionHandler.Handle(new ObjectModel.Providers.ExceptionHandling.ExceptionData(exc, "Unexpected exception"));
        }
		
        #region IView implementation

        /// <summary>
        /// Forwards to Page.Load so presenter load logic runs in page order.
        /// </summary>
        event EventHandler IView.Load
		{
			add
			{
                base.Load += value;
			}
			remove
			{
                base.Load -= value;
			}
		}

		/// <summary>
		/// Public wrapper over the protected ViewState, used by presenters.
		/// </summary>
		public StateBag ViewState
		{
			get
			{
				return base.ViewState;
			}
		}
		#endregion
	}
}
