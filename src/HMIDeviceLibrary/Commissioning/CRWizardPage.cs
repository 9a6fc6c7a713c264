/*
 * Acts as one wizard page holding a single text entry, synchronised with a string dictionary used
 * as the data model. Activation loads the entry from BasePanel's DataModel, leaving writes the
 * entry back and sets IsConfigured, and reset clears both the entry and the model key. The
 * navigation, finish and submenu members do nothing or return null. PanelId is the dictionary key,
 * so it must be set before the page is used, because a Dictionary rejects a null key.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.FunctionalPanel;

namespace HMIDeviceLibrary.Commissioning
{
    /// <summary>
    /// Plain page of the commissioning wizard: one entry, kept in the wizard's data model
    /// (a string dictionary) under the page's PanelId when the page is left.
    /// </summary>
    public class CRWizardPage : FunctionalPanel, IWizardHeaders
    {
        /// <summary>
        /// Both labels dock Top. The entry is added first, so the title, docked first, ends up
        /// above it.
        /// </summary>
        private readonly Label title = new Label { Dock = DockStyle.Top };
        private readonly TextBox entry = new TextBox { Name = "entry", Dock = DockStyle.Top };

        public CRWizardPage()
        {
            Controls.Add(entry);
            Controls.Add(title);
        }

        public CRContainerPanel BasePanel { get; set; }
        public string PanelId { get; set; }
        public string PanelHeaderName { get { return title.Text; } set { title.Text = value; } }
        public bool IsMainHeader { get; set; }
        public bool IsSubHeader { get; set; }
        public bool IsPanelHeader { get; set; }
        public bool IsConfigured { get; set; }
        public string MainHeaderId { get; set; }
        public string MainHeaderName { get; set; }
        public string SubHeaderId { get; set; }
        public string SubHeaderName { get; set; }
        public string ActiveImagePath { get; set; }
        public string ConfiguredImagePath { get; set; }
        public string NonConfiguredImagePath { get; set; }
        public string Context { get; private set; }
        public bool IsPanelEnabled { get { return Enabled; } set { Enabled = value; } }

        public void OnLeavePage(CAModelEventArgs e)
        {
            // If the model is not a string dictionary, nothing is stored and IsConfigured keeps
            // its value.
            IDictionary<string, string> model = e.DataModel as IDictionary<string, string>;
            if (model != null)
            {
                model[PanelId] = entry.Text;
                // Any non-empty text, even whitespace, counts as configured.
                IsConfigured = entry.Text.Length > 0;
            }
        }

        public void OnDataModelChange(object model)
        {
            IDictionary<string, string> values = model as IDictionary<string, string>;
            string value;
            // A missing key or a non-dictionary model clears the entry.
            entry.Text = values != null && values.TryGetValue(PanelId, out value) ? value : string.Empty;
        }

        public void OnSetContext(string context)
        {
            Context = context;
        }

        public void OnSetActive(CancelEventArgs e)
        {
            // Without a BasePanel, the entry is cleared. Activation is never cancelled.
            OnDataModelChange(BasePanel != null ? BasePanel.DataModel : null);
        }

        public IWizardHeaders GetSubMenuContent(string subMenuPanelId)
        {
            return null;
        }

        public IWizardHeaders GetSubMenuContent()
        {
            return null;
        }

        public void OnNext(PanelPageEventArgs e)
        {
        }

        public void OnBack(PanelPageEventArgs e)
        {
        }

        public void OnFinish(CancelEventArgs e)
        {
        }

        public void OnOk(CancelEventArgs e)
        {
        }

        public void OnReset()
        {
            entry.Text = string.Empty;
            IsConfigured = false;
            IDictionary<string, string> model = BasePanel != null ? BasePanel.DataModel as IDictionary<string, string> : null;
            if (model != null)
            {
                // Removing the key makes the next activation show an empty entry.
                model.Remove(PanelId);
            }
        }

        public void OnAdditionaButtonClicked()
        {
        }
    }
}
