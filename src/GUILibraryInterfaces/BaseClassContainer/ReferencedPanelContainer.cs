using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GUILibraryInterfaces.BaseClassContainer
{
    /// <summary>
    /// Place holder for a panel of another panel id shown inside a panel (a "referenced" panel):
    /// the id is set in PSReferencedPanelId.identifierPanel; the hosting panel opens the referenced
    /// panel through its panel provider (LoadReferencedPanel) and releases it (ReleaseReferencedPanel).
    /// </summary>
    public class ReferencedPanelContainer : PanelContainer
    {
        /// <summary>Property the owner id is given to the referenced panel under.</summary>
        public const string UI_OWNER_ID_NAME_PROPERTY = "UI_OWNER_ID_NAME_PROPERTY";

        private readonly ReferencedPanelId psReferencedPanelId = new ReferencedPanelId();
        private IPanelContainer child;

        public ReferencedPanelContainer()
        {
        }

        /// <summary>Id of the referenced panel.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ReferencedPanelId PSReferencedPanelId
        {
            get { return psReferencedPanelId; }
        }

        /// <summary>The referenced panel shown, or null.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPanelContainer Child
        {
            get { return child; }
        }

        /// <summary>Owner id the referenced panel was opened for.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OwnerId { get; private set; }

        public bool HasChild()
        {
            return child != null && !child.IsUnloaded;
        }

        /// <summary>
        /// Opens the referenced panel through the requester's panel provider (the GUI manager) and
        /// shows it; false when there is no id, no provider or no such panel.
        /// </summary>
        public bool LoadReferencedPanel(PanelContainer requester, string ownerId)
        {
            if (HasChild())
            {
                return true;
            }
            string id = psReferencedPanelId.identifierPanel;
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }
            PanelContainer provider = requester ?? this;
            IPanelContainer panel;
            try
            {
                panel = provider.GetPanel(id);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("ReferencedPanelContainer: cannot open " + id + ": " + ex.Message);
                return false;
            }
            if (panel == null)
            {
                return false;
            }
            OwnerId = ownerId;
            if (!string.IsNullOrEmpty(ownerId))
            {
                panel.SetPropertyValue(UI_OWNER_ID_NAME_PROPERTY, ownerId);
            }
            AttachPanel(panel);
            return true;
        }

        /// <summary>Shows a panel (it must be a Control) as the referenced panel.</summary>
        public void AttachPanel(IPanelContainer panel)
        {
            if (ReferenceEquals(panel, child))
            {
                return;
            }
            DetachChild();
            child = panel;
            Control control = panel as Control;
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
        }

        /// <summary>Unloads the referenced panel and removes it.</summary>
        public void ReleaseReferencedPanel(string ownerId)
        {
            if (child == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(ownerId) && !string.IsNullOrEmpty(OwnerId) && ownerId != OwnerId)
            {
                return;
            }
            IPanelContainer released = child;
            DetachChild();
            if (!released.IsUnloaded)
            {
                released.Unload();
            }
            OwnerId = null;
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            if (HasChild())
            {
                child.BuildLayout(context);
            }
        }

        public override void DestroyLayout()
        {
            if (HasChild())
            {
                child.DestroyLayout();
            }
            base.DestroyLayout();
        }

        public override void Unload()
        {
            ReleaseReferencedPanel(null);
            base.Unload();
        }

        private void DetachChild()
        {
            Control control = child as Control;
            if (control != null && Controls.Contains(control))
            {
                Controls.Remove(control);
            }
            child = null;
        }
    }

    /// <summary>Designer-set id of a referenced panel.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ReferencedPanelId
    {
        public string identifierPanel { get; set; }

        public override string ToString()
        {
            return identifierPanel ?? string.Empty;
        }
    }
}
