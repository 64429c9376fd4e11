/*
 * Checks the Web Forms view bases. A handler, a module, a site map or a page marked with
 * PresenterBinding must create its CountingPresenter and raise its Load to it exactly once. The
 * presenter registers itself on the view and counts each Load. A page's view state is the page's
 * own. Views that are not controls refuse view state and postback.
 */
using System;
using System.IO;
using System.Web;
using AlveZa.SoftwareFactory.Common;
using AlveZa.SoftwareFactory.WebForms;
using Xunit;

namespace AlveZa.Tests
{
    public class WebFormsTests
    {
        public interface ICountingView : IView
        {
            WebFormsPresenter<ICountingView> Presenter { get; set; }
            int Loads { get; set; }
        }

        public class CountingPresenter : WebFormsPresenter<ICountingView>
        {
            public CountingPresenter(ICountingView view) : base(view)
            {
                // The presenter stores itself on the view, so tests can reach the presenter that
                // the binding created.
                view.Presenter = this;
                // Each Load the view raises adds one, so a count of 1 means one presenter was
                // wired and the load fired once.
                view.Load += (sender, e) => View.Loads++;
            }
        }

        [PresenterBinding(typeof(CountingPresenter))]
        public class CountingHandler : AlveZaHttpHandler, ICountingView
        {
            public WebFormsPresenter<ICountingView> Presenter { get; set; }
            public int Loads { get; set; }
        }

        [PresenterBinding(typeof(CountingPresenter))]
        public class CountingModule : AlveZaHttpModule, ICountingView
        {
            public WebFormsPresenter<ICountingView> Presenter { get; set; }
            public int Loads { get; set; }
        }

        public class UnboundModule : AlveZaHttpModule
        {
        }

        [PresenterBinding(typeof(CountingPresenter))]
        public class CountingSiteMap : AlveZaSiteMap, ICountingView
        {
            public WebFormsPresenter<ICountingView> Presenter { get; set; }
            public int Loads { get; set; }

            /// <summary>
            /// Public entry to the protected OnLoad, so the test can raise the site map's load.
            /// </summary>
            public void BuildNodes()
            {
                OnLoad();
            }

            /// <summary>
            /// These overrides return no nodes, because the test only needs the load.
            /// </summary>
            public override SiteMapNode FindSiteMapNode(string rawUrl) { return null; }
            public override SiteMapNodeCollection GetChildNodes(SiteMapNode node) { return new SiteMapNodeCollection(); }
            public override SiteMapNode GetParentNode(SiteMapNode node) { return null; }
            protected override SiteMapNode GetRootNodeCore() { return null; }
        }

        [PresenterBinding(typeof(CountingPresenter))]
        public class CountingPage : AlveZaPage, ICountingView
        {
            public WebFormsPresenter<ICountingView> Presenter { get; set; }
            public int Loads { get; set; }

            /// <summary>
            /// Public entry to the protected Page.OnLoad, which raises the page's Load event.
            /// </summary>
            public void RaiseLoad()
            {
                OnLoad(EventArgs.Empty);
            }
        }

        [Fact]
        public void HandlersAndModulesRaiseLoadToTheirPresenters()
        {
            TestDomain.Run(() =>
            {
                var handler = new CountingHandler();
                // Processing a single request must raise Load exactly once.
                handler.ProcessRequest(new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null)));
                Assert.Equal(1, handler.Loads);

                var module = new CountingModule();
                var application = new HttpApplication();
                // Init must both raise Load and record the application, which is exposed as
                // ApplicationInstance.
                module.Init(application);
                Assert.Equal(1, module.Loads);
                Assert.Same(application, module.ApplicationInstance);
                // A module without a PresenterBinding must still initialise without throwing.
                new UnboundModule().Init(application);

                var siteMap = new CountingSiteMap();
                // Initialize takes a provider name and an empty attribute collection.
                siteMap.Initialize("counting", new System.Collections.Specialized.NameValueCollection());
                siteMap.BuildNodes();
                Assert.Equal(1, siteMap.Loads);
            });
        }

        [Fact]
        public void PageViewLoadIsThePagesOwnLoad()
        {
            TestDomain.Run(() =>
            {
                var page = new CountingPage();
                page.RaiseLoad();

                Assert.Equal(1, page.Loads);
                // The presenter must read the same StateBag as the page.
                Assert.Same(page.ViewState, page.Presenter.ViewState);
            });
        }

        [Fact]
        public void ControlStateIsNotSupportedForViewsThatAreNoControls()
        {
            TestDomain.Run(() =>
            {
                // Constructing the handler is enough to bind its presenter, so Presenter is
                // already set without any request.
                var handler = new CountingHandler();

                // The handler is not a control, so both properties must throw
                // NotSupportedException rather than return a value.
                Assert.Throws<NotSupportedException>(() => handler.Presenter.ViewState);
                Assert.Throws<NotSupportedException>(() => handler.Presenter.IsPostback);
            });
        }
    }
}
