using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using LARSII.Modules;
using LARSII.Properties;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.Lars.Core;
using Xunit;

namespace LARSII.Tests.LarsII
{
    /// <summary>
    /// The program's main window as its start builds it, with the Ethernet link of its settings pointed
    /// at a simulated balance. Ribbon items are clicked as a user clicks them; the dialogs a click opens
    /// are answered while it runs: the Connect wizard picks the listed balance, a dialog the test's
    /// Answer takes is left to it, and any other message box is closed, its text kept in Boxes.
    /// Test classes that use it join the collection "DSM agent" (the window asks the agent for the
    /// technician's rights).
    /// </summary>
    internal sealed class MainFormSession : IDisposable
    {
        private readonly System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly HashSet<Form> answered = new HashSet<Form>();

        public MainForm Form { get; private set; }

        public SimulatedDevice Device { get; private set; }

        /// <summary>The texts of the message boxes closed so far.</summary>
        public List<string> Boxes { get; private set; }

        /// <summary>Answers a dialog that is open while a click runs; true when it took the dialog.</summary>
        public Func<Form, bool> Answer { get; set; }

        public MainFormSession(string family)
        {
            Boxes = new List<string>();
            Device = new SimulatedDevice(family);
            Settings.Default.DeviceType = DeviceType.Ethernet;
            Settings.Default.Ethernet_IpAddress = "127.0.0.1";
            Settings.Default.Ethernet_Port = Device.Port;
            Settings.Default.Save();
            DeviceManager.Instance.Reset(); // no device left by another test
            // nor a screen of another test that still listens to the services
            foreach (Delegate listener in LarsApplication.Instance.GetServiceNotifyInvocationList() ?? new Delegate[0])
                LarsApplication.Instance.ServiceNotify -= (ServiceNotification)listener;

            Program.Start();
            Form = new MainForm();
            Form.Show();
            answer.Tick += AnswerDialogs;
            answer.Start();
        }

        /// <summary>Home ▸ Connect, choosing the simulated balance.</summary>
        public void Connect()
        {
            Click("homeConnect");
        }

        /// <summary>
        /// Home ▸ Connect to a balance with no test parameters saved: the simulated balance is identified and read,
        /// and the program opens its test parameters page without a message.
        /// </summary>
        public void ConnectToTestParameters()
        {
            Connect();
            Assert.True(Device.IsCurrentDevice());
            Assert.IsType<TestParametersModule>(Module);
            Assert.Empty(Boxes);
        }

        /// <summary>Clicks the ribbon item (by its name in MainForm); returns when its handler has returned.</summary>
        public void Click(string itemName)
        {
            BarItem item = (BarItem)Field(itemName);
            FieldInfo handlers = typeof(BarItem).GetField("ItemClick", BindingFlags.Instance | BindingFlags.NonPublic);
            ItemClickEventArgs args = (ItemClickEventArgs)Activator.CreateInstance(typeof(ItemClickEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { item, null }, null);
            ((ItemClickEventHandler)handlers.GetValue(item)).Invoke(item, args);
        }

        /// <summary>File ▸ Save to a file of the test's own (no dialog asks for it); returns the saved report.</summary>
        public System.Xml.XmlDocument SaveReport()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "LarsSessionReport.xml");
            ServiceReport.Instance.FileName = file;
            Click("fileSave");
            System.Xml.XmlDocument saved = new System.Xml.XmlDocument();
            saved.Load(file);
            System.IO.File.Delete(file);
            return saved;
        }

        /// <summary>A field of the main window (a control, a ribbon item, the screen shown last...).</summary>
        public object Field(string name)
        {
            return typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        /// <summary>The control of that name inside the parent (a screen's button or editor).</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>The screen shown last on the module page.</summary>
        public Control Module
        {
            get { return (Control)Field("lastModuleShown"); }
        }

        /// <summary>Runs the message loop until the condition holds or the time is up; returns the condition.</summary>
        public bool Pump(Func<bool> done, int milliseconds)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Modal).ToList())
            {
                if (Answer != null && Answer(dialog))
                    continue;
                if (dialog is ConnectWizardForm)
                {
                    ListView devices = (ListView)dialog.Controls.Find("listDevices", true).FirstOrDefault();
                    if (devices != null && devices.Items.Count > 0 && answered.Add(dialog))
                    {
                        devices.Items[0].Selected = true;
                        ((Button)dialog.Controls.Find("buttonConnect", true)[0]).PerformClick();
                    }
                    continue;
                }
                Boxes.Add(MessageText(dialog));
                dialog.Close();
            }
        }

        /// <summary>The text a message box shows (Mono's draws it from a field of its own), or the dialog's caption.</summary>
        private static string MessageText(Form dialog)
        {
            FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            string shown = string.Join(" ", dialog.Controls.OfType<Label>().Select(l => l.Text));
            return text != null ? (string)text.GetValue(dialog) : shown.Length > 0 ? shown : dialog.Text;
        }

        public void Dispose()
        {
            LarsApplication.Instance.EndCurrentService(); // a screen left open still runs its service
            LarsApplication.Instance.EndBalanceDisplay(); // a weigh module opens it by itself; the next test must start without it
            DeviceManager.Instance.Reset();
            Form.Close();
            Form.Dispose();
            answer.Stop();
            answer.Dispose();
            Device.Dispose();
        }
    }
}
