using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LARSII.Tests.Dsm;
using LARSII.Tools;
using PRIRONOR.DevicePackage.Devices;
using Xunit;

namespace LARSII.Tests.LarsII
{
    /// <summary>
    /// The product hierarchy editor that Ctrl+Shift+T opens in the main window: for the device type typed
    /// into its box, Deny and Allow rewrite the technician's rights through the DSM agent, and Check reads them back.
    /// </summary>
    [Collection("DSM agent")]
    public class ProductHierarchyEditorTests
    {
        readonly DsmAgentFixture agent;

        public ProductHierarchyEditorTests(DsmAgentFixture agent)
        {
            this.agent = agent;
        }

        [Fact]
        public void DenyAndAllowSetTheFamilyOfTheBalanceThatCheckReadsBack()
        {
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                try
                {
                    session.Connect();
                    string type = DeviceManager.Instance.GetDeviceTypeName();
                    List<string> results = new List<string>();
                    int ticks = 0;
                    session.Answer = dialog =>
                    {
                        if (!(dialog is ProductHierarchyEditor))
                            return false;
                        // The editor opens with its box focused, showing its NullText; the technician clicks
                        // into the box and types, the keyboard's messages going to the box.
                        TextBox box = dialog.Controls["editDeviceType"].Controls.OfType<TextBox>().Single();
                        if (!box.Focused && ++ticks < 50)
                            return true;
                        MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                        IntPtr end = (IntPtr)((box.Height / 2 << 16) | (box.Width - 4));
                        wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x201, (IntPtr)1, end) }); // WM_LBUTTONDOWN
                        wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x202, IntPtr.Zero, end) }); // WM_LBUTTONUP
                        foreach (char c in type)
                            wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)c, IntPtr.Zero) }); // WM_CHAR
                        foreach (string button in new[] { "buttonDeny", "buttonCheck", "buttonAllow", "buttonCheck" })
                        {
                            ((SimpleButton)dialog.Controls[button]).PerformClick();
                            results.Add(dialog.Controls["labelResult"].Text);
                        }
                        dialog.Close();
                        return true;
                    };

                    // As the key does: the main window's command-key processing opens the editor modally.
                    Message key = new Message { Msg = 0x100 }; // WM_KEYDOWN
                    typeof(MainForm).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(session.Form, new object[] { key, Keys.T | Keys.Control | Keys.Shift });

                    Assert.Equal(new[] { type + ": 10.100.1 - not allowed", type + ": 10.100.1 - not allowed",
                        type + ": 10.100.1 - allowed", type + ": 10.100.1 - allowed" }, results);
                    Assert.Empty(session.Boxes);
                }
                finally
                {
                    // The other tests read the rights as the agent's data holds them.
                    File.Delete(Path.Combine(agent.Folder, "config", "TECH001.xml"));
                }
            }
        }
    }
}
