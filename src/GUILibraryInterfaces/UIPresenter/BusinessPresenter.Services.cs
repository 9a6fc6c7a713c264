using CommonFmkBusinessLib.ExtPSGridGrouping.Model;

namespace GUILibraryInterfaces.UIPresenter
{
    /// <summary>
    /// Access of the business presenters to the kernel's internal services, for helpers that run
    /// services on the presenter's behalf (the grid cells).
    /// </summary>
    public abstract partial class BusinessPresenter
    {
        /// <summary>
        /// A delegate that runs an internal service of the kernel (null result before SetKernel).
        /// </summary>
        public ServicesManagerExecuteInternalService GetServicesManagerExecuteInternalService()
        {
            return delegate(string serviceId, object[] arguments)
            {
                return kernel != null && kernel.ServicesManager != null ? kernel.ServicesManager.ExecuteInternalService(serviceId, arguments) : null;
            };
        }
    }
}
