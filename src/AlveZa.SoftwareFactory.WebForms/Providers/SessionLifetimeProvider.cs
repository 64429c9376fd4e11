using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using AlveZa.ObjectModel.Providers.Session;
using NHibernate;

namespace AlveZa.SoftwareFactory.WebForms.Providers
{
	/// <summary>
	/// Provides session lifetime per page request
	/// </summary>
	public class SessionLifetimeProvider : ISessionLifetimeProvider
	{
		/// <summary>
		/// Private, so instances can only be created through reflection.
		/// </summary>
		private SessionLifetimeProvider()
		{}

        /// <summary>
        /// Returns one session per domain model type for the current request; the same type always
        /// gets the same session.
        /// </summary>
        public ISession GetSession(ISessionFactory sessionFactory, Type domainModelType)
        {
            ISession session;

            //creates the key used to store the session
            string sessionKey = "nhs_" + HttpContext.Current.GetHashCode().ToString("x");

            // The dictionary is created lazily on the first session request within an HTTP
            // request.
            if (!HttpContext.Current.Items.Contains(sessionKey))
            {
                //create a new hastable
                HttpContext.Current.Items.Add(sessionKey,
                    new System.Collections.Generic.Dictionary<Type, ISession>());
            }

            //gets the hashtable
            var sessions = (System.Collections.Generic.Dictionary<Type, ISession>)HttpContext.Current.Items[sessionKey];
            //checks if this session is already created
            if (sessions.ContainsKey(domainModelType))
            {
                //gets the session from the hashtable
                session = sessions[domainModelType];
            }
            else
            {
                //opens a new session
                session = sessionFactory.OpenSession();
                //and stores it in the hashtable
                sessions.Add(domainModelType, session);
            }
            // The session is opened without a transaction; closing it is left to
            // Application_EndRequest.
            return session;
        }
	}
}
