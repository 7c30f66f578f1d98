/*
 * Builds a fixed, self-sizing dialog that stacks the given lines top to bottom as labels and ends
 * them with an OK button. Any line starting with "http" in any case, so also "https", becomes a
 * clickable link.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LARSII.Language;

namespace LARSII.Modules
{
    /// <summary>
    /// A message about the autosampler link, one line a text; a line that is a web address is a
    /// link that opens in the browser.
    /// </summary>
    public class ModernTimesErrorMessage : XtraForm
    {
        public ModernTimesErrorMessage(object[] lines)
        {
            Text = LanguageHelper.LarsII;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            foreach (object line in lines)
            {
                // Convert.ToString turns a null entry into an empty line rather than failing.
                string text = Convert.ToString(line);
                if (text.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    LinkLabel link = new LinkLabel { Text = text, AutoSize = true };
                    // text is declared inside the loop, so each link opens its own address;
                    // Process.Start hands it to the system's default handler.
                    link.LinkClicked += (sender, e) => Process.Start(text);
                    panel.Controls.Add(link);
                }
                else
                    panel.Controls.Add(new Label { Text = text, AutoSize = true });
            }
            // Setting DialogResult and AcceptButton lets the button or the Enter key close a modal
            // dialog with OK.
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            panel.Controls.Add(ok);
            AcceptButton = ok;
            Controls.Add(panel);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }
}
