using System;
using System.Web;
using System.Web.UI;
using AlveZa.SoftwareFactory.Common;

namespace AlveZa.SoftwareFactory.WebForms
{
    /// <summary>
    /// Site map provider acting as an MVP view; binding waits until Initialize, once configuration
    /// attributes are applied.
    /// </summary>
    public abstract class AlveZaSiteMap: SiteMapProvider, IView
    {
        public override void Initialize(string name, System.Collections.Specialized.NameValueCollection attributes)
        {
            base.Initialize(name, attributes);
            PresenterBinder.Bind(this);
        }

		#region IView implementation

        /// <summary>
        /// Nothing in this class raises Load; a derived provider calls OnLoad where it builds its nodes.
        /// </summary>
        private EventHandler _load;
        public event EventHandler Load
        {
            add { _load += value; }
            remove { _load -= value; }
        }

        protected void OnLoad()
        {
            // Does nothing when no presenter subscribed during binding.
            if (_load != null)
                _load(this, EventArgs.Empty);
        }

        #endregion
    }
}
