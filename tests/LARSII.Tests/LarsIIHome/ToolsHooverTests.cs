/*
 * Runs the Hoover screen against the simulated balance with a set load and checks the recording it
 * writes. After connecting, the test fills the screen's private editors through Editor and clicks
 * Start. It then pumps until Start is enabled again and Weights decodes frames from the folder,
 * each of which must hold the load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using LARSII.Modules;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using PRIRONOR.Lars.Core;
using Xunit;

namespace LARSII.Tests.LarsIIHome
{
    /// <summary>
    /// Tools ▸ Hoover in the main window: the balance's data stream recorded into a file.
    /// </summary>
    [Collection("DSM agent")]
    public class ToolsHooverTests
    {
        public ToolsHooverTests(DsmAgentFixture agent)
        {
        }

        [Fact]
        public void HooverRecordsTheLoadOnThePanUntilItsSetDuration()
        {
            // A new folder is made for each run, so any .bin file that Weights finds comes from
            // this recording.
            string folder = Path.Combine(Path.GetTempPath(), "hoover-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (MainFormSession session = new MainFormSession("RealLotus"))
            {
                session.Connect();
                Assert.True(((RibbonPageGroup)session.Field("toolsPageHoover")).Visible);
                ((LarsModuleBase)session.Module).Close(ModuleCloseMethod.Cancel);   // the test parameters Connect opened
                session.Device.SetLoad(150.5);

                session.Click("toolsHoover");
                ToolsHoover screen = Assert.IsType<ToolsHoover>(session.Module);
                SimpleButton start = (SimpleButton)Editor(screen, "buttonStart");
                // Start stays disabled until the balance's parameters are read, so its enabling is
                // the signal that the editors can be filled.
                Assert.True(session.Pump(() => start.Enabled, 20000), "the balance's parameters were not read");
                ((TextEdit)Editor(screen, "editFilePath")).Text = folder;
                ((ComboBoxEdit)Editor(screen, "comboMode")).SelectedIndex = (int)HooverMode.Internal_Repeatability;
                ((SpinEdit)Editor(screen, "spinDuration")).Value = 0;   // minutes: it stops at the first look at the time
                start.PerformClick();

                List<double> weights = null;
                // Start is enabled again once recording ends, but the wait also needs at least one
                // decoded frame, and weights keeps the list from the last read.
                Assert.True(session.Pump(() => start.Enabled && (weights = Weights(folder)).Count > 0, 20000), "nothing was recorded");
                Assert.All(weights, weight => Assert.Equal(150.5, weight));
                screen.Close(ModuleCloseMethod.Cancel);
            }
            Directory.Delete(folder, true);
        }

        private static object Editor(ToolsHoover screen, string name)
        {
            // If the field is renamed, GetField returns null and this call throws.
            return typeof(ToolsHoover).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
        }

        /// <summary>
        /// The weight channel of each frame in the recording: after "DataV7:", frames of three channels of
        /// 3 bytes (most significant first, in units of 1/ScaleFactor), a status byte and a checksum byte.
        /// </summary>
        private static List<double> Weights(string folder)
        {
            List<double> weights = new List<double>();
            string[] files = Directory.GetFiles(folder, "*.bin");
            if (files.Length == 0)
                return weights;
            byte[] file;
            using (FileStream stream = new FileStream(files[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (MemoryStream bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                file = bytes.ToArray();
            }
            // ASCII gives one char per byte, so the indices found in text are also byte offsets
            // into file.
            string text = Encoding.ASCII.GetString(file);
            Match scale = Regex.Match(text, "ScaleFactor: (\\d+)");
            int data = text.IndexOf("DataV7:\r\n");
            // Frames begin right after the 9 characters of "DataV7:\r\n" and take 11 bytes each. A
            // trailing partial frame is skipped, and nothing is read if the marker or the scale is
            // missing.
            for (int frame = data + 9; data >= 0 && scale.Success && frame + 11 <= file.Length; frame += 11)
                weights.Add(((file[frame] << 16) | (file[frame + 1] << 8) | file[frame + 2]) / double.Parse(scale.Groups[1].Value));
            return weights;
        }
    }
}
