/*
 * Hosts one of two motor parameter pages inside pnlMotorParams and switches between them from two
 * radio buttons or from previous and next labels. BuildLayout loads page 1 only once, guarded by
 * _builtlayout. DestroyLayout and Unload tear down the hosted page and clear that flag, so the
 * next BuildLayout rebuilds it. Clicking a navigation label moves currentPage within 1 to
 * NUMBER_OF_PAGE and checks the matching radio button, whose CheckedChanged handler destroys the
 * old page and builds the new one. The presenter is created on first request and then returned for
 * any id.
 */
using System;
using System.Windows.Forms;
using HMIDeviceLibrary.SketchView;
using HMIDeviceLibrary;
using GUILibraryInterfaces.UIPresenter;
using CommonDtmPanels.Common;

namespace DalvoNo.MotorControl
{
    public partial class MotorControlPanel : SketchViewBase
    {
        private SketchViewCommonPanel mCHMIPanel;

        private bool _builtlayout = false;
        private int currentPage;
        private const int NUMBER_OF_PAGE = 2;

        public MotorControlPanel()
        {
            InitializeComponent();
        }

        public override void BuildLayout(string context)
        {
            if (!_builtlayout)
            {
                base.BuildLayout(context);
                // If rdo2 was left checked, this raises rdo_CheckedChanged for page 1 before the
                // lines below, which clear the host panel and load page 1 again.
                rdo1.Checked = true;
                currentPage = 1;

                pnlMotorParams.Controls.Clear();

                mCHMIPanel = GetPanel("V0_MenuControlMoteurPanelPage1") as SketchViewCommonPanel;
                if (mCHMIPanel != null)
                {
                    mCHMIPanel.BuildLayout("");
                    mCHMIPanel.Dock = DockStyle.Fill;

                    pnlMotorParams.Controls.Add(mCHMIPanel);
                }

                _builtlayout = true;
            }
        }

        public override void DestroyLayout()
        {
            base.DestroyLayout();

            if (mCHMIPanel != null)
            {
                mCHMIPanel.DestroyLayout();
                mCHMIPanel = null;
            }

            _builtlayout = false;
        }

        public override void Unload()
        {
            base.Unload();

            if (mCHMIPanel != null)
            {
                mCHMIPanel.DestroyLayout();
                mCHMIPanel = null;
            }

            _builtlayout = false;
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (this.SketchViewPresenter == null)
            {
                this.SketchViewPresenter = new MotorControlHMIPresenter(id, this);
            }

            return this.SketchViewPresenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return SketchViewPresenter;
        }

        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdo = sender as RadioButton;

            // CheckedChanged fires both for the button losing its check and for the one gaining
            // it; only the checked one continues, so each switch loads a page once.
            if (rdo != null && rdo.Checked)
            {
                if (mCHMIPanel != null)
                {
                    mCHMIPanel.DestroyLayout();
                }

                pnlMotorParams.Controls.Clear();

                string panelId = null;

                if (rdo.Name == "rdo1")
                {
                    currentPage = 1;
                    panelId = "V0_MenuControlMoteurPanelPage1";
                }
                else if (rdo.Name == "rdo2")
                {
                    currentPage = 2;
                    panelId = "V0_MenuControlMoteurPanelPage2";
                }
                
                mCHMIPanel = GetPanel(panelId) as SketchViewCommonPanel;
                if (mCHMIPanel != null)
                {
                    mCHMIPanel.BuildLayout("");
                    mCHMIPanel.Dock = DockStyle.Fill;

                    pnlMotorParams.Controls.Add(mCHMIPanel);
                }
            }
        }

        private void OnNavigationClick(object sender, EventArgs e)
        {
            if (sender == lblPrevious ){
                if(currentPage > 1)
                {
                    currentPage --;
                }
            }
            else if (sender == lblNext){
                if(currentPage < NUMBER_OF_PAGE)
                {
                    currentPage++;
                }
            }

            // Example: on page 2, clicking lblNext leaves currentPage at 2, and re-checking rdo2
            // raises no CheckedChanged, so the page is not rebuilt; clicking lblPrevious sets
            // currentPage to 1 and checks rdo1, which loads page 1.
            switch (currentPage)
            {
                case 1:
                    rdo1.Checked = true;
                    break;
                case 2:
                    rdo2.Checked = true;
                    break;
                default:
                    break;
            }
        }
    }
}
