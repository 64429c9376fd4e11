/*
 * Base control that binds itself to a presenter when constructed, then raises its own Load event.
 */
using System;
using AlveZa.SoftwareFactory.Common;

namespace AlveZa.SoftwareFactory.WinForms
{
	public class AlveZaControl : System.Windows.Forms.Control, IView
	{
		protected AlveZaControl()
		{
			PresenterBinder.Bind(this);

			// Load is raised before any derived constructor body runs, so only handlers subscribed
			// during the Bind call can receive it.
			if (Load != null) Load(this, System.EventArgs.Empty);
		}

		public event EventHandler Load;
	}
}
