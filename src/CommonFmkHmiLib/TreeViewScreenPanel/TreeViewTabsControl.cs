/*
 * Draws its own tabs. The constructor switches on owner drawing, and OnDrawItem fills each tab
 * with the active or inactive colour, writes the page text centred and, with BorderStyle
 * FixedSingle, outlines the tab. Page back colours come from TabPanelBackColor, which is applied
 * to all pages when it changes and to each page as it is added. The colour setters invalidate the
 * control so that the next paint uses the new value. BeginInit and EndInit suspend and resume
 * layout while designer properties are set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonFmkHmiLib.TreeViewScreenPanel
{
    /// <summary>
    /// The tab control holding the tree views of a tree view screen: a TabControl drawn with an
    /// active and an inactive tab colour and an optional single border.
    /// </summary>
    public class TreeViewTabsControl : TabControl, ISupportInitialize
    {
        private Color activeTabColor = SystemColors.ControlLightLight;
        private Color inactiveTabColor = Color.Transparent;
        private Color fixedSingleBorderColor = SystemColors.ActiveBorder;
        private Color tabPanelBackColor = Color.Transparent;
        private BorderStyle borderStyle = BorderStyle.None;
        /// <summary>
        /// Counts nested BeginInit calls; EndInit lowers it but never below zero.
        /// </summary>
        private int initializing;

        public TreeViewTabsControl()
        {
            // OwnerDrawFixed makes the control raise DrawItem for each tab, and OnDrawItem handles
            // it.
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public Color ActiveTabColor
        {
            get { return activeTabColor; }
            set { activeTabColor = value; Invalidate(); }
        }

        public Color InactiveTabColor
        {
            get { return inactiveTabColor; }
            set { inactiveTabColor = value; Invalidate(); }
        }

        public Color FixedSingleBorderColor
        {
            get { return fixedSingleBorderColor; }
            set { fixedSingleBorderColor = value; Invalidate(); }
        }

        /// <summary>Back colour of the tab strip area and of the pages.</summary>
        public Color TabPanelBackColor
        {
            get { return tabPanelBackColor; }
            set
            {
                tabPanelBackColor = value;
                // Pages already present are recoloured here; pages added later get the colour in
                // OnControlAdded.
                foreach (TabPage page in TabPages)
                {
                    ApplyPageColor(page);
                }
                Invalidate();
            }
        }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public void BeginInit()
        {
            initializing++;
            SuspendLayout();
        }

        public void EndInit()
        {
            if (initializing > 0)
            {
                initializing--;
            }
            ResumeLayout(true);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            TabPage page = e.Control as TabPage;
            if (page != null)
            {
                ApplyPageColor(page);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Skips draw requests whose index does not name an existing page.
            if (e.Index < 0 || e.Index >= TabPages.Count)
            {
                return;
            }
            TabPage page = TabPages[e.Index];
            bool active = e.Index == SelectedIndex;
            Color back = active ? activeTabColor : inactiveTabColor;
            if (back == Color.Transparent || back.IsEmpty)
            {
                // A transparent or empty tab colour falls back to the control's BackColor, or to
                // SystemColors.Control when that BackColor has alpha 0. The default inactive
                // colour is Transparent, so inactive tabs take this path unless it is changed.
                back = BackColor.A == 0 ? SystemColors.Control : BackColor;
            }
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, page.Text, Font, e.Bounds, page.ForeColor.IsEmpty ? ForeColor : page.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (borderStyle == BorderStyle.FixedSingle)
            {
                using (Pen pen = new Pen(fixedSingleBorderColor))
                {
                    Rectangle r = e.Bounds;
                    // One pixel less in width and height keeps the right and bottom edges inside
                    // the tab bounds.
                    e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
            }
            base.OnDrawItem(e);
        }

        private void ApplyPageColor(TabPage page)
        {
            if (tabPanelBackColor != Color.Transparent && !tabPanelBackColor.IsEmpty)
            {
                page.BackColor = tabPanelBackColor;
            }
            else
            {
                // A transparent or empty panel colour leaves the page to the visual style
                // background.
                page.UseVisualStyleBackColor = true;
            }
        }
    }
}
