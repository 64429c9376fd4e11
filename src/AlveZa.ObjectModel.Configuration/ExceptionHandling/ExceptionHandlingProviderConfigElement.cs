using System.Configuration;

namespace AlveZa.ObjectModel.Configuration.ExceptionHandling
{
    /// <summary>
    /// One add entry under providers naming an exception handling provider and its type.
    /// </summary>
    public class ExceptionHandlingProviderConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }
        }

        [ConfigurationProperty("type", IsKey = false, IsRequired = true)]
        public string Type
        {
            get
            {
                return (string)this["type"];
            }
        }
    }
}
