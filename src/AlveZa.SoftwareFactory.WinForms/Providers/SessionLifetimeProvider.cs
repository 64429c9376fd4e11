using System;
using System.Runtime.Remoting.Messaging;
using System.Collections.Generic;
using AlveZa.ObjectModel.Providers.Session;

namespace AlveZa.SoftwareFactory.WinForms.Providers
{
	public class SessionLifetimeProvider :ISessionLifetimeProvider
	{
		#region Constructors

		/// <summary>
		/// Empty constructor.
		/// </summary>
		private SessionLifetimeProvider()
		{
		}

		#endregion

		#region ISessionLifetimeProvider Members

		/// <summary>
		/// Returns one session per domain model type within the current call context, opening one
		/// only on first request for that type.
		/// </summary>
		public NHibernate.ISession GetSession(
			NHibernate.ISessionFactory sessionFactory,
			Type domainModelType)
		{
			NHibernate.ISession session;
			
			string sessionKey = "nhs_SessionsKey";

			// Check whether the call context contains the session dictionary.
			if (CallContext.GetData(sessionKey) == null)
			{
				// Created lazily so every later call in this context shares the same dictionary.
				CallContext.SetData(
					sessionKey, 
					new Dictionary<Type, NHibernate.ISession>());
			}

			Dictionary<Type, NHibernate.ISession> sessions = (Dictionary<Type, NHibernate.ISession>) 
				CallContext.GetData(sessionKey);

			// Check if there is already a session for this model.
			if (sessions.ContainsKey(domainModelType))
			{
				session = sessions[domainModelType];
			}
			else
			{
				// The new session is cached, so later calls for this type return it instead of
				// opening another.
				session = sessionFactory.OpenSession();
				sessions.Add(domainModelType, session);
			}

			// Return the session.
			return session;
		}
		#endregion
	}
}
