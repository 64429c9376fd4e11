/*
 * Tests the task scheduler that reads its configuration section. A configured one-minute task must
 * run on its first tick and not at registration. A malformed or missing scheduler section must be
 * written to the trace instead of being thrown.
 */
using System;
using System.Threading;
using AlveZa.SoftwareFactory.Metadata;
using AlveZa.SoftwareFactory.TaskScheduling;
using Xunit;

namespace AlveZa.Tests
{
    public class TaskSchedulingTests
    {
        /// <summary>Configured in the scheduler section with an interval of one minute.</summary>
        public class SignallingTask : AbstractTask
        {
            /// <summary>
            /// The event is static because the test never holds the task instance. It is never
            /// reset, so once set it stays set.
            /// </summary>
            public static readonly ManualResetEvent Executed = new ManualResetEvent(false);

            public SignallingTask(string name, int interval) : base(name, interval)
            {
            }

            protected override void Execute()
            {
                Executed.Set();
            }
        }

        [Fact]
        public void ConfiguredTaskRunsOnItsFirstTickNotBefore()
        {
            new TaskScheduler().RegisterTasks();

            // Worked timing: no signal may arrive within 50 seconds, and one must arrive within
            // the next 30. So with a one-minute interval, the first run has to fall between 50 and
            // 80 seconds after registration.
            Assert.False(SignallingTask.Executed.WaitOne(TimeSpan.FromSeconds(50)));
            Assert.True(SignallingTask.Executed.WaitOne(TimeSpan.FromSeconds(30)));
        }

        [Fact]
        public void MalformedOrAbsentSchedulerSectionIsLoggedNotThrown()
        {
            // Registration must write the scheduled-task configuration message to the trace, and
            // the exception must not escape.
            Action register = () => Assert.Contains(Constants.Logging.ScheduledTaskConfigurationExceptionMessage, TraceLog.Of(() => new TaskScheduler().RegisterTasks()));

            // Each TestDomain.Run call gets the action together with a pair of texts. The first
            // pair involves the interval attribute and the second the section name.
            TestDomain.Run(register, "interval=\"1\"", "interval=\"1\" every=\"minute\"");
            TestDomain.Run(register, "scheduler", "timetable");
        }
    }
}
