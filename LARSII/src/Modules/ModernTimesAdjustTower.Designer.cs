using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LARSII.Language;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.ModernTimes;

namespace LARSII.Modules
{
	public class ModernTimesAdjustTower : LarsModuleBase
	{
		public ModernTimesAdjustTower()
		{
			this.InitializeComponent();
			base.CancelButton = this.buttonCancelMT;
		}

		private void ModernTimesManualMechanics_Load(object sender, EventArgs e)
		{
			// Beaker height in mm
			this.textEditHeight.Text = ModernTimesTest.Instance.GetBeakerHeightInMM().ToString();

			this.groupBox2.Enabled = false;
			this.groupBox3.Enabled = false;
			this.groupBox4.Enabled = false;
			this.groupBox5.Enabled = false;
			this.groupBox6.Enabled = false;
		}

		private void ButtonCancelMT_Click(object sender, EventArgs e)
		{
			this.Close(ModuleCloseMethod.Cancel);
		}

		public override void Close(ModuleCloseMethod method)
		{
			bool succeeded = true;
			string errorMessage = string.Empty;
			succeeded &= ModernTimesTest.Instance.StopRackDrive();
			errorMessage = LanguageHelper.GetCaption("ID_MSG_ERRORSTOPRACKDRIVE");
			if (succeeded)
			{
				// Start reset
				succeeded &= ModernTimesTest.Instance.ResetMechanics();
				errorMessage = LanguageHelper.GetCaption("ID_MSG_ERRORRESETMECHANICS");
			}
			if (!succeeded)
			{
				XtraMessageBox.Show(base.ParentForm, errorMessage, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			Cursor.Current = Cursors.Default;
			base.Close(method);
		}

		private void ErrorHandler(Exception ex)
		{
			ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace); // PRIRONOR.DevicePackage.Kernel
			XtraMessageBox.Show(this, "Error:\r\n" + ex.Message, LanguageHelper.LarsII, MessageBoxButtons.OK);
		}

		private void ButtonStartAdjustment_Click(object sender, EventArgs e)
		{
			if (ModernTimesTest.Instance.IsKfFunctionBoardPresent())
			{
				if (XtraMessageBox.Show(this, ModernTimesFunction.messages[17], LanguageHelper.LarsII, MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					// Start adjustment
					this.StartZAdjustment();
					return;
				}
				else
				{
					return;
				}
			}
			// Start adjustment
			this.StartZAdjustment();
		}

		private void ButtonAdjustPosition_Click(object sender, EventArgs e)
		{
			SimpleButton simpleButton = (SimpleButton) sender; // DevExpress.XtraEditors
			if (simpleButton != null)
			{
				this.AdjustTower(simpleButton.Name);
			}
		}

		private void ButtonSave_Click(object sender, EventArgs e)
		{
			this.SaveAdjustment();
		}


		public void StartZAdjustment()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				inMotionService.InMotionError error = new inMotionService.InMotionError(); // inMotionService

				uint height = 0;
				uint.TryParse(this.textEditHeight.Text, out height);
				if (height <= 0)
				{
					return;
				}

				error = ModernTimesTest.Instance.StartZAdjustment(height);
				if (error.isSet())
				{
					string strError = string.Format("Code: {0} \r\nDetail: {1} \r\nMessage: {2} \r\nSource: {3}\r\n", error.errorCode, error.errorDetail, error.errorMessage, error.errorSource);
					string s = string.Format(LanguageHelper.GetCaption("ID_MSG_ERRORADJUSTMENTSTART") + "{0} \r\n\r\n", strError);
					XtraMessageBox.Show(this, s, LanguageHelper.LarsII, MessageBoxButtons.OK);
				}
				else
				{
					this.groupBox1.Enabled = false;
					this.groupBox2.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				this.ErrorHandler(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		public void AdjustTower(string name)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				inMotionService.InMotionError error = new inMotionService.InMotionError(); // inMotionService
				string[] strSplits = name.Split(new char[] { '_' });
				string strPos = strSplits[1];
				uint uPos = uint.Parse(strPos);
				error = ModernTimesTest.Instance.ZAdjustmentMoveToBeaker(uint.Parse(strPos));
				if (error.isSet())
				{
					string strError = string.Format("Code: {0} \r\nDetail: {1} \r\nMessage: {2} \r\nSource: {3}\r\n", error.errorCode, error.errorDetail, error.errorMessage, error.errorSource);
					string s = string.Format(LanguageHelper.GetCaption("ID_MSG_ERRORADJUSTTOPOSITION") + "{0} \r\n {1} \r\n\r\n", uPos + 1, strError);

					XtraMessageBox.Show(this, s, LanguageHelper.LarsII, MessageBoxButtons.OK);
				}
				else
				{
					this.groupBox2.Enabled = false;
					this.groupBox3.Enabled = false;
					this.groupBox4.Enabled = false;
					this.groupBox5.Enabled = false;
					this.groupBox6.Enabled = false;

					switch (uPos + 2)
					{
						case 2:
							this.groupBox3.Enabled = true;
							break;
						case 3:
							this.groupBox4.Enabled = true;
							break;
						case 4:
							this.groupBox5.Enabled = true;
							break;
						case 5:
							this.groupBox6.Enabled = true;
							break;

					}
				}

			}
			catch (Exception ex)
			{
				this.ErrorHandler(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void SaveAdjustment()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				inMotionService.InMotionError error = new inMotionService.InMotionError(); // inMotionService
				error = ModernTimesTest.Instance.SaveZAdjustments();
				if (error.isSet())
				{
					string strError = string.Format("Code: {0} \r\nDetail: {1} \r\nMessage: {2} \r\nSource: {3}\r\n", error.errorCode, error.errorDetail, error.errorMessage, error.errorSource);
					string s = string.Format(LanguageHelper.GetCaption("ID_MSG_ERRORSAVEADJUSTMENTVALUES") + "{0} \r\n\r\n", strError);
					XtraMessageBox.Show(this, s, LanguageHelper.LarsII, MessageBoxButtons.OK);
				}
				else
				{
					this.groupBox6.Enabled = false;

					ArrayList data = new ArrayList();
					data.Clear();
					data.Add((ModernTimesAdjustmentID)ModernTimesAdjustmentID.MODERN_TIMES_MECHANICS_AdjustID);
					data.Add("OK");
					ServiceReport.Instance.Update(new DataItem(DataID.ModernTimesAdjustment, data));
					data.Clear();
					data.Add((ModernTimesAdjustmentID)ModernTimesAdjustmentID.MODERN_TIMES_MECHANICS_Z1_ADJUST_VALUE);
					data.Add(ModernTimesTest.Instance.GetMotorAdjustmentValue(2).ToString());
					ServiceReport.Instance.Update(new DataItem(DataID.ModernTimesAdjustment, data));
					data.Clear();
					data.Add((ModernTimesAdjustmentID)ModernTimesAdjustmentID.MODERN_TIMES_MECHANICS_Z2_ADJUST_VALUE);
					data.Add(ModernTimesTest.Instance.GetMotorAdjustmentValue(4).ToString());
					ServiceReport.Instance.Update(new DataItem(DataID.ModernTimesAdjustment, data));

					string strSuccess = string.Format(LanguageHelper.GetCaption("ID_MSG_ADJUSTMENTSAVESUCCESS"), "Tower");
					XtraMessageBox.Show(this, strSuccess, LanguageHelper.LarsII, MessageBoxButtons.OK);
				}
			}
			catch (Exception ex)
			{
				this.ErrorHandler(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panelCommands = new DevExpress.XtraEditors.PanelControl();
			this.buttonCancelMT = new DevExpress.XtraEditors.SimpleButton();
			this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.buttonSave = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.buttonPosition_3 = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.buttonPosition_2 = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.buttonPosition_1 = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonPosition_0 = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelHeightUnit = new DevExpress.XtraEditors.LabelControl();
			this.buttonStartAdjustment = new DevExpress.XtraEditors.SimpleButton();
			this.labelHeight = new DevExpress.XtraEditors.LabelControl();
			this.textEditHeight = new DevExpress.XtraEditors.TextEdit();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
			this.panelCommands.SuspendLayout();
			this.xtraScrollableControl1.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditHeight.Properties)).BeginInit();
			this.tableLayoutPanel3.SuspendLayout();
			base.SuspendLayout();
			//
			// panelCommands
			//
			this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
			this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
			this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelCommands.Appearance.Options.UseBackColor = true;
			this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCommands.Controls.Add(this.buttonCancelMT);
			this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
			this.panelCommands.Location = new System.Drawing.Point(0, 0);
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
			this.panelCommands.Size = new System.Drawing.Size(101, 513);
			this.panelCommands.TabIndex = 14;
			//
			// buttonCancelMT
			//
			this.buttonCancelMT.Image = global::LARSII.Properties.Resources.Failed_16x16;
			this.buttonCancelMT.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.buttonCancelMT.Location = new System.Drawing.Point(11, 11);
			this.buttonCancelMT.Name = "buttonCancelMT";
			this.buttonCancelMT.Size = new System.Drawing.Size(75, 48);
			this.buttonCancelMT.TabIndex = 11;
			this.buttonCancelMT.Text = "Close";
			this.buttonCancelMT.Click += new System.EventHandler(this.ButtonCancelMT_Click);
			//
			// xtraScrollableControl1
			//
			this.xtraScrollableControl1.Controls.Add(this.groupBox6);
			this.xtraScrollableControl1.Controls.Add(this.groupBox5);
			this.xtraScrollableControl1.Controls.Add(this.groupBox4);
			this.xtraScrollableControl1.Controls.Add(this.groupBox3);
			this.xtraScrollableControl1.Controls.Add(this.groupBox2);
			this.xtraScrollableControl1.Controls.Add(this.groupBox1);
			this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			this.xtraScrollableControl1.Size = new System.Drawing.Size(430, 513);
			this.xtraScrollableControl1.TabIndex = 22;


			//
			// groupBox6
			//
			this.groupBox6.Controls.Add(this.buttonSave);
			this.groupBox6.Location = new System.Drawing.Point(12, 400);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(249, 64);
			this.groupBox6.TabIndex = 12;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "STEP 6";
			//
			// buttonSave
			//
			this.buttonSave.Location = new System.Drawing.Point(86, 20);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(140, 30);
			this.buttonSave.TabIndex = 2;
			this.buttonSave.Text = "Save Adjustment Values";
			this.buttonSave.Click += new System.EventHandler(this.ButtonSave_Click);
			//
			// groupBox5
			//
			this.groupBox5.Controls.Add(this.buttonPosition_3);
			this.groupBox5.Location = new System.Drawing.Point(12, 330);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(249, 64);
			this.groupBox5.TabIndex = 11;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "STEP 5";
			//
			// buttonPosition_3
			//
			this.buttonPosition_3.Location = new System.Drawing.Point(86, 20);
			this.buttonPosition_3.Name = "buttonPosition_3";
			this.buttonPosition_3.Size = new System.Drawing.Size(140, 30);
			this.buttonPosition_3.TabIndex = 2;
			this.buttonPosition_3.Text = "Adjustment Position 4";
			this.buttonPosition_3.Click += new System.EventHandler(this.ButtonAdjustPosition_Click);
			//
			// groupBox4
			//
			this.groupBox4.Controls.Add(this.buttonPosition_2);
			this.groupBox4.Location = new System.Drawing.Point(12, 260);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(249, 64);
			this.groupBox4.TabIndex = 10;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "STEP 4";
			//
			// buttonPosition_2
			//
			this.buttonPosition_2.Location = new System.Drawing.Point(86, 20);
			this.buttonPosition_2.Name = "buttonPosition_2";
			this.buttonPosition_2.Size = new System.Drawing.Size(140, 30);
			this.buttonPosition_2.TabIndex = 2;
			this.buttonPosition_2.Text = "Adjustment Position 3";
			this.buttonPosition_2.Click += new System.EventHandler(this.ButtonAdjustPosition_Click);
			//
			// groupBox3
			//
			this.groupBox3.Controls.Add(this.buttonPosition_1);
			this.groupBox3.Location = new System.Drawing.Point(12, 190);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(249, 64);
			this.groupBox3.TabIndex = 9;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "STEP 3";
			//
			// buttonPosition_1
			//
			this.buttonPosition_1.Location = new System.Drawing.Point(86, 20);
			this.buttonPosition_1.Name = "buttonPosition_1";
			this.buttonPosition_1.Size = new System.Drawing.Size(140, 30);
			this.buttonPosition_1.TabIndex = 2;
			this.buttonPosition_1.Text = "Adjustment Position 2";
			this.buttonPosition_1.Click += new System.EventHandler(this.ButtonAdjustPosition_Click);
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.buttonPosition_0);
			this.groupBox2.Location = new System.Drawing.Point(12, 120);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(249, 64);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "STEP 2";
			//
			// buttonPosition_0
			//
			this.buttonPosition_0.Location = new System.Drawing.Point(86, 20);
			this.buttonPosition_0.Name = "buttonPosition_0";
			this.buttonPosition_0.Size = new System.Drawing.Size(140, 30);
			this.buttonPosition_0.TabIndex = 2;
			this.buttonPosition_0.Text = "Adjustment Position 1";
			this.buttonPosition_0.Click += new System.EventHandler(this.ButtonAdjustPosition_Click);
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.labelHeightUnit);
			this.groupBox1.Controls.Add(this.buttonStartAdjustment);
			this.groupBox1.Controls.Add(this.labelHeight);
			this.groupBox1.Controls.Add(this.textEditHeight);
			this.groupBox1.Location = new System.Drawing.Point(12, 11);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(249, 103);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "STEP 1";
			//
			// labelHeightUnit
			//
			this.labelHeightUnit.Location = new System.Drawing.Point(212, 28);
			this.labelHeightUnit.Name = "labelHeightUnit";
			this.labelHeightUnit.Size = new System.Drawing.Size(16, 13);
			this.labelHeightUnit.TabIndex = 3;
			this.labelHeightUnit.Text = "mm";
			//
			// buttonStartAdjustment
			//
			this.buttonStartAdjustment.Location = new System.Drawing.Point(86, 57);
			this.buttonStartAdjustment.Name = "buttonStartAdjustment";
			this.buttonStartAdjustment.Size = new System.Drawing.Size(140, 30);
			this.buttonStartAdjustment.TabIndex = 2;
			this.buttonStartAdjustment.Text = "Start Adjustment";
			this.buttonStartAdjustment.Click += new System.EventHandler(this.ButtonStartAdjustment_Click);
			//
			// labelHeight
			//
			this.labelHeight.Location = new System.Drawing.Point(27, 28);
			this.labelHeight.Name = "labelHeight";
			this.labelHeight.Size = new System.Drawing.Size(71, 13);
			this.labelHeight.TabIndex = 1;
			this.labelHeight.Text = "Beaker Height:";
			//
			// textEditHeight
			//
			this.textEditHeight.EditValue = "100";
			this.textEditHeight.Location = new System.Drawing.Point(104, 25);
			this.textEditHeight.Name = "textEditHeight";
			this.textEditHeight.Properties.Appearance.Options.UseTextOptions = true;
			this.textEditHeight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.textEditHeight.Properties.Mask.EditMask = "\\d+";
			this.textEditHeight.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEditHeight.Size = new System.Drawing.Size(102, 20);
			this.textEditHeight.TabIndex = 0;
			//
			// tableLayoutPanel3
			//
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel3.Controls.Add(this.labelControl11, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.labelControl12, 0, 2);
			this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 3;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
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
			// ModernTimesAdjustTower
			//
			base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.xtraScrollableControl1);
			base.Controls.Add(this.panelCommands);
			base.Name = "ModernTimesAdjustTower";
			base.Size = new System.Drawing.Size(531, 513);
			this.Load += new System.EventHandler(this.ModernTimesManualMechanics_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
			this.panelCommands.ResumeLayout(false);
			this.xtraScrollableControl1.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditHeight.Properties)).EndInit();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			base.ResumeLayout(false);
		}

		private global::System.ComponentModel.IContainer components;

		private PanelControl panelCommands;

		private SimpleButton buttonCancelMT;

		private XtraScrollableControl xtraScrollableControl1;

		private TableLayoutPanel tableLayoutPanel3;

		private LabelControl labelControl11;

		private LabelControl labelControl12;

		private LabelControl labelControl13;

		private GroupBox groupBox1;

		private GroupBox groupBox2;

		private SimpleButton buttonPosition_0;

		private LabelControl labelHeightUnit;

		private SimpleButton buttonStartAdjustment;

		private LabelControl labelHeight;

		private TextEdit textEditHeight;

		private GroupBox groupBox6;

		private SimpleButton buttonSave;

		private GroupBox groupBox5;

		private SimpleButton buttonPosition_3;

		private GroupBox groupBox4;

		private SimpleButton buttonPosition_2;

		private GroupBox groupBox3;

		private SimpleButton buttonPosition_1;
	}
}
