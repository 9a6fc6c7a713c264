/*
 * Shows the state of output pins and of the SQ output assignments on designer-built controls. Five
 * write-only boolean properties colour the status label of one pin control each. The SQ methods
 * and ClearOutputAssignment set the colour and text of the four assignment controls. Every setter
 * re-posts itself to the UI thread through BeginInvoke when called off that thread and the handle
 * exists, so those updates land asynchronously.
 */
using CommonSafetyControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CommonSafetyPanel.Display.DSM
{
  public partial class DSM_SafetyOutputs : UserControl
  {
    public DSM_SafetyOutputs()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Write-only. True gives a blue fill with white text and no border. False gives a white fill
    /// with black text and a single border.
    /// </summary>
    public bool StatusPin21BackColor
    {
      set { SetPinStatusLabelBackColor(iPin21, value); }
    }
    public bool StatusPin15BackColor
    {
      set { SetPinStatusLabelBackColor(iPin15, value); }
    }

    public bool StatusPin23BackColor
    {
      set { SetPinStatusLabelBackColor(iPin23, value); }
    }
    public bool StatusPin11BackColor
    {
      set { SetPinStatusLabelBackColor(iPin11, value); }
    }
    public bool StatusPin17BackColor
    {
      set { SetPinStatusLabelBackColor(iPin17, value); }
    }

    /// <summary>
    /// Resets the four assignment controls to white with black text. Text comes from keys SQ1,
    /// SQ2_A, SQ2_B and SQ3. A missing key leaves value null, because TryGetValue assigns the
    /// default, so that control shows no text.
    /// </summary>
    public void ClearOutputAssignment(Dictionary<string, string> defaultOutputAssignment)
    {
      string value = string.Empty;
      defaultOutputAssignment.TryGetValue("SQ1", out value);
      SetSIAssignmentBackColorClear(sq1AssignmentControl, value);

      value = string.Empty;
      defaultOutputAssignment.TryGetValue("SQ2_A", out value);
      SetSIAssignmentBackColorClear(sq2aAssignmentControl, value);

      value = string.Empty;
      defaultOutputAssignment.TryGetValue("SQ2_B", out value);
      SetSIAssignmentBackColorClear(sq2bAssignmentControl, value);

      value = string.Empty;
      defaultOutputAssignment.TryGetValue("SQ3", out value);
      SetSIAssignmentBackColorClear(sq3AssignmentControl, value);
    }

    private void SetSIAssignmentBackColorClear(SafetyAssignmentControl control, string value)
    {
      // When called off the UI thread, the call queues itself and returns at once. The caller
      // therefore cannot rely on the change being visible yet.
      if (InvokeRequired && IsHandleCreated)
      {
        BeginInvoke(new MethodInvoker(() =>
        {
          SetSIAssignmentBackColorClear(control, value);
        }
        ));
        return;
      }
      if (control != null)
      {
        control.AssignmentBackColor = Color.White;
        control.AssignmentForeColor = Color.Black;
        control.AssignmentDescription = value;
      }
    }

    private void SetPinStatusLabelBackColor(SafetyAssignmentControl control, bool value)
    {
      if (InvokeRequired && IsHandleCreated)
      {
        BeginInvoke(new MethodInvoker(() =>
        {
          SetPinStatusLabelBackColor(control, value);
        }
       ));
        return;
      }
      if (control != null)
      {
        // The chosen look depends only on the flag. Calling with the same value again changes
        // nothing visible.
        if (value)
        {
          control.StatusBackColor = Color.FromArgb(0, 135, 205);
          control.StatusForeColor = Color.White;
          control.StatusBorderStyle = BorderStyle.None;
        }
        else
        {
          control.StatusBackColor = Color.White;
          control.StatusForeColor = Color.Black;
          control.StatusBorderStyle = BorderStyle.FixedSingle;
        }
      }
    }

    /// <summary>
    /// Each public wrapper targets one fixed control. sq1 gets the forced highlight described in
    /// SetSIAssignmentBackColor.
    /// </summary>
    public void SQ1Assignment(string value, string defaultValue)
    {
      SetSIAssignmentBackColor(sq1AssignmentControl, value, defaultValue);
    }
    public void SQ2AAssignment(string value, string defaultValue)
    {
      SetSIAssignmentBackColor(sq2aAssignmentControl, value, defaultValue);
    }
    public void SQ2BAssignment(string value, string defaultValue)
    {
      SetSIAssignmentBackColor(sq2bAssignmentControl, value, defaultValue);
    }
    public void SQ3Assignment(string value, string defaultValue)
    {
      SetSIAssignmentBackColor(sq3AssignmentControl, value, defaultValue);
    }
    private void SetSIAssignmentBackColor(SafetyAssignmentControl control, string value, string defaultValue)
    {
      if (InvokeRequired && IsHandleCreated)
      {
        BeginInvoke(new MethodInvoker(() =>
        {
          SetSIAssignmentBackColor(control, value, defaultValue);
        }
        ));
        return;
      }
      if (control != null)
      {
        // An empty or null default always gives the plain white look showing that default.
        // Otherwise the value is highlighted when it differs from the default, or always for a
        // control whose name contains "sq1". Example: value "A" with default "A" shows white "A"
        // on sq2a but orange "A" on sq1.
        if (!string.IsNullOrEmpty(defaultValue))
        {
          if (!(value.Equals(defaultValue)) || control.Name.Contains("sq1"))
          {
            control.AssignmentBackColor = Color.FromArgb(228, 127, 0);
            control.AssignmentForeColor = Color.White;
            control.AssignmentDescription = value;
            return;
          }
        }
        // Reached on a match (outside sq1) or with an empty default. The default text is shown,
        // not the value.
        control.AssignmentBackColor = Color.White;
        control.AssignmentForeColor = Color.Black;
        control.AssignmentDescription = defaultValue;
      }
    }
  }
}
