/*
 * Orders reference strings and shows a caution dialog before a topology change. StringCompare
 * ranks two strings by the first decimal number found in each. ReferenceCompare wraps any
 * comparer: it first compares the "ATV" plus three digits part of each string. When those parts
 * tie, a string that is exactly one of several longer code forms sorts ahead of one that is not,
 * and otherwise the whole strings are compared. The dialog fills its caution texts when built, and
 * SetUserData rebuilds its buttons from the message style passed in the second user-data slot.
 */
namespace MiviRia.TopologyPanel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using DD.FM;
    using static DD.FM.Architecture.SafetyParams;
    using FortisDtmKernelPresenters.TopologyPanel;
    using GUIDeviceLibrary.SafetyPopup;
    using static GUILibraryInterfaces.Common.PropertyModel;
    using HMIDeviceLibrary.TopologyPanel;
    using Properties;

    public partial class FortisTopology : TopologyHMIPanel
    {
        /// <summary>
        /// Comparer to get correct sorting order for the reference display
        /// </summary>
        public class StringCompare : IComparer<String>
        {
            public int Compare(string x, string y)
            {
                // Only the first match counts: a digit run, an optional single dot, then more
                // digits. For "ATV320U15M2" the match is "320", so the later numbers are ignored.
                Regex rg = new Regex(@"\d+[.]{0,1}\d*");
                Match m1 = rg.Match(x);
                Match m2 = rg.Match(y);

                // When a string has no digits, the match is empty, TryParse fails and its value
                // stays 0. Such a string then ties with any other string whose number is 0.
                double valOne = 0.0;
                double valTwo = 0.0;
                double.TryParse(m1.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out valOne);
                double.TryParse(m2.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out valTwo);

                // Only the numbers decide the result, so "A5" and "B5.0" compare as equal (0).
                if (valOne < valTwo)
                {
                    return -1;
                }
                else if (valOne > valTwo)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Comparer to sort the reference values based on the rating
        /// </summary>
        public class ReferenceCompare : IComparer<string>
        {
            /// <summary>
            /// Used both for the extracted parts and for the whole strings.
            /// </summary>
            private readonly IComparer<string> _baseComparer;

            public ReferenceCompare(IComparer<string> baseComparer)
            {
                this._baseComparer = baseComparer;
            }

            public int Compare(string x, string y)
            {
                // A string with no "ATV" plus three digits part gives an empty Value, and that
                // empty part is what gets compared.
                Match strbaseOne = Regex.Match(x, @"ATV[0-9][0-9][0-9]");
                Match strbaseTwo = Regex.Match(y, @"ATV[0-9][0-9][0-9]");

                // Only results of exactly -1, 1 or 0 take these branches. Any other value from the
                // base comparer drops to the whole-string comparison at the end.
                if (this._baseComparer.Compare(strbaseOne.Value, strbaseTwo.Value) == -1)
                {
                    return -1;
                }
                else if (this._baseComparer.Compare(strbaseOne.Value, strbaseTwo.Value) == 1)
                {
                    return 1;
                }
                else if (this._baseComparer.Compare(strbaseOne.Value, strbaseTwo.Value) == 0)
                {
                    // Each tier checks whether the whole string equals its match, as judged by the
                    // base comparer. If both do, the whole strings decide. If only one does, that
                    // one sorts first. For example, "ATV320U15M2" against "ATV320U15N4" returns
                    // -1, because the second string has no M-form match and its Value is empty.
                    Match strVoltage1 = Regex.Match(x, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]M[0-9]");
                    Match strVoltage2 = Regex.Match(y, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]M[0-9]");

                    if (this._baseComparer.Compare(x, strVoltage1.Value) == 0 && this._baseComparer.Compare(y, strVoltage2.Value) == 0)
                    {
                        return this._baseComparer.Compare(x, y);
                    }
                    else if (this._baseComparer.Compare(x, strVoltage1.Value) == 0)
                    {
                        return -1;
                    }
                    else if (this._baseComparer.Compare(y, strVoltage2.Value) == 0)
                    {
                        return 1;
                    }

                    // This shorter N form is also the start of the two longer N forms below. A
                    // string with a trailing letter such as "ATV320U15N4Z" therefore does not
                    // equal this match and goes on to the next tier.
                    Match strVoltage3 = Regex.Match(x, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9]");
                    Match strVoltage4 = Regex.Match(y, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9]");

                    if (this._baseComparer.Compare(x, strVoltage3.Value) == 0 && this._baseComparer.Compare(y, strVoltage4.Value) == 0)
                    {
                        return this._baseComparer.Compare(x, y);
                    }
                    else if (this._baseComparer.Compare(x, strVoltage3.Value) == 0)
                    {
                        return -1;
                    }
                    else if (this._baseComparer.Compare(y, strVoltage4.Value) == 0)
                    {
                        return 1;
                    }

                    // Matches the same N form followed by one letter.
                    Match strVoltage5 = Regex.Match(x, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9][a-zA-Z]");
                    Match strVoltage6 = Regex.Match(y, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9][a-zA-Z]");

                    if (this._baseComparer.Compare(x, strVoltage5.Value) == 0 && this._baseComparer.Compare(y, strVoltage6.Value) == 0)
                    {
                        return this._baseComparer.Compare(x, y);
                    }
                    else if (this._baseComparer.Compare(x, strVoltage5.Value) == 0)
                    {
                        return -1;
                    }
                    else if (this._baseComparer.Compare(y, strVoltage6.Value) == 0)
                    {
                        return 1;
                    }

                    // Matches the same N form followed by two letters.
                    Match strVoltage7 = Regex.Match(x, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9][a-zA-Z][a-zA-Z]");
                    Match strVoltage8 = Regex.Match(y, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9][a-zA-Z][a-zA-Z]");
                    
                    if (this._baseComparer.Compare(x, strVoltage7.Value) == 0 && this._baseComparer.Compare(y, strVoltage8.Value) == 0)
                    {
                        return this._baseComparer.Compare(x, y);
                    }
                    else if (this._baseComparer.Compare(x, strVoltage7.Value) == 0)
                    {
                        return -1;
                    }
                    else if (this._baseComparer.Compare(y, strVoltage8.Value) == 0)
                    {
                        return 1;
                    }
                }

                // Reached when the bases compare with a value other than -1, 0 or 1, or when no
                // tier settles the order.
                return this._baseComparer.Compare(x, y);
            }
        }
    }

    /// <summary>
    /// This class contains method to customize safety display
    /// </summary>
    public class ModifyTopologySafetyDialogBox : GenericSafetyDialogBox
    {
        private IContainer components;

        /// <summary>
        /// Initializes the caution dialog box
        /// </summary>
        public ModifyTopologySafetyDialogBox()
            : base(eSafetyType.Caution, 
            Resources.ModifyTitle,
            ePopupButtonType.CancelWithCautionMessage)
        {
            // These texts are set before InitializeComponent runs, which then applies the form's
            // resources.
            this.Title = " ";
            this.StatementOfHazard = Resources.MODIFY_SAFETY_DIALOGBOX_HEADER;
            this.StatementOfAvoidance = Resources.MODIFY_SAFETY_DIALOGBOX_BODY;
            this.StatementOfConsequence = Resources.MODIFY_SAFETY_DIALOGBOX_FAILURE;
            this.InitializeComponent();
        }

        /// <summary>
        /// Override the SetUserData method to decide the safety alert message panel based on the message style
        /// </summary>
        /// <param name="userData">the param data</param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // userData must have at least two entries, and the second must be a MsgStyle;
            // otherwise the index or the cast throws. Any other style leaves the popup as the
            // constructor built it.
            MsgStyle msgStyle = (MsgStyle)userData[1];
            if (msgStyle == MsgStyle.OkayCancel)
            {
                // Replaces the buttons with the OK or close caution layout.
                this.safetyPopupControl.InitializeSafetyPopup(
                    eSafetyType.Caution, 
                    Resources.ModifyTitle,
                    ePopupButtonType.OkOrCloseSafetyCaution);
            }
            else if (msgStyle == MsgStyle.OkayOnly)
            {
                this.safetyPopupControl.InitializeSafetyPopup(
                    eSafetyType.Caution,
                    Resources.ModifyTitle,
                    ePopupButtonType.CancelWithCautionMessage);
                // Searches all nested controls for one named "buttonCancel" and changes only the
                // first one found. If none exists, nothing changes.
                Control[] buttonCancelControl = this.safetyPopupControl.Controls.Find("buttonCancel", true);
                if (buttonCancelControl.Length > 0)
                {
                    buttonCancelControl[0].Enabled = true;
                    buttonCancelControl[0].Visible = true;
                }
            }
        }

        /// <summary>
        /// Clears the attribute name and type and sets Operation to None for the back-color,
        /// visibility and identifier properties of both the popup and the dialog. This happens
        /// between SuspendLayout and ResumeLayout(false), so the changes do not start a layout
        /// pass.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ModifyTopologySafetyDialogBox));
            this.SuspendLayout();
            this.safetyPopupControl.PSBackColor.AttributeName = "";
            this.safetyPopupControl.PSBackColor.AttributeType = "";
            this.safetyPopupControl.PSBackColor.Operation = OperationValue.None;
            this.safetyPopupControl.PSVisible.AttributeName = "";
            this.safetyPopupControl.PSVisible.AttributeType = "";
            this.safetyPopupControl.PSVisible.Operation = OperationValue.None;
            this.safetyPopupControl.PSWidgetIdentifer.AttributeName = "";
            this.safetyPopupControl.PSWidgetIdentifer.AttributeType = "";
            this.safetyPopupControl.PSWidgetIdentifer.Operation = OperationValue.None;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ModifyTopologySafetyDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = OperationValue.None;
            this.ResumeLayout(false);
        }
    }
}
