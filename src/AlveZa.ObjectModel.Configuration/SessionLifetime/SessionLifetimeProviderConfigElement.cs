using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.SessionLifetime
{
    /// <summary>
    /// One add entry under providers naming a session lifetime provider and its type.
    /// </summary>
    public class SessionLifetimeProviderConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }
        }

        [ConfigurationProperty("type", IsKey = false, IsRequired = true)]
        public string Type
        {
            get
            {
                return (string)this["type"];
            }
        }
    }
}
