/*
 * Resolves, once, the bricks and parameters the presenter works on, and subscribes to two
 * attribute changes that it drops again on release. InitializePresenter runs the base
 * initialization first. It then looks up the drive, the functions manager and the system device by
 * element path, the synchronized attribute in the environment parameters manager, and three drive
 * identification parameters through the system device. Each lookup feeds the next, so the system
 * device and the current drive parameter must resolve before their members are read.
 */
using DD.FM.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;

namespace EvlaFen.Services
{
    /// <summary>
    /// Binds the presenter to the drive, the functions manager, the synchronized state and the
    /// drive identification of the current and temporary topology and the current drive, which the rest of the
    /// class reads.
    /// </summary>
    public partial class DriveIdentficationBusinessPresenter
    {
        /// <summary>
        /// The {0} fills both the System_ and Drive_ segments: "Current" gives
        /// MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification, and "Temp"
        /// gives the same path with Temp.
        /// </summary>
        private const string DriveIdentificationPath = "MDL#Topology|CFG#System_{0}|CFG#Drive_{0}|PRM#Drive_Identification";
        private const string CurrentDriveIdentificationPath = "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification";

        public override bool InitializePresenter(string id)
        {
            bool result = base.InitializePresenter(id);
            _deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#" + DeviceBrickPath);
            _functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(functionManagerBrickPath);
            systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(SystemBrickPath) as ISystemDevice;
            _synchronizedAttribute = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId).GetAttribute(SynchronizedPath);
            _synchronizedAttribute.ValueChanged += SynchronizedAttributeValueChanged;
            driveIdentParam = systemDevice.ParametersManager.GetElement(string.Format(DriveIdentificationPath, "Current")) as IParameter;
            driveIdentParamTemp = systemDevice.ParametersManager.GetElement(string.Format(DriveIdentificationPath, "Temp")) as IParameter;
            driveIdentParamCurrent = systemDevice.ParametersManager.GetElement(CurrentDriveIdentificationPath) as IParameter;
            driveCurrentRefereAttribute = driveIdentParamCurrent.GetAttribute("Drive_Reference");
            driveCurrentRefereAttribute.ValueChanged += DriveCurrentRefereAttributeValueChanged;
            return result;
        }

        public override bool ReleasePresenter()
        {
            // Both handlers are removed only when the drive reference attribute was resolved,
            // which is the last lookup of InitializePresenter.
            if (driveCurrentRefereAttribute != null)
            {
                _synchronizedAttribute.ValueChanged -= SynchronizedAttributeValueChanged;
                driveCurrentRefereAttribute.ValueChanged -= DriveCurrentRefereAttributeValueChanged;
            }
            return base.ReleasePresenter();
        }
    }
}
