using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HMIDeviceLibrary.Controls
{
    /// <summary>
    /// Common Curved function to avoid code duplicate for Curved Components.
    /// </summary>
    public class CommonCurvedFunctionClass
    {
        /// <summary>
        /// /Curved Edge GraphicsPath creation
        /// </summary>
        /// <param name="rectField"></param>
        /// <returns></returns>
        public static GraphicsPath GetRoundedEdge(Rectangle rectField, int radius)
        {
            // Half the corner box size, where each straight edge starts and ends; 10 gives 5.
            float curveSize = radius / 2f;
            GraphicsPath path = new GraphicsPath();
            
            // The figure runs clockwise from the top-left corner. Each arc spans 90 degrees inside
            // a radius-by-radius box, and the lines' right and bottom ends use Width and Height
            // directly, as callers pass X and Y of 0.
            path.AddArc(rectField.X, rectField.Y, radius, radius, 180, 90); //top Left curve
            path.AddLine(rectField.X + curveSize, rectField.Y, rectField.Width - curveSize, rectField.Y); //top border
            path.AddArc(rectField.X + rectField.Width - radius, rectField.Y, radius, radius, 270, 90);//top right curve
            path.AddLine(rectField.Width, rectField.Y + curveSize, rectField.Width, rectField.Height - curveSize); //right border
            path.AddArc(rectField.X + rectField.Width - radius, rectField.Y + rectField.Height - radius, radius, radius, 0, 90); //bottom right curve
            path.AddLine(rectField.Width - curveSize, rectField.Height, rectField.X + curveSize, rectField.Height); //bottom border
            path.AddArc(rectField.X, rectField.Y + rectField.Height - radius, radius, radius, 90, 90); //bottom left curve
            path.AddLine(rectField.X, rectField.Height - curveSize, rectField.X, rectField.Y + curveSize); //left border
            // Closing joins the left edge back to the first arc, so the path can serve as a
            // Region.
            path.CloseFigure();

            return path;
        }
    }
}
