/*
 * Loads the integration, session-lifetime and exception-handling configuration sections once and
 * exposes them through static properties that are read-only to callers. GetSection returns null
 * for a section the config file does not declare. In that case the matching property is null, and
 * later member access on it throws.
 */
using System.Configuration;
using AlveZa.ObjectModel.Configuration.Integration;
using AlveZa.ObjectModel.Configuration.SessionLifetime;
using AlveZa.ObjectModel.Metadata;
using AlveZa.ObjectModel.Configuration.ExceptionHandling;

namespace AlveZa.ObjectModel.Configuration
{
    public static class ObjectModelConfigManager
    {
        public static IntegrationConfigSection IntegrationConfig
        {
            get;
            private set;
        }

        public static SessionLifetimeConfigSection SessionLifeTimeConfig
        {
            get;
            private set;
        }

        public static ExceptionHandlingConfigSection ExceptionHandlingConfig
        {
            get;
            private set;
        }

        /// <summary>
        /// Runs before the first access to any property. If a section fails to parse, the exception
        /// surfaces here and the type stays unusable for the rest of the process.
        /// </summary>
        static ObjectModelConfigManager()
        {
            // The cast throws if the path names a section of another type.
            IntegrationConfig = (IntegrationConfigSection)ConfigurationManager.GetSection(Constants.Confuguration.IntegrationConfigSectionPath);
            SessionLifeTimeConfig = (SessionLifetimeConfigSection)ConfigurationManager.GetSection(Constants.Confuguration.SessionLifeTimeConfigSectionPath);
            ExceptionHandlingConfig = (ExceptionHandlingConfigSection)ConfigurationManager.GetSection(Constants.Confuguration.ExceptionHandlingConfigSectionPath);
        }
    }
}
