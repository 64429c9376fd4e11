/*
 * Module base that hands itself to PresenterBinder.Bind on construction, then in Init keeps the
 * HttpApplication and raises its own Load event.
 */
using AlveZa.SoftwareFactory.Common;
using AlveZa.SoftwareFactory.Metadata;
using System;
using System.Web;

namespace AlveZa.SoftwareFactory.WebForms
{
	public abstract class AlveZaHttpModule : IHttpModule, IView
	{
		public HttpApplication ApplicationInstance { get; private set; }

		protected AlveZaHttpModule()
			: base()
		{
			PresenterBinder.Bind(this);
		}

		public void Init(HttpApplication context)
		{
			// Set before Load fires so that Load handlers can already read ApplicationInstance.
			this.ApplicationInstance = context;
			// Raised only when a presenter subscribed to Load during binding.
			if (_load != null)
				_load(this, EventArgs.Empty);
		}

		public void Dispose()
		{ }

		private EventHandler _load;
		public event EventHandler Load
		{
			add { _load += value; }
			remove { _load -= value; }
		}

	}
}
