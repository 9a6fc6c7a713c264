/*
 * A UserControl that edits one whole number as a row of binary digits, four per TextBox block,
 * using four blocks in Byte16 mode and eight in Byte32 mode. The Text property converts between
 * the decimal string callers see and the block contents, most significant bits first. Changing
 * TextBoxType reloads the blocks and writes the old value back in the new mode. Keystrokes go
 * first through ProcessCmdKey, which swallows most keys and moves the caret across blocks, and
 * then through Block_KeyPress, which overwrites one digit in place so each block keeps four
 * characters. TxtIndex is set when a block gains focus, and both key handlers use it to reach the
 * current block through SortedTextList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using ScopeCommon;

namespace ScopePanel.CommonControls
{
    public class ExtTextBox : UserControl
    {
        /// <summary>
        /// Holds the sender of the most recent block event.
        /// </summary>
        TextBox txtBlock;
        /// <summary>
        /// This is the number of blocks in use, 4 or 8, not the digits per block; it stops TxtIndex
        /// from moving past the last block when the caret runs off a block's end.
        /// </summary>
        int BlockLength = 4;
        /// <summary>
        /// This is the position of the focused block in SortedTextList. It is taken from the
        /// block's Tag on Enter and moved by the key handlers when they jump to another block.
        /// </summary>
        int TxtIndex;
        private TextBoxType textBoxType = TextBoxType.Byte16;
        /// <summary>
        /// Key codes that ProcessCmdKey swallows outright; Init fills this list.
        /// </summary>
        readonly List<IntPtr> alphaList = new List<IntPtr>();
        /// <summary>
        /// Holds codes 50 to 57, which ProcessCmdKey also swallows.
        /// </summary>
        readonly List<IntPtr> numericList = new List<IntPtr>();
        /// <summary>
        /// Holds the visible blocks keyed 0 to BlockLength - 1, left to right; LoadTextBoxType
        /// rebuilds it for each mode.
        /// </summary>
        readonly SortedList<int, TextBox> SortedTextList = new SortedList<int, TextBox>();

        private IContainer components;
        private TextBox txtBlock4;
        private TextBox txtBlock3;
        private TextBox txtBlock2;
        private TextBox txtBlock1;
        private TextBox txtBlock5;
        private TextBox txtBlock6;
        private TextBox txtBlock7;
        private TextBox txtBlock8;

        /// <summary>
        /// Init tags the blocks that InitializeComponent creates, and LoadTextBoxType then shows
        /// and lists them for the default Byte16 mode, so these three calls must stay in this
        /// order.
        /// </summary>
        public ExtTextBox()
        {
            InitializeComponent();
            Init();
            LoadTextBoxType();
        }

        private void Init()
        {
            // Each Tag is the block's index. Block_Enter parses it into TxtIndex, so it must match
            // the key the block gets in SortedTextList.
            txtBlock1.Tag = 0;
            txtBlock2.Tag = 1;
            txtBlock3.Tag = 2;
            txtBlock4.Tag = 3;
            txtBlock5.Tag = 4;
            txtBlock6.Tag = 5;
            txtBlock7.Tag = 6;
            txtBlock8.Tag = 7;

            for (int i = 50; i < 58; i++)
            {
                numericList.Add(new IntPtr(i));
            }

            /// 96 - 105 is the keycode for keyboard number.
            List<int> numberm = new List<int> { 96, 97, 98, 99, 100, 101, 102, 103, 104, 105 };

            // Every code from 32 to 126 goes into alphaList except numericList's codes, the keypad
            // range and 48, 49, 37, 39 and 46, so those few keys are not swallowed with the rest.
            for (int j = 32; j < 127; j++)
            {
                if (numericList.Contains(new IntPtr(j)) || numberm.Contains(j) || j == 48 || j == 49 || j == 37 || j == 39 || j == 46)
                {
                    continue;
                }

                alphaList.Add(new IntPtr(j));
            }
        }

        /// <summary>
        /// Zeroes every block, then shows the blocks for the current mode and lists them in
        /// SortedTextList, so any previous value is lost; the TextBoxType setter restores it
        /// afterward. For example, in Byte16 only blocks 1 to 4 are listed and BlockLength becomes
        /// 4.
        /// </summary>
        private void LoadTextBoxType()
        {
            // Keeps TextValueChanged quiet while the blocks are zeroed; ResetTextBoxValues itself
            // sets the flag back to false when it returns.
            IsLoading = true;

            SortedTextList.Clear();
            ResetTextBoxValues();

            switch (TextBoxType)
            {
                case TextBoxType.Byte16:
                    txtBlock2.Visible = true;
                    txtBlock3.Visible = true;
                    txtBlock4.Visible = true;
                    txtBlock5.Visible = false;
                    txtBlock6.Visible = false;
                    txtBlock7.Visible = false;
                    txtBlock8.Visible = false;
                    SortedTextList.Add(0, txtBlock1);
                    SortedTextList.Add(1, txtBlock2);
                    SortedTextList.Add(2, txtBlock3);
                    SortedTextList.Add(3, txtBlock4);
                    BlockLength = 4;
                    break;

                case TextBoxType.Byte32:
                    txtBlock2.Visible = true;
                    txtBlock3.Visible = true;
                    txtBlock4.Visible = true;
                    txtBlock5.Visible = true;
                    txtBlock6.Visible = true;
                    txtBlock7.Visible = true;
                    txtBlock8.Visible = true;
                    SortedTextList.Add(0, txtBlock1);
                    SortedTextList.Add(1, txtBlock2);
                    SortedTextList.Add(2, txtBlock3);
                    SortedTextList.Add(3, txtBlock4);
                    SortedTextList.Add(4, txtBlock5);
                    SortedTextList.Add(5, txtBlock6);
                    SortedTextList.Add(6, txtBlock7);
                    SortedTextList.Add(7, txtBlock8);
                    BlockLength = 8;
                    break;
            }

            // Resizing comes after the mode is set, because the width rules and the block count
            // both depend on it.
            RedrawControlSize();
            IsLoading = false;
        }

        private void ResetTextBoxValues()
        {
            IsLoading = true;
            txtBlock1.Text = "0000";
            txtBlock2.Text = "0000";
            txtBlock3.Text = "0000";
            txtBlock4.Text = "0000";
            txtBlock5.Text = "0000";
            txtBlock6.Text = "0000";
            txtBlock7.Text = "0000";
            txtBlock8.Text = "0000";
            IsLoading = false;
        }

        /// <summary>
        /// RedrawControlSize can set Size itself, which raises this handler again; the nested pass
        /// finds the size within bounds and leaves it unchanged.
        /// </summary>
        private void ExtTextBox_Resize(object sender, EventArgs e)
        {
            RedrawControlSize();
        }

        /// <summary>
        /// Event handler for Keypress event in the TextBox Block. Assures the input is valid.
        /// Pads the input with 0 in the required fashion such that only 4 digit is available for each Block.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Block_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only '0' and '1' get past these checks. Higher digits and anything other than
            // backspace are dropped here, and backspace is then dropped by the TryParse below.
            if (Char.IsDigit(e.KeyChar))
            {
                if (Convert.ToInt32(e.KeyChar) > 49)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyChar != '\b')
            {
                e.Handled = true;
                return;
            }

            txtBlock = (TextBox)sender;
            int intVal;
            // The caret position within the block, 0 to 4, is the digit the key will overwrite.
            int txtHash = txtBlock.SelectionStart;
            char ch = e.KeyChar;

            if (!Int32.TryParse(ch.ToString(), out intVal))
            {
                e.Handled = true;
                return;
            }

            StringBuilder text = new StringBuilder();

            // A caret at the end of a block spills over into the next block's first digit; in the
            // last block the method returns without handling the key, leaving it to the TextBox.
            if (txtHash == 4)
            {
                if (TxtIndex < BlockLength - 1)
                {
                    TxtIndex++;
                }
                else
                {
                    return;
                }
                txtHash = 0;
            }

            // The key overwrites rather than inserts: the block's text is laid over 0000 and one
            // digit is replaced. For example, text 1000 with the caret at 1 and key 1 gives 1100,
            // with the caret moving to 2.
            char[] defString = { '0', '0', '0', '0' };
            char[] boxString = SortedTextList[TxtIndex].Text.ToCharArray();

            // Text longer than four characters is ignored and the block restarts from 0000;
            // shorter text, such as the single 0 that Block_Leave writes, is padded with trailing
            // zeros.
            if (boxString.Length <= 4)
            {
                Array.Copy(boxString, defString, boxString.Length);
            }

            defString[txtHash] = e.KeyChar;

            foreach (char chr in defString)
            {
                text.Append(chr.ToString());
            }

            // Focus keeps the caret in the block just written, which after a spill is the next
            // block.
            SortedTextList[TxtIndex].Text = text.ToString();
            SortedTextList[TxtIndex].SelectionStart = txtHash + 1;
            SortedTextList[TxtIndex].Focus();
        }

        private void Block_Leave(object sender, EventArgs e)
        {
            txtBlock = (TextBox)sender;
            // An emptied block is given a single 0, and Block_KeyPress pads it back to four digits
            // on the next key.
            if (txtBlock.Text.Length == 0)
                txtBlock.Text = "0";
        }

        private void Block_Enter(object sender, EventArgs e)
        {
            txtBlock = (TextBox)sender;
            // Because the Tag set in Init is the block's index, TxtIndex follows focus however the
            // block was entered.
            TxtIndex = Int32.Parse(txtBlock.Tag.ToString());
        }

        /// <summary>
        /// To help enable the control key functionality.
        /// So that the user can navigate from one block of to the next block by using the arrow keys or back key.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks the key as handled, so it never reaches the block's KeyPress;
            // keys not swallowed here fall through to the checks below or to the base class.
            if (alphaList.Contains(msg.WParam))
            {
                return true;
            }

            if (numericList.Contains(msg.WParam))
            {
                return true;
            }

            // Left at a block's first digit jumps to the end of the previous block; returning
            // false still passes the key on for normal handling.
            if (msg.WParam == Constants.LEFT_KEY)
            {
                if (SortedTextList[TxtIndex].SelectionStart == 0 && TxtIndex > 0)
                {
                    SortedTextList[TxtIndex - 1].SelectionStart = 4;
                    SortedTextList[TxtIndex - 1].Focus();
                }
                return false;
            }

            if (msg.WParam == Constants.RIGHT_KEY)
            {
                if (SortedTextList[TxtIndex].SelectionStart == 4 && TxtIndex < BlockLength - 1)
                {
                    SortedTextList[TxtIndex + 1].SelectionStart = 0;
                    SortedTextList[TxtIndex + 1].Focus();
                }
                return false;
            }
            if (msg.WParam == Constants.DEL_KEY)
                return true;

            // Backspace zeroes the digit before the caret instead of deleting it, so the block
            // keeps four characters, and it returns true so the TextBox deletes nothing. For
            // example, 1011 with the caret at 4 becomes 1010 with the caret at 3; on a digit that
            // is already 0, only the caret moves back.
            if (msg.WParam == Constants.BACK_KEY && TxtIndex < BlockLength && TxtIndex >= 0)
            {
                // At the start of a block, backspace carries on at the end of the previous block;
                // in the first block it does nothing.
                if (SortedTextList[TxtIndex].SelectionStart == 0)
                {
                    if (TxtIndex == 0) return true;
                    TxtIndex--;
                    SortedTextList[TxtIndex].SelectionStart = 4;
                }

                int i = SortedTextList[TxtIndex].SelectionStart;
                char[] boxString = SortedTextList[TxtIndex].Text.ToCharArray();

                if (boxString[i - 1] != '0')
                {
                    boxString[i - 1] = '0';

                    StringBuilder text = new StringBuilder();

                    foreach (char chr in boxString)
                    {
                        text.Append(chr.ToString());
                    }

                    SortedTextList[TxtIndex].Text = text.ToString();
                    SortedTextList[TxtIndex].SelectionStart = i - 1;
                    SortedTextList[TxtIndex].Focus();
                    return true;
                }

                SortedTextList[TxtIndex].SelectionStart = i - 1;
                SortedTextList[TxtIndex].Focus();

                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// The event is skipped while IsLoading is set. The Text setter does not set that flag, so
        /// one value assignment can raise the event once for each block it rewrites.
        /// </summary>
        private void Block_TextChanged(object sender, EventArgs e)
        {
            if (TextValueChanged != null && !isLoading)
            {
                TextValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Height outside 20 to 255 snaps to 100 by 20 before the width rules apply. Byte16 width
        /// must lie between 135 and 254 and Byte32 width must be at least 255; otherwise the size
        /// snaps to that lower bound by 20. For example, a Byte16 control 300 wide becomes 135 by
        /// 20.
        /// </summary>
        private void RedrawControlSize()
        {
            if (this.Size.Height > 255 || this.Size.Height < 20 )
                this.Size = new Size(100, 20);

            int setblocklength = 4;

            if (TextBoxType == TextBoxType.Byte16)
            {
                if (this.Size.Width < 135 || this.Size.Width >= 255)
                    this.Size = new Size(135, 20);

                setblocklength = 4;
            }
            else if (TextBoxType == TextBoxType.Byte32)
            {
                if (this.Size.Width < 255)
                    this.Size = new Size(255, 20);

                setblocklength = 8;
            }

            // All eight blocks share the width equally by the visible count. The shared width is
            // the client width less the padding, so the blocks fit inside the border. The hidden
            // blocks are sized too but are not shown.
            int blockWidth = (this.ClientSize.Width - this.Padding.Horizontal) / setblocklength;
            // For example, a client width of 140 less the 20-pixel right padding gives (140 - 20)
            // / 4 = 30 per block in Byte16.
            txtBlock1.Size = new Size(blockWidth, txtBlock1.Size.Height);
            txtBlock2.Size = new Size(blockWidth, txtBlock2.Size.Height);
            txtBlock3.Size = new Size(blockWidth, txtBlock3.Size.Height);
            txtBlock4.Size = new Size(blockWidth, txtBlock4.Size.Height);
            txtBlock5.Size = new Size(blockWidth, txtBlock5.Size.Height);
            txtBlock6.Size = new Size(blockWidth, txtBlock6.Size.Height);
            txtBlock7.Size = new Size(blockWidth, txtBlock7.Size.Height);
            txtBlock8.Size = new Size(blockWidth, txtBlock8.Size.Height);

        }

        #region Properties
        /// <summary>
        /// Sets/Gets a value indicating whether the TextBox is of type Byte16 or Byte32.
        /// If we set the value to Byte16, the TextBox appears with four TextBox Block.
        /// If we set the value to Byte32, the TextBox appears with eight TextBox Block.
        /// </summary>
        [Category("SoMove")]
        [DefaultValue(TextBoxType.Byte16)]
        [Description("Indicates whether the TextBox is of type Numeric, Byte16 or Byte32")]
        public TextBoxType TextBoxType
        {
            get { return textBoxType; }
            // Switching modes wipes the blocks, so the value is read in the old mode and written
            // back in the new one. For example, 70000 in Byte32 becomes 4464 in Byte16, since only
            // the low 16 bits fit.
            set
            {
                if (textBoxType != value)
                {
                    string oldVal = this.Text;
                    textBoxType = value;                    
                    LoadTextBoxType();
                    Text = oldVal;
                }
            }
        }
        /// <summary>
        /// Callers see the number in decimal, while the blocks hold its binary digits.
        /// </summary>
        public override string Text
        {
            get
            {
                string strVal = "";

                StringBuilder text = new StringBuilder();

                if (TextBoxType == TextBoxType.Byte16)
                {
                    text.Append(txtBlock1.Text);
                    text.Append(txtBlock2.Text);
                    text.Append(txtBlock3.Text);
                    text.Append(txtBlock4.Text);
                    strVal = text.ToString();
                }
                else if (TextBoxType == TextBoxType.Byte32)
                {
                    text.Append(txtBlock1.Text);
                    text.Append(txtBlock2.Text);
                    text.Append(txtBlock3.Text);
                    text.Append(txtBlock4.Text);
                    text.Append(txtBlock5.Text);
                    text.Append(txtBlock6.Text);
                    text.Append(txtBlock7.Text);
                    text.Append(txtBlock8.Text);
                    strVal = text.ToString();
                }

                // The string is empty only when neither mode matched or every block read was
                // empty.
                if (string.IsNullOrEmpty(strVal))
                    return "0";

                // The digits parse as base 2, most significant first. For example, 0000 0000 0000
                // 0101 gives 5. In Byte32, 32 digits led by a 1 read as negative, so all ones give
                // -1, while sixteen ones in Byte16 give 65535.
                return Convert.ToInt32(strVal, 2).ToString();
            }

            set
            {
                string strVal = value;
                int intValue;

                // Empty or non-integer input is ignored, and the blocks keep their digits.
                if (string.IsNullOrEmpty(strVal))
                {
                    return;
                }

                if (!Int32.TryParse(strVal, out intValue))
                {
                    return;
                }
                
                // myBits always has 32 entries. On a little-endian machine BitConverter emits the
                // low byte first, so index i is bit i of the value.
                BitArray myBits = new BitArray(BitConverter.GetBytes(intValue));
                StringBuilder text = new StringBuilder();

                switch (TextBoxType)
                {
                    case TextBoxType.Byte16:
                        strVal = string.Empty;
                        // The loop starts at 32 - 17 = 15, so only the low 16 bits are written,
                        // most significant first, and higher bits are dropped.
                        for (int i = myBits.Length - 17; i >= 0; i--)
                        {
                            if (myBits[i])
                            {
                                strVal = strVal + "1";
                            }
                            else
                            {
                                strVal = strVal + "0";
                            }
                        }

                        char[] chrBits = strVal.ToCharArray();

                        // Every fourth character closes a block: indexes 3, 7, 11 and 15 fill
                        // blocks 1 to 4 in order. For example, 5 gives 0000 0000 0000 0101.
                        for (int i = 0; i < chrBits.Length; i++)
                        {
                            text.Append(chrBits[i]);

                            switch (i)
                            {
                                case 3:
                                    txtBlock1.Text = text.ToString();
                                    text = new StringBuilder();
                                    break;
                                case 7:
                                    txtBlock2.Text = text.ToString();
                                    text = new StringBuilder();
                                    break;
                                case 11:
                                    txtBlock3.Text = text.ToString();
                                    text = new StringBuilder();
                                    break;
                                case 15:
                                    txtBlock4.Text = text.ToString();
                                    text = new StringBuilder();
                                    break;
                            }
                        }
                        break;
                    case TextBoxType.Byte32:
                        {
                            strVal = string.Empty;
                            // All 32 bits are written, most significant first, so for a negative
                            // value the sign bit lands in the first digit of block 1.
                            for (int i = myBits.Length - 1; i >= 0; i--)
                            {
                                if (myBits[i])
                                {
                                    strVal += "1";
                                }
                                else
                                {
                                    strVal += "0";
                                }
                            }

                            char[] chrBits1 = strVal.ToCharArray();

                            // Uses the same grouping as Byte16, spread over eight blocks.
                            for (int j = 0; j < chrBits1.Length; j++)
                            {
                                text.Append(chrBits1[j]);
                                switch (j)
                                {
                                    case 3:
                                        txtBlock1.Text = text.ToString();
                                        text = new StringBuilder();
                                        break;
                                    case 7:
                                        txtBlock2.Text = text.ToString();
                                        text = new StringBuilder();
                                        break;
                                    case 11:
                                        txtBlock3.Text = text.ToString();
                                        text = new StringBuilder();
                                        break;
                                    case 15:
                                        txtBlock4.Text = text.ToString();
                                        text = new StringBuilder();
                                        break;
                                    case 19:
                                        txtBlock5.Text = text.ToString();
                                        text = new StringBuilder();
                                        break;
                                    case 23:
                                        txtBlock6.Text = text.ToString();
                                        text = new StringBuilder();
                                        break;
                                    case 27:
                                        txtBlock7.Text = text.ToString();
                                        text = new StringBuilder();
                                        break;
                                    case 31:
                                        txtBlock8.Text = text.ToString();
                                        text = new StringBuilder();
                                        break;
                                }
                            }
                            break;
                        }
                }
            }

        }
        #endregion

        /// <summary>
        /// Guards TextValueChanged during resets; because the property is public, callers can also
        /// hold events back while they set values.
        /// </summary>
        private bool isLoading;

        public bool IsLoading
        {
            get { return isLoading; }
            set { isLoading = value; }
        }

        /// <summary>
        /// Raised from each block's TextChanged, with that block as sender.
        /// </summary>
        public event EventHandler TextValueChanged;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the eight blocks with MaxLength 4, text 0000 and the same four handlers, and
        /// docks each one left. They are added in reverse order, so under WinForms docking block 1
        /// ends up leftmost. The 20-pixel right padding set here is what RedrawControlSize
        /// subtracts.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtBlock4 = new System.Windows.Forms.TextBox();
            this.txtBlock3 = new System.Windows.Forms.TextBox();
            this.txtBlock2 = new System.Windows.Forms.TextBox();
            this.txtBlock1 = new System.Windows.Forms.TextBox();
            this.txtBlock5 = new System.Windows.Forms.TextBox();
            this.txtBlock6 = new System.Windows.Forms.TextBox();
            this.txtBlock7 = new System.Windows.Forms.TextBox();
            this.txtBlock8 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtBlock4
            // 
            this.txtBlock4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBlock4.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtBlock4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBlock4.Location = new System.Drawing.Point(90, 0);
            this.txtBlock4.MaxLength = 4;
            this.txtBlock4.Name = "txtBlock4";
            this.txtBlock4.ShortcutsEnabled = false;
            this.txtBlock4.Size = new System.Drawing.Size(30, 15);
            this.txtBlock4.TabIndex = 3;
            this.txtBlock4.Text = "0000";
            this.txtBlock4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBlock4.WordWrap = false;
            this.txtBlock4.TextChanged += new System.EventHandler(this.Block_TextChanged);
            this.txtBlock4.Leave += new System.EventHandler(this.Block_Leave);
            this.txtBlock4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Block_KeyPress);
            this.txtBlock4.Enter += new System.EventHandler(this.Block_Enter);
            // 
            // txtBlock3
            // 
            this.txtBlock3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBlock3.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtBlock3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBlock3.Location = new System.Drawing.Point(60, 0);
            this.txtBlock3.MaxLength = 4;
            this.txtBlock3.Name = "txtBlock3";
            this.txtBlock3.ShortcutsEnabled = false;
            this.txtBlock3.Size = new System.Drawing.Size(30, 15);
            this.txtBlock3.TabIndex = 2;
            this.txtBlock3.Text = "0000";
            this.txtBlock3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBlock3.WordWrap = false;
            this.txtBlock3.TextChanged += new System.EventHandler(this.Block_TextChanged);
            this.txtBlock3.Leave += new System.EventHandler(this.Block_Leave);
            this.txtBlock3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Block_KeyPress);
            this.txtBlock3.Enter += new System.EventHandler(this.Block_Enter);
            // 
            // txtBlock2
            // 
            this.txtBlock2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBlock2.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtBlock2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBlock2.Location = new System.Drawing.Point(30, 0);
            this.txtBlock2.MaxLength = 4;
            this.txtBlock2.Name = "txtBlock2";
            this.txtBlock2.ShortcutsEnabled = false;
            this.txtBlock2.Size = new System.Drawing.Size(30, 15);
            this.txtBlock2.TabIndex = 1;
            this.txtBlock2.Text = "0000";
            this.txtBlock2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBlock2.WordWrap = false;
            this.txtBlock2.TextChanged += new System.EventHandler(this.Block_TextChanged);
            this.txtBlock2.Leave += new System.EventHandler(this.Block_Leave);
            this.txtBlock2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Block_KeyPress);
            this.txtBlock2.Enter += new System.EventHandler(this.Block_Enter);
            // 
            // txtBlock1
            // 
            this.txtBlock1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBlock1.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtBlock1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBlock1.Location = new System.Drawing.Point(0, 0);
            this.txtBlock1.MaxLength = 4;
            this.txtBlock1.Name = "txtBlock1";
            this.txtBlock1.ShortcutsEnabled = false;
            this.txtBlock1.Size = new System.Drawing.Size(30, 15);
            this.txtBlock1.TabIndex = 0;
            this.txtBlock1.Text = "0000";
            this.txtBlock1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBlock1.WordWrap = false;
            this.txtBlock1.TextChanged += new System.EventHandler(this.Block_TextChanged);
            this.txtBlock1.Leave += new System.EventHandler(this.Block_Leave);
            this.txtBlock1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Block_KeyPress);
            this.txtBlock1.Enter += new System.EventHandler(this.Block_Enter);
            // 
            // txtBlock5
            // 
            this.txtBlock5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBlock5.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtBlock5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBlock5.Location = new System.Drawing.Point(120, 0);
            this.txtBlock5.MaxLength = 4;
            this.txtBlock5.Name = "txtBlock5";
            this.txtBlock5.ShortcutsEnabled = false;
            this.txtBlock5.Size = new System.Drawing.Size(30, 15);
            this.txtBlock5.TabIndex = 4;
            this.txtBlock5.Text = "0000";
            this.txtBlock5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBlock5.WordWrap = false;
            this.txtBlock5.TextChanged += new System.EventHandler(this.Block_TextChanged);
            this.txtBlock5.Leave += new System.EventHandler(this.Block_Leave);
            this.txtBlock5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Block_KeyPress);
            this.txtBlock5.Enter += new System.EventHandler(this.Block_Enter);
            // 
            // txtBlock6
            // 
            this.txtBlock6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBlock6.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtBlock6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBlock6.Location = new System.Drawing.Point(150, 0);
            this.txtBlock6.MaxLength = 4;
            this.txtBlock6.Name = "txtBlock6";
            this.txtBlock6.ShortcutsEnabled = false;
            this.txtBlock6.Size = new System.Drawing.Size(30, 15);
            this.txtBlock6.TabIndex = 5;
            this.txtBlock6.Text = "0000";
            this.txtBlock6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBlock6.WordWrap = false;
            this.txtBlock6.TextChanged += new System.EventHandler(this.Block_TextChanged);
            this.txtBlock6.Leave += new System.EventHandler(this.Block_Leave);
            this.txtBlock6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Block_KeyPress);
            this.txtBlock6.Enter += new System.EventHandler(this.Block_Enter);
            // 
            // txtBlock7
            // 
            this.txtBlock7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBlock7.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtBlock7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBlock7.Location = new System.Drawing.Point(180, 0);
            this.txtBlock7.MaxLength = 4;
            this.txtBlock7.Name = "txtBlock7";
            this.txtBlock7.ShortcutsEnabled = false;
            this.txtBlock7.Size = new System.Drawing.Size(30, 15);
            this.txtBlock7.TabIndex = 6;
            this.txtBlock7.Text = "0000";
            this.txtBlock7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBlock7.WordWrap = false;
            this.txtBlock7.TextChanged += new System.EventHandler(this.Block_TextChanged);
            this.txtBlock7.Leave += new System.EventHandler(this.Block_Leave);
            this.txtBlock7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Block_KeyPress);
            this.txtBlock7.Enter += new System.EventHandler(this.Block_Enter);
            // 
            // txtBlock8
            // 
            this.txtBlock8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBlock8.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtBlock8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBlock8.Location = new System.Drawing.Point(210, 0);
            this.txtBlock8.MaxLength = 4;
            this.txtBlock8.Name = "txtBlock8";
            this.txtBlock8.ShortcutsEnabled = false;
            this.txtBlock8.Size = new System.Drawing.Size(30, 15);
            this.txtBlock8.TabIndex = 7;
            this.txtBlock8.Text = "0000";
            this.txtBlock8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBlock8.WordWrap = false;
            this.txtBlock8.TextChanged += new System.EventHandler(this.Block_TextChanged);
            this.txtBlock8.Leave += new System.EventHandler(this.Block_Leave);
            this.txtBlock8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Block_KeyPress);
            this.txtBlock8.Enter += new System.EventHandler(this.Block_Enter);
            // 
            // ExtTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.txtBlock8);
            this.Controls.Add(this.txtBlock7);
            this.Controls.Add(this.txtBlock6);
            this.Controls.Add(this.txtBlock5);
            this.Controls.Add(this.txtBlock4);
            this.Controls.Add(this.txtBlock3);
            this.Controls.Add(this.txtBlock2);
            this.Controls.Add(this.txtBlock1);
            this.DoubleBuffered = true;
            this.Name = "ExtTextBox";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.Size = new System.Drawing.Size(239, 15);
            this.Resize += new System.EventHandler(this.ExtTextBox_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
