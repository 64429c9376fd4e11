/*
 * Tests the two session lifetime providers against the NoteModel session factory. The configured
 * WinForms provider gives one session per model type within a thread. The WebForms provider gives
 * one session per model type within a request, and the application's EndRequest closes those
 * sessions. The web test follows two requests: one that ends normally and one whose flush fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using AlveZa.ObjectModel.Contracts;
using AlveZa.ObjectModel.DataAccess;
using AlveZa.ObjectModel.Integration;
using AlveZa.ObjectModel.Providers.Session;
using AlveZa.SoftwareFactory.WebForms;
using AlveZa.Tests.Domain;
using NHibernate;
using Xunit;

namespace AlveZa.Tests
{
    public class SessionLifetimeTests
    {
        /// <summary>
        /// Exposes the protected Application_EndRequest, so the test can end a request without a
        /// running web server.
        /// </summary>
        public class RequestApplication : AlveZaHttpApplication
        {
            public void EndRequest()
            {
                Application_EndRequest(this, EventArgs.Empty);
            }
        }

        private static NoteModel Model
        {
            get { return ServiceController.Instance.GetDomainModel<NoteModel>(); }
        }

        /// <summary>
        /// Uses the factory behind the model's own session, so provider sessions write to the same
        /// database that the repository later reads.
        /// </summary>
        private static ISessionFactory Factory
        {
            get { return ((ISessionContainer)Model).Session.SessionFactory; }
        }

        private static HttpContext NewRequest()
        {
            // A bare context with an empty file name and query. Assigning a new one to
            // HttpContext.Current is what gives the provider a new request.
            return new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
        }

        [Fact]
        public void ConfiguredWinFormsProviderGivesOneSessionPerModelTypeWithinACallContext()
        {
            ISessionLifetimeProvider provider = SessionLifetimeProviderLoader.SessionLifetimeProvider;
            ISessionFactory factory = Factory;

            // The fully qualified name keeps the WinForms provider apart from the WebForms type of
            // the same name.
            Assert.IsType<SoftwareFactory.WinForms.Providers.SessionLifetimeProvider>(provider);
            ISession session = provider.GetSession(factory, typeof(NoteModel));
            Assert.Same(session, provider.GetSession(factory, typeof(NoteModel)));
            // Sessions are keyed by model type. UnconfiguredModel's type serves only as a key
            // here, and no model is constructed.
            Assert.NotSame(session, provider.GetSession(factory, typeof(UnconfiguredModel)));

            ISession otherThreads = null;
            var thread = new Thread(() => otherThreads = provider.GetSession(factory, typeof(NoteModel)));
            thread.Start();
            thread.Join();
            // The other thread got a session of its own, so sessions are not shared across
            // threads.
            Assert.NotSame(session, otherThreads);
        }

        [Fact]
        public void WebFormsProviderGivesOneSessionPerModelTypePerRequestThatTheApplicationCloses()
        {
            TestDomain.Run(() =>
            {
                // The true argument lets Activator use a constructor that is not public.
                var provider = (ISessionLifetimeProvider)Activator.CreateInstance(typeof(SoftwareFactory.WebForms.Providers.SessionLifetimeProvider), true);
                ISessionFactory factory = Factory;
                string title = "request " + Guid.NewGuid();
                HttpContext.Current = NewRequest();
                ISession uncommitted = provider.GetSession(factory, typeof(NoteModel));
                ISession unflushed = provider.GetSession(factory, typeof(UnconfiguredModel));
                Assert.Same(uncommitted, provider.GetSession(factory, typeof(NoteModel)));
                Assert.NotSame(uncommitted, unflushed);

                // Two states are set up for EndRequest: a flushed insert inside an open
                // transaction, and a pending insert with neither a transaction nor a flush.
                uncommitted.BeginTransaction();
                uncommitted.Save(new Note { Title = title, Text = "rolled back" });
                uncommitted.Flush();
                unflushed.Save(new Note { Title = title, Text = "flushed" });

                new RequestApplication().EndRequest();

                Assert.False(uncommitted.IsOpen);
                Assert.False(unflushed.IsOpen);
                // Only the save without a transaction survives. EndRequest drops the open
                // transaction's flushed insert and flushes the other session's pending one.
                Assert.Equal(new[] { "flushed" }, Model.GetRepository<Note>().Collection.Where(n => n.Title == title).Select(n => n.Text).ToList());

                HttpContext.Current = NewRequest();
                ISession failing = provider.GetSession(factory, typeof(NoteModel));
                ISession remaining = provider.GetSession(factory, typeof(UnconfiguredModel));
                // A new HttpContext means a new request, so the same model type gets a new
                // session.
                Assert.NotSame(uncommitted, failing);
                var altered = new Note { Title = title, Text = "altered" };
                failing.Save(altered);
                // Changing the Id of an entity that the session already tracks makes NHibernate
                // reject the flush, so ending this request has to throw.
                altered.Id++;

                Assert.ThrowsAny<HibernateException>(() => new RequestApplication().EndRequest());
                Assert.False(failing.IsOpen);
                // Both sessions still end up closed, including the one whose flush did not fail.
                Assert.False(remaining.IsOpen);
            });
        }
    }
}
