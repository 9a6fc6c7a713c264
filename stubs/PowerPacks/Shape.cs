// Stand-in for the missing Visual Basic PowerPacks: Shape (base of the drawn line/rectangle/oval shapes of a ShapeContainer).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    [ToolboxItem(false)]
    public abstract class Shape : Component
    {
        private bool visible = true;
        private Color borderColor = SystemColors.WindowText;
        private int borderWidth = 1;
        private ShapeContainer parent;

        public event EventHandler Click;

        public string Name { get; set; }

        public object Tag { get; set; }

        public Cursor Cursor { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = Math.Max(1, value); Invalidate(); }
        }

        public DashStyle BorderStyle { get; set; } = DashStyle.Solid;

        /// <summary>The container that draws this shape.</summary>
        public ShapeContainer Parent
        {
            get { return parent; }
            set
            {
                if (parent == value)
                {
                    return;
                }
                if (parent != null)
                {
                    parent.Shapes.Remove(this);
                }
                parent = value;
                if (parent != null && !parent.Shapes.Contains(this))
                {
                    parent.Shapes.Add(this);
                }
            }
        }

        internal void SetParent(ShapeContainer container)
        {
            parent = container;
        }

        public void Invalidate()
        {
            if (parent != null)
            {
                parent.Invalidate();
            }
        }

        public void BringToFront()
        {
            if (parent != null)
            {
                parent.Shapes.Remove(this);
                parent.Shapes.Add(this);
            }
        }

        public void SendToBack()
        {
            if (parent != null)
            {
                parent.Shapes.Remove(this);
                parent.Shapes.Insert(0, this);
            }
        }

        protected Pen CreateBorderPen()
        {
            return new Pen(BorderColor, BorderWidth) { DashStyle = BorderStyle };
        }

        /// <summary>Paints the shape in container coordinates.</summary>
        internal abstract void Paint(Graphics g);

        /// <summary>Whether a container point lies on the shape.</summary>
        internal abstract bool HitTest(Point p);

        internal void RaiseClick()
        {
            EventHandler handler = Click;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
