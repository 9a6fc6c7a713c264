/*
 * Shows a two-level tree of parameter groups with check boxes, pre-checking the parameters already
 * configured, and returns the checked parameters on OK. SetUserData builds the tree from the
 * caller's lists. Confirm reads only the second-level nodes back into Result[0], keyed by ParamId,
 * and then closes. Cancel closes without setting a result.
 */
namespace LanlaRix.Diagnostics
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using GUILibraryInterfaces.DialogBox;
    using UIMessagesLibrary;

    /// <summary>
    /// The choice of the alarm/fault parameters (ConfigureAlarmParametersDialog, ConfigureParametersDialog): the caller's menu tree
    /// (user data 0) with its configured parameters (user data 1) checked. OK gives Result[0] = { "OK", the checked ids with their labels }.
    /// </summary>
    public class ConfigureParametersDialogBox : PSDialogBoxGeneric
    {
        private readonly TreeView tree = new TreeView { Name = "tree", CheckBoxes = true, Dock = DockStyle.Fill };

        public ConfigureParametersDialogBox()
        {
            // Right-to-left flow puts Cancel, added first, at the right edge, with OK to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Name = "buttonCancel", Text = "Cancel" };
            Button ok = new Button { Name = "buttonOk", Text = "OK" };
            cancel.Click += (sender, e) => CloseDialogBox();
            ok.Click += (sender, e) => Confirm();
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(tree);
            Controls.Add(buttons);
            Size = new Size(440, 480);
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // A list that is missing or of another type counts as empty. Without the first list
            // there are no group nodes; without the second, nothing is checked.
            List<ConfigureParams> configured = userData.Length > 1 ? userData[1] as List<ConfigureParams> : null;
            tree.Nodes.Clear();
            foreach (ConfigureParams group in (userData.Length > 0 ? userData[0] as List<ConfigureParams> : null) ?? new List<ConfigureParams>())
            {
                TreeNode groupNode = tree.Nodes.Add(group.Node);
                foreach (ConfigureParams parameter in group.ChileNodes ?? new List<ConfigureParams>())
                {
                    // Each parameter node is keyed by ParamId, which Confirm reads back as Name,
                    // and labelled with its Node text. It is checked when any configured entry has
                    // the same ParamId.
                    groupNode.Nodes.Add(parameter.ParamId, parameter.Node).Checked = configured != null && configured.Any(c => c.ParamId == parameter.ParamId);
                }
            }
        }

        private void Confirm()
        {
            Dictionary<string, string> chosen = new Dictionary<string, string>();
            // Only second-level nodes count, so a checked group node is ignored. The lazy Where
            // sees the dictionary as it grows, so a ParamId repeated under two groups is kept
            // once, with the label of the first one met.
            foreach (TreeNode node in tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).Where(n => n.Checked && !chosen.ContainsKey(n.Name)))
            {
                chosen.Add(node.Name, node.Text);
            }
            Result[0] = new object[] { "OK", chosen };
            ValidateAndClose();
        }
    }
}
