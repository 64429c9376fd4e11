/*
 * Web control base that hands itself to PresenterBinder.Bind when constructed and exposes its Load
 * event and ViewState through IView and IViewStateControl.
 */
using AlveZa.SoftwareFactory.Common;
using AlveZa.SoftwareFactory.Metadata;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AlveZa.SoftwareFactory.WebForms
{
	public class AlveZaControl : Control, IView, IViewStateControl
	{
		protected AlveZaControl()
			: base()
		{
			PresenterBinder.Bind(this);
		}

        #region IView implementation

        /// <summary>
        /// Handlers attached through IView run on the control's normal Load.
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
