/*
 * Exposes the mail settings as static typed values from one MailConfigSection, which the static
 * constructor loads once from application configuration. Server and sender pass through as
 * strings, priority is parsed with Normal as fallback, and the encoding is looked up by name on
 * each read.
 */
using System.Configuration;
using System.Net.Mail;
using System.Text;

namespace AlveZa.Instrumentation.Mail.Configuration
{
    public static class MailConfigurationManager
    {
        static readonly MailConfigSection _config;
        

        static MailConfigurationManager()
        {
            _config = (MailConfigSection)ConfigurationManager.GetSection("domaindriven/core/instrumentaion/mail");
        }

        public static string SmtpServer
        {
            get 
            { 
                return _config.SmtpServer; 
            }
        }

        public static string From
        {
            get 
            { 
                return _config.From; 
            }
        }

        public static MailPriority Priority
        {
            get
            {
                MailPriority priority;

                // Parsing is case-sensitive, so "High" yields MailPriority.High while "high", an
                // empty value or a missing attribute falls through to Normal.
                if (System.Enum.TryParse(_config.Priority, out priority))
                {
                    return priority;
                }

                return MailPriority.Normal;
            }
        }

        public static Encoding Encoding
        {
            get
            {
                return Encoding.GetEncoding(_config.Encoding);
            }
        }
    }
}
