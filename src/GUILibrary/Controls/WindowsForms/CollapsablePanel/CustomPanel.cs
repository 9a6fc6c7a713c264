/*
 * Paints a panel as a rounded, optionally gradient-filled shape with an optional border.
 * OnPaintBackground first covers the whole client area with the parent's look, then fills the
 * outline from GetPath with a solid or gradient brush, and OnPaint draws the same outline with a
 * pen. Every appearance property invalidates the control when set, so the next paint uses the new
 * value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ScopePanel.CommonControls;
using LinearGradientMode = ScopePanel.CommonControls.LinearGradientMode;

namespace GUILibrary.Controls.WindowsForms.CollapsablePanel
{
	/// <summary>
	/// Panel with rounded corners (Curvature, CurveMode), a border drawn in BorderColor and a
	/// background gradient from BackColor to BackColor2 (GradientMode).
	/// </summary>
	public class CustomPanel : Panel
	{
		private Color borderColor = SystemColors.WindowFrame;
		private Color backColor2 = SystemColors.Control;
		private int curvature;
		private CornerCurveMode curveMode = CornerCurveMode.All;
		private LinearGradientMode gradientMode = LinearGradientMode.None;
		private int borderWidth = 1;

		public CustomPanel()
		{
			// User painting with double buffering avoids flicker, ResizeRedraw repaints the
			// corners on every resize, and SupportsTransparentBackColor lets BackColor carry
			// alpha.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			// Starts equal to BackColor, so a gradient shows a single colour until BackColor2 is
			// set.
			backColor2 = BackColor;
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
			set { borderWidth = Math.Max(0, value); Invalidate(); }
		}

		/// <summary>End colour of the background gradient.</summary>
		[Category("Appearance")]
		public Color BackColor2
		{
			get { return backColor2; }
			set { backColor2 = value; Invalidate(); }
		}

		/// <summary>Radius of the rounded corners in pixels (0: square corners).</summary>
		[Category("Appearance")]
		[DefaultValue(0)]
		public int Curvature
		{
			get { return curvature; }
			set { curvature = Math.Max(0, value); Invalidate(); }
		}

		[Category("Appearance")]
		[DefaultValue(CornerCurveMode.All)]
		public CornerCurveMode CurveMode
		{
			get { return curveMode; }
			set { curveMode = value; Invalidate(); }
		}

		[Category("Appearance")]
		[DefaultValue(LinearGradientMode.None)]
		public LinearGradientMode GradientMode
		{
			get { return gradientMode; }
			set { gradientMode = value; Invalidate(); }
		}

		/// <summary>Outline of the panel for the given rectangle, with the corners of CurveMode rounded.</summary>
		protected GraphicsPath GetPath(Rectangle bounds)
		{
			GraphicsPath path = new GraphicsPath();
			// The corner diameter is capped by the shorter side: curvature 10 on a 100 by 15
			// rectangle gives 15 rather than 20, and zero falls back to a plain rectangle.
			int diameter = Math.Min(curvature * 2, Math.Min(bounds.Width, bounds.Height));
			if (diameter <= 0)
			{
				path.AddRectangle(bounds);
				return path;
			}
			// One diameter-sized square moves clockwise round the corners, each arc sweeping 90
			// degrees from 180, 270, 0 and 90 degrees.
			Rectangle arc = new Rectangle(bounds.Location, new Size(diameter, diameter));
			AddCorner(path, arc, CornerCurveMode.TopLeft, 180, bounds.Left, bounds.Top);
			arc.X = bounds.Right - diameter;
			AddCorner(path, arc, CornerCurveMode.TopRight, 270, bounds.Right, bounds.Top);
			arc.Y = bounds.Bottom - diameter;
			AddCorner(path, arc, CornerCurveMode.BottomRight, 0, bounds.Right, bounds.Bottom);
			arc.X = bounds.Left;
			AddCorner(path, arc, CornerCurveMode.BottomLeft, 90, bounds.Left, bounds.Bottom);
			path.CloseFigure();
			return path;
		}

		private void AddCorner(GraphicsPath path, Rectangle arc, CornerCurveMode corner, float startAngle, int x, int y)
		{
			// A corner is rounded only when all its bits are set in curveMode.
			if ((curveMode & corner) == corner)
			{
				path.AddArc(arc, startAngle, 90);
			}
			else
			{
				// A zero-length line at the corner point keeps the path going through the square
				// corner.
				path.AddLine(x, y, x, y);
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// A translucent BackColor lets the base paint the parent behind; otherwise the
			// parent's colour fills the areas the rounded corners leave outside the shape.
			if (Parent != null && BackColor.A < 255)
			{
				base.OnPaintBackground(e);
			}
			else if (Parent != null)
			{
				using (SolidBrush parentBrush = new SolidBrush(Parent.BackColor))
				{
					e.Graphics.FillRectangle(parentBrush, ClientRectangle);
				}
			}
			// One pixel less keeps the right and bottom edges inside the client area, and the
			// minimum of 1 avoids an empty rectangle, which LinearGradientBrush rejects.
			Rectangle bounds = new Rectangle(0, 0, Math.Max(1, Width - 1), Math.Max(1, Height - 1));
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = GetPath(bounds))
			using (Brush brush = CreateBackgroundBrush(bounds))
			{
				e.Graphics.FillPath(brush, path);
			}
		}

		private Brush CreateBackgroundBrush(Rectangle bounds)
		{
			// Maps this library's gradient mode to the System.Drawing one; None and any other
			// value give a solid BackColor brush, and the caller disposes whatever is returned.
			switch (gradientMode)
			{
				case LinearGradientMode.Horizontal:
					return new LinearGradientBrush(bounds, BackColor, backColor2, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
				case LinearGradientMode.Vertical:
					return new LinearGradientBrush(bounds, BackColor, backColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
				case LinearGradientMode.ForwardDiagonal:
					return new LinearGradientBrush(bounds, BackColor, backColor2, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
				case LinearGradientMode.BackwardDiagonal:
					return new LinearGradientBrush(bounds, BackColor, backColor2, System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal);
				default:
					return new SolidBrush(BackColor);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// No border is drawn for a zero width or a Fixed3D border style.
			if (borderWidth <= 0 || BorderStyle == BorderStyle.Fixed3D)
			{
				return;
			}
			Rectangle bounds = new Rectangle(0, 0, Math.Max(1, Width - 1), Math.Max(1, Height - 1));
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = GetPath(bounds))
			using (Pen pen = new Pen(borderColor, borderWidth))
			{
				e.Graphics.DrawPath(pen, path);
			}
		}
	}
}
