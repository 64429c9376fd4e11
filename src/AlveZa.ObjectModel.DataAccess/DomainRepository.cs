using System.Collections.Generic;
using System.Linq;
using AlveZa.ObjectModel.Contracts;
using NHibernate.Linq;
using NHibernate.Search;

namespace AlveZa.ObjectModel.DataAccess
{
    /// <summary>
    /// Each public operation opens its own transaction on the shared session, so calls do not join
    /// a caller's transaction scope.
    /// </summary>
    public abstract class DomainRepository<TDataObject> : IDomainRepository where TDataObject : IDataObject
    {
        private readonly ISessionContainer _domainModel;


        /// <summary>
        /// Session used by repository and collection.
        /// </summary>
        protected virtual NHibernate.ISession Session
        {
            // Every call reads the session from the container again, so the repository follows
            // whatever session the container currently holds.
            get { return _domainModel.Session; }
        }

        /// <summary>
        /// IQueryable to access the collection of data objects.
        /// </summary>
        public INHibernateQueryable<TDataObject> Collection
        {
            get
            {
                // A new query is built on each access; nothing runs until it is enumerated.
                return Session.Linq<TDataObject>();
            }
        }

        /// <summary>
        /// Create the passed object in the DomainModel.
        /// </summary>
        /// <param name="dataObject"> Data object to persist</param>
        public void Create(TDataObject dataObject)
        {

            using (NHibernate.ITransaction transaction = Session.BeginTransaction())
            {
                Session.Save(dataObject);
                transaction.Commit();
            }

        }

        /// <summary>
        /// Delete the passed object from the DomainModel.
        /// </summary>
        /// <param name="dataObject"> Data object to delete</param>
        public void Delete(TDataObject dataObject)
        {
            using (NHibernate.ITransaction transaction = Session.BeginTransaction())
            {
                Session.Delete(dataObject);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Update the passed object in the DomainModel.
        /// </summary>
        /// <param name="dataObject"> Data object to update</param>
        public void Update(TDataObject dataObject)
        {
            using (NHibernate.ITransaction transaction = Session.BeginTransaction())
            {
                Session.Update(dataObject);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns the complete list of the available data objects in the DomainModel.
        /// </summary>
        /// <returns> List of all available data objects in the DomainModel.</returns>
        public IList<TDataObject> GetAll()
        {
            IList<TDataObject> result = null;
            using (NHibernate.ITransaction transaction = Session.BeginTransaction())
            {
                // ToList forces the query to run while the transaction is still open, before the
                // commit.
                result = Collection.ToList();
                transaction.Commit();
            }

            return result;

        }

        /// <summary>
        /// Creates a search query. <see cref="CreateSearchQuery"/>
        /// </summary>
        /// <remarks>
        /// Allows to 
        ///     - <see href="http://www.sphinxsearch.com/docs/current.html#extended-syntax"> To use special search parameters for given search engine.</see>
        ///     - Modify query to add additional parameters like paging information.
        /// </remarks>
        /// <see href="http://www.sphinxsearch.com/docs/current.html#extended-syntax"/>
        /// <param name="query"> The query for the search. Syntax for query request depends on the NHibernate provider used for the search.</param>
        /// <returns> A result list that represents the result of the search query. <see cref="IFullTextQuery"/></returns>
        public IFullTextQuery CreateSearchQuery(string query)
        {
            // The full-text session is not disposed: disposing it would close the shared session
            // that the returned query runs on.
            IFullTextSession fullTextSession = NHibernate.Search.Search.CreateFullTextSession(Session);
            return fullTextSession.CreateFullTextQuery<TDataObject>(query);
        }

        /// <summary>
        /// Search for TDataObject in the given DomainModel with the provided query.
        /// </summary>
        /// <param name="query">The query for the search. Syntax for query request depends on the NHibernate provider used for the search.</param>
        /// <returns>The result of the search query</returns>
        public IList<TDataObject> Search(string query)
        {
            IFullTextSession fullTextSession = NHibernate.Search.Search.CreateFullTextSession(Session);
            using (NHibernate.ITransaction transaction = fullTextSession.BeginTransaction())
            {
                // List runs the query inside the transaction so the results are fetched before the
                // commit; the full-text session is left undisposed, as it wraps the shared session.
                IList<TDataObject> result = fullTextSession.CreateFullTextQuery<TDataObject>(query).List<TDataObject>();
                transaction.Commit();
                return result;
            }
        }

        protected DomainRepository(IDomainModel domainModel)
        {
            // The parameter is stored as the session container that supplies Session.
            _domainModel = domainModel;
        }
    }
}
