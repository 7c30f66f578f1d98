/*
 * Wizard panel that, when loaded, collects device data into the service report along one of three
 * paths chosen by the configured device type. For most devices it subscribes OnServiceNotification
 * to the application's service notifications and starts the GetData service. The handler then
 * filters each item delivered while the activity is busy and passes it to ServiceReport. When the
 * service is done, it sets the device manager's service-mode flag and moves the wizard on. The
 * other two paths close the device manager's interface connection and drive the device through
 * separate test singletons. They write results straight to the report and reopen the interface
 * connection when they fail.
 */
using System;
using System.Windows.Forms;

using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.ModernTimes;

using DevExpress.XtraEditors;
using LARSII.Properties;
using LARSII.Language;

namespace LARSII.Modules
{
  public class GetDataModule : LARSII.Wizard.WizardPanelWithNavigation
  {
    /// <summary>
    /// Handle to the running GetData service, set by Initialize; this class only uses it to call
    /// Execute.
    /// </summary>
    private Activity activity = null;
    /// <summary>
    /// Value of the last CSAActive item, shared between notifications: while it is zero, WeightMode
    /// items are dropped; a nonzero value lets the next WeightMode item through and is then reset
    /// to zero.
    /// </summary>
    private int csaactive = 0;

    /// <summary>
    /// Registers this panel's name and its neighbours by name with the wizard base class.
    /// </summary>
    public GetDataModule(LARSII.Wizard.WizardController context)
      : base(context)
    {
      InitializeComponent();
      //-- initialize
			this.MyName = "GetDataModule";
			this.PreviousPanelName = "SwitchModeModule";
			this.NextPanelName ="EvaluateProductionDateModule";
    }

    private void GetDataModule_Load(object sender, EventArgs e)
    {
      // Runs before any of the three paths below writes to ServiceReport.Instance.
      ServiceReport.AppendeNewReport();

			Context.SetFormTitle("Get Data");

      this.messageToUser.Text = LanguageHelper.GetCaption("IDS_GETDATA");

      // Marquee because the number of items to come isn't known; the notification handler switches
      // back to Blocks on its firmware error exits.
      progressBar1.Style = ProgressBarStyle.Marquee;

      DeviceType type = Settings.Default.DeviceType;

      // Settings.Default.DeviceType picks the path: the InMotion type and the three Galileo types
      // use direct connections, and every other type runs the GetData service.
      if (type == DeviceType.InMotion)
      {
        this.ConnectInMotion();
      }
      else if (type == DeviceType.UVIGalileo || type == DeviceType.TitrationGalileo || type == DeviceType.DensisGalileo)
      {
        this.ConnectToGalileoDevice(type);
      }
      else
      {
        this.Initialize();
      }
		}

    /// <summary>
    /// Subscribes before the service is started and executed, so notifications raised during
    /// Execute already reach the handler.
    /// </summary>
    public void Initialize()
    {
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(this.OnServiceNotification);
			this.activity = PRIRONOR.Lars.Core.LarsApplication.Instance.StartService(this, LarsServiceId.GetData);
			this.activity.Execute();
    }
    
