using System.ComponentModel;
using GUILibraryInterfaces.UIPresenter;

namespace HMIDeviceLibrary.SketchView
{
    /// <summary>
    /// Base of the sketch-view screens (a drawing of the drive function with its parameters).
    /// It keeps the screen presenter in SketchViewPresenter, created once by CreateHMIPresenter.
    /// </summary>
    public class SketchViewBase : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel
    {
        private SketchViewBasePresenter sketchViewPresenter;

        public SketchViewBase()
        {
        }

        /// <summary>
        /// Presenter of the screen; subclasses set it in CreateHMIPresenter.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SketchViewBasePresenter SketchViewPresenter
        {
            get { return sketchViewPresenter; }
            set { sketchViewPresenter = value; }
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (sketchViewPresenter == null)
            {
                sketchViewPresenter = new SketchViewBasePresenter(id, this);
            }
            return sketchViewPresenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return sketchViewPresenter ?? CreateHMIPresenter(id);
        }

        /// <summary>
        /// Called by the presenter when the business side reports the online (synchronized) state.
        /// </summary>
        public virtual void SynchronizedStateChanged(bool online)
        {
        }

        public override void Unload()
        {
            base.Unload();
        }
    }
}
