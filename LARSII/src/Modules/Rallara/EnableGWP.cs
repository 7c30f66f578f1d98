/*
 * A WinForms module shows, on two radio buttons, whether a device's native feature is on, and lets
 * the user switch it. When the control loads, it starts the NATIVE_FEATURE service and runs it.
 * Service notifications then drive the UI: RUNNING sets the radios from the reported value and
 * records it in presentSetting, and ERROR shows a message and restores that recorded value. A
 * user's change of radio asks for confirmation and sends a set command only on Yes. The
 * CheckedChanged handlers are first attached in the RUNNING case, so the radios raise no prompt
 * before the device has reported a value.
 */
using System; 
using System.Diagnostics; 

using System.Windows.Forms; 
using LARSII.Language; 

using PRIRONOR.DevicePackage; 
using PRIRONOR.DevicePackage.Kernel; 
using DevExpress.XtraEditors; 
using PRIRONOR.Lars.Core; 

namespace LARSII.Modules.Rallara
{ 
  public class EnableGWP : LarsModuleBase
  { 
    /// <summary>
    /// Last state the device reported; used to restore the radios after a declined prompt or an
    /// error.
    /// </summary>
    private bool presentSetting = false;
    public EnableGWP()
    { 
      InitializeComponent(); 
      // Hands buttonCancel to the base class's CancelButton property, and then sets the caption
      // through that reference.
      CancelButton = this.buttonCancel; 
      this.CancelButton.Text = "Close"; 
    } 

    public override bool Initialize() 
    { 
      // The Activity stored here is the one that Selection_CheckedChanged later reuses for its set
      // commands, so it must exist before the handlers are attached.
      Activity = PRIRONOR.Lars.Core.LarsApplication.Instance.StartService(this, LarsServiceId.NATIVE_FEATURE);
      Activity.Execute();
      return base.Initialize(); 
    } 
    public override void Close (ModuleCloseMethod method) 
    { 
      base.Close (method); 
    } 

    protected override bool OnServiceNotification(object sender, UpdatedEventArgs e) 
    { 
      object data = e.Result.Data; 

      switch (e.Result.State) 
      { 
        case ActivityEventState.RUNNING: 
          string strData = e.Result.Data.ToString(); 
          // Only "1" counts as enabled; any other reported value shows Disable.
          SetRadioButton(strData == "1"); 
          // For example, a reported "1" checks radioEnable and stores true, while "0" or any other
          // text checks radioDisable and stores false.
          presentSetting = strData == "1" ? true : false;
          // Detach then re-attach, so the handlers stay attached exactly once even if RUNNING
          // arrives repeatedly, and only after the initial radio state is set, so that setting it
          // raises no confirmation.
          this.radioDisable.CheckedChanged -= new System.EventHandler(this.Selection_CheckedChanged);
          this.radioEnable.CheckedChanged -= new System.EventHandler(this.Selection_CheckedChanged);
          this.radioDisable.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
          this.radioEnable.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
          break; 

        case ActivityEventState.ERROR: 
          string outStr = string.Empty;
          // Only Err_SICS_L and Err_SICS_I get specific messages; every other code shows the
          // unknown-error text.
          switch (e.Result.Error)
          {
            case DevicePackageError.Err_SICS_L:
              outStr = LanguageHelper.GetCaption("IDS_GWPAPPROVEDNOTSUPPORTED");
              break;
            case DevicePackageError.Err_SICS_I:
              outStr = LanguageHelper.GetCaption("IDS_GWPAPPROVEDCANNOTACTIVATE");
              break;
            default:
              outStr = LanguageHelper.GetCaption("mSTUnknownErr");
              break;
          }
          XtraMessageBox.Show(this, outStr, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error); 
          // Revert to the last reported state without re-triggering the confirmation handler.
          this.radioDisable.CheckedChanged -= new System.EventHandler(this.Selection_CheckedChanged);
          this.radioEnable.CheckedChanged -= new System.EventHandler(this.Selection_CheckedChanged);
          SetRadioButton(presentSetting);
          this.radioDisable.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
          this.radioEnable.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
          break; 
        // IDLE changes nothing and still returns true.
        case ActivityEventState.IDLE:
          break;
        default: 
          // States not handled here fall through to the base class, which decides the return
          // value.
          return base.OnServiceNotification(sender, e); 
      } 

      // RUNNING, ERROR and IDLE all report the notification as handled.
      return true; 
    }

    /// <summary>
    /// The service is started when the control loads, not in the constructor.
    /// </summary>
    private void EnableGWP_Load(object sender, EventArgs e)
    {
      // Runs on every Load, and each run starts the service and executes it again.
      Initialize();
    }

    /// <summary>
    /// Both radios sit in groupBox1, so checking one unchecks the other and exactly one stays
    /// checked.
    /// </summary>
    private void SetRadioButton(bool enable)
    {
      if (enable)
      {
        this.radioEnable.Checked = true;
      }
      else
      {
        this.radioDisable.Checked = true;
      }
    }

