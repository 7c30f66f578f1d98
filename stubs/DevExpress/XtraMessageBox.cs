// Stands in for DevExpress: DevExpress.XtraEditors.XtraMessageBox, shown through the WinForms
// MessageBox, or a small dialog where the caller renames the buttons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Shows message boxes. Each overload that takes plain arguments passes them unchanged to the
    /// WinForms MessageBox, so these look like standard Windows dialogs, not skinned DevExpress
    /// ones. The XtraMessageBoxArgs overload builds its own dialog.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>Shows a dialog with the buttons of args; Showing may rename them before it opens.</summary>
        public static DialogResult Show(XtraMessageBoxArgs args)
        {
            using (Form form = new Form())
            {
                form.Text = args.Caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.Padding = new Padding(12);

                TableLayoutPanel layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, RowCount = 2 };
                if (args.Icon != null) layout.Controls.Add(new PictureBox { Image = args.Icon.ToBitmap(), Size = args.Icon.Size, Margin = new Padding(0, 0, 12, 0) }, 0, 0);
                layout.Controls.Add(new Label { Text = args.Text, AutoSize = true, MaximumSize = new Size(480, 0) }, 1, 0);
                FlowLayoutPanel buttonRow = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Right, Margin = new Padding(0, 12, 0, 0) };
                XtraMessageShowingArgs showing = new XtraMessageShowingArgs();
                foreach (DialogResult result in args.Buttons ?? new[] { DialogResult.OK })
                {
                    // The captions are the DialogResult names, such as OK or Yes, not DevExpress's
                    // localized button text; a Showing handler can change them through the Buttons
                    // map.
                    Button button = new Button { Text = result.ToString(), DialogResult = result, AutoSize = true };
                    showing.Buttons[result] = button;
                    buttonRow.Controls.Add(button);
                }
                layout.Controls.Add(buttonRow, 1, 1);
                form.Controls.Add(layout);
                args.OnShowing(showing);
                if (buttonRow.Controls.Count > 0) form.AcceptButton = (IButtonControl)buttonRow.Controls[0];
                return form.ShowDialog();
            }
        }
    }

    public class XtraMessageBoxArgs
    {
        public event EventHandler<XtraMessageShowingArgs> Showing;

        public string Text { get; set; }
        public string Caption { get; set; }
        public Icon Icon { get; set; }
        public DialogResult[] Buttons { get; set; }

        internal void OnShowing(XtraMessageShowingArgs e)
        {
            Showing?.Invoke(this, e);
        }
    }

    public class XtraMessageShowingArgs : EventArgs
    {
        public XtraMessageShowingArgs()
        {
            Buttons = new Dictionary<DialogResult, Button>();
        }

        public Dictionary<DialogResult, Button> Buttons { get; private set; }
    }
}
