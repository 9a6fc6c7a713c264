using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.BaseClassContainer;

namespace GUILibraryInterfaces.FunctionalPanel
{
    /// <summary>
    /// Panel of a function screen (tab content, status widget, dialog). It adds the editing
    /// permission pushed by the business side ("EDITING_MODE") to the panel container.
    /// </summary>
    public class FunctionalPanel : PanelContainer
    {
        public const string EDITING_MODE_PROPERTY = "EDITING_MODE";
        public const string KERNEL_PROPERTY_NAME = "KERNEL";

        private bool allowModification = true;

        /// <summary>
        /// The kernel the panel runs in: the process's kernel at creation, replaced by SetKernel or
        /// by a "KERNEL" property pushed by the business side.
        /// </summary>
        protected IKernel kernel;

        public FunctionalPanel()
        {
            kernel = KernelRegistry.Current;
        }

        /// <summary>Gives the panel its kernel.</summary>
        public virtual void SetKernel(IKernel kernel)
        {
            this.kernel = kernel;
        }

        /// <summary>
        /// Whether the user may modify values on the panel (last EDITING_MODE value).
        /// </summary>
        public bool AllowModification
        {
            get { return allowModification; }
            set
            {
                // Designers set it before the controls exist: only the flag is kept then; once
                // the panel is shown the change is applied like an EDITING_MODE value.
                if (IsHandleCreated)
                {
                    SetAllowModificationValue(value);
                }
                else
                {
                    allowModification = value;
                }
            }
        }

        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);
            if (propertyName == EDITING_MODE_PROPERTY && propertyValue is bool)
            {
                SetAllowModificationValue((bool)propertyValue);
            }
            else if (propertyName == KERNEL_PROPERTY_NAME && propertyValue is IKernel)
            {
                kernel = (IKernel)propertyValue;
            }
        }

        /// <summary>
        /// Called when the editing permission changes; subclasses enable or disable their
        /// controls.
        /// </summary>
        public virtual void SetAllowModificationValue(bool allowModification)
        {
            this.allowModification = allowModification;
        }
    }
}
