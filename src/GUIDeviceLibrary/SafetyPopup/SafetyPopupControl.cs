/*
 * Lays out a safety pop-up body: a coloured title on top, the buttons at the bottom and the three
 * statements in between. InitializeSafetyPopup sets the title, its colour and the button captions
 * and visibility from the safety and button types. SetStatements updates any of the statements
 * while keeping the others.
 */
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;
using static DD.FM.Architecture.SafetyParams;

namespace GUIDeviceLibrary.SafetyPopup
{
    /// <summary>
    /// Body of a safety pop-up: the safety kind and title, the statements of hazard, avoidance and
    /// consequence, and the buttons of the pop-up type (buttonOK, buttonCancel).
    /// </summary>
    public class SafetyPopupControl : PanelContainer
    {
        private readonly Label labelTitle = new Label { Name = "labelTitle", Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label labelStatements = new Label { Name = "labelStatements", Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel" };
        private readonly Button buttonOK = new Button { Name = "buttonOK", Text = "OK" };
        /// <summary>
        /// Kept between calls so a statement set alone does not erase the others.
        /// </summary>
        private string hazard = string.Empty, avoidance = string.Empty, consequence = string.Empty;

        public SafetyPopupControl()
        {
            // Right-to-left flow puts the first control added, Cancel, at the right edge and OK to
            // its left.
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);
            // The fill label is added first so the top title and the bottom buttons, added later,
            // dock first and it takes the space left.
            Controls.Add(labelStatements);
            Controls.Add(labelTitle);
            Controls.Add(buttons);
        }

        public Button OkButton
        {
            get { return buttonOK; }
        }

        public Button CancelButton
        {
            get { return buttonCancel; }
        }

        public eSafetyType SafetyType { get; private set; }

        public ePopupButtonType PopupButtonType { get; private set; }

        /// <summary>Shows the kind and title and the buttons of the pop-up type (the caution message alone has no Cancel).</summary>
        public void InitializeSafetyPopup(eSafetyType safetyType, string title, ePopupButtonType popupButtonType)
        {
            SafetyType = safetyType;
            PopupButtonType = popupButtonType;
            // For example, Danger with the title "Motor" gives "DANGER  Motor" on a red
            // background; Warning is orange and any other type yellow.
            labelTitle.Text = safetyType.ToString().ToUpperInvariant() + "  " + title;
            labelTitle.BackColor = safetyType == eSafetyType.Danger ? Color.Red : safetyType == eSafetyType.Warning ? Color.Orange : Color.Yellow;
            buttonOK.Text = popupButtonType == ePopupButtonType.YES_NO ? "Yes" : "OK";
            buttonCancel.Text = popupButtonType == ePopupButtonType.YES_NO ? "No" : "Cancel";
            // OK is hidden only for None; Cancel is shown and enabled for YES_NO, OK_CANCEL and
            // OkOrCloseSafetyCaution, so every other type offers OK alone.
            buttonOK.Visible = popupButtonType != ePopupButtonType.None;
            buttonCancel.Visible = buttonCancel.Enabled = popupButtonType == ePopupButtonType.YES_NO
                || popupButtonType == ePopupButtonType.OK_CANCEL || popupButtonType == ePopupButtonType.OkOrCloseSafetyCaution;
        }

        public void SetStatements(string statementOfHazard, string statementOfAvoidance, string statementOfConsequence)
        {
            // Null keeps the previous text while an empty string clears it; the label always shows
            // all three statements separated by blank lines.
            hazard = statementOfHazard ?? hazard;
            avoidance = statementOfAvoidance ?? avoidance;
            consequence = statementOfConsequence ?? consequence;
            labelStatements.Text = hazard + "\n\n" + avoidance + "\n\n" + consequence;
        }
    }
}
