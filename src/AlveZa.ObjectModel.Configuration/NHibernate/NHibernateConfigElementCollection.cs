/*
 * Collection of per-service NHibernate configuration entries, keyed by the service name from each
 * element's name attribute.
 */
using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.NHibernate
{
    public class NhibernateConfigElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Creates the element instance for each add tag read from the config file.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new NHibernateConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((NHibernateConfigElement)element).ServiceName;
        }
    }
}
