namespace RENLAVO.SysDev.System
{
    using global::System.Collections.Generic;
    
    /// <summary>
    /// Internal structure used in the service export.
    /// </summary>
    public class LoaderConfigWrapper
    {
        /// <summary>
        /// The configuration name.
        /// </summary>
        private string configName = "";

        /// <summary>
        /// The configuration files.
        /// </summary>
        private Dictionary<string, string> configFiles = new Dictionary<string, string>();

        /// <summary>
        /// Gets or sets the configuration name.
        /// </summary>
        public string ConfigName
        {
            get { return this.configName; }
            set { this.configName = value; }
        }

        /// <summary>
        /// Gets or sets the configuration files.
        /// </summary>
        public Dictionary<string, string> ConfigFiles
        {
            get { return this.configFiles; }
            set { this.configFiles = value; }
        }
    }
}
