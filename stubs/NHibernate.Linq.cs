// Stand-in for NHibernate.Linq 1.0, the LINQ provider of the NHibernate 2.1 days, which no
// registry serves. It holds only what the project calls, ISession.Linq<T>(), and hands the query
// on to NHibernate's own LINQ provider, session.Query<T>().
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace NHibernate.Linq
{
    public interface INHibernateQueryable<T> : IQueryable<T>
    {
    }

    public static class SessionLinqExtensions
    {
        public static INHibernateQueryable<T> Linq<T>(this ISession session)
        {
            return new NHibernateQueryable<T>(session.Query<T>());
        }

        private class NHibernateQueryable<T> : INHibernateQueryable<T>
        {
            private readonly IQueryable<T> _query;

            public NHibernateQueryable(IQueryable<T> query)
            {
                _query = query;
            }

            public System.Type ElementType
            {
                get { return _query.ElementType; }
            }

            public Expression Expression
            {
                get { return _query.Expression; }
            }

            public IQueryProvider Provider
            {
                get { return _query.Provider; }
            }

            public IEnumerator<T> GetEnumerator()
            {
                return _query.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
