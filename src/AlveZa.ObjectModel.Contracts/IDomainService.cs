namespace AlveZa.ObjectModel.Contracts
{
    /// <summary>Marks the contract under which a domain model is served.</summary>
    public interface IDomainService
    {
    }
}
