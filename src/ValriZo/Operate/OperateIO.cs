namespace ValriZo.Operate
{
    /// <summary>
    /// Class OperateIO info about a service data
    /// </summary>
    public class OperateIO
    {
        private string _id;

        /// <summary>
        /// service input or output data unique id
        /// (ex:Fortis.UserInterface.VisuApplication.Stop__DCS.Run__DCS)
        /// </summary>
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        private string _path;

        /// <summary>
        /// service input or output data path in a service
        /// (ex: Operate>Measurements>ActiveCurrent, Operate>IN_COMMAND-STATUS-Inputs>Controlword>CLOSE_CB)
        /// </summary>
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public OperateIO(string newid, string newpath)
        {
            _id = newid;
            _path = newpath;
        }
    }
}