    private void Selection_CheckedChanged(object sender, System.EventArgs e)
    {
      // Switching radios raises CheckedChanged on both buttons; only the newly checked one
      // proceeds, so the prompt appears once.
      RadioButton radioButtin = (RadioButton)sender;
      if (radioButtin.Checked == false)
      {
        return;
      }

      string confirmationDetail = string.Empty;

      // The sender is the checked radio at this point, so exactly one of these two branches sets
      // the detail text.
      if (this.radioEnable.Checked == true)
      {
        confirmationDetail = LanguageHelper.GetCaption("IDS_GWPAPPROVEDENABLE");
      }

      if (this.radioDisable.Checked == true)
      {
        confirmationDetail = LanguageHelper.GetCaption("IDS_GWPAPPROVEDDISABLE");
      }

      DialogResult res = XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDS_GWPAPPROVEDCONFIRM") + "\r\n\r\n" + confirmationDetail, LanguageHelper.LarsII, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
      // Only Yes sends anything to the device.
      if (res == DialogResult.Yes)
      {
        // The enable selection sends 2 and the disable selection sends 0 as the NATIVE_FEATURE_SET
        // argument.
        const uint MTGWP_ACTIVE = 2;
        const uint MTGWP_NONACTIVE = 0;
        if (this.radioEnable.Checked == true)
        {
          // presentSetting is not updated here, and it changes only when a later RUNNING
          // notification arrives, so an ERROR that arrives first reverts the radios to the older
          // value.
          Activity.Execute(DevicePackageFunction.NATIVE_FEATURE_SET, MTGWP_ACTIVE);
        }

        if (this.radioDisable.Checked == true)
        {
          Activity.Execute(DevicePackageFunction.NATIVE_FEATURE_SET, MTGWP_NONACTIVE);
        }
      }
      else 
      {
        // No and Cancel both restore the device's state, with handlers detached so the revert
        // raises no second prompt.
        this.radioDisable.CheckedChanged -= new System.EventHandler(this.Selection_CheckedChanged);
        this.radioEnable.CheckedChanged -= new System.EventHandler(this.Selection_CheckedChanged);
        SetRadioButton(presentSetting);
        this.radioDisable.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
        this.radioEnable.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
      }
    }

    #region Component Designer generated code 
    private System.ComponentModel.IContainer components; 

    /// <summary>
    /// Disposes the designer's component container only on an explicit dispose, and then defers to
    /// the base class in both cases.
    /// </summary>
    protected override void Dispose( bool disposing ) 
    { 
      if (disposing && components != null) 
      { 
        components.Dispose(); 
      } 
      base.Dispose( disposing ); 
    } 
    private void InitializeComponent() 
    { 
      this.panelCommands = new DevExpress.XtraEditors.PanelControl(); 
      this.buttonCancel = new DevExpress.XtraEditors.SimpleButton(); 
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.radioDisable = new System.Windows.Forms.RadioButton();
      this.radioEnable = new System.Windows.Forms.RadioButton();
      ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit(); 
      this.panelCommands.SuspendLayout();
      this.groupBox1.SuspendLayout(); 
      this.SuspendLayout(); 
// 
// panelCommands 
// 
      this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue; 
      this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
      this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical; 
      this.panelCommands.Appearance.Options.UseBackColor = true; 
      this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder; 
      this.panelCommands.Controls.Add(this.buttonCancel); 
      this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left; 
      this.panelCommands.Location = new System.Drawing.Point(0, 0); 
      this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false; 
      this.panelCommands.LookAndFeel.UseWindowsXPTheme = true; 
      this.panelCommands.Name = "panelCommands"; 
      this.panelCommands.Padding = new System.Windows.Forms.Padding(8); 
      this.panelCommands.Size = new System.Drawing.Size(101, 205); 
      this.panelCommands.TabIndex = 0; 
// 
// buttonCancel 
// 
      this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16; 
      this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter; 
      this.buttonCancel.Location = new System.Drawing.Point(11, 11); 
      this.buttonCancel.Name = "buttonCancel"; 
      this.buttonCancel.Size = new System.Drawing.Size(75, 48); 
      this.buttonCancel.TabIndex = 0; 
      this.buttonCancel.Text = "Close"; 
// 
// groupBox1 
// 
      this.groupBox1.Controls.Add(this.radioDisable);
      this.groupBox1.Controls.Add(this.radioEnable);
      this.groupBox1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.groupBox1.Location = new System.Drawing.Point(107, 3);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(286, 138); 
      this.groupBox1.TabIndex = 1; 
      this.groupBox1.TabStop = false; 
// 
// radioDisable
// 
      this.radioDisable.AutoSize = true;
      this.radioDisable.ForeColor = System.Drawing.SystemColors.Desktop;
      this.radioDisable.Location = new System.Drawing.Point(21, 76); 
      this.radioDisable.Name = "radioDisable";
      this.radioDisable.Size = new System.Drawing.Size(220, 27);
      this.radioDisable.TabIndex = 1;
      this.radioDisable.TabStop = true;
      this.radioDisable.Text = "Disable GWP Approved"; 
      this.radioDisable.UseVisualStyleBackColor = true; 
// 
// radioEnable
// 
      this.radioEnable.AutoSize = true;
      this.radioEnable.ForeColor = System.Drawing.SystemColors.Desktop;
      this.radioEnable.Location = new System.Drawing.Point(21, 40);
      this.radioEnable.Name = "radioEnable";
      this.radioEnable.Size = new System.Drawing.Size(217, 27);
      this.radioEnable.TabIndex = 0;
      this.radioEnable.TabStop = true;
      this.radioEnable.Text = "Enable GWP Approved";
      this.radioEnable.UseVisualStyleBackColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F); 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; 
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.panelCommands); 
      this.Name = "EnableGWP"; 
      this.Size = new System.Drawing.Size(449, 205);
      this.Load += new System.EventHandler(this.EnableGWP_Load); 
      ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit(); 
      this.panelCommands.ResumeLayout(false); 
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false); 
    } 
    private DevExpress.XtraEditors.PanelControl panelCommands; 
    private DevExpress.XtraEditors.SimpleButton buttonCancel;
    #endregion

    /// <summary>
    /// The radios are declared here and added to groupBox1 in InitializeComponent, which puts them
    /// in one mutually exclusive group.
    /// </summary>
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton radioEnable;
    private System.Windows.Forms.RadioButton radioDisable;
  }
} 
