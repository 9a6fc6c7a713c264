using System.Linq;
using System.Windows.Forms;
using CommonDtmShared.Common;
using CommonDtmShared.SafetyModule;
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;

namespace CommonSafetyPanel.Settings
{
    public partial class SlsSafetyPanel_Direct : SlsSafetyPanel
    {
        public SlsSafetyPanel_Direct()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null control info is dropped before any thread switch. Off the UI thread the call is
        /// queued with BeginInvoke, so this method returns before the value is applied.
        /// </summary>
        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            if(controlInfo is null)
            {
                return;
            }

            //This is important because the method may be run from another thread,
            //for example during a manual DTM panel test. Without invoke, a cross-thread access error occurs.
            if (InvokeRequired)
            {
                //Marshal the call onto the UI thread.
                BeginInvoke(setControlValueDelegate, controlInfo);
            }
            else
            {
                base.SetControlValue(controlInfo);
            }
        }

    }
}
