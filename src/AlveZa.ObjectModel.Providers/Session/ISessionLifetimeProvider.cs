/*
 * Defines how an NHibernate session is obtained for a given session factory and domain model type.
 */
using System;
using NHibernate;
namespace AlveZa.ObjectModel.Providers.Session {
  public interface ISessionLifetimeProvider {
    ISession GetSession(ISessionFactory sessionFactory, Type domainModelType);
  }
}
