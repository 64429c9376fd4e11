/*
 * Maps one scheduled task entry of the configuration file onto typed read-only properties, with
 * name as the element's key and all three attributes required, so an entry lacking any of them
 * fails when the configuration is loaded.
 */
using System.Configuration;

namespace AlveZa.SoftwareFactory.TaskScheduling.Configuration
{
    /// <summary>
    /// One add entry under scheduledTasks: the task name, its type and its interval in minutes.
    /// </summary>
    public class ScheduledTaskConfigElement : ConfigurationElement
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

        [ConfigurationProperty("interval", IsKey = false, IsRequired = true)]
        public int Interval
        {
            get
            {
                // The declared int type makes the configuration system convert the attribute text
                // on loading, so the unboxing cast here already receives an int.
                return (int)this["interval"];
            }
        }
    }
}
