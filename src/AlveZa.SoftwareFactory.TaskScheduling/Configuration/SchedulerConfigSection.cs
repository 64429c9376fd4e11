/*
 * Configuration section whose required scheduledTasks element holds the task list, edited with
 * add, remove and clear child elements; the property reads it from the section's base property
 * table on each access.
 */
using System.Configuration;

namespace AlveZa.SoftwareFactory.TaskScheduling.Configuration
{
    public class SchedulerConfigSection : ConfigurationSection
    {
        [ConfigurationProperty("scheduledTasks", IsDefaultCollection = false, IsRequired = true, IsKey = false)]
        [ConfigurationCollection(typeof (ScheduledTaskConfigElementCollection), AddItemName = "add", ClearItemsName = "clear", RemoveItemName = "remove")]
        public ScheduledTaskConfigElementCollection ScheduledTasks
        {
            get
            {
                return (ScheduledTaskConfigElementCollection) this["scheduledTasks"];
            }
        }
    }
}
