// Stand-in for the missing GUI library: DynamicPanel, a panel the user fills by clicking: each click places the prepared child (CurrentCachedChild) and asks for the next one.
using System.ComponentModel;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.FunctionalPanel;

namespace GUILibrary.Panels
{
    /// <summary>
    /// Functional panel holding user-placed child controls. SetNextChildToDisplay prepares the
    /// next child in CurrentCachedChild; a mouse click places it where the user clicked and
    /// prepares the next one. OnChildClose removes a child.
    /// </summary>
    public class DynamicPanel : FunctionalPanel
    {
        /// <summary>The kernel (given by the GUI manager through SetKernel).</summary>
        protected IKernel kernel;

        public DynamicPanel()
        {
            kernel = KernelRegistry.Current;
            AutoScroll = true;
        }

        /// <summary>The child that the next click places (null: nothing to place).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control CurrentCachedChild { get; set; }

        /// <summary>Gives the panel its kernel.</summary>
        public virtual void SetKernel(IKernel kernel)
        {
            this.kernel = kernel;
        }

        /// <summary>Prepares the next child to place; the base has none.</summary>
        public virtual void SetNextChildToDisplay(object context)
        {
            CurrentCachedChild = null;
        }

        /// <summary>Removes and disposes a placed child.</summary>
        public virtual void OnChildClose(Control child)
        {
            if (child == null)
            {
                return;
            }
            Controls.Remove(child);
            child.Dispose();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            Control child = CurrentCachedChild;
            if (child != null && e.Button == MouseButtons.Left && !Controls.Contains(child))
            {
                child.Location = e.Location;
                Controls.Add(child);
                child.BringToFront();
                SetNextChildToDisplay(null);
            }
            base.OnMouseClick(e);
        }
    }
}
