namespace AlveZa.ObjectModel.Contracts
{
    /// <summary>A domain model with its business logic managers and its session.</summary>
    public interface IDomainModel : ISessionContainer
    {
        T GetBusinessLogicManager<T>() where T : class, IBusinessLogicManager;

        void RegisterBusinessLogicManager(IBusinessLogicManager businessLogicManager);
    }
}
