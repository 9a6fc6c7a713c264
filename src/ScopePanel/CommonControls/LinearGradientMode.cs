using System.Linq;

namespace ScopePanel.CommonControls
{
    /// <summary>
    /// A separate type from the LinearGradientMode in System.Drawing.Drawing2D, so values need
    /// explicit conversion. None marks a user-set gradient.
    /// </summary>
    public enum LinearGradientMode
    {
        /// <summary>Specifies a gradient from left to right. </summary>
        Horizontal,
        /// <summary>Specifies a gradient from top to bottom. </summary>
        Vertical,
        /// <summary>Specifies a gradient from upper left to lower right. </summary>
        ForwardDiagonal,
        /// <summary>Specifies a gradient from upper right to lower left. </summary>
        BackwardDiagonal,
        /// <summary>Specifies a gradient set by the user. </summary>
        None
    } 
}
