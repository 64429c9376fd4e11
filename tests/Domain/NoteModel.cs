/*
 * Test domain. NoteModel implements the INoteService contract and registers a NoteRepository in
 * its constructor, so Note lookups work as soon as the model exists. UnconfiguredModel names a
 * service that has no NHibernate configuration, so constructing it fails.
 */
using AlveZa.ObjectModel.BusinessLogic;
using AlveZa.ObjectModel.Contracts;
using AlveZa.ObjectModel.DataAccess;

namespace AlveZa.Tests.Domain
{
    public interface INoteService : IDomainService
    {
    }

    public class NoteRepository : DomainRepository<Note>
    {
        public NoteRepository(IDomainModel domainModel) : base(domainModel)
        {
        }
    }

    public class NoteModel : AbstractDomainModel, INoteService
    {
        protected NoteModel(string serviceName) : base(serviceName)
        {
            // Passing this ties the repository to the model it is registered in. A second
            // repository for Note would be refused with an ArgumentException, as DomainModelTests
            // shows for Tag.
            RegisterRepository(new NoteRepository(this));
        }
    }

    /// <summary>A model whose service has no NHibernate configuration.</summary>
    public class UnconfiguredModel : AbstractDomainModel
    {
        public UnconfiguredModel() : base("Unconfigured")
        {
        }
    }
}
