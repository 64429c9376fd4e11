using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AlveZa.SoftwareFactory.Common;

namespace AlveZa.SoftwareFactory.WebForms
{
    /// <summary>
    /// Base abstract class for all user controls represented in Model View Presenter pattern
    /// Inherit from this class and implement any corresponding IView (that your user control imlements as well)
    /// </summary>
    public abstract class AlveZaUserControl : UserControl, IView, IViewStateControl
	{
		/// <summary>
		/// Base user control acting as an MVP view, bound to its presenter on construction.
		/// </summary>
		protected AlveZaUserControl()
			: base()
		{
			PresenterBinder.Bind(this);
		}

		/// <summary>
		/// Gives presenters the control's ViewState through IViewStateControl.
		/// </summary>
		public StateBag ViewState
		{
			get
			{
				return base.ViewState;
			}
		}

        #region IView implementation

        /// <summary>
        /// Forwards to the user control's Load, which the page lifecycle raises.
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
		#endregion
	}
}
