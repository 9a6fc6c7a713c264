using System.Drawing;

namespace DiagnosticPanel.Panels
{
    /// <summary>
    /// A row of a notification panel (a current fault or alarm): the panel lists these rows,
    /// highlights the selected one and shows its context parameters.
    /// </summary>
    public interface INotificationControl
    {
        /// <summary>
        /// Raised when the row becomes selected, with its Id and Key.
        /// </summary>
        event SelectionChange SelectionChanged;

        /// <summary>
        /// Raised when the mouse rests on the row's probable-cause icon.
        /// </summary>
        event ProbableCauseMouseHover ProbableCauseMouseHovered;

        /// <summary>
        /// Id of the notification (fault or alarm code id).
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Position of the notification in its list (0: the most recent).
        /// </summary>
        int Key { get; set; }

        /// <summary>
        /// Selecting a row raises SelectionChanged.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Background colour of the row.
        /// </summary>
        Color HighLightColor { get; set; }

        /// <summary>
        /// Border colour of the row (red marks the first fault).
        /// </summary>
        Color BorderColor { get; set; }
    }
}
