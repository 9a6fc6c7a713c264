// Stand-in for the missing framework's kernel: SynchronousService, a service run on the caller's thread (BeforeExecute / DoExecute / EndExecute).
namespace ArchitectureLayer.Services
{
    /// <summary>
    /// A service that runs on the caller's thread. Execute runs BeforeExecute, then DoExecute when
    /// it returned true, then EndExecute; owners that split the steps (Init/Execute/End) call
    /// BeforeExecute, ExecuteCore and EndExecute one by one.
    /// </summary>
    public abstract class SynchronousService : Service
    {
        protected SynchronousService(string id, IServiceOwner owner)
            : base(id, owner)
        {
        }

        public override bool IsAsynchronous
        {
            get { return false; }
        }

        /// <summary>Prepares a run; false stops it.</summary>
        public virtual bool BeforeExecute()
        {
            return true;
        }

        /// <summary>The work of the service.</summary>
        protected virtual object[] DoExecute(params object[] arguments)
        {
            return null;
        }

        /// <summary>Ends a run (also after a failed DoExecute).</summary>
        public virtual void EndExecute()
        {
        }

        /// <summary>Runs the service: BeforeExecute, DoExecute, EndExecute. Null when BeforeExecute refused.</summary>
        public object[] Execute(params object[] arguments)
        {
            if (!BeforeExecute())
            {
                return null;
            }
            try
            {
                return DoExecute(arguments);
            }
            finally
            {
                EndExecute();
            }
        }

        /// <summary>The DoExecute step alone.</summary>
        public object[] ExecuteCore(params object[] arguments)
        {
            return DoExecute(arguments);
        }
    }
}
