using AlveZa.SoftwareFactory.Common;
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Caching;

namespace AlveZa.SoftwareFactory.WebForms
{
    /// <summary>
    /// Presenter base giving access to the current request's ASP.NET objects.
    /// </summary>
    public abstract class WebFormsPresenter<TView> : Presenter<TView> where TView : class, IView
    {
        #region Properties

        /// <summary>
        /// Gets the request object for the current request, as an HttpRequest object
        /// </summary>
        public HttpRequest Request
        {
           get { return Context.Request; }
        }

        /// <summary>
        /// Gets the response object for the current response, as an HttpResponse object
        /// </summary>
        public HttpResponse Response
        {
            get { return Context.Response; }
        }

        /// <summary>
        /// Gets the context object for the current Web request, this context object is accessible anywhere within ASP.NET.
        /// </summary>
        public HttpContext Context
        {
            // Every accessor here reads HttpContext.Current, so calls outside a request thread get
            // null and the others throw.
            get { return HttpContext.Current; }
        }

        /// <summary>
        /// Gets the session object for the current Web request, as an HttpSessionState object
        /// </summary>
        public HttpSessionState Session
        {
            // Null when session state is disabled for the handler.
            get { return Context.Session; }
        }

        /// <summary>
        /// Gets the cache object for the current Web request, as a Cache object
        /// </summary>
        public Cache Cache
        {
            get { return Context.Cache; }
        }

        /// <summary>
        /// Determines if it's postback
        /// </summary>
        public bool IsPostback
        {
            get
            {
                // Only control-based views have a page; modules, handlers, site maps and web
                // services throw here.
                System.Web.UI.Control control = this.View as System.Web.UI.Control;
                if (control == null)
                    throw new NotSupportedException("This view is not web control");
                // A control not yet added to a page has a null Page and throws here.
                return control.Page.IsPostBack;
            }
        }

        /// <summary>
        /// Gets the ViewState StateBag
        /// </summary>
        public System.Web.UI.StateBag ViewState
        {
            get
            {
                // Only pages, master pages, user controls and custom controls implement
                // IViewStateControl.
                IViewStateControl control = this.View as IViewStateControl;
                if (control == null)
                    throw new NotSupportedException("This view cannot supports ViewState");
                return control.ViewState;
            }
        }
        #endregion

        #region Constructor

        protected WebFormsPresenter(TView view)
            : base(view)
        { }
        #endregion
    }
}
