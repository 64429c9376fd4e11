/*
 * Declares a configuration section with four string attributes (smtpServer, from, encoding and
 * priority), none marked required, each read through the base indexer under the name given in its
 * attribute. Values come back unparsed, and MailConfigurationManager turns priority and encoding
 * into typed values.
 */
using System.Configuration;
namespace AlveZa.Instrumentation.Mail.Configuration
{
    public class MailConfigSection : ConfigurationSection
    {
        [ConfigurationProperty("smtpServer")]
        public string SmtpServer
        {
            get
            {
                return (string)base["smtpServer"];
            }
        }

        [ConfigurationProperty("from")]
        public string From
        {
            get
            {
                return (string)base["from"];
            }
        }

        [ConfigurationProperty("encoding")]
        public string Encoding
        {
            get
            {
                return (string)base["encoding"];
            }
        }

        [ConfigurationProperty("priority")]
        public string Priority
        {
            get
            {
                return (string)base["priority"];
            }
        }
    }
}
