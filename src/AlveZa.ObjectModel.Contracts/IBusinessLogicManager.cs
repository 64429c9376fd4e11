namespace AlveZa.ObjectModel.Contracts
{
    /// <summary>Marks a business logic manager of a domain model.</summary>
    public interface IBusinessLogicManager
    {
    }
}
