/*
 * Web service base that hands itself to PresenterBinder.Bind when constructed; nothing here raises
 * Load, so a derived service calls OnLoad to fire it.
 */
using System;
using System.Web;
using System.Web.Services;
using AlveZa.SoftwareFactory.Common;

namespace AlveZa.SoftwareFactory.WebForms
{
    public class AlveZaWebService : WebService, IView
    {
        protected AlveZaWebService()
            : base()
        {
            PresenterBinder.Bind(this);
        }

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
        protected void OnLoad()
        {
            // With no handler attached the call is skipped instead of invoking a null delegate.
            if (_load != null)
                _load(this, EventArgs.Empty);
        }
        #endregion
    }
}
