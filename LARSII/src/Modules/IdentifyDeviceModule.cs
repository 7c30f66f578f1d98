/*
 * Runs device identification as one wizard step, then picks the step that follows. Loading the
 * panel calls Initialize, which attaches OnServiceNotification to ServiceNotify, starts the
 * IDDevice service, sets its connection options and executes it. Each notification updates the
 * status label. Error and TimedOut end the service, detach the handler, finish the wizard and show
 * a message. Finished ends the service, detaches the handler, chooses the next panel from the
 * device platform and moves on.
 */
using System;
using System.Windows.Forms;
using think = PRIRONOR.Lars.Core;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel ;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Task;
using DeviceState = PRIRONOR.DevicePackage.Task.IdentifyDeviceState;

using LARSII.Language;
using LARSII.Properties;
using LARSII.Wizard;

using DevExpress.XtraEditors;






namespace LARSII.Modules
{
    /// <summary>
	/// Summary description for IdentifyDeviceModule.
	/// </summary>
	public class	IdentifyDeviceModule: WizardPanelWithNavigation
	{
		/// <summary>
		/// Set by Initialize from StartService and cast there to IdentifyDevice, so its options can
		/// be set before Execute.
		/// </summary>
		private PRIRONOR.DevicePackage.Kernel.Activity activity = null;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl messageToUser;
		private System.Windows.Forms.ProgressBar progressBar1;
		private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;

		public IdentifyDeviceModule(WizardController context) : base(context)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			MyName = "IdentifyDeviceModule";
			// The Finished notification separately sets NextTargetName from the device platform.
			NextPanelName = "OpenDeviceModule";
		}

