/*
 * Shows a device's service data in editors and writes back only the rows the user checks. The Load
 * handler calls Initialize, which starts the service activity and runs a read pass. Read results
 * come back through OnServiceNotification, are matched on CurrentState and fill their editors,
 * while a failed read disables its row. ButtonLoad_Click packs the checked rows into a flag set
 * and a positional list and runs the same Activity again to write. Write results update the
 * ServiceReport singleton, and a Terminated result shows a success message and closes the module.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Maintenance;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

using LARSII;
using LARSII.Language;
using LARSII.Properties;

namespace LARSII.Modules
{
    /// <summary>
    /// Module for reading and writing the service data of a device.
    /// </summary>
    public class WriteServiceDataModule : LarsModuleBase
    {
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonLoad;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        /// <summary>
        /// check1 to check5 gate, in order, the last service date, next service date, default
        /// language, technician and provider rows. Reads disable them on failure, and
        /// ButtonLoad_Click reads them to choose what to write.
        /// </summary>
        private System.Windows.Forms.CheckBox check1;
        private System.Windows.Forms.DateTimePicker lastServiceDate;
        private System.Windows.Forms.DateTimePicker nextServiceDate;
        private System.Windows.Forms.CheckBox check2;
        private System.Windows.Forms.CheckBox check3;
        private System.Windows.Forms.CheckBox check4;
        private System.Windows.Forms.CheckBox check5;
        /// <summary>
        /// serviceProvider1 to serviceProvider8 show entries 0 to 7 of
        /// ServiceProviderData.ServiceProvider and are sent back in the same order when check5 is
        /// checked.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit serviceProvider1;
        private DevExpress.XtraEditors.TextEdit serviceProvider2;
        private DevExpress.XtraEditors.TextEdit serviceProvider3;
        private DevExpress.XtraEditors.TextEdit serviceProvider4;
        private DevExpress.XtraEditors.TextEdit serviceProvider5;
        private DevExpress.XtraEditors.TextEdit serviceProvider6;
        private DevExpress.XtraEditors.TextEdit serviceProvider7;
        private DevExpress.XtraEditors.TextEdit serviceProvider8;
        private DevExpress.XtraEditors.TextEdit serviceTechnician;
        private DevExpress.XtraEditors.ComboBoxEdit defaultLanguage;

		private System.ComponentModel.IContainer components = null;

        #region Initialization
        public WriteServiceDataModule()
		{
			// Only the controls are built here. The device activity is started later from the Load
			// handler, once the controls exist and can take the read results.
			InitializeComponent();
        }

        /// <summary>
        /// Initialize is called to initialize any language-specific or general parameters.
        /// This method call is initialized the first time the module is shown.
        /// </summary>
        /// <returns>True if everything went well, False otherwise</returns>
        public override bool Initialize()
        {
            // The activity is started only if the base initialization succeeds. If it fails,
            // Activity is not assigned here.
            if (base.Initialize())
            {
                // ButtonLoad_Click later runs its write through this same Activity, so a write
                // click needs this assignment to have happened.
                Activity = LarsApplication.Instance.StartService( this, LarsServiceId.WriteServiceData);
                // Execute is called without arguments to start the read pass, and its results come
                // back through OnServiceNotification.
                Activity.Execute();

                return true;
            }

            return false;
        }
        #endregion

        #region Event handling
        /// <summary>
        /// Called whenever LARS II receives a notification related to an ongoing activity.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>True if the notification was handled by the module, False otherwise</returns>
        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // The as cast gives null when Data is missing or is another type. Then the whole
            // switch is skipped and the method only returns true.
            WriteServiceDataResult result = e.Result.Data as WriteServiceDataResult;
            int selIndex = 0;
			
            if( result != null)
            {
				// Get and Update
                switch( e.Result.State)
                {
                    // Preliminary results carry the values read from the device. Each if tests
                    // CurrentState, so one notification fills only the editor for its own step.
                    case ActivityEventState.Preliminary:
                        if( result.CurrentState == WriteServiceDataResult.WriteServiceDataState.ReadingLastServiceDate)
                        {
							lastServiceDate.Value = result.LastServiceDateResult.Date;
                        }

                        if( result.CurrentState == WriteServiceDataResult.WriteServiceDataState.ReadingNextServiceDate)
                        {
							nextServiceDate.Value = result.NextServiceDateResult.Date;
                        }

                        if( result.CurrentState == WriteServiceDataResult.WriteServiceDataState.ReadingDefaultLanguage)
                        {
                            // Only a non-negative code is looked up in the list. Any negative
                            // value goes down the else path.
                            if (result.DefaultLanguageResult.SelectedLanguage > -1)   // Device resp.
                            {
                                // selIndex is reset before the scan, so a language code read
                                // earlier does not shift the count.
                                selIndex = 0;
                                // The foreach casts every combo item to LanguageNameCodePair, so
                                // the list must hold only that type. selIndex counts the items
                                // before the first one whose Code matches the device's language.
                                foreach (LanguageNameCodePair pair in defaultLanguage.Properties.Items)
                                {
                                    // For example, with item Codes 3, 7 and 9 and a device
                                    // language of 7, the first pass moves selIndex to 1 and the
                                    // second pass breaks, so index 1 is selected. With no match
                                    // the loop runs to the end and selIndex equals the item count.
                                    if (pair.Code == result.DefaultLanguageResult.SelectedLanguage) break;
                                    selIndex++;
                                }
                                defaultLanguage.SelectedIndex = selIndex;
                            }
                            else  // Reader, nothing configured
                            {
                                // Add at the last position
                                selIndex = result.DefaultLanguageResult.SupportedLanguages.Count-1;
                                // The last supported language is appended to the combo, and
                                // nothing is selected.
                                defaultLanguage.Properties.Items.Add(result.DefaultLanguageResult.SupportedLanguages[selIndex]);
                            }
                        }

                        if (result.CurrentState == WriteServiceDataResult.WriteServiceDataState.ReadingServiceProvider)
                        {
							// The technician arrives with the provider step, and no branch here
							// handles ReadingServiceTech, so this is the only place the technician
							// box is filled from the device.
							serviceTechnician.Text = result.ServiceProviderData.ServiceTechnician;

                            if (result.ServiceProviderData.ServiceProviderSupported)
                            {
                                // This needs at least eight entries in ServiceProvider, indices 0
                                // to 7, one for each text box.
                                serviceProvider1.Text = result.ServiceProviderData.ServiceProvider[0];
                                serviceProvider2.Text = result.ServiceProviderData.ServiceProvider[1];
                                serviceProvider3.Text = result.ServiceProviderData.ServiceProvider[2];
                                serviceProvider4.Text = result.ServiceProviderData.ServiceProvider[3];
                                serviceProvider5.Text = result.ServiceProviderData.ServiceProvider[4];
                                serviceProvider6.Text = result.ServiceProviderData.ServiceProvider[5];
                                serviceProvider7.Text = result.ServiceProviderData.ServiceProvider[6];
                                serviceProvider8.Text = result.ServiceProviderData.ServiceProvider[7];
                            }
                            else
                            {
                                // Only the provider row is locked here. The technician row stays
                                // editable, because it was filled above whether or not providers
                                // are supported.
                                check5.Enabled = false;
                                this.serviceProvider1.Enabled = false;
                                this.serviceProvider2.Enabled = false;
                                this.serviceProvider3.Enabled = false;
                                this.serviceProvider4.Enabled = false;
                                this.serviceProvider5.Enabled = false;
                                this.serviceProvider6.Enabled = false;
                                this.serviceProvider7.Enabled = false;
                                this.serviceProvider8.Enabled = false;
                            }
                        }
                        break;
					
					// Set
					case ActivityEventState.Successful:
					case ActivityEventState.Terminated:
						// CurrentState names the write step this result belongs to. Any state not
						// listed, including the read states, changes nothing here, and processing
						// goes on to the Terminated check.
						switch( result.CurrentState)
						{
							case WriteServiceDataResult.WriteServiceDataState.WritingLastServiceDate:
								if( e.Result.Data != null)
								{
									// Update in order to update the value in the service report
									ServiceReport.Instance.Update( result.LastServiceDateResult.Data);
									// After the report is updated, the picker shows the date that
									// was written instead of the one read earlier.
									lastServiceDate.Value = result.LastServiceDateResult.NewDate;
								}
								break;
							case WriteServiceDataResult.WriteServiceDataState.WritingNextServiceDate:
								if( e.Result.Data != null)
								{
									// Update in order to update the value in the service report
									ServiceReport.Instance.Update( result.NextServiceDateResult.Data);
									nextServiceDate.Value = result.NextServiceDateResult.NewDate;
								}
								break;
							// A written default language updates neither the service report nor
							// the combo, which already shows the item the user chose.
							case WriteServiceDataResult.WriteServiceDataState.WritingDefaultLanguage:
                                break;
							case WriteServiceDataResult.WriteServiceDataState.WritingServiceTech:
								if( e.Result.Data != null)
								{
									// The technician result has no ready DataItem the way the
									// dates do. One is built here from the technician text so the
									// report entry gets an ID, a status and the data.
									DataItem item = new DataItem();
									item.ID = DataID.ServiceTechnician;
									// An empty technician name is reported as New, and any other
									// name as Loaded. For example, "" gives New and "ABC" gives
									// Loaded.
									item.Status = result.ServiceProviderData.ServiceTechnician.Length > 0 ? DataItemState.Loaded : DataItemState.New;
									item.Data = result.ServiceProviderData.ServiceTechnician;
									
									// Update in order to update the value in the service report
									ServiceReport.Instance.Update( item);
								}
								break;
						}
						
						// Completed
						if( e.Result.State == ActivityEventState.Terminated)
						{
							// The message box is owned by the parent form, and both its text and
							// its caption come from LanguageHelper.
							XtraMessageBox.Show( base.ParentForm, LanguageHelper.GetCaption("ID_MSG_OPERATIONSUCCESSFUL"), LanguageHelper.LarsII);

							// Everything is OK
							Close( ModuleCloseMethod.Ok);
						}
						break;
					
					// If a read fails, its check box and editor are disabled, so a value
					// that was never read cannot be written back.
					case ActivityEventState.Failed:
						// Only read steps have cases here. A failed write step matches no case and
						// leaves every control as it is.
						switch( result.CurrentState)
						{
							case WriteServiceDataResult.WriteServiceDataState.ReadingLastServiceDate:

								check1.Enabled = false;
								this.lastServiceDate.Enabled = false;
								break;
							
							case WriteServiceDataResult.WriteServiceDataState.ReadingNextServiceDate:

								check2.Enabled = false;
								this.nextServiceDate.Enabled = false;
								break;
							
							case WriteServiceDataResult.WriteServiceDataState.ReadingDefaultLanguage:

                                check3.Enabled = false;
                                this.defaultLanguage.Enabled = false;
								break;
							
							// Technician and provider are read together, so cancelling either step
							// locks both rows.
							case WriteServiceDataResult.WriteServiceDataState.ReadingServiceTech:
							case WriteServiceDataResult.WriteServiceDataState.ReadingServiceProvider:
                                check4.Enabled = false;
                                this.serviceTechnician.Enabled = false;

                                check5.Enabled = false;
                                this.serviceProvider1.Enabled = false;
                                this.serviceProvider2.Enabled = false;
                                this.serviceProvider3.Enabled = false;
                                this.serviceProvider4.Enabled = false;
                                this.serviceProvider5.Enabled = false;
                                this.serviceProvider6.Enabled = false;
                                this.serviceProvider7.Enabled = false;
                                this.serviceProvider8.Enabled = false;
								break;
						}
						break;
				}
            }
			
            // Every notification is reported as handled, including those whose Data is not a
            // WriteServiceDataResult.
            return true;
        }



        /// <summary>
        /// This handler is hooked to Load in InitializeComponent. The result of Initialize is not
        /// checked here.
        /// </summary>
        private void WriteServiceDataModule_Load(object sender, EventArgs e)
        {
            Initialize();
            // No row is checked when the screen opens, so the write button starts disabled until
            // CheckBox_CheckedChanged enables it.
            buttonLoad.Enabled = false;
        }

        /// <summary>
        /// The module closes with Cancel and sends nothing to the device. Any values already
        /// written stay written.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
			Close( ModuleCloseMethod.Cancel);
        }

        /// <summary>
        /// Builds one write request from the checked rows. Each checked row sets its flag in target
        /// and appends its values to param in the fixed order LastServiceDate, NextServiceDate,
        /// DefaultLanguage, ServiceTech, ServiceProvider. Keep the adds in this order beside their
        /// flags, because the list has no keys and its values are told apart only by position.
        /// </summary>
        private void ButtonLoad_Click(object sender, EventArgs e)
        {
			// target starts as the empty flag set, and each checked row ORs its own flag in. For
			// example, with check1 and check3 checked, target is LastServiceDate plus
			// DefaultLanguage and param holds [date, language code].
			WriteServiceData.WriteServiceDataTargets target = 0;
			List<object> param = new List<object>();

			if( this.check1.Checked)
			{
				target |= WriteServiceData.WriteServiceDataTargets.LastServiceDate;
				param.Add( this.lastServiceDate.Value);
			}
			
			if( this.check2.Checked)
			{
				target |= WriteServiceData.WriteServiceDataTargets.NextServiceDate;
				param.Add( this.nextServiceDate.Value);
			}
            
			if( this.check3.Checked)
			{
				target |= WriteServiceData.WriteServiceDataTargets.DefaultLanguage;
				// A language must be selected here. With none selected, SelectedItem is null and
				// reading Code throws.
				param.Add( ((LanguageNameCodePair)this.defaultLanguage.SelectedItem).Code);
			}
            
			if( this.check4.Checked)
			{
				target |= WriteServiceData.WriteServiceDataTargets.ServiceTech;
				param.Add( this.serviceTechnician.Text);
			}
            
			if( this.check5.Checked)
			{
				// The provider block always adds eight strings, one per text box. For example,
				// with check2 and check5 checked, param holds 1 date and then 8 strings, 9 entries
				// in all.
				target |= WriteServiceData.WriteServiceDataTargets.ServiceProvider;
				param.Add( this.serviceProvider1.Text);
				param.Add( this.serviceProvider2.Text);
				param.Add( this.serviceProvider3.Text);
				param.Add( this.serviceProvider4.Text);
				param.Add( this.serviceProvider5.Text);
				param.Add( this.serviceProvider6.Text);
				param.Add( this.serviceProvider7.Text);
				param.Add( this.serviceProvider8.Text);

			}

			// Zero means no row is checked, so no write is started. The button is also disabled in
			// that case, but this check keeps a click from sending an empty request.
			if( target != 0)
			{
				// The write results come back through OnServiceNotification under the Writing
				// states, each with Successful or Terminated. The Terminated result closes the
				// module.
				Activity.Execute( DevicePackageFunction.WriteServiceData, target, param);
			}
		}
        /// <summary>
        /// All five check boxes share this handler. The write button is enabled while at least one
        /// row is checked.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // This checks all five boxes again on every change, rather than only the sender, so
            // the button state is right whichever box was toggled.
            if (this.check1.Checked == false &&
                this.check2.Checked == false &&
                this.check3.Checked == false &&
                this.check4.Checked == false &&
                this.check5.Checked == false)
            {
                buttonLoad.Enabled = false;
            }
            else
            {
                buttonLoad.Enabled = true;
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call. On the finalizer path, managed
            // children must not be touched, so only the base class runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// Creates and lays out every control, and wires the Click, CheckedChanged and Load
        /// handlers that drive the module. The BeginInit and EndInit pairs and SuspendLayout and
        /// ResumeLayout hold back layout and init work until all properties are set. The language
        /// combo gets no items here. The only add in this file is in the read branch of
        /// OnServiceNotification.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonLoad = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.check1 = new System.Windows.Forms.CheckBox();
            this.lastServiceDate = new System.Windows.Forms.DateTimePicker();
            this.nextServiceDate = new System.Windows.Forms.DateTimePicker();
            this.check2 = new System.Windows.Forms.CheckBox();
            this.check3 = new System.Windows.Forms.CheckBox();
            this.check4 = new System.Windows.Forms.CheckBox();
            this.check5 = new System.Windows.Forms.CheckBox();
            this.serviceProvider1 = new DevExpress.XtraEditors.TextEdit();
            this.serviceProvider2 = new DevExpress.XtraEditors.TextEdit();
            this.serviceProvider3 = new DevExpress.XtraEditors.TextEdit();
            this.serviceProvider4 = new DevExpress.XtraEditors.TextEdit();
            this.serviceProvider5 = new DevExpress.XtraEditors.TextEdit();
            this.serviceProvider6 = new DevExpress.XtraEditors.TextEdit();
            this.serviceProvider7 = new DevExpress.XtraEditors.TextEdit();
            this.serviceProvider8 = new DevExpress.XtraEditors.TextEdit();
            this.serviceTechnician = new DevExpress.XtraEditors.TextEdit();
            this.defaultLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceTechnician.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultLanguage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonLoad);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 357);
            this.panelCommands.TabIndex = 18;
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonLoad.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonLoad.Location = new System.Drawing.Point(11, 11);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 48);
            this.buttonLoad.TabIndex = 6;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new System.EventHandler(this.ButtonLoad_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // check1
            // 
            this.check1.AutoSize = true;
            this.check1.Location = new System.Drawing.Point(110, 15);
            this.check1.Name = "check1";
            this.check1.Size = new System.Drawing.Size(110, 17);
            this.check1.TabIndex = 19;
            this.check1.Text = "Last Service Date";
            this.check1.UseVisualStyleBackColor = true;
            this.check1.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // lastServiceDate
            // 
            this.lastServiceDate.Location = new System.Drawing.Point(244, 11);
            this.lastServiceDate.Name = "lastServiceDate";
            this.lastServiceDate.Size = new System.Drawing.Size(200, 21);
            this.lastServiceDate.TabIndex = 21;
            // 
            // nextServiceDate
            // 
            this.nextServiceDate.Location = new System.Drawing.Point(244, 42);
            this.nextServiceDate.Name = "nextServiceDate";
            this.nextServiceDate.Size = new System.Drawing.Size(200, 21);
            this.nextServiceDate.TabIndex = 24;
            // 
            // check2
            // 
            this.check2.AutoSize = true;
            this.check2.Location = new System.Drawing.Point(110, 46);
            this.check2.Name = "check2";
            this.check2.Size = new System.Drawing.Size(113, 17);
            this.check2.TabIndex = 22;
            this.check2.Text = "Next Service Date";
            this.check2.UseVisualStyleBackColor = true;
            this.check2.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // check3
            // 
            this.check3.AutoSize = true;
            this.check3.Location = new System.Drawing.Point(110, 77);
            this.check3.Name = "check3";
            this.check3.Size = new System.Drawing.Size(111, 17);
            this.check3.TabIndex = 25;
            this.check3.Text = "Default Language";
            this.check3.UseVisualStyleBackColor = true;
            this.check3.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // check4
            // 
            this.check4.AutoSize = true;
            this.check4.Location = new System.Drawing.Point(110, 104);
            this.check4.Name = "check4";
            this.check4.Size = new System.Drawing.Size(114, 17);
            this.check4.TabIndex = 28;
            this.check4.Text = "Service Technician";
            this.check4.UseVisualStyleBackColor = true;
            this.check4.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // check5
            // 
            this.check5.AutoSize = true;
            this.check5.Location = new System.Drawing.Point(110, 133);
            this.check5.Name = "check5";
            this.check5.Size = new System.Drawing.Size(104, 17);
            this.check5.TabIndex = 31;
            this.check5.Text = "Service Provider";
            this.check5.UseVisualStyleBackColor = true;
            this.check5.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // serviceProvider1
            // 
            this.serviceProvider1.Location = new System.Drawing.Point(244, 132);
            this.serviceProvider1.Name = "serviceProvider1";
            this.serviceProvider1.Size = new System.Drawing.Size(199, 20);
            this.serviceProvider1.TabIndex = 33;
            // 
            // serviceProvider2
            // 
            this.serviceProvider2.Location = new System.Drawing.Point(244, 151);
            this.serviceProvider2.Name = "serviceProvider2";
            this.serviceProvider2.Size = new System.Drawing.Size(199, 20);
            this.serviceProvider2.TabIndex = 34;
            // 
            // serviceProvider3
            // 
            this.serviceProvider3.Location = new System.Drawing.Point(244, 170);
            this.serviceProvider3.Name = "serviceProvider3";
            this.serviceProvider3.Size = new System.Drawing.Size(199, 20);
            this.serviceProvider3.TabIndex = 35;
            // 
            // serviceProvider4
            // 
            this.serviceProvider4.Location = new System.Drawing.Point(244, 189);
            this.serviceProvider4.Name = "serviceProvider4";
            this.serviceProvider4.Size = new System.Drawing.Size(199, 20);
            this.serviceProvider4.TabIndex = 36;
            // 
            // serviceProvider5
            // 
            this.serviceProvider5.Location = new System.Drawing.Point(244, 208);
            this.serviceProvider5.Name = "serviceProvider5";
            this.serviceProvider5.Size = new System.Drawing.Size(199, 20);
            this.serviceProvider5.TabIndex = 37;
            // 
            // serviceProvider6
            // 
            this.serviceProvider6.Location = new System.Drawing.Point(244, 226);
            this.serviceProvider6.Name = "serviceProvider6";
            this.serviceProvider6.Size = new System.Drawing.Size(199, 20);
            this.serviceProvider6.TabIndex = 38;
            // 
            // serviceProvider7
            // 
            this.serviceProvider7.Location = new System.Drawing.Point(244, 245);
            this.serviceProvider7.Name = "serviceProvider7";
            this.serviceProvider7.Size = new System.Drawing.Size(199, 20);
            this.serviceProvider7.TabIndex = 39;
            // 
            // serviceProvider8
            // 
            this.serviceProvider8.Location = new System.Drawing.Point(244, 264);
            this.serviceProvider8.Name = "serviceProvider8";
            this.serviceProvider8.Size = new System.Drawing.Size(199, 20);
            this.serviceProvider8.TabIndex = 40;
            // 
            // serviceTechnician
            // 
            this.serviceTechnician.Location = new System.Drawing.Point(244, 101);
            this.serviceTechnician.Name = "serviceTechnician";
            this.serviceTechnician.Size = new System.Drawing.Size(199, 20);
            this.serviceTechnician.TabIndex = 41;
            // 
            // defaultLanguage
            // 
            this.defaultLanguage.Location = new System.Drawing.Point(244, 73);
            this.defaultLanguage.Name = "defaultLanguage";
            this.defaultLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.defaultLanguage.Size = new System.Drawing.Size(198, 20);
            this.defaultLanguage.TabIndex = 42;
            // 
            // WriteServiceDataModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.defaultLanguage);
            this.Controls.Add(this.serviceTechnician);
            this.Controls.Add(this.serviceProvider1);
            this.Controls.Add(this.serviceProvider2);
            this.Controls.Add(this.serviceProvider3);
            this.Controls.Add(this.serviceProvider4);
            this.Controls.Add(this.serviceProvider5);
            this.Controls.Add(this.serviceProvider6);
            this.Controls.Add(this.serviceProvider7);
            this.Controls.Add(this.serviceProvider8);
            this.Controls.Add(this.check5);
            this.Controls.Add(this.check4);
            this.Controls.Add(this.check3);
            this.Controls.Add(this.nextServiceDate);
            this.Controls.Add(this.check2);
            this.Controls.Add(this.lastServiceDate);
            this.Controls.Add(this.check1);
            this.Controls.Add(this.panelCommands);
            this.Name = "WriteServiceDataModule";
            this.Size = new System.Drawing.Size(484, 357);
            this.Load += new System.EventHandler(this.WriteServiceDataModule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceProvider8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceTechnician.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultLanguage.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
