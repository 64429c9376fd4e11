namespace AlveZa.ObjectModel.Contracts
{
    /// <summary>Marks an object of a domain model.</summary>
    public interface IDataObject
    {
    }
}
