/*
 * Loads the scheduled-task list from configuration, builds each task through TaskFactory, and
 * keeps it in a name-keyed dictionary while starting it. The dictionary is static, so every
 * TaskScheduler instance shares it, and a second RegisterTasks call on the same configuration
 * fails on the first name already registered. Starting a fresh task only uses up its first-time
 * flag, so each task's first Execute comes one timer interval later.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

using AlveZa.SoftwareFactory.Metadata;
using AlveZa.Instrumentation.Logging;
using AlveZa.SoftwareFactory.TaskScheduling.Configuration;

namespace AlveZa.SoftwareFactory.TaskScheduling
{
    public class TaskScheduler
    {
        private static readonly Dictionary<string, AbstractTask> _tasks = new Dictionary<string, AbstractTask>();

        public void RegisterTasks()
        {
            // Only configuration errors and an absent section are logged; a bad type name or a
            // duplicate task name still propagates.
            try
            {
                var schedulerConfiguration = SchedulerConfigManager.Scheduler;
                // Null means the section is absent from configuration, so nothing is registered.
                if (schedulerConfiguration == null)
                {
                    Logger.Warning(Constants.Logging.ScheduledTaskConfigurationExceptionMessage);
                    return;
                }

                foreach (ScheduledTaskConfigElement scheduledTaskConfiguration in schedulerConfiguration.ScheduledTasks)
                {
                    var task = TaskFactory.CreateTask(scheduledTaskConfiguration.Name, scheduledTaskConfiguration.Type, scheduledTaskConfiguration.Interval);

                    RegisterTask(task);
                    Logger.Info(string.Format(Constants.Logging.RegisteredScheduledTaskMessageFormat, task.Name));
                }
            }
            // The manager reads the section in its type initializer, which wraps a malformed section's error.
            catch (Exception exception) when (exception is ConfigurationException || exception.InnerException is ConfigurationException)
            {
                Logger.Warning(Constants.Logging.ScheduledTaskConfigurationExceptionMessage);
            }
        }

        private static void StartTask(AbstractTask task)
        {
            // This check avoids a second, overlapping Execute, because AbstractTask.Start does not
            // check IsRunning itself.
            if (!task.IsRunning)
            {
                task.Start();
            }
        }

        private static void StopTask(AbstractTask task)
        { 
            task.Stop();
        }

        private static void RegisterTask(AbstractTask task)
        {
            // The task is added before it is started, so a task whose name is already taken is
            // never started.
            _tasks.Add(task.Name, task);
            StartTask(task);
        }
    }
}
