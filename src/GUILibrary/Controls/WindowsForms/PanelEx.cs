/*
 * Draws the panel itself instead of leaving it to the base class: the whole look is painted in
 * OnPaintBackground, over a fill of the parent's colour. Every appearance setter stores its value
 * and calls Invalidate, so a change shows on the next paint. GetPath builds the rounded outline
 * from the current CornerRadius, and the same path is used for both the gradient fill and the
 * border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GUILibrary.Controls.WindowsForms
{
	/// <summary>
	/// Panel with a rounded border (BorderColor, BorderWidth), a vertical gradient background
	/// (GradientStartColor to GradientEndColor) and an optional image drawn at ImageLocation.
	/// </summary>
	public class PanelEx : Panel
	{
		private Color borderColor = Color.Gray;
		private int borderWidth = 1;
		private int cornerRadius = 10;
		private Color gradientStartColor = Color.White;
		private Color gradientEndColor = Color.White;
		private Image image;
		private Point imageLocation = new Point(4, 4);

		public PanelEx()
		{
			// Double buffering and painting only in WM_PAINT keep redraws from flickering.
			// ResizeRedraw repaints the whole control on resize, because the rounded outline
			// depends on the size.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		[Category("Appearance")]
		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; Invalidate(); }
		}

		[Category("Appearance")]
		[DefaultValue(1)]
		public int BorderWidth
		{
			get { return borderWidth; }
			// Negative widths are clamped to 0, and a width of 0 skips the border pen entirely
			// when painting.
			set { borderWidth = Math.Max(0, value); Invalidate(); }
		}

		[Category("Appearance")]
		[DefaultValue(10)]
		public int CornerRadius
		{
			get { return cornerRadius; }
			// Clamped at 0; a radius of 0 makes GetPath return a plain rectangle.
			set { cornerRadius = Math.Max(0, value); Invalidate(); }
		}

		[Category("Appearance")]
		public Color GradientStartColor
		{
			get { return gradientStartColor; }
			set { gradientStartColor = value; Invalidate(); }
		}

		[Category("Appearance")]
		public Color GradientEndColor
		{
			get { return gradientEndColor; }
			set { gradientEndColor = value; Invalidate(); }
		}

		[Category("Appearance")]
		[DefaultValue(null)]
		public Image Image
		{
			get { return image; }
			set { image = value; Invalidate(); }
		}

		[Category("Appearance")]
		public Point ImageLocation
		{
			get { return imageLocation; }
			set { imageLocation = value; Invalidate(); }
		}

		private GraphicsPath GetPath(Rectangle bounds)
		{
			GraphicsPath path = new GraphicsPath();
			// The diameter is capped by the shorter side so opposite arcs never overlap. Example:
			// radius 10 on 100×15 bounds gives min(20, 15) = 15.
			int diameter = Math.Min(cornerRadius * 2, Math.Min(bounds.Width, bounds.Height));
			if (diameter <= 0)
			{
				path.AddRectangle(bounds);
				return path;
			}
			// The four arcs go clockwise from the top-left corner. AddArc joins each arc to the
			// previous one with a straight edge, and CloseFigure adds the final left edge.
			path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
			path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
			path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
			path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
			path.CloseFigure();
			return path;
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Corners outside the rounded path keep this fill, so they match the container.
			// Without a parent, the panel's own BackColor is used.
			using (SolidBrush parentBrush = new SolidBrush(Parent != null ? Parent.BackColor : BackColor))
			{
				e.Graphics.FillRectangle(parentBrush, ClientRectangle);
			}
			// The pen is centred on the path, so the bounds are inset to keep the stroke inside
			// the client area. Example: Width 200 and border 3 give inset 1 and width 196.
			int inset = borderWidth / 2;
			// The Math.Max(1, …) guard keeps the rectangle non-empty, because LinearGradientBrush
			// rejects an empty rectangle.
			Rectangle bounds = new Rectangle(inset, inset, Math.Max(1, Width - 1 - borderWidth), Math.Max(1, Height - 1 - borderWidth));
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = GetPath(bounds))
			using (LinearGradientBrush brush = new LinearGradientBrush(bounds, gradientStartColor, gradientEndColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
			{
				e.Graphics.FillPath(brush, path);
				if (borderWidth > 0)
				{
					using (Pen pen = new Pen(borderColor, borderWidth))
					{
						e.Graphics.DrawPath(pen, path);
					}
				}
			}
			// The image is drawn last, so it sits on top of the gradient and border, with its
			// top-left corner at ImageLocation in client coordinates.
			if (image != null)
			{
				e.Graphics.DrawImage(image, imageLocation);
			}
		}
	}
}
