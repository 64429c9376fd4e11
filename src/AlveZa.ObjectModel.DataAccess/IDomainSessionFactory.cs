/*
 * Contract for creating a session of a requested type, returned untyped.
 */
namespace AlveZa.ObjectModel.DataAccess
{
    public interface IDomainSessionFactory
    {
        object CreateSession<TSession>();
    }
}
