/*
 * Global application base: at start it logs, keeps an exception handler in application state and
 * registers scheduled tasks. Unhandled errors go to that handler when one is present. At each
 * request end it rolls back or flushes, then closes, the NHibernate sessions held in
 * HttpContext.Items under a per-context key.
 */
using AlveZa.Instrumentation.Logging;
using AlveZa.ObjectModel.Configuration;
using AlveZa.ObjectModel.Providers.ExceptionHandling;
using AlveZa.SoftwareFactory.Common;
using AlveZa.SoftwareFactory.Metadata;
using AlveZa.SoftwareFactory.TaskScheduling;
using NHibernate;
using System;
using System.Web;

namespace AlveZa.SoftwareFactory.WebForms
{
	public abstract class AlveZaHttpApplication : System.Web.HttpApplication
	{
		/// <summary>
		/// The handler lives in Application state under this key, so all HttpApplication instances
		/// share it.
		/// </summary>
		private const string ExceptionHandlerName = "ExceptionHandler";
		private readonly TaskScheduler _taskScheduler = new TaskScheduler();

		protected IExceptionHandlerProvider ExceptionHandler
		{
			get
			{
				return (IExceptionHandlerProvider)Application[ExceptionHandlerName];
			}
			set
			{
				Application[ExceptionHandlerName] = value;
			}
		}

		public string PhysicalPath
		{
			get
			{
				return Server.MapPath("~/");
			}
		}

		protected virtual void Application_Start(object sender, EventArgs e)
		{
			Logger.Info(Constants.Logging.ApplicationStartedMessage);

			//Creates exception handler
			ExceptionHandler = ExceptionHandlingProviderLoader.Load();

			//Register application tasks that will be executed on specific time intervals
			_taskScheduler.RegisterTasks();
		}

		protected void Application_Error(object sender, EventArgs e)
		{
			//get last error and handle it
			Exception lastError = Server.GetLastError();
			// Null when Application_Start stored no handler or the loader returned none; the error
			// is then not passed on here.
			if (ExceptionHandler != null)
			{
				var exceptionData = new ExceptionData(lastError, "Warning! Exception occured at Application level");
				ExceptionHandler.Handle(exceptionData);
			}
		}

		protected virtual void Application_End(object sender, EventArgs e)
		{
			Logger.Info(Constants.Logging.ApplicationEndMessage);
		}

		protected virtual void Application_EndRequest(object sender, EventArgs e)
		{
			CloseNHibernateSessions();
		}

		private static void CloseNHibernateSessions()
		{
			//creates the key used to store the session
			string sessionKey = "nhs_" + HttpContext.Current.GetHashCode().ToString("x");

			if (HttpContext.Current.Items.Contains(sessionKey))
			{
				var sessions = (System.Collections.Generic.Dictionary<Type, ISession>)HttpContext.Current.Items[sessionKey];
				System.Runtime.ExceptionServices.ExceptionDispatchInfo failure = null;
				foreach (var type in sessions.Keys)
				{
					ISession session = sessions[type];
					if (session == null) continue;
					try
					{
						// An active transaction is rolled back, never committed, so its
						// uncommitted work is discarded; without one, pending changes are flushed.
						if (session.Transaction != null && session.Transaction.IsActive)
							session.Transaction.Rollback();
						else
							session.Flush();
					}
					catch (Exception exception)
					{
						// Only the first failure is kept and later ones are dropped; Capture
						// preserves its stack trace for Throw.
						failure = failure ?? System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception);
					}
					// Every stored session is closed, whichever branch ran above and even if it failed;
					// the first failure is raised once all are closed.
					session.Close();
				}
				if (failure != null)
					failure.Throw();
			}
		}
	}
}
