// Stand-in for the missing framework's kernel: AsynchronousServiceLoop, an asynchronous service repeating DoOneStep until stopped.
namespace ArchitectureLayer.Services
{
    /// <summary>
    /// An asynchronous service that repeats DoOneStep, waiting the wait time (ChangeWaitTime)
    /// between steps, until Stop. Pause holds it between steps.
    /// </summary>
    public abstract class AsynchronousServiceLoop : AsynchronousService
    {
        /// <summary>Default pause between two steps, in milliseconds.</summary>
        public const int DefaultWaitTime = 1000;

        private volatile int waitTime = DefaultWaitTime;

        protected AsynchronousServiceLoop(string id, IServiceOwner owner)
            : base(id, owner)
        {
        }

        /// <summary>Pause between two steps, in milliseconds.</summary>
        public int WaitTime
        {
            get { return waitTime; }
        }

        /// <summary>Sets the pause between two steps, in milliseconds.</summary>
        public void ChangeWaitTime(int milliseconds)
        {
            waitTime = milliseconds < 0 ? 0 : milliseconds;
        }

        /// <summary>One step of the loop.</summary>
        protected abstract void DoOneStep();

        protected override void OnRun(params object[] arguments)
        {
            while (WaitWhilePaused())
            {
                DoOneStep();
                if (!WaitFor(waitTime))
                {
                    break;
                }
            }
        }
    }
}
