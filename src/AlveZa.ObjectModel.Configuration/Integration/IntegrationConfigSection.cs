/*
 * Configuration section holding the required services collection, which ObjectModelConfigManager
 * exposes as IntegrationConfig.
 */
using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.Integration
{
    public class IntegrationConfigSection : ConfigurationSection
    {
        /// <summary>
        /// Child entries use the add, clear and remove tags. The collection keys entries by service
        /// name.
        /// </summary>
        [ConfigurationProperty("services", IsDefaultCollection = false, IsKey = false, IsRequired = true)]
        [ConfigurationCollection(typeof(ServiceConfigElementCollection), AddItemName = "add", ClearItemsName = "clear", RemoveItemName = "remove")]
        public ServiceConfigElementCollection Services
        {
            get { return (ServiceConfigElementCollection)this["services"]; }
        }
    }
}
