using AlveZa.ObjectModel.BusinessLogic;
using AlveZa.ObjectModel.Contracts;
using AlveZa.ObjectModel.DataAccess;

namespace AlveZa.Example
{
    /// <summary>The contract under which the to-do model is served.</summary>
    public interface ITodoService : IDomainService
    {
        DomainRepository<TDataObject> GetRepository<TDataObject>() where TDataObject : IDataObject;
    }

    public class TodoRepository : DomainRepository<TodoItem>
    {
        public TodoRepository(IDomainModel domainModel) : base(domainModel)
        {
        }
    }

    public class TodoModel : AbstractDomainModel, ITodoService
    {
        /// <summary>Called by the service controller with the configured service name.</summary>
        protected TodoModel(string serviceName) : base(serviceName)
        {
            RegisterRepository(new TodoRepository(this));
        }
    }
}
