/*
 * Collection of exception-handling provider elements, keyed by each element's Name so that remove
 * entries can refer to it.
 */
using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.ExceptionHandling
{
    public class ExceptionHandlingProviderConfigElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// The configuration system calls this for each add tag it reads.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new ExceptionHandlingProviderConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ExceptionHandlingProviderConfigElement)element).Name;
        }
    }
}
