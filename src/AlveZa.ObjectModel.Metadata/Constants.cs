/*
 * Holds shared strings: log message templates whose {0} slot takes a service name, and
 * slash-separated configuration section paths under one common root.
 */
namespace AlveZa.ObjectModel.Metadata
{
    public static class Constants
    {

        public static class Logging
        {
            /// <summary>
            /// Each format string in this group has a single {0} slot, so formatting needs one
            /// argument.
            /// </summary>
            public static string ServiceLoadedMessageFormat = "AlveZa: Loaded '{0}' service.";
            public static string ServiceLoadingStartedMessageFormat = "AlveZa: Service '{0}' loading started.";
            public static string ServiceNotLoadedMessageFormat = "AlveZa: Service '{0}' not loaded.";
            public static string ModulesConfigurationExceptionMessage = "AlveZa: Application services not configured or configured incorrectly.";
        }

        public static class Confuguration
        {
            /// <summary>
            /// These paths share the alveza/objectModel prefix, so renaming that root means
            /// changing all three.
            /// </summary>
            public static string IntegrationConfigSectionPath = "alveza/objectModel/integration";
            public static string SessionLifeTimeConfigSectionPath = "alveza/objectModel/sessionLifetime";
            public static string ExceptionHandlingConfigSectionPath = "alveza/objectModel/exceptionHandling";
        }
    }
}
