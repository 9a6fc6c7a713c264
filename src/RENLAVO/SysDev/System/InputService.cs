namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Services;

    /// <summary>
    /// A synchronous service whose input comes from outside (the frame application or a panel) in
    /// encoded form: DecodeParameters turns the input into the service's arguments, ExecuteService
    /// does the work and EncodeResult turns its result back into the output form.
    /// </summary>
    public abstract class InputService : SynchronousService
    {
        protected InputService(string id, IServiceOwner serviceOwner)
            : base(id, serviceOwner)
        {
        }

        /// <summary>
        /// Runs decode, execute and encode in turn. A null decode result stops the run and gives null.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            object[] decoded = DecodeParameters(arguments ?? new object[0]);
            if (decoded == null)
            {
                return null;
            }
            object[] result = ExecuteService(decoded);
            return EncodeResult(result ?? new object[0]);
        }

        /// <summary>Turns the input into the service's arguments; the input as it is by default.</summary>
        protected virtual object[] DecodeParameters(object[] parameters)
        {
            return parameters;
        }

        /// <summary>The work of the service.</summary>
        protected abstract object[] ExecuteService(object[] parameters);

        /// <summary>Turns the result into the output form; the result as it is by default.</summary>
        protected virtual object[] EncodeResult(object[] parameters)
        {
            return parameters;
        }
    }
}
