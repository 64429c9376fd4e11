/*
 * Master page base that hands itself to PresenterBinder.Bind on construction and exposes its Load
 * event and ViewState through IView and IViewStateControl.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AlveZa.SoftwareFactory.Common;

namespace AlveZa.SoftwareFactory.WebForms
{
	public abstract class AlveZaMasterPage : MasterPage, IView, IViewStateControl
	{
		protected AlveZaMasterPage()
			: base()
		{
			PresenterBinder.Bind(this);
		}

        #region IView implementation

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
		/// Public, so presenters can reach the otherwise protected ViewState.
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
