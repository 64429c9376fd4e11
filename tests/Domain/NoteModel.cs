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
            RegisterRepository(new NoteRepository(this));
        }
    }
}