		/// <summary>
		/// Wired to Load in InitializeComponent, so identification starts when the panel loads,
		/// after the prompt and marquee bar are shown.
		/// </summary>
		private void IdentifyDeviceModule_Load(object sender, System.EventArgs e)
		{
			messageToUser.Text = LanguageHelper.GetCaption("IDS_IDENTIFYBALANCE");
			progressBar1.Style = ProgressBarStyle.Marquee;
			Initialize();
		}
		//初始化IO流及设备对应流程
		public void Initialize()
		{
			// The handler is attached before the service starts, so notifications raised once
			// Execute runs reach this panel. Each exit path removes it with a new delegate for the
			// same method and instance, which compares equal to this one.
			think.LarsApplication.Instance.ServiceNotify += new think.ServiceNotification(this.OnServiceNotification);
			activity = think.LarsApplication.Instance.StartService(this, think.LarsServiceId.IDDevice);
			((PRIRONOR.DevicePackage.Task.IdentifyDevice)activity).SmartMode = PRIRONOR.DevicePackage.IO.InterfaceParamsManager.Instance.SmartMode;
			((PRIRONOR.DevicePackage.Task.IdentifyDevice)activity).TryUserModeSICS = !Settings.Default.ConnectServiceMode;
			((PRIRONOR.DevicePackage.Task.IdentifyDevice)activity).DeviceType = Settings.Default.DeviceType;

			// Runs only after SmartMode, TryUserModeSICS and DeviceType are copied onto the
			// activity; TryUserModeSICS is the inverse of the ConnectServiceMode setting.
			activity.Execute();
		}
		/// <summary>
		/// Started, Error and TimedOut are checked first; any other state falls through to the
		/// label switch and then, for Finished, to navigation. Returns false only after Error or
		/// TimedOut.
		/// </summary>
		private bool OnServiceNotification(object sender,UpdatedEventArgs e)
		{
			// Null unless Data is an IdentifyDeviceResult. Started, Error and TimedOut return before
			// it is read. Every other state must carry one, because result.State is read below.
			PRIRONOR.DevicePackage.Task.IdentifyDeviceResult result = e.Result.Data as PRIRONOR.DevicePackage.Task.IdentifyDeviceResult;

			//Connecting
            //连接设备开始
			if (e.Result.State == ActivityEventState.Started)
			{
				messageToUser.Text = LanguageHelper.GetCaption("IDS_UI_CONNECTINGTODEVICE");
				return true;
			}

			//ERROR CONNECTING USER MODE
            //连接设备错误
			if (e.Result.State == ActivityEventState.Error)
			{
                // On Error, Data is the message string shown in the box below.
                messageToUser.Text = "Connecting to device."; //IDS_UI_CONNECTINGTODEVICE

                // Teardown order: end the service, detach the handler, finish the wizard, then
                // show the message.
                think.LarsApplication.Instance.EndCurrentService();
				think.LarsApplication.Instance.ServiceNotify -= new think.ServiceNotification(this.OnServiceNotification);

				Controller.MoveFinish();

				XtraMessageBox.Show (this,(string)e.Result.Data,LanguageHelper.LarsII,MessageBoxButtons.OK);	//Show status to user
				return false;
			}

            //ERROR NO RESPONSE
            //连接结束
			if (e.Result.State == ActivityEventState.TimedOut)
			{
				think.LarsApplication.Instance.EndCurrentService();
				think.LarsApplication.Instance.ServiceNotify -= new think.ServiceNotification(this.OnServiceNotification);

				Controller.MoveFinish();

				XtraMessageBox.Show (this,("Unable to connect to Ethernet device."),LanguageHelper.LarsII,MessageBoxButtons.OK);	//Show status to user
				return false;
			}


			// The label is also set when the event state is Finished. Identify states not listed
			// here leave the label unchanged.
			switch (result.State)
			{

                case DeviceState.USBMODE://USB MODE
					messageToUser.Text = "Connecting to USB device...";	//IDS_UI_CONNECTINGTODEVICE
					break;
				case DeviceState.IDLE:	//IDLE
					messageToUser.Text = LanguageHelper.GetCaption("IDS_UI_CONNECTINGTODEVICE");	//Connecting to...
					break;
				case DeviceState.MODEL_M:	//M
					messageToUser.Text = "M";
					break;
				case DeviceState.MODEL_AT:	//AT
					messageToUser.Text = "AT";
					break;
				case DeviceState.MODEL_RGB:	//RGB
					messageToUser.Text = "R/G/B";
					break;
				case DeviceState.MODEL_IQ:	//IQ
					messageToUser.Text = "AX, HB, R/G/B -S";
					break;
				case DeviceState.MODEL_XP:	//XP
					messageToUser.Text = "XS/XP";
					break;
				case DeviceState.MODEL_NOTFOUND:
					messageToUser.Text = "User mode";
					break;
				case DeviceState.RETRYING:
					messageToUser.Text = "Closing Connection, Please Wait.";
					break;
			}

			//FINISH

			if (e.Result.State == ActivityEventState.Finished)
			{
				think.LarsApplication.Instance.EndCurrentService();
				think.LarsApplication.Instance.ServiceNotify -= new think.ServiceNotification(this.OnServiceNotification);

				//选择模式
				switch ( DeviceManager.Instance.GetDevicePlatform())
				{
					case PRIRONOR.DevicePackage.Devices.Platforms.AX :
					case PRIRONOR.DevicePackage.Devices.Platforms.IQ :
					case PRIRONOR.DevicePackage.Devices.Platforms.DB :
					case PRIRONOR.DevicePackage.Devices.Platforms.RGB :
					case PRIRONOR.DevicePackage.Devices.Platforms.XP :

						NextTargetName = "GetDataModule";
						break;
					case PRIRONOR.DevicePackage.Devices.Platforms.STD :
					case PRIRONOR.DevicePackage.Devices.Platforms.AD :
					case PRIRONOR.DevicePackage.Devices.Platforms.AT :
					case PRIRONOR.DevicePackage.Devices.Platforms.GENSETA :
					case PRIRONOR.DevicePackage.Devices.Platforms.GENSETD :
					case PRIRONOR.DevicePackage.Devices.Platforms.H10 :
					case PRIRONOR.DevicePackage.Devices.Platforms.H10D :
					case PRIRONOR.DevicePackage.Devices.Platforms.M :
					case PRIRONOR.DevicePackage.Devices.Platforms.MD :
					case PRIRONOR.DevicePackage.Devices.Platforms.F :
					case PRIRONOR.DevicePackage.Devices.Platforms.B :
						NextTargetName = "OpenDeviceModule";
						break;
					default :
						NextTargetName = "OpenDeviceModule";
						break;
				}

				Controller.MoveNext();


			}
			return true;
		}
		/// <summary>
		/// Same teardown as the Error path, without a message.
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			think.LarsApplication.Instance.EndCurrentService();
			think.LarsApplication.Instance.ServiceNotify -= new think.ServiceNotification(this.OnServiceNotification);
			

			Controller.MoveFinish();
		}
		/// <summary>
		/// Ends the service and detaches the handler whenever the wizard leaves this panel, before
		/// the base class handles the change.
		/// </summary>
		public override void OnPanelKillActive()
		{
			think.LarsApplication.Instance.EndCurrentService();
			think.LarsApplication.Instance.ServiceNotify -= new think.ServiceNotification(this.OnServiceNotification);
			
			base.OnPanelKillActive();
		}

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Places the label and progress bar in a scroll control that fills the panel.
		/// </summary>
		private void InitializeComponent()
		{
            this.messageToUser = new DevExpress.XtraEditors.LabelControl();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // messageToUser
            // 
            this.messageToUser.Appearance.Options.UseTextOptions = true;
            this.messageToUser.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.messageToUser.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.messageToUser.Location = new System.Drawing.Point(64, 12);
            this.messageToUser.Name = "messageToUser";
            this.messageToUser.Size = new System.Drawing.Size(63, 13);
            this.messageToUser.TabIndex = 0;
            this.messageToUser.Text = "labelControl1";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(61, 56);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(262, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.progressBar1);
            this.xtraScrollableControl1.Controls.Add(this.messageToUser);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(384, 140);
            this.xtraScrollableControl1.TabIndex = 2;
            // 
            // IdentifyDeviceModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "IdentifyDeviceModule";
            this.Size = new System.Drawing.Size(384, 140);
            this.Load += new System.EventHandler(this.IdentifyDeviceModule_Load);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
