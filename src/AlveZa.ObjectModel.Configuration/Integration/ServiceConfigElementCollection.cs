/*
 * Collection of service elements for the integration section, keyed by each element's Name.
 */
using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.Integration
{
    public class ServiceConfigElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Builds an empty element for each add tag that the configuration system reads.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new ServiceConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ServiceConfigElement)element).Name;
        }
    }
}
