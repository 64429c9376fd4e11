/*
 * Configuration element that carries the validator configuration path in its required path
 * attribute, the key of this element.
 */
using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.NHibernate
{
    public class NHibernateValidatorConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("path", IsKey = true, IsRequired = true)]
        public string Path
        {
            get
            {
                return (string)this["path"];
            }
        }
    }
}
