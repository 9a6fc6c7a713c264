/*
 * Builds the closed rounded-rectangle outline that the curved controls use both as their window
 * region and as the border they stroke.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace CommonDtmControls.CustomControls
{
    public class CommonCurvedFunctionClass
    {
        /// <summary>
        /// The radius argument is the side of each corner arc's bounding square, so the visible
        /// corner radius is half of it. The path runs clockwise from the top-left, and each line
        /// joins one arc's end to the next arc's start. For example, with radius 10 on a 100x30
        /// rectangle, the first arc sits in (0,0,10,10) and ends at (5,0), and the top edge runs to
        /// (95,0).
        /// </summary>
        public static GraphicsPath GetRoundedEdge(Rectangle rectField, int radius)
        {
            float curveSize = radius / 2.0f;
            GraphicsPath gPath = new GraphicsPath();
            gPath.AddArc(rectField.X, rectField.Y, radius, radius, 180, 90);          
            gPath.AddLine(rectField.X + curveSize, rectField.Y, rectField.X + rectField.Width - curveSize, rectField.Y);
            gPath.AddArc(rectField.X + rectField.Width - radius, rectField.Y, radius, radius, 270, 90);           
            gPath.AddLine(rectField.X + rectField.Width, rectField.Y + curveSize, rectField.X + rectField.Width, rectField.Y + rectField.Height - curveSize);
            gPath.AddArc(rectField.X + rectField.Width - radius, rectField.Y + rectField.Height - radius, radius, radius, 0, 90);            
            gPath.AddLine(rectField.X + rectField.Width - curveSize, rectField.Y + rectField.Height, rectField.X + curveSize, rectField.Y + rectField.Height);
            gPath.AddArc(rectField.X, rectField.Y + rectField.Height - radius, radius, radius, 90, 90);
            gPath.AddLine(rectField.X, rectField.Y + rectField.Height - curveSize, rectField.X, rectField.Y + curveSize);
            gPath.CloseFigure();
            return gPath;
        }      
    }
}
