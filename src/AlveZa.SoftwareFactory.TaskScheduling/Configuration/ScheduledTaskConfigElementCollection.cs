/*
 * Configuration collection of scheduled-task entries, each created as a ScheduledTaskConfigElement
 * and keyed by its Name, the value that remove entries match.
 */
using System.Configuration;

namespace AlveZa.SoftwareFactory.TaskScheduling.Configuration
{
    public class ScheduledTaskConfigElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ScheduledTaskConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ScheduledTaskConfigElement) element).Name;
        }
    }
}
