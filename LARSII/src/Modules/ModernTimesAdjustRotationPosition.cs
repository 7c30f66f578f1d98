/*
 * Runs a three-step rotation adjustment through the ModernTimesTest singleton, with each step in
 * its own group box. Step 1 starts the adjustment, step 2 moves the tower up or down and then
 * saves the values, and step 3 checks the result. A step unlocks the next only when the call
 * returns no set error. Every error goes through ErrorHandler, which shows the details, resets the
 * mechanics and, if the reset succeeds, puts the UI back to step 1. Closing the module always
 * resets the mechanics first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PRIRONOR.DevicePackage;
using LARSII.Language;
using PRIRONOR.ModernTimes;
using DevExpress.XtraEditors;
using inMotionService;
using DevExpress.Utils;
using LARSII.Properties;

namespace LARSII.Modules
{
    public class ModernTimesAdjustRotationPosition : LarsModuleBase
    {
        private IContainer components;
        private PanelControl panelCommands;
        private SimpleButton buttonCancelMT;
        private XtraScrollableControl xtraScrollableControl1;
        private TableLayoutPanel tableLayoutPanel3;
        private LabelControl labelControl11;
        private LabelControl labelControl12;
        private LabelControl labelControl13;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private SimpleButton buttonCheck_Opposite;
        private SimpleButton button_Tower_Up;
        private SimpleButton buttonSave;
        private SimpleButton button_Tower_Down;
        private SimpleButton buttonStartAdjustment;

        /// <summary>
        /// Holds the error from the most recent start, save or check call and is overwritten by
        /// each of them.
        /// </summary>
        private InMotionError error = new InMotionError();
        /// <summary>
        /// Holds the result of the most recent tower step; its error member may be null.
        /// </summary>
        private FinalInspectionMotorAdjustmentResults result = new FinalInspectionMotorAdjustmentResults();

        public ModernTimesAdjustRotationPosition()
        {
            InitializeComponent();
            this.CancelButton = this.buttonCancelMT;
        }

        /// <summary>
        /// Sets the initial state, where only step 1 can be used.
        /// </summary>
        private void ModernTimesManualMechanics_Load(object sender, EventArgs e)
        {
            groupBox1.Enabled = true;
            groupBox2.Enabled = false;
            groupBox3.Enabled = false;
        }

        private void ButtonCancelMT_Click(object sender, EventArgs e)
        {
            this.Close(ModuleCloseMethod.Cancel);
        }

        /// <summary>
        /// Resets the mechanics before the base close runs, on every close path, including the
        /// Close button.
        /// </summary>
        public override void Close(ModuleCloseMethod method)
        {
            bool resetRetValue = true;
            string errorMessage = string.Empty;

            // The flag starts as true, so after this line it equals the reset result.
            resetRetValue &= ModernTimesTest.Instance.ResetMechanics();

            errorMessage = LanguageHelper.GetCaption("ID_MSG_ERRORRESETMECHANICS");
            if (!resetRetValue)
                XtraMessageBox.Show(ParentForm, errorMessage, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Hand);

            Cursor.Current = Cursors.Default;

            base.Close(method);
        }

        /// <summary>
        /// Does nothing when the error is not set, so callers can pass every returned error without
        /// checking it first.
        /// </summary>
        private void ErrorHandler(InMotionError error)
        {
            if (error.isSet())
            {
                string details = string.Format("Code: {0} \r\nDetail: {1} \r\nMessage: {2} \r\nSource: {3}\r\n",
                    error.errorCode, error.errorDetail, error.errorMessage, error.errorSource);

                string message = string.Format(LanguageHelper.GetCaption("ID_MSG_ERRORADJUSTMENTSTART") + "\r\n{0} \r\n\r\n", details);

                XtraMessageBox.Show(this, message, LanguageHelper.LarsII, MessageBoxButtons.OK);

                // If the reset fails, the group boxes keep their current enabled state.
                bool resetSucceed = ModernTimesTest.Instance.ResetMechanics();
                if (resetSucceed)
                {                    
                    groupBox1.Enabled = true;
                    groupBox2.Enabled = false;
                    groupBox3.Enabled = false;
                }                
            }
        }

        /// <summary>
        /// On failure, ErrorHandler has already handled the UI, so the step change below runs only
        /// on success.
        /// </summary>
        private void ButtonStartAdjustment_Click(object sender, EventArgs e)
        {            
            error = ModernTimesTest.Instance.StartRotationAdjustment();
            ErrorHandler(error);            
            if (!error.isSet())
            {
                groupBox1.Enabled = false;
                groupBox2.Enabled = true;            
            }
        }

        /// <summary>
        /// Moves the tower one step up. Step 2 stays enabled, so the button can be pressed
        /// repeatedly before saving.
        /// </summary>
        private void Button_Tower_Up_Click(object sender, EventArgs e)
        {            
            result = ModernTimesTest.Instance.RotationAdjustmentStep(true);
            if (result.error != null)
            {
                ErrorHandler(result.error);
            }            
        }

        /// <summary>
        /// Same as Tower Up, but passes false to step the tower down.
        /// </summary>
        private void Button_Tower_Down_Click(object sender, EventArgs e)
        {            
            result = ModernTimesTest.Instance.RotationAdjustmentStep(false);
            if (result.error != null)
            {
                ErrorHandler(result.error);
            }
        }

        /// <summary>
        /// On success, locks step 2 and unlocks step 3, so tower moves are no longer possible.
        /// </summary>
        private void ButtonSave_Click(object sender, EventArgs e)
        {
            error = ModernTimesTest.Instance.SaveRotationAdjustment();
            ErrorHandler(error);            
            if (!error.isSet())
            {
                groupBox2.Enabled = false;
                groupBox3.Enabled = true;
            }
        }

        /// <summary>
        /// Success leaves the UI unchanged, so the check can be repeated.
        /// </summary>
        private void Button_CheckAdjustment_Click(object sender, EventArgs e)
        {
            error = ModernTimesTest.Instance.CheckRotationAdjustment();
            ErrorHandler(error);            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the Close button in the left panel and stacks the three step group boxes from top
        /// to bottom in the scrollable area.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new PanelControl();
            this.buttonCancelMT = new SimpleButton();
            this.xtraScrollableControl1 = new XtraScrollableControl();
            this.groupBox3 = new GroupBox();
            this.buttonCheck_Opposite = new SimpleButton();
            this.groupBox2 = new GroupBox();
            this.button_Tower_Up = new SimpleButton();
            this.buttonSave = new SimpleButton();
            this.button_Tower_Down = new SimpleButton();
            this.groupBox1 = new GroupBox();
            this.buttonStartAdjustment = new SimpleButton();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.labelControl11 = new LabelControl();
            this.labelControl12 = new LabelControl();
            this.labelControl13 = new LabelControl();
            ((ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonCancelMT);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Location = new Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new Padding(8);
            this.panelCommands.Size = new Size(101, 474);
            this.panelCommands.TabIndex = 14;
            // 
            // buttonCancelMT
            // 
            this.buttonCancelMT.Image = Resources.Failed_16x16;
            this.buttonCancelMT.ImageLocation = ImageLocation.TopCenter;
            this.buttonCancelMT.Location = new Point(11, 11);
            this.buttonCancelMT.Name = "buttonCancelMT";
            this.buttonCancelMT.Size = new Size(75, 48);
            this.buttonCancelMT.TabIndex = 11;
            this.buttonCancelMT.Text = "Close";
            this.buttonCancelMT.Click += new EventHandler(this.ButtonCancelMT_Click);
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.groupBox3);
            this.xtraScrollableControl1.Controls.Add(this.groupBox2);
            this.xtraScrollableControl1.Controls.Add(this.groupBox1);
            this.xtraScrollableControl1.Dock = DockStyle.Fill;
            this.xtraScrollableControl1.Location = new Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new Size(434, 474);
            this.xtraScrollableControl1.TabIndex = 22;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonCheck_Opposite);
            this.groupBox3.Location = new Point(18, 329);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(298, 87);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "STEP 3";
            // 
            // buttonCheck_Opposite
            // 
            this.buttonCheck_Opposite.Location = new Point(79, 34);
            this.buttonCheck_Opposite.Name = "buttonCheck_Opposite";
            this.buttonCheck_Opposite.Size = new Size(140, 30);
            this.buttonCheck_Opposite.TabIndex = 18;
            this.buttonCheck_Opposite.Text = "Check Adjustment";
            this.buttonCheck_Opposite.Click += new EventHandler(this.Button_CheckAdjustment_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button_Tower_Up);
            this.groupBox2.Controls.Add(this.buttonSave);
            this.groupBox2.Controls.Add(this.button_Tower_Down);
            this.groupBox2.Location = new Point(18, 103);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(298, 220);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "STEP 2";
            // 
            // button_Tower_Up
            // 
            this.button_Tower_Up.Location = new Point(79, 31);
            this.button_Tower_Up.Name = "button_Tower_Up";
            this.button_Tower_Up.Size = new Size(140, 30);
            this.button_Tower_Up.TabIndex = 11;
            this.button_Tower_Up.Text = "Tower Up";
            this.button_Tower_Up.Click += new EventHandler(this.Button_Tower_Up_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new Point(79, 170);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(140, 30);
            this.buttonSave.TabIndex = 17;
            this.buttonSave.Text = "Save adjustment values";
            this.buttonSave.Click += new EventHandler(this.ButtonSave_Click);
            // 
            // button_Tower_Down
            // 
            this.button_Tower_Down.Location = new Point(79, 74);
            this.button_Tower_Down.Name = "button_Tower_Down";
            this.button_Tower_Down.Size = new Size(140, 30);
            this.button_Tower_Down.TabIndex = 12;
            this.button_Tower_Down.Text = "Tower Down";
            this.button_Tower_Down.Click += new EventHandler(this.Button_Tower_Down_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonStartAdjustment);
            this.groupBox1.Location = new Point(18, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(298, 85);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "STEP 1";
            // 
            // buttonStartAdjustment
            // 
            this.buttonStartAdjustment.Location = new Point(79, 30);
            this.buttonStartAdjustment.Name = "buttonStartAdjustment";
            this.buttonStartAdjustment.Size = new Size(140, 30);
            this.buttonStartAdjustment.TabIndex = 10;
            this.buttonStartAdjustment.Text = "Start Adjustment";
            this.buttonStartAdjustment.Click += new EventHandler(this.ButtonStartAdjustment_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.labelControl11, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelControl12, 0, 2);
            this.tableLayoutPanel3.Location = new Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new Size(200, 100);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new Point(3, 3);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new Size(50, 13);
            this.labelControl11.TabIndex = 69;
            this.labelControl11.Text = "Rack Info:";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new Point(3, 43);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new Size(27, 13);
            this.labelControl12.TabIndex = 70;
            this.labelControl12.Text = "Rack:";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new Point(3, 10);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new Size(49, 13);
            this.labelControl13.TabIndex = 71;
            this.labelControl13.Text = "Rack Size:";
            // 
            // ModernTimesAdjustRotationPosition
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "ModernTimesAdjustRotationPosition";
            this.Size = new Size(535, 474);
            this.Load += new EventHandler(this.ModernTimesManualMechanics_Load);
            ((ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
