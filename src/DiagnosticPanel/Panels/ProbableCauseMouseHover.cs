using System.Windows.Forms;

namespace DiagnosticPanel.Panels
{
    /// <summary>
    /// The mouse rests on the probable-cause icon of a notification row: the icon (to place the
    /// tooltip) and the id of the notification.
    /// </summary>
    public delegate void ProbableCauseMouseHover(PictureBox probableCausePictureBox, string id);
}
