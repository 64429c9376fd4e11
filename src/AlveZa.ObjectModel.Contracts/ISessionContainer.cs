using NHibernate;

namespace AlveZa.ObjectModel.Contracts
{
    /// <summary>Supplies the NHibernate session that repositories work in.</summary>
    public interface ISessionContainer
    {
        ISession Session { get; }
    }
}
