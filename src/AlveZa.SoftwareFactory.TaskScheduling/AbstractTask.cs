/*
 * Base for periodic background jobs: the named constructor creates a timer that fires every
 * Interval minutes, and each tick that finds no run in progress calls StartTask, which runs the
 * subclass's Execute on a BackgroundWorker thread. Start and Stop only toggle the Stopped flag
 * that StartTask checks, and the timer itself keeps ticking. Run records the start time, the
 * success flag and IsRunning around Execute.
 */
using System;
using System.ComponentModel;
using System.Timers;

using AlveZa.ObjectModel.Contracts;
using AlveZa.ObjectModel.Integration;

namespace AlveZa.SoftwareFactory.TaskScheduling
{
    public abstract class AbstractTask
    {
        private Timer _timer;

        public string Name { get; set; }

        public bool IsRunning { get; set; }

        public bool Enabled { get; set; }

        public DateTime LastRunTime { get; set; }

        public bool IsLastRunSuccessful { get; set; }

        public double Interval { get; set; }

        public bool Stopped { get; set; }

        private bool _isFirstTime = true;

        /// <summary>
        /// This constructor leaves the timer uncreated, so ticks never run a task built this way.
        /// </summary>
        protected AbstractTask()
        {
        }

        protected AbstractTask(string name, double interval)
        {
            Name = name;
            Interval = interval;

            Initialize();
        }

        public void Start()
        {
            Stopped = false;

            StartTask();
        }

        public void Stop()
        {
            Stopped = true;
        }

        private void Initialize()
        {
            Stopped = false;
            Enabled = true;

            // Interval is in minutes: 5 gives 300000 ms.
            _timer = new Timer(Interval * 60000);

            _timer.Elapsed += OnTimerElapsed;
            _timer.Enabled = true;
        }

        private void StartTask()
        {
            // The first call, whether from Start or a tick, only clears the flag, so the first
            // Execute happens one interval after that call.
            if(_isFirstTime)
            {
                _isFirstTime = false;
                return;
            }

            if(!Stopped)
            {
                var worker = new BackgroundWorker();
                worker.DoWork += Run;
                worker.RunWorkerAsync();
            }
        }

        private void Run(object sender, DoWorkEventArgs e)
        {
            try
            {
                IsRunning = true;
                LastRunTime = DateTime.Now;

                Execute();

                IsLastRunSuccessful = true;
            }
            catch
            {
                IsLastRunSuccessful = false;
                // BackgroundWorker catches the rethrown exception and passes it to
                // RunWorkerCompleted.
                throw;
            }
            finally
            {
                IsRunning = false;
            }
        }

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if(!IsRunning)
            {
                StartTask();
            }
        }

        protected abstract void Execute();

        protected T GetDomainModel<T>() where T : IDomainModel
        {
            return ServiceController.Instance.GetDomainModel<T>();
        }
    }
}
