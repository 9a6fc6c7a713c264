// Stand-in for the missing device-architecture library: FunctionService, the base of the services behind user functions (menu entries).
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;

namespace RENLAVO.SysDev.Device
{
    /// <summary>
    /// A user function run as an asynchronous service: BeforeRun(arguments), then ExecuteFunction
    /// on the service's thread, then AfterRun(interrupted, arguments) whose result, { bool } by
    /// default (ExecuteFunction's answer, false when interrupted), goes to the launcher. The
    /// function model id names the functions model (e.g. "SystemFunctions") that describes the
    /// function in the functions manager.
    /// </summary>
    public abstract class FunctionService : AsynchronousService
    {
        /// <summary>Id of the functions model; a function may set it in its constructor.</summary>
        protected string functionModelId;
        private volatile bool functionResult;

        protected FunctionService(string functionModelId, string serviceId, IArchitectureElement serviceOwner)
            : base(serviceId, serviceOwner)
        {
            this.functionModelId = functionModelId;
        }

        /// <summary>Id of the functions model describing the function.</summary>
        public string FunctionModelId
        {
            get { return functionModelId; }
        }

        /// <summary>The work of the function; true when it succeeded.</summary>
        protected virtual bool ExecuteFunction()
        {
            return false;
        }

        protected override void OnRun(params object[] arguments)
        {
            functionResult = false;
            functionResult = ExecuteFunction();
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[] { !interupted && functionResult };
        }
    }
}
