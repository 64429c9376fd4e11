/*
 * Collection of session-lifetime provider elements, keyed by each provider's Name so that entries
 * can be referred to by name.
 */
using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.SessionLifetime
{
    public class SessionLifetimeConfigElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// The configuration system calls this for each add tag in the providers list.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new SessionLifetimeProviderConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((SessionLifetimeProviderConfigElement)element).Name;
        }
    }
}