		/// <summary>
		/// Handles each notification from the GetData service according to the activity state, and
		/// returns true on every path. Removing the handler with a new delegate works because
		/// delegates compare equal when target and method match.
		/// </summary>
		private bool OnServiceNotification(object sender, UpdatedEventArgs e)
		{
			switch(e.Result.State)
			{
				case ActivityEventState.Busy:
					// Direct cast: a Busy result whose Data isn't a DataResult throws
					// InvalidCastException.
					DataItem di = ((DataResult)e.Result.Data).DataItem;
					
					// Null items and items in Error state skip all handling and reach the break at
					// the end of this case.
					if (di != null && di.Status != DataItemState.Error)
					{
							// FIRMWARE VERSION
								if (di.ID == DataID.FirmwareVersion || di.ID == DataID.FirmwareVersionUSP41 || di.ID == DataID.FirmwareVersionNIRUSP41 )
								{
                  try
                  {
                    // The firmware string decides authorization; an authorized device falls
                    // through, and its firmware item later reaches the report through the final
                    // else branch.
                    if (!ProductHierarchy.DeviceIsAuthorized((String)di.Data))
                    {
                      progressBar1.Style = ProgressBarStyle.Blocks;

                      // Each exit here follows the same order: stop the marquee, unsubscribe, end
                      // the service, show the error, reset the device manager, then finish the
                      // wizard.
                      LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
                      LarsApplication.Instance.EndCurrentService();

                      // Builds the firmware string, a blank line, then the two captions on
                      // separate lines.
                      string message = string.Format("{0} \r\n\r\n {1} \r\n {2}", (String)di.Data, LanguageHelper.GetCaption("IDS_MSG_NOPERMISSIONFORDEVICE"), LanguageHelper.GetCaption("IDS_MSG_SEELARSADMIN"));
                      XtraMessageBox.Show(this.ParentForm, message, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);

                      DeviceManager.Instance.Reset();
                      this.Controller.MoveFinish();
                      // Leaves the switch, so the method returns true without reporting the
                      // firmware item.
                      break;
                    }
                  }
                  catch (System.IO.FileNotFoundException )
                  {
                    progressBar1.Style = ProgressBarStyle.Blocks;
                    LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
                    LarsApplication.Instance.EndCurrentService();

                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_MSG_PRODHIERMASTERFILE_NOTFOUND"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                    DeviceManager.Instance.Reset();
                    this.Controller.MoveFinish();
                    break;
                  }
                  catch (System.FormatException )
                  {
                    progressBar1.Style = ProgressBarStyle.Blocks;
                    LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
                    LarsApplication.Instance.EndCurrentService();
                     
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_MSG_PRODHIERMASTERFILE_INVALID"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    DeviceManager.Instance.Reset();
                    this.Controller.MoveFinish();
                    break;
                  }
								}

								// BALANCE
								if (di.ID == DataID.CSAActive)
								{
									csaactive = 0;
                  // Unboxing cast: di.Data must hold a boxed int, or this throws
                  // InvalidCastException.
                  csaactive = (int)di.Data;
                  // CSAActive items themselves never reach the report.
                  return true;
								}

								// WEIGHT MODE
								if (di.ID == DataID.WeightMode)
								{
									if (csaactive == 0)
									{
										return true;
									}
									else
									{
										// The flag is consumed, so a second WeightMode item
										// without a new CSAActive item is dropped.
										csaactive = 0;
									}
								}

								// Cleaning Report
								if (di.ID == DataID.ProcedureClearAspirate)
								{
									// Procedure, COMM and MultiRinse items go straight to the
									// report, bypassing the filters in the final else branch.
									ServiceReport.Instance.Update(di);
								}
								else if (di.ID == DataID.ProcedureUniversal || di.ID == DataID.ProcedureUniversalWithWash)
								{
									ServiceReport.Instance.Update(di);
								}
								// COMM
								else if (di.ID == DataID.COMM_Active || di.ID == DataID.COMM_Inactive || di.ID == DataID.COMM_Multi || di.ID == DataID.COMM_Multi_Exchange || di.ID == DataID.COMM_Rinse || di.ID == DataID.COMM_Rinse_NoRapidAdapt || di.ID == DataID.COMM_Sample || di.ID == DataID.COMM_Sample_Exchange)
								{
									ServiceReport.Instance.Update(di);
								}
								// MultiRinse
								else if (di.ID == DataID.ProcedureMultiRinse)
								{
									ServiceReport.Instance.Update(di);
								}
								else
								{
									// A magnetic-field item is left out when the device's
									// stirrer-speed data starts with "FB.".
									if (di.ID == DataID.MagneticField)
									{
										DataItem dimag = PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.StirrerSpeed);
										if (dimag != null && dimag.Data.ToString().StartsWith("FB."))
										{
											break;
										}
									}

									// CAMERA MOTIONS ERROR
									if (di.ID == DataID.TitrationCameraError || di.ID == DataID.TitrationCameraMotionChanged || di.ID == DataID.TitrationCameraMotionDetected)
									{
										// On that platform, camera items are left out when the
										// titrator configuration is null or zero; on other
										// platforms they are always reported.
										if (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.GetDevicePlatform() == Platforms.Galileo)
										{
											DataItem di_TitratorConfiguration = PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.TitratorConfiguration);
											if (di_TitratorConfiguration.Data == null || (di_TitratorConfiguration.Data != null && (int)di_TitratorConfiguration.Data == 0))
											{
												break;
											}
										}
									}

									string id1 = di.ID.ToString();
									string data1 = di.Data.ToString();

									// Every item not filtered out above, including authorized
									// firmware and passed WeightMode items, ends up here.
									ServiceReport.Instance.Update(di);
								}
					}
					break;

