/*
 * Holds shared logging message texts and configuration section paths, grouped in nested static
 * classes.
 */
namespace AlveZa.SoftwareFactory.Metadata
{
    public static class Constants
    {
        public static class Logging
        {
            /// <summary>
            /// Composite format strings: a formatting call such as string.Format fills the {0}
            /// slot, here with the user and in the next line with the count of processed keys.
            /// </summary>
            public static string CacheCleanupStartMessageFormat = "Core: User {0} started cache cleanup process.";
            public static string CacheCleanupEndMessageFormat = "Core: Cache cleanup process finished successful. Processed keys: {0}.";
            public static string ApplicationStartedMessage = "Core: WEB APPLICATION STARTED.";
            public static string ApplicationEndMessage = "Core: WEB APPLICATION STOPPED.";
            public static string RegisteredScheduledTaskMessageFormat = "Core: Registered '{0}' scheduled task";
            public static string ScheduledTaskConfigurationExceptionMessage = "Core: Scheduled tasks not configured or configured incorrectly.";
        }

        public static class Confuguration
        {
            /// <summary>
            /// Slash-separated paths that name the scheduler and site configuration sections.
            /// </summary>
            public static string SchedulerConfigSectionPath = "alveza/softwareFactory/scheduler";
            public static string SiteConfigSectionPath = "alveza/softwareFactory/site";
        }
    }
}
