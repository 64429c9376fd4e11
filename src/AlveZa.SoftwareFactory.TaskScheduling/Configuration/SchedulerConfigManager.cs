/*
 * Reads the scheduler section once, in the type initializer, and exposes it; Scheduler is null
 * when the configuration has no such section.
 */
using System.Configuration;

using AlveZa.SoftwareFactory.Metadata;

namespace AlveZa.SoftwareFactory.TaskScheduling.Configuration
{
    public static class SchedulerConfigManager
    {
        public static SchedulerConfigSection Scheduler { get; private set; }

        static SchedulerConfigManager()
        {
            Scheduler = (SchedulerConfigSection) ConfigurationManager.GetSection(Constants.Confuguration.SchedulerConfigSectionPath);
        }
    }
}
