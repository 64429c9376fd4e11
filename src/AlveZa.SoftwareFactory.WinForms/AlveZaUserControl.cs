/*
 * User control base class that binds itself to a presenter when constructed and exposes the
 * UserControl's own Load event as IView.Load.
 */
using System;
using AlveZa.SoftwareFactory.Common;

namespace AlveZa.SoftwareFactory.WinForms
{
	public class AlveZaUserControl : System.Windows.Forms.UserControl, IView
	{
		protected AlveZaUserControl()
		{
			PresenterBinder.Bind(this);
		}

		#region IView Members
		
		/// <summary>
		/// Subscribing through IView adds the handler to UserControl.Load, so it runs when the
		/// control loads, not during construction.
		/// </summary>
		event EventHandler IView.Load
		{
			add{ base.Load += value; } 
			remove{ base.Load -= value;}
		}

		#endregion
	}
}
