/*
 * Configuration element that pairs a service name with a configuration file path; both attributes
 * are required.
 */
using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.NHibernate
{
    public class NHibernateConfigElement : ConfigurationElement
    {
        /// <summary>
        /// The owning collection uses this name attribute as the key that identifies entries.
        /// </summary>
        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string ServiceName
        {
            get
            {
                return (string)this["name"];
            }
        }

        /// <summary>
        /// The path is stored as written; nothing here resolves or checks it.
        /// </summary>
        [ConfigurationProperty("file", IsKey = false, IsRequired = true)]
        public string ConfigFile
        {
            get
            {
                return (string)this["file"];
            }
        }
    }
}
