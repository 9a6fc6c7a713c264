// Stand-in for the missing framework's kernel: AsynchronousService, a service run on its own thread (BeforeRun / OnRun / AfterRun).
using System;
using System.Threading;

namespace ArchitectureLayer.Services
{
    /// <summary>
    /// A service that runs on its own thread: BeforeRun (false ends the run), OnRun, then
    /// AfterRun(interrupted, ...) whose result goes to the launcher. Stop asks the run to end
    /// (StopRequired), Pause/Continue hold and release it at its wait points.
    /// </summary>
    public abstract class AsynchronousService : Service
    {
        private readonly object sync = new object();
        private readonly ManualResetEvent notPaused = new ManualResetEvent(true);
        private readonly AutoResetEvent wakeUp = new AutoResetEvent(false);
        private Thread thread;
        private volatile bool running;
        private volatile bool stopRequired;
        private volatile bool paused;
        private IAsynchronousServiceLauncher launcher;
        private EventWaitHandle stoppedEvent;

        protected AsynchronousService(string id, IServiceOwner owner)
            : base(id, owner)
        {
        }

        /// <summary>Raised on the service's thread when a run has ended (after the launcher was told).</summary>
        public event EventHandler Finished;

        public override bool IsAsynchronous
        {
            get { return true; }
        }

        public bool IsRunning
        {
            get { return running; }
        }

        public bool IsPaused
        {
            get { return paused; }
        }

        /// <summary>Prepares a run; false ends it at once (AfterRun is still called, interrupted).</summary>
        public virtual bool BeforeRun(params object[] arguments)
        {
            return true;
        }

        /// <summary>The work of the service, on the service's thread.</summary>
        protected virtual void OnRun(params object[] arguments)
        {
        }

        /// <summary>Ends a run; its result goes to the launcher.</summary>
        public virtual object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[] { !interupted };
        }

        /// <summary>Starts a run on a new thread. False when the service already runs.</summary>
        public bool Start(IAsynchronousServiceLauncher serviceLauncher, params object[] arguments)
        {
            lock (sync)
            {
                if (running)
                {
                    return false;
                }
                running = true;
                stopRequired = false;
                paused = false;
                notPaused.Set();
                wakeUp.Reset();
                launcher = serviceLauncher;
                stoppedEvent = null;
                thread = new Thread(() => Run(arguments));
                thread.IsBackground = true;
                thread.Name = "Service " + Id;
            }
            thread.Start();
            return true;
        }

        /// <summary>Asks the run to end.</summary>
        public void Stop()
        {
            stopRequired = true;
            notPaused.Set();
            wakeUp.Set();
        }

        /// <summary>Asks the run to end; the event is set once it has ended (at once when the service does not run).</summary>
        public void Stop(EventWaitHandle stopped)
        {
            lock (sync)
            {
                if (!running)
                {
                    if (stopped != null)
                    {
                        stopped.Set();
                    }
                    return;
                }
                stoppedEvent = stopped;
            }
            Stop();
        }

        /// <summary>True once Stop was called for the current run.</summary>
        public bool StopRequired()
        {
            return stopRequired;
        }

        /// <summary>Holds the run at its next wait point. False when the service does not run.</summary>
        public bool Pause()
        {
            if (!running)
            {
                return false;
            }
            paused = true;
            notPaused.Reset();
            return true;
        }

        /// <summary>Releases a paused run. False when the service does not run.</summary>
        public bool Continue()
        {
            paused = false;
            notPaused.Set();
            wakeUp.Set();
            return running;
        }

        /// <summary>Blocks while the service is paused; returns false when a stop was asked.</summary>
        protected bool WaitWhilePaused()
        {
            while (paused && !stopRequired)
            {
                notPaused.WaitOne(200);
            }
            return !stopRequired;
        }

        /// <summary>Sleeps for the time or until Stop/Continue; returns false when a stop was asked.</summary>
        protected bool WaitFor(int milliseconds)
        {
            if (stopRequired)
            {
                return false;
            }
            if (milliseconds > 0)
            {
                wakeUp.WaitOne(milliseconds);
            }
            return WaitWhilePaused();
        }

        private void Run(object[] arguments)
        {
            object[] result = null;
            bool interrupted = false;
            try
            {
                if (BeforeRun(arguments))
                {
                    OnRun(arguments);
                }
                else
                {
                    interrupted = true;
                }
            }
            catch (ThreadAbortException)
            {
                interrupted = true;
            }
            catch (Exception exception)
            {
                interrupted = true;
                NotifyException(exception);
            }
            interrupted |= stopRequired;
            try
            {
                result = AfterRun(interrupted, arguments);
            }
            catch (Exception exception)
            {
                NotifyException(exception);
            }

            IAsynchronousServiceLauncher runLauncher;
            EventWaitHandle stopped;
            lock (sync)
            {
                running = false;
                paused = false;
                notPaused.Set();
                runLauncher = launcher;
                stopped = stoppedEvent;
                launcher = null;
                stoppedEvent = null;
            }
            if (stopped != null)
            {
                stopped.Set();
            }
            if (runLauncher != null)
            {
                try
                {
                    runLauncher.NotifyAsynchronousServiceExecutionFinished(Id, Owner, result);
                }
                catch (Exception exception)
                {
                    NotifyException(exception);
                }
            }
            EventHandler handler = Finished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
