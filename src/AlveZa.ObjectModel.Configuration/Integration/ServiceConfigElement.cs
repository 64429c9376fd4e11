using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.Integration
{
    /// <summary>
    /// One add entry under services: the service name, its domain model type and its contract type.
    /// </summary>
    public class ServiceConfigElement : ConfigurationElement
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

        [ConfigurationProperty("contract", IsKey = false, IsRequired = true)]
        public string Contract
        {
            get
            {
                return (string)this["contract"];
            }
        }
    }
}
