/*
 * Shows designer-built labels and a print button, with no logic of its own.
 */
using System.Windows.Forms;

namespace CommonSafetyPanel.src.Settings.Common
{
  public partial class SafetyMachineSignature : UserControl
  {
    public SafetyMachineSignature()
    {
      InitializeComponent();
    }
  }
}
