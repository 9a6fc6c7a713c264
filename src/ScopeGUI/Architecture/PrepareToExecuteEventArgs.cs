namespace ScopeGUI.Architecture
{
    using System;

    /// <summary>
    /// Event args to retrieve the service name to execute
    /// </summary>
    public class PrepareToExecuteEventArgs : EventArgs
    {
        private readonly string serviceName;

        /// <summary>
        /// Initializes a new instance of the PrepareToExecuteEventArgs class
        /// </summary>
        /// <param name="serviceName">Service name to execute</param>
        public PrepareToExecuteEventArgs(string serviceName)
        {
            // The service name is fixed at construction and passed unchanged to handlers.
            this.serviceName = serviceName;
        }

        /// <summary>
        /// Gets the Service Name
        /// </summary>
        public string ServiceName
        {
            get
            {
                return this.serviceName;
            }
        }
    }
}
