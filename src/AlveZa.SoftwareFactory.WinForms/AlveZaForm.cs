/*
 * Form base class that binds itself to a presenter when constructed and exposes the Form's own
 * Load event as IView.Load.
 */
using System;
using AlveZa.SoftwareFactory.Common;

namespace AlveZa.SoftwareFactory.WinForms
{
	public class AlveZaForm : System.Windows.Forms.Form, IView
	{
		protected AlveZaForm()
		{
			PresenterBinder.Bind(this);
		}

		#region IView Members

		/// <summary>
		/// Subscribing through IView adds the handler to Form.Load, so it runs when the form loads,
		/// not during construction.
		/// </summary>
		event EventHandler IView.Load
		{
			add{ base.Load += value; } 
			remove{ base.Load -= value;}
		}

		#endregion
	}
}
