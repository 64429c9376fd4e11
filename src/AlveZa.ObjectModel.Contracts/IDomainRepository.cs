namespace AlveZa.ObjectModel.Contracts
{
    /// <summary>Marks a repository of a domain model.</summary>
    public interface IDomainRepository
    {
    }
}
