/*
 * Configuration section that names a selected exception-handling provider and lists the providers
 * it may choose from. ExceptionHandlingProviderLoader compares the selected name against each
 * listed provider's name.
 */
using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.ExceptionHandling
{
    public class ExceptionHandlingConfigSection : ConfigurationSection
    {
        [ConfigurationProperty("selectedProvider")]
        public string SelectedProvider
        {
            get { return (string)this["selectedProvider"]; }
        }

        /// <summary>
        /// Required. In the config file, the add, clear and remove tags edit the list.
        /// </summary>
        [ConfigurationProperty("providers", IsDefaultCollection = false, IsKey = false, IsRequired = true)]
        [ConfigurationCollection(typeof(ExceptionHandlingProviderConfigElementCollection), AddItemName = "add", ClearItemsName = "clear", RemoveItemName = "remove")]
        public ExceptionHandlingProviderConfigElementCollection ExceptionHandlingProviders
        {
            get { return (ExceptionHandlingProviderConfigElementCollection)this["providers"]; }
        }
    }
}
