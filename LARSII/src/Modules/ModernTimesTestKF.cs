/*
 * Runs one manual hardware test, either oven temperature or gas flow, chosen when the control is
 * built. The constructor sets the spin editor's range for that test and starts a one-second timer.
 * On each tick the current reading is fetched from the ModernTimesTest singleton on the UI thread,
 * stored in currentValue and shown. Start sends the spin editor's setpoint to the device and
 * enables OK. OK copies the last shown reading into the stored result, reports it, stops the test
 * and closes. Cancel stops the test, waits briefly and closes, and Close stops the timer before
 * handing off to the base class.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using PRIRONOR.ModernTimes;
using PRIRONOR.DevicePackage.Kernel;
using LARSII.Language;
using System.Management;
using System.Security.Principal;

namespace LARSII.Modules
{
    /// <summary>
    /// This module is designed to have external access minimal, typically only method call is to close().
    /// </summary>
    public class ModernTimesTestKF : LarsModuleBase 
    {
        #region instance variables ..........................

        /// <summary>
        /// Set once in the constructor; every branch in this class chooses oven or gas flow by this
        /// field.
        /// </summary>
        ModernTimesTestType TestType;
        private System.Timers.Timer refreshTimer = new System.Timers.Timer();
        /// <summary>
        /// Holds whatever the most recent start or stop call returned; buttonOK_Click writes Actual
        /// into it, so the Target it checks comes from that last device call.
        /// </summary>
        private ModernTimesTestResult result=new ModernTimesTestResult();
        /// <summary>
        /// Written by UpdateDisplay through a ref argument and read by buttonOK_Click; both run on
        /// the UI thread, so OK reports the value last shown. Starts at 0.
        /// </summary>
        private float currentValue =new System.Single();

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancelMT;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.SimpleButton buttonStartTest;
        private DevExpress.XtraEditors.SpinEdit spinEditValue;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.LabelControl labelValue;
        private DevExpress.XtraEditors.LabelControl labelText;
        #endregion
        #region constructors ................................
        public ModernTimesTestKF(ModernTimesTestType test)
        {
            //----------------------------------------
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            //----------------------------------------
            this.CancelButton = this.buttonCancelMT;
            TestType = test;
            // Oven setpoints are limited to 40–280 and gas flow to 20–200, both in steps of 0.1;
            // for example 150.0 is later sent to the device as the float 150.0.
            if (TestType == ModernTimesTestType.OvenTest)
            {
                this.labelText.Text = "Oven Temperature:";
                this.spinEditValue.Properties.Increment = .1M;
                this.spinEditValue.Properties.EditMask = "##0.0";
                this.spinEditValue.Properties.MinValue = 40;
                this.spinEditValue.Properties.MaxValue = 280;
                this.spinEditValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                this.spinEditValue.Properties.Mask.EditMask = "###.#0";
                this.spinEditValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            }
            else
            {
                this.labelText.Text = "Gas Flow:";
                this.spinEditValue.Properties.Increment = .1M;
                this.spinEditValue.Properties.EditMask = "##0.0";
                this.spinEditValue.Properties.MinValue = 20;
                this.spinEditValue.Properties.MaxValue = 200;
                this.spinEditValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                this.spinEditValue.Properties.Mask.EditMask = "###.#0";
                this.spinEditValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            }
            // The first tick comes about 1000 ms after construction, so until then the label keeps
            // its designer text "--- °C", even for gas flow.
            this.StartTimer();
            this.buttonOK.Enabled = false;   //we do not allow the user to close the freezer until a valid measurement is made
        }
        #endregion

        #region UI Updating

        private void StartTimer()
        {
            // Elapsed fires on a thread-pool thread, which is why UpdateDisplay marshals back to
            // the UI thread; AutoReset keeps it firing every second until Close stops it.
            refreshTimer = new System.Timers.Timer();
            refreshTimer.AutoReset = true;
            refreshTimer.Interval = 1000;      //reset every second
            refreshTimer.Elapsed += new ElapsedEventHandler(refreshTimer_Elapsed);
            refreshTimer.Start();
        }

        /// <summary>
        /// This is where we update the UI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void refreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateDisplay();
        }
        /// <summary>
        /// this is a delegate - we use this to route control updates back to the main thread
        /// </summary>
        private delegate void delUpdateDisplay();
        /// <summary>
        /// Delegate target
        /// </summary>
        private void UpdateDisplay()
        {
 
            // Invoke blocks the timer thread while the same method runs again on the UI thread,
            // where InvokeRequired is false and the body executes.
            if (this.InvokeRequired)
            {
                this.Invoke(new delUpdateDisplay(UpdateDisplay));
                return;
            }
 
            // oven
            if (TestType == ModernTimesTestType.OvenTest)
            {
                // The device reading is written straight into the shared field; if TestType is
                // neither value, nothing is read and the label is left unchanged.
                ModernTimesTest.Instance.GetOvenTemperature(ref currentValue);

                // One decimal place, so a reading of 23.46 shows as "23.5 °C".
                this.labelValue.Text = string.Format("{0:0.0} °C", currentValue);
            }
            // gas flow
            else if (TestType == ModernTimesTestType.GasFlowTest)
            {
                ModernTimesTest.Instance.GetGasFlowRate(ref currentValue);
                this.labelValue.Text = string.Format("{0:0.0} mL/min", currentValue);
            }

            //Log the diplay value, used for test
            Console.WriteLine("{0} : {1}",
                DateTime.Now.ToLongTimeString(),
                this.labelValue.Text);

        }

        #endregion

        #region Event handlers ..............................        

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // stop the test
            DoTest(TestType, false);
            // Blocks the UI thread for 500 ms between the stop request and the close; timer ticks
            // during this time wait in Invoke until the handler returns.
            System.Threading.Thread.Sleep(500);
            this.Close(ModuleCloseMethod.Cancel);
        }
        public override void Close(ModuleCloseMethod method)
        {
            // Polling stops before the base close so the timer schedules no more device reads or
            // label updates for this control.
            refreshTimer.Stop();
            refreshTimer = null;
            base.Close(method);
        }
        /// <summary>
        /// Logs both message and stack trace but shows the user only the message.
        /// </summary>
        private void ErrorHandler(Exception ex)
        {
            ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
            XtraMessageBox.Show(this, "Error:\r\n" + ex.Message, LanguageHelper.LarsII, MessageBoxButtons.OK);

        }

        #endregion
        #region Methods ......................................
        // trigger value measurement
        private void buttonStartTest_Click(object sender, EventArgs e)
        {
            DoTest(TestType, true);
        }

        private void buttonStopTest_Click(object sender, EventArgs e)
        {
            DoTest(TestType, false);

        }
        /// <summary>
        /// Only TestType decides the device call. Starting casts the spin editor's decimal value to
        /// float and enables OK without inspecting the returned result. Stopping sends the matching
        /// stop command.
        /// </summary>
        private void DoTest(ModernTimesTestType type, bool On)
        {
            if (On)//start
            {
                switch (TestType)
                {
                    case ModernTimesTestType.OvenTest:
                        result = ModernTimesTest.Instance.SetOvenTemperature((float)this.spinEditValue.Value);
                        break;
                    case ModernTimesTestType.GasFlowTest:
                        result = ModernTimesTest.Instance.SetGasFlowRate((float)this.spinEditValue.Value);
                        break;
                    default:
                        break;
                }
                this.buttonOK.Enabled = true;   //​we will allow the close to happen because there is data collected.
            }
            else
            {
                switch (TestType)
                {
                    case ModernTimesTestType.OvenTest:
                        result = ModernTimesTest.Instance.StopOven();
                        break;
                    case ModernTimesTestType.GasFlowTest:
                        result = ModernTimesTest.Instance.StopGasFlow();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Actual is always non-empty after it is formatted, so whether the report is updated
        /// depends only on Target being set in the last device result.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (TestType == ModernTimesTestType.OvenTest)
            {
                // Uses the last value shown on screen, for example 79.96 becomes "80.0 °C".
                result.Actual = string.Format("{0:0.0} °C", currentValue);
                DataItem item = new DataItem(DataID.EXT1TempMeasured,
                    result,
                    DataItemState.Report);
                if ((!string.IsNullOrEmpty(result.Actual)) && (!string.IsNullOrEmpty(result.Target)))
                {
                    ServiceReport.Instance.Update(item);
                }
            }
            else if (TestType == ModernTimesTestType.GasFlowTest)
            {
                result.Actual = string.Format("{0:0.0} mL/min", currentValue);
                DataItem item = new DataItem(DataID.EXT1FlowRate,
                    result,
                    DataItemState.Report);
                if ((!string.IsNullOrEmpty(result.Actual)) && (!string.IsNullOrEmpty(result.Target)))
                {
                    ServiceReport.Instance.Update(item);
                }
            }

            // The stop runs after reporting, so the stop call's result replaces the one just
            // reported.
            DoTest(TestType, false);// to make sure it is stopped
            Close(ModuleCloseMethod.Ok);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then defers to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a command panel docked left holding OK and Close, and a scrollable
        /// area filling the rest with the spin editor, start button, caption and value labels. The
        /// designer increment decimal {1,0,0,131072} has scale 2, so it equals 0.01; the
        /// constructor later replaces it with 0.1.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancelMT = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.labelValue = new DevExpress.XtraEditors.LabelControl();
            this.labelText = new DevExpress.XtraEditors.LabelControl();
            this.spinEditValue = new DevExpress.XtraEditors.SpinEdit();
            this.buttonStartTest = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditValue.Properties)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonOK);
            this.panelCommands.Controls.Add(this.buttonCancelMT);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 441);
            this.panelCommands.TabIndex = 14;
            // 
            // buttonOK
            // 
            this.buttonOK.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonOK.Location = new System.Drawing.Point(11, 11);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 48);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancelMT
            // 
            this.buttonCancelMT.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancelMT.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonCancelMT.Location = new System.Drawing.Point(11, 65);
            this.buttonCancelMT.Name = "buttonCancelMT";
            this.buttonCancelMT.Size = new System.Drawing.Size(75, 48);
            this.buttonCancelMT.TabIndex = 7;
            this.buttonCancelMT.Text = "Close";
            this.buttonCancelMT.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.labelValue);
            this.xtraScrollableControl1.Controls.Add(this.labelText);
            this.xtraScrollableControl1.Controls.Add(this.spinEditValue);
            this.xtraScrollableControl1.Controls.Add(this.buttonStartTest);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(501, 441);
            this.xtraScrollableControl1.TabIndex = 22;
            // 
            // labelValue
            // 
            this.labelValue.Location = new System.Drawing.Point(396, 43);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(27, 13);
            this.labelValue.TabIndex = 6;
            this.labelValue.Text = "--- °C";
            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(295, 43);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(4, 13);
            this.labelText.TabIndex = 5;
            this.labelText.Text = ":";
            // 
            // spinEditValue
            // 
            this.spinEditValue.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditValue.Location = new System.Drawing.Point(59, 40);
            this.spinEditValue.Name = "spinEditValue";
            this.spinEditValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditValue.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spinEditValue.Size = new System.Drawing.Size(89, 20);
            this.spinEditValue.TabIndex = 4;
            // 
            // buttonStartTest
            // 
            this.buttonStartTest.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStartTest.Appearance.Options.UseFont = true;
            this.buttonStartTest.Image = global::LARSII.Properties.Resources.Indicator_Green_24x24;
            this.buttonStartTest.Location = new System.Drawing.Point(163, 32);
            this.buttonStartTest.Name = "buttonStartTest";
            this.buttonStartTest.Size = new System.Drawing.Size(80, 35);
            this.buttonStartTest.TabIndex = 3;
            this.buttonStartTest.Text = "start";
            this.buttonStartTest.Click += new System.EventHandler(this.buttonStartTest_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.labelControl11, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelControl12, 0, 2);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(3, 3);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(50, 13);
            this.labelControl11.TabIndex = 69;
            this.labelControl11.Text = "Rack Info:";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(3, 43);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(27, 13);
            this.labelControl12.TabIndex = 70;
            this.labelControl12.Text = "Rack:";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(3, 10);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(49, 13);
            this.labelControl13.TabIndex = 71;
            this.labelControl13.Text = "Rack Size:";
            // 
            // ModernTimesTestKF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "ModernTimesTestKF";
            this.Size = new System.Drawing.Size(602, 441);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditValue.Properties)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
