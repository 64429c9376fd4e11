/*
 * Configuration section holding a list of per-service configuration files and a single validator
 * configuration element; both are required.
 */
using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.NHibernate
{
    public class NhibernateConfigSection : ConfigurationSection
    {
        /// <summary>
        /// Entries inside the serviceConfigs element use the add, clear and remove tags and are
        /// keyed by service name.
        /// </summary>
        [ConfigurationCollection(typeof(NhibernateConfigElementCollection), AddItemName = "add", ClearItemsName = "clear", RemoveItemName = "remove")]
        [ConfigurationProperty("serviceConfigs", IsDefaultCollection = false, IsKey = false, IsRequired = true)]
        public NhibernateConfigElementCollection ConfigFiles
        {
            get
            {
                return (NhibernateConfigElementCollection)this["serviceConfigs"];
            }
        }

        /// <summary>
        /// A single element, not a collection. Because it is marked required, the configuration
        /// system rejects a section that lacks it.
        /// </summary>
        [ConfigurationProperty("validatorConfig", IsKey = false, IsRequired = true)]
        public NHibernateValidatorConfigElement ValidatorConfig
        {
            get
            {
                return (NHibernateValidatorConfigElement)this["validatorConfig"];
            }
        }
    }
}
