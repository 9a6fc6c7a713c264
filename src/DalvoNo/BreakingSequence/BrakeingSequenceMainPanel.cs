/*
 * Shows one of two sub-panels, "BrakeinCtlPage1" or "BrakeinCtlPage2", inside
 * pnlBSControlContainer and switches between them. BuildLayout loads page 1 only once, until
 * DestroyLayout or Unload clears the built flag. The previous/next labels change _currentPage and
 * then check the matching radio button. That radio button's CheckedChanged handler tears down the
 * current sub-panel and builds the chosen one, so every page swap goes through that handler.
 */
using HMIDeviceLibrary.SketchView;
using System;
using System.Windows.Forms;
using GUILibraryInterfaces.UIPresenter;
using CommonDtmPanels.Common;
using GUILibraryInterfaces.BaseClassContainer;

namespace DalvoNo.BreakingSequence
{
    public partial class BrakeingSequenceMainPanel : SketchViewBase
    {
        private SketchViewCommonPanel _breakingCtlCommonPanel;
        private bool _builtlayout;

        public BrakeingSequenceMainPanel()
        {
            InitializeComponent();
        }

        public override void BuildLayout(string context)
        {
            // Repeated calls do nothing until DestroyLayout or Unload resets the flag.
            if (_builtlayout) return;
            base.BuildLayout(context);

            // If rdo1 is already checked, CheckedChanged does not fire, so page 1 is loaded
            // explicitly below.
            rdo1.Checked = true;
            _currentPage = 1;
            pnlBSControlContainer.Controls.Clear();
            _breakingCtlCommonPanel = GetPanel("BrakeinCtlPage1") as SketchViewCommonPanel;
            if (_breakingCtlCommonPanel != null)
            {
                _breakingCtlCommonPanel.BuildLayout("");
                _breakingCtlCommonPanel.Dock = DockStyle.Fill;
                pnlBSControlContainer.Controls.Add(_breakingCtlCommonPanel);
            }

            _builtlayout = true;
        }

        public override void DestroyLayout()
        {
            base.DestroyLayout();
            // Releases the hosted sub-panel so the next BuildLayout starts from page 1 again.
            if (_breakingCtlCommonPanel != null)
            {
                _breakingCtlCommonPanel.DestroyLayout();
                _breakingCtlCommonPanel = null;
            }
            _builtlayout = false;
        }

        public override void Unload()
        {
            base.Unload();
            if (_breakingCtlCommonPanel != null)
            {
                _breakingCtlCommonPanel.DestroyLayout();
                _breakingCtlCommonPanel = null;
            }
            _builtlayout = false;
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is created on the first call and reused afterwards, whatever id is
            // passed.
            return SketchViewPresenter ?? (SketchViewPresenter = new BrakeingSequencePresenter(id, this));
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            // Returns null until CreateHMIPresenter has run.
            return SketchViewPresenter;
        }

        private void RdoCheckedChanged(object sender, EventArgs e)
        {
            RadioButton currentRdo = sender as RadioButton;
            // CheckedChanged fires on both the button being unchecked and the one being checked,
            // so only the checked one performs the swap.
            if (currentRdo == null || !currentRdo.Checked) return;

            if (_breakingCtlCommonPanel != null)
            {
                _breakingCtlCommonPanel.DestroyLayout();
            }
            pnlBSControlContainer.Controls.Clear();

            string panelNameToOpen = null;
            if (currentRdo.Name == "rdo1")
            {
                _currentPage = 1;
                panelNameToOpen = "BrakeinCtlPage1";
            }
            else if (currentRdo.Name == "rdo2")
            {
                _currentPage = 2;
                panelNameToOpen = "BrakeinCtlPage2";
            }

            _breakingCtlCommonPanel = GetPanel(panelNameToOpen) as SketchViewCommonPanel;
            if (_breakingCtlCommonPanel != null)
            {
                _breakingCtlCommonPanel.BuildLayout("");
                _breakingCtlCommonPanel.Dock = DockStyle.Fill;
                pnlBSControlContainer.Controls.Add(_breakingCtlCommonPanel);
            }
        }

        private void OnNavigationClick(object sender, EventArgs e)
        {
            // The page is clamped to 1..NumberOfPage. For example, Next on page 2 leaves
            // _currentPage at 2.
            if (sender == lblPrevious && _currentPage > 1)
            {
                _currentPage--;
            }
            else if (sender == lblNext && _currentPage < NumberOfPage)
            {
                _currentPage++;
            }

            // Checking the radio button triggers RdoCheckedChanged, which loads the page.
            // Re-checking an already checked button raises no event, so nothing reloads.
            switch (_currentPage)
            {
                case 1:
                    rdo1.Checked = true;
                    break;
                case 2:
                    rdo2.Checked = true;
                    break;
            }
        }
    }
}
