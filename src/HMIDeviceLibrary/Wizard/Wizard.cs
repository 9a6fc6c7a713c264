/*
 * Keeps an ordered list of pages and shows exactly one at a time inside a fill-docked host panel.
 * Next and Back move by position in that list. Before moving, they let the current page cancel,
 * and Next also lets it redirect to a page id. ShowPage jumps by id to a top-level page or to a
 * child page found through GetChildPage. Every switch goes through Activate, where the target page
 * can still veto. Only a successful switch updates activeIndex and activePage and raises
 * ActivePageChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;

namespace HMIDeviceLibrary.Wizard
{
    /// <summary>
    /// Panel that shows one of its pages at a time (Back/Next). Pages are IWizardPage controls;
    /// advanced pages are shown on request by their id.
    /// </summary>
    public class Wizard : PanelContainer
    {
        private readonly List<IWizardPage> pages = new List<IWizardPage>();
        private readonly Panel pageHost;
        /// <summary>
        /// Stays -1 until a page is first activated, so the first Next goes to pages[0].
        /// </summary>
        private int activeIndex = -1;
        private IWizardPage activePage;

        public Wizard()
        {
            pageHost = new Panel();
            pageHost.Name = "pageHost";
            pageHost.Dock = DockStyle.Fill;
            Controls.Add(pageHost);
            NextEnabled = true;
            CancelEnabled = true;
        }

        /// <summary>Raised after another page became active.</summary>
        public event EventHandler ActivePageChanged;

        /// <summary>
        /// Returns the live list. Pages added through it skip AddPage's null and duplicate checks
        /// and do not get BaseWizard set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<IWizardPage> Pages
        {
            get { return pages; }
        }

        public bool NextEnabled { get; set; }

        public bool CancelEnabled { get; set; }

        /// <summary>The active page offers an "Advanced" button (to its advanced page).</summary>
        public bool AdvancedVisible { get; set; }

        public bool AdvancedEnabled { get; set; }

        public void AddPage(IWizardPage page)
        {
            // Null pages and pages already added are ignored, so a page is never listed twice.
            if (page == null || pages.Contains(page))
            {
                return;
            }
            page.BaseWizard = this;
            pages.Add(page);
        }

        /// <summary>Id of the page shown, or null.</summary>
        public string GetActivePageId()
        {
            return activePage != null ? activePage.Id : null;
        }

        /// <summary>Shows the page with this id, searching the pages and their advanced pages.</summary>
        public bool ShowPage(string pageId)
        {
            IWizardPage page = FindPage(pageId);
            if (page == null)
            {
                return false;
            }
            int index = pages.IndexOf(page);
            // A child page has no position of its own (IndexOf gives -1). The previous index is
            // kept, so Next and Back continue from the page that was active before.
            Activate(page, index >= 0 ? index : activeIndex);
            return true;
        }

        public bool Next()
        {
            // This is checked before the page is asked. On the last page OnWizardNext is therefore
            // not called, and Next returns false even if the page would redirect. Example: with 3
            // pages and activeIndex 2, 3 >= 3.
            if (activeIndex + 1 >= pages.Count)
            {
                return false;
            }
            if (activePage != null)
            {
                WizardPageEventArgs args = new WizardPageEventArgs();
                activePage.OnWizardNext(args);
                if (args.Cancel)
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(args.NewPage))
                {
                    // A redirect replaces the step forward. An unknown id makes Next return false
                    // without moving.
                    return ShowPage(args.NewPage);
                }
            }
            Activate(pages[activeIndex + 1], activeIndex + 1);
            return true;
        }

        public bool Back()
        {
            // Also false before any page is active (-1) and on the first page (0).
            if (activeIndex <= 0)
            {
                return false;
            }
            if (activePage != null)
            {
                WizardPageEventArgs args = new WizardPageEventArgs();
                activePage.OnWizardBack(args);
                if (args.Cancel)
                {
                    return false;
                }
            }
            Activate(pages[activeIndex - 1], activeIndex - 1);
            return true;
        }

        private IWizardPage FindPage(string pageId)
        {
            // Top-level pages are searched in order, each before its children, so the first match
            // wins when ids repeat.
            foreach (IWizardPage page in pages)
            {
                if (page.Id == pageId)
                {
                    return page;
                }
                IWizardPage child = page.GetChildPage(pageId);
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }

        private void Activate(IWizardPage page, int index)
        {
            CancelEventArgs args = new CancelEventArgs();
            page.OnSetActive(args);
            // A vetoed activation leaves the wizard on its current page and raises no event. Next
            // and ShowPage still report true in that case.
            if (args.Cancel)
            {
                return;
            }
            activePage = page;
            activeIndex = index;
            Control control = page as Control;
            if (control != null)
            {
                // Removes the previous page from the host before docking the new one. A page that
                // is not a Control still becomes active, but nothing is shown for it.
                pageHost.Controls.Clear();
                control.Dock = DockStyle.Fill;
                pageHost.Controls.Add(control);
            }
            // Copied to a local so a handler removed in the meantime cannot leave a null delegate
            // to call.
            EventHandler handler = ActivePageChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