				case ActivityEventState.Abort:
				// Only these two abort errors unsubscribe and end the wizard; any other abort
				// error just reaches the break.
				if (e.Result.Error == DevicePackageError.Err_NotAuthorized)
				{
					LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
					LarsApplication.Instance.EndCurrentService();

					// Captions on two lines; unlike the firmware check, no firmware string is
					// shown.
					string message = string.Format("{0}\r\n{1}", LanguageHelper.GetCaption("IDS_MSG_NOPERMISSIONFORDEVICE"), LanguageHelper.GetCaption("IDS_MSG_SEELARSADMIN"));
					XtraMessageBox.Show(this.ParentForm, message, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);

          DeviceManager.Instance.Reset();
					this.Controller.MoveFinish();
				}
				if (e.Result.Error == DevicePackageError.Err_FileRead)
				{
					LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
					LarsApplication.Instance.EndCurrentService();

					XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_MSG_PRODHIERMASTERFILE_NOTFOUND"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);

          DeviceManager.Instance.Reset();
					this.Controller.MoveFinish();
				}
				break;

				case ActivityEventState.Done:
					{
						// Sets the service-mode flag by platform: Sub gives false, Tester gives
						// true only for an SM500 cassette, and Multitester, Indy and InMotion
						// leave the flag unchanged. Every other platform gives true.
						if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Sub)
						{
							DeviceManager.Instance.ServiceModeStatus = false;
						}
						// service mode of taurus only in case of immersion cassette
						else if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Tester)
						{
							// The cast assumes a Tester device's data block is TaurusData.
							if (PRIRONOR.DevicePackage.Devices.Taurus.CassetteType.SM500 == ((PRIRONOR.DevicePackage.Devices.Taurus.TaurusData)(DeviceManager.Instance.CurrentDevice.GetDataBlock())).ActiveCassette)
							{
								DeviceManager.Instance.ServiceModeStatus = true;
							}
							else
							{
								DeviceManager.Instance.ServiceModeStatus = false;
							}
						}
						else if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Multitester &&
										 DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Indy &&
										 DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.InMotion)
						{
							DeviceManager.Instance.ServiceModeStatus = true;
						}

						// lars connect report start
            DataItem diLarsConnect = new DataItem(DataID.LarsConnectReport);
						// A bare LarsConnectReport item goes to the report after all data items
						// have been handled.
						ServiceReport.Instance.Update(diLarsConnect);

						LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
						LarsApplication.Instance.EndCurrentService();

            // Moves on only if a panel follows the current one. For example, with 4 panels at
            // index 2, 4 > 3 calls MoveNext; at index 3, 4 > 4 fails and the wizard finishes.
            if (this.Controller.Panels.Count > this.Controller.WizardIndex+1)
						{
							this.Controller.MoveNext();
						}
						else
						{
							this.Controller.MoveFinish();
						}
					}
					break;
			}

			return true;
		}

    /// <summary>
    /// Ends the service but leaves the notification handler subscribed.
    /// </summary>
    public void Close()
    {
      LarsApplication.Instance.EndCurrentService();
    }

		/// <summary>
		/// Runs when the wizard leaves this panel: it ends the service and then unsubscribes before
		/// the base handling.
		/// </summary>
		public override void OnPanelKillActive()
		{
      LarsApplication.Instance.EndCurrentService();
        
      LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
        
			base.OnPanelKillActive();
		}

    /// <summary>
    /// Runs the direct connection sequence and reports the outcome. The wizard is told to finish
    /// before the device is contacted.
    /// </summary>
    private void ConnectInMotion()
    {
      Controller.MoveFinish();

      String message = String.Empty;
      bool ret = false;

      try
      {
        // message comes back holding the caption for the last failed step, for the error box
        // below.
        ret = this.ConnectToInMotionDevice(ref message);
      }
      catch (System.IO.FileNotFoundException)
      {
        // A FileNotFoundException from the connection is shown as a missing runtime package needed
        // for this device family, in a modal form.
        ModernTimesErrorMessage form = new ModernTimesErrorMessage(new Object[] { "The software" ,
                                                                                  "\"Microsoft Visual C++ 2013 Redistributable v12.0.30501\"" ,
                                                                                  "is missing on your computer.",
                                                                                  "This software is required to connect with the",
                                                                                  "InMotion Flex/Pro/Max && InMotion KF",
                                                                                  "devices.",
                                                                                  "Please install the software from this link: ",
                                                                                  @"https://www.microsoft.com/en-us/download/details.aspx?id=40784",
                                                                                  "If you need help, contact your local IT support or issue a SNOW ticket."
        });

        form.StartPosition = FormStartPosition.CenterParent;
        form.ShowDialog(this);
        // Reopens the interface connection that ConnectToInMotionDevice closed, so the device
        // manager can use it again.
        DeviceManager.Instance.Interface.OpenConnection();
        ret = false;
        return;

      }

      // On success the test result is added to the report; on failure the message box shows the
      // caption left in message, the USB link is dropped and the interface reopened.
      if (ret == true)
      {
        message = String.Empty;
        LARSII.Modules.ModernTimesFunction.AddTestResultToServiceReport();
      }
      else
      {
        XtraMessageBox.Show(this.ParentForm, message, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);

        ModernTimesTest.Instance.DisconnectUSB();
        DeviceManager.Instance.Interface.OpenConnection();
      }
		}

    /// <summary>
    /// Closes the device manager's interface, then runs numbered steps on ModernTimesTest and
    /// ModernTimesFunction. Each step's outcome is appended to msgIO, and message is set to the
    /// caption of the step just attempted or cleared after a report-writing step.
    /// </summary>
    private bool ConnectToInMotionDevice( ref String message )
    {
      string msgIO = String.Empty;

      bool b = true;

      // The interface connection is closed before ConnectUSB is given the same interface name.
      DeviceManager.Instance.Interface.CloseConnection();

      b &= ModernTimesTest.Instance.ConnectUSB(DeviceManager.Instance.Interface.Name);
      message = LanguageHelper.GetCaption("ID_MSG_CANNOTCONNECTUSB");
      msgIO += String.Format( "========================================================================\r\n" );
      msgIO += String.Format( "1. ModernTimesTest.Instance.ConnectUSB({0}) = {1}\r\n", DeviceManager.Instance.Interface.Name, b );

      if( b == true )
      {
        inMotionService.InMotionError le = ModernTimesTest.Instance.GetLastError();

        // A pending device error is shown and logged, but it doesn't stop the sequence.
        if( le.isSet() )
        {
          String msgInMotionError = ModernTimesTest.Instance.FormatInMotionError(le);
          XtraMessageBox.Show(this.ParentForm, msgInMotionError, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
          msgIO += String.Format( "2a. ModernTimesTest.Instance.GetLastError() = {0} \r\n", msgInMotionError );
          b = true;
        }
        else
        {
          msgIO += String.Format( "2b. ModernTimesTest.Instance.GetLastError() = (none)\r\n" );
          b = true;
        }
      }

      if( b == true )
      {
        b &= ModernTimesTest.Instance.ResetMechanics();
        message = LanguageHelper.GetCaption("ID_MSG_ERRORRESETMECHANICS");
        msgIO += String.Format( "3. ModernTimesTest.Instance.ResetMechanics() = {0} \r\n", b );
        b = true;
      }

      if( b == true )
      {
        b &= ModernTimesTest.Instance.GetInstrumentInfo();
        message = LanguageHelper.GetCaption("ID_MSG_CANNOTREADUSB");
        msgIO += String.Format( "4. ModernTimesTest.Instance.GetInstrumentInfo() = {0} \r\n", b );
        b = true;
      }

      if( b == true )
      {
        ModernTimesFunction.AddInstrumentInfoToServiceReport();
        message = String.Empty;
        msgIO += String.Format( "5. ModernTimesFunction.AddInstrumentInfoToServiceReport() = ok! \r\n" );
      }

      if( b == true )
      {
        b &= ModernTimesTest.Instance.RunDiagnostics();
        message = LanguageHelper.GetCaption("ID_MSG_ERRORDIAGNOSTICS");
        msgIO += String.Format( "6. ModernTimesTest.Instance.RunDiagnostics() = {0}\r\n", b );
        b = true;
      }

      if( b == true )
      {
        ModernTimesFunction.AddDiagnosticsResultToServiceReport();
        message = String.Empty;
        msgIO += String.Format( "7. ModernTimesFunction.AddDiagnosticsResultToServiceReport() = ok! \r\n" );
      }

      if( b == true )
      {
        ModernTimesFunction.AddServiceInfoToServiceReport();
        msgIO += String.Format( "8. ModernTimesFunction.AddServiceInfoToServiceReport() = ok! \r\n" );
      }

      if( b == true )
      {
        b &= ModernTimesTest.Instance.GetTolerances();
        message = LanguageHelper.GetCaption("ID_MSG_ERRORREADINGTOLERANCES");
        msgIO += String.Format( "9. ModernTimesTest.Instance.GetTolerances() = {0}\r\n", b );
      }

      msgIO += String.Format( "========================================================================\r\n" );

      // The whole step trace is logged as one entry, framed by separator lines; an exception
      // thrown by a step skips it.
      ErrorLogger.Instance.LogError( msgIO );

      return b;
    }

    /// <summary>
    /// Connects through the Galileo singleton, checks that the reported instrument family matches
    /// the configured type, and writes the instrument info to the report.
    /// </summary>
    private void ConnectToGalileoDevice(DeviceType type)
    {
      Controller.MoveFinish();
      DeviceManager.Instance.Interface.CloseConnection();

			string systemname = DeviceManager.Instance.Interface.Name;
			// The C# literal is com: followed by two backslashes, so an interface named "COM3"
			// becomes "com:\\COM3".
			systemname = "com:\\\\" + systemname;
      
			PRIRONOR.Lance.Platform.Services.InstrumentInfo instrumentInfo = null;

      bool ret = false;

      try
      {
        // Any exception from Connect counts as a failed connection.
        ret = PRIRONOR.Lars.Core.Tests.Galileo.Instance.Connect(systemname);
      }
      catch
      {
          ret = false;
      }

      if (ret == false)
      {
        ret = false;

        XtraMessageBox.Show(this.ParentForm, String.Format(LanguageHelper.GetCaption("ID_MSG_CANNOTCONNECTDEV"),systemname), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
        // Hands the interface back to the device manager before leaving.
        DeviceManager.Instance.Interface.OpenConnection();
        return;
      }

      // check device info
      try
      {
				bool devisok = false;

        // request device info
				instrumentInfo = PRIRONOR.Lars.Core.Tests.Galileo.Instance.GetInstrumentInfo();

        // check device info
        if (type == DeviceType.UVIGalileo)
        {
					// ToUpper makes the family match case-insensitive, so "UvVis" still matches
					// "UVVIS".
					if (instrumentInfo.instrumentFamily.ToUpper().Contains("UVVIS")) 
          {
            devisok = true;
          }
        }
				else if(type == DeviceType.TitrationGalileo)
				{
					if (instrumentInfo.instrumentFamily.ToUpper().Contains("TITRATION")) 
					{
						devisok = true;
					}
				}
				else if(type == DeviceType.DensisGalileo)
				{
					if (instrumentInfo.instrumentFamily.ToUpper().Contains("DENSITY"))
					{
						devisok = true;
					}
				}

        if (devisok == false)
        {
             XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_DEVMISMATCH"), LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
             // Routes a mismatch into the shared catch. There instrumentInfo is already set, so
             // only the mismatch box is shown before disconnecting.
             throw new Exception();
        }
      }
      catch
      {
        // A null instrumentInfo means GetInstrumentInfo threw or returned nothing, so the read
        // failure is reported.
        if (instrumentInfo == null)
        {
          XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_CANNOTREADDEVINFO"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // Every failure after a successful connect disconnects the device and reopens the
        // interface.
        PRIRONOR.Lars.Core.Tests.Galileo.Instance.Disconnect();
        DeviceManager.Instance.Interface.OpenConnection();
        ret = false;
        return;
      }

       if (ret == true && instrumentInfo != null)
       {
         // Device Info
         DataItem dd = new DataItem(DataID.DeviceInfo, instrumentInfo, DataItemState.OK);
         // The same InstrumentInfo object is reported twice, under DeviceInfo and under
         // DeviceVersion.
         ServiceReport.Instance.Update(dd);

         // Device Version
         dd = new DataItem(DataID.DeviceVersion, instrumentInfo, DataItemState.OK);
         ServiceReport.Instance.Update(dd);
       }
    }

    /// <summary>
    /// Disposes the designer container only on explicit disposal, then defers to the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
    private DevExpress.XtraEditors.LabelControl messageToUser;
    /// <summary>
    /// Its Style is switched between Marquee and Blocks by the load and notification handlers.
    /// </summary>
    private System.Windows.Forms.ProgressBar progressBar1;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.messageToUser = new DevExpress.XtraEditors.LabelControl();
      this.xtraScrollableControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // xtraScrollableControl1
      // 
      this.xtraScrollableControl1.Controls.Add(this.progressBar1);
      this.xtraScrollableControl1.Controls.Add(this.messageToUser);
      this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
      this.xtraScrollableControl1.Name = "xtraScrollableControl1";
      this.xtraScrollableControl1.Size = new System.Drawing.Size(384, 140);
      this.xtraScrollableControl1.TabIndex = 1;
      // 
      // progressBar1
      // 
      this.progressBar1.Location = new System.Drawing.Point(61, 56);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(262, 23);
      this.progressBar1.TabIndex = 1;
      // 
      // messageToUser
      // 
      this.messageToUser.Appearance.Options.UseTextOptions = true;
      this.messageToUser.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.messageToUser.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.messageToUser.Location = new System.Drawing.Point(64, 12);
      this.messageToUser.Name = "messageToUser";
      this.messageToUser.Size = new System.Drawing.Size(63, 13);
      this.messageToUser.TabIndex = 0;
      this.messageToUser.Text = "labelControl1";
      // 
      // GetDataModule
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.xtraScrollableControl1);
      this.Name = "GetDataModule";
      this.Size = new System.Drawing.Size(384, 140);
      this.Load += new System.EventHandler(this.GetDataModule_Load);
      this.xtraScrollableControl1.ResumeLayout(false);
      this.xtraScrollableControl1.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
