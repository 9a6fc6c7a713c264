/*
 * Hosts a sketch view panel whose only content is a static label, and creates its presenter on
 * first request, returning that same instance afterwards.
 */
using HMIDeviceLibrary.SketchView;
using GUILibraryInterfaces.UIPresenter;

namespace DalvoNo.AdvanceSleepChecking
{
    public partial class AdvanceSleepCheckingHMIPanel : SketchViewBase
    {
        public AdvanceSleepCheckingHMIPanel()
        {
            InitializeComponent();
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (SketchViewPresenter == null)
            {
                SketchViewPresenter = new AdvanceSleepCheckingHMIPresenter(id, this);
            }
            return SketchViewPresenter;
        }

        /// <summary>
        /// Never creates a presenter, and the id argument is ignored.
        /// </summary>
        public override HMIPresenter GetHMIPresenter(string id)
        {
            return SketchViewPresenter;
        }
    }
}
