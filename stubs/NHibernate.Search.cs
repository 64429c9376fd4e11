// Stand-in for NHibernate.Search, which no registry serves for NHibernate 5. It holds only what
// the project calls. A query is searched for real through the session it is given: every
// whitespace-separated word must occur, ignoring case, in at least one of the entity's mapped
// string properties, matched by the database through an NHibernate criteria query. As in the
// package, a full-text session wraps the session it is given and disposing it disposes that session.
using System;
using System.Collections.Generic;
using NHibernate.Criterion;

namespace NHibernate.Search
{
    public static class Search
    {
        public static IFullTextSession CreateFullTextSession(ISession session)
        {
            return new FullTextSession(session);
        }
    }

    public interface IFullTextSession : IDisposable
    {
        ITransaction BeginTransaction();

        IFullTextQuery CreateFullTextQuery<T>(string query);
    }

    public interface IFullTextQuery
    {
        IList<T> List<T>();
    }

    internal class FullTextSession : IFullTextSession
    {
        private readonly ISession _session;

        public FullTextSession(ISession session)
        {
            _session = session;
        }

        public ITransaction BeginTransaction()
        {
            return _session.BeginTransaction();
        }

        public IFullTextQuery CreateFullTextQuery<T>(string query)
        {
            ICriteria criteria = _session.CreateCriteria(typeof(T));
            Metadata.IClassMetadata metadata = _session.SessionFactory.GetClassMetadata(typeof(T));

            foreach (string word in query.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                Disjunction inAnyProperty = Restrictions.Disjunction();
                for (int i = 0; i < metadata.PropertyNames.Length; i++)
                {
                    if (metadata.PropertyTypes[i].ReturnedClass == typeof(string))
                    {
                        inAnyProperty.Add(Restrictions.InsensitiveLike(metadata.PropertyNames[i], word, MatchMode.Anywhere));
                    }
                }
                criteria.Add(inAnyProperty);
            }

            return new FullTextQuery(criteria);
        }

        public void Dispose()
        {
            _session.Dispose();
        }
    }

    internal class FullTextQuery : IFullTextQuery
    {
        private readonly ICriteria _criteria;

        public FullTextQuery(ICriteria criteria)
        {
            _criteria = criteria;
        }

        public IList<T> List<T>()
        {
            return _criteria.List<T>();
        }
    }
}
