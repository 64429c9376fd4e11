/*
 * Configuration section naming a selected session-lifetime provider and listing the available
 * providers, shaped like the exception-handling section.
 */
using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.SessionLifetime
{
    public class SessionLifetimeConfigSection : ConfigurationSection
    {
        /// <summary>
        /// Not marked required; nothing in this class checks that it names an entry in the
        /// providers list.
        /// </summary>
        [ConfigurationProperty("selectedProvider")]
        public string SelectedProvider
        {
            get { return (string)this["selectedProvider"]; }
        }

        /// <summary>
        /// Required. Entries use the add, clear and remove tags.
        /// </summary>
        [ConfigurationProperty("providers", IsDefaultCollection = false, IsKey = false, IsRequired = true)]
        [ConfigurationCollection(typeof(SessionLifetimeConfigElementCollection), AddItemName = "add", ClearItemsName = "clear", RemoveItemName = "remove")]
        public SessionLifetimeConfigElementCollection SessionLifetimeProviders
        {
            get { return (SessionLifetimeConfigElementCollection)this["providers"]; }
        }
    }
}
