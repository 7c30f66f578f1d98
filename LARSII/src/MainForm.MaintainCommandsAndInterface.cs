/*
 * Handles the main form's ribbon and status-bar commands for tests, adjustments, maintenance
 * dates, data clearing and password resets, and it sets up and tracks the device interface. Most
 * command handlers run the same chain of gates: CheckIfWorkflowIsActive, then CheckOpenModule
 * together with CheckCurrentDevice or PrepareDeviceInfoForTests, then, for tolerance-based tests,
 * EditOrLoadToleranceData, and finally ShowModule. PrepareDeviceInfoForTests creates a virtual
 * device when none is connected and sets its MasterDeviceType, which EditOrLoadToleranceData then
 * uses as the key into the tolerances file. MainForm_Load calls InitializeInterface, which reads
 * the saved communication settings, subscribes the connection and parameter handlers and opens the
 * interface. OnInterfaceParametersChanged writes changed parameters back to settings, and
 * DeviceInterface_ModuleClosed re-runs InitializeInterface after an Ok close.
 */
namespace LARSII
{
   using System;
   using System.IO;
   using System.Windows.Forms;
   using PRIRONOR.DevicePackage;
   using PRIRONOR.DevicePackage.IO;
   using PRIRONOR.DevicePackage.Kernel;
   using PRIRONOR.DevicePackage.Task;
   using PRIRONOR.Lars.Core;
   using PRIRONOR.Lars.Core.Tests;
   using PRIRONOR.Lars.Core.Data;
   using PRIRONOR.Lars.Core.Data.Godot;
   using DevExpress.XtraEditors;
   using DevExpress.XtraBars;
   using DevExpress.XtraBars.Docking;
   using DevExpress.XtraBars.Ribbon;
   using LARSII.Modules;
   using LARSII.Language;
	using System.Diagnostics;
   using PRIRONOR.DevicePackage.Devices;
   using PRIRONOR.Lars.Core.Adjustment;
   using PRIRONOR.Lars.Core.DSMTools;

   /// <summary>
   /// The main form of the LARS application.
   /// </summary>
   public partial class MainForm : RibbonForm
   {

		#region Event Handlers

		/// <summary>
		/// The workflow check comes first, so while a workflow runs nothing is refreshed and
		/// CallELoader is not reached.
		/// </summary>
		private void MaintainLoadFirmware_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.CheckIfWorkflowIsActive())
				return;

         this.webBrowser1.Refresh();
         this.Refresh();
         this.CallELoader();
		}

      // Asure that all necessary data for performing tests is available
      private bool PrepareDeviceInfoForTests()
      {
         // The balance has been detected by virtue of the connection.
         // So the device type can be preselected from the detected device and used as default.
         if (DeviceManager.Instance.CurrentDevice != null)
         {
            // An existing device, whether connected or a virtual one created by an earlier call,
            // is accepted as is, so the dialog and the master-device setup below run only once per
            // device.
            return true;
         }
         else
         {
            // With no device, the user picks a type in a modal dialog; any result other than OK
            // falls through to the final return false.
            LARSII.Modules.EnterDeviceTypeForm fe = new LARSII.Modules.EnterDeviceTypeForm(true);

            if (fe.ShowDialog(this) == DialogResult.OK)
            {
               // Check for permission by Product Hierarchy master filter
               try
               {
                  // A denied type aborts before any device is created; a missing or malformed
                  // hierarchy master file surfaces as FileNotFoundException or FormatException and
                  // aborts the same way.
                  if (ProductHierarchy.DeviceIsAuthorized(fe.DeviceType) == false)
                  {
                     // Load denied by product hierarchy filter
                     DevExpress.XtraEditors.XtraMessageBox.Show(this,
                           fe.DeviceType + "\r\n\r\nNo permission for this device.\nPlease see your LARS administrator.",
                           LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                     return false;
                  }
               }
               catch (FileNotFoundException ex)
               {
                  // Abort load device
                  DevExpress.XtraEditors.XtraMessageBox.Show(this.ParentForm,
                     LanguageHelper.GetCaption("IDP_INVALIDPRODUCTHIERARCHYMASTERFILE") + "\r\n\r\n" + ex.Message,
                     LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return false;
               }
               catch (FormatException ex)
               {
                  // Abort load device
                  DevExpress.XtraEditors.XtraMessageBox.Show(this.ParentForm,
                     LanguageHelper.GetCaption("IDP_PRODUCTHIERARCHYMASTERFILEINVALID") + "\r\n\r\n" + ex.Message,
                     LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return false;
               }

               // The virtual device is created only after authorization passed, and from here on
               // CurrentDevice refers to it.
               DeviceManager.Instance.CreateVirtualDevice(fe.DeviceType);

               // Read master device from the balance's data block
               DataItem masterData = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.MasterTemplateDevice);
               // The service report is updated with the master template value read from the
               // device's data block.
               ServiceReport.Instance.Update(masterData);
               // The stored template value is mapped to a master device name; an empty result
               // means no mapping, and then the raw value is kept, e.g. a block value "X" with no
               // table entry gives MasterDeviceType "X".
               string masterName = SlaveMasterToleranceTable.Instance.GetMasterDeviceName((string)masterData.Data);

               if (masterName == string.Empty)
               {
                  masterName = (string)masterData.Data;
               }

               // MasterDeviceType is the key that EditOrLoadToleranceData passes to
               // GodotTolerances.GetFromFile.
               DeviceManager.Instance.CurrentDevice.MasterDeviceType = masterName;

               // force updating the tolerance table
               ToleranceTable.Instance.TriggerUpdate = true;

               // The status caption is the localized label for statusBalanceType followed directly
               // by the type name.
               string deviceTypeName = DeviceManager.Instance.GetDeviceTypeName();

               statusBalanceType.Caption = LanguageHelper.GetCaption(statusBalanceType.Name) + deviceTypeName;
               return true;
            }
         }

         // Reached only when the device-type dialog was not confirmed with OK.
         return false;
      }

      /// <summary>
      /// Returns true only when tolerances for the master device were found in the file. It returns
      /// false both when the tolerance editor is shown with nextAction and when loading throws, so
      /// every caller stops before opening its module. allowEditTolerances and ShowItemsOnLevel are
      /// applied before the load, whatever its outcome.
      /// </summary>
      private bool EditOrLoadToleranceData(string nextAction)
      {
         // The balance has been detected by virtue of the connection or was manually chosen.
         allowEditTolerances = true;

         // Update the user interface
         ShowItemsOnLevel();

         //
         // 1) Load file from  data folder root
         // 2) Manual input
         //
         string root = PRIRONOR.Lars.Core.LarsApplication.DataFolderRoot;
         // Resolves to <DataFolderRoot>\Data\General\GodotTolerances.xml.
         string fileModelLink = Path.Combine(root, "Data", "General", "GodotTolerances.xml");

         try
         {
            // Callers run PrepareDeviceInfoForTests first, so CurrentDevice and its
            // MasterDeviceType are set by the time of this lookup.
            GodotTolerances tolerances = GodotTolerances.GetFromFile(DeviceManager.Instance.CurrentDevice.MasterDeviceType, fileModelLink);

            if (tolerances != null)
            {
               ToleranceTable.Instance.SetModelParams(tolerances);
               // Loaded successfully
               return true;
            }
            else
            {
               // Verify manual input of data (service mode)
               this.ShowToleranceEditor(nextAction);
               // Returns false so the caller does not open its test now; the editor receives the
               // command's action name.
               return false;
            }
         }
         catch (Exception ex)
         {
            // Any failure here is only written to the error log, and the command ends without a
            // message box.
            ErrorLogger.Instance.LogError("Unable to load tolerances:" + ex.Message);
            return false;
         }
      }

      /// <summary>
      /// Each gate returns early. A virtual device created by PrepareDeviceInfoForTests stays in
      /// place even if loading the tolerances fails afterwards.
      /// </summary>
      private void TestStandardEccentricity_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

         if (!CheckOpenModule())
            return;

         if (!PrepareDeviceInfoForTests())
         {
            return;
         }

         // Load tolerance data
         if (ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.Eccentricity) == false)
         {
            // The action string handed to the tolerance editor identifies this command.
            if (EditOrLoadToleranceData("LARSTestEccentricity") == false)
            {
               return;
            }
         }

         // The caption string is a format pattern followed by a ribbon page and item names,
         // separated by semicolons; the count of names after the page matches the placeholders
         // after {0}.
         ShowModule(new TestEccentricity(), "{0}: {1};testPage;testEccentricity");
      }

      /// <summary>
      /// Same gate chain as the standard eccentricity test, with the comparator module and its own
      /// action name.
      /// </summary>
      private void TestComparatorEccentricity_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

         if (!CheckOpenModule())
            return;

         if (!PrepareDeviceInfoForTests())
         {
            return;
         }

         // Load tolerance data
         if(ToleranceTable.Instance.IsToleranceDataAvailable( ToleranceDataType.Eccentricity) == false)
         {
            if (EditOrLoadToleranceData("LARSTestComparatorEccentricity") == false)
            {
               return;
            }
         }

         ShowModule(new ComparatorCornerLoad(), "{0}: {1};testPage;testComparatorEccentricity");

         // The balance display is opened only after the module has been shown.
         this.OpenBalanceDisplayIfOEM();

      }

      /// <summary>
      /// Works like a radio group: only the other three language buttons are released here.
      /// </summary>
      private void ToolsLanguageEnglish_ItemClick(object sender, ItemClickEventArgs e)
      {
         if (!CheckOpenModule())
            return;

         toolsLanguageDeutsch.Down = false;
         toolsLanguageEspanol.Down = false;
         toolsLanguageFrancais.Down = false;
      }

      /// <summary>
      /// Releases the English, Spanish and French buttons.
      /// </summary>
      private void ToolsLanguageDeutsch_ItemClick(object sender, ItemClickEventArgs e)
      {
         if (!CheckOpenModule())
            return;

         toolsLanguageEnglish.Down = false;
         toolsLanguageEspanol.Down = false;
         toolsLanguageFrancais.Down = false;
      }

      /// <summary>
      /// Releases the German, English and Spanish buttons.
      /// </summary>
      private void ToolsLanguageFrancais_ItemClick(object sender, ItemClickEventArgs e)
      {
         if (!CheckOpenModule())
            return;

         toolsLanguageDeutsch.Down = false;
         toolsLanguageEnglish.Down = false;
         toolsLanguageEspanol.Down = false;
      }

      /// <summary>
      /// Releases the German, English and French buttons.
      /// </summary>
      private void ToolsLanguageEspanol_ItemClick(object sender, ItemClickEventArgs e)
      {
         if (!CheckOpenModule())
            return;

         toolsLanguageDeutsch.Down = false;
         toolsLanguageEnglish.Down = false;
         toolsLanguageFrancais.Down = false;
      }

      private void TabContent_CloseButtonClick(object sender, EventArgs e)
      {
         // Tabs are told apart by position: index 3 hides the device interface, 2 closes the
         // module page and 1 hides the terminal, while any other index does nothing.
         if (tabContent.SelectedTabPageIndex == 3)
         {
            this.HideDeviceInterface();
         }
         else if (tabContent.SelectedTabPageIndex == 2)
         {
            // A module implementing ISupportQueryCanCloseModule may veto the close; a veto returns
            // before the page is hidden.
            ISupportQueryCanCloseModule closeQueryModule = lastModuleShown as ISupportQueryCanCloseModule;

            // check, if the relevant module extends the preprint closing capability and wants close the module or not
            if (closeQueryModule != null)
            {
               if (closeQueryModule.QueryCanClose() == true)
               {
                  // An approved close is passed to the module as Cancel.
                  closeQueryModule.Close(ModuleCloseMethod.Cancel);
               }
               else
               {
                  return;
               }
            }
            else
            {
               // Other modules are closed with TabClosed and are not asked first.
               ILarsModule module = lastModuleShown as ILarsModule;

               if (module != null)
               {
                  if (module is ESDTest)
                  {
                     // Closing the ESD test by its tab clears restartAfterESD before the module's
                     // Close runs.
                     restartAfterESD = false;
                  }

                  module.Close(ModuleCloseMethod.TabClosed);

                  LarsModuleBase baseModule = module as LarsModuleBase;
                  // Close has already run at this point, but a LarsModuleBase whose CanClose is
                  // false keeps its page visible.
                  if ((baseModule != null) && !baseModule.CanClose)
                  {
                     return;
                  }
               }
            }
            // The module page is hidden only when no veto or refusal occurred above.
            pageModule.PageVisible = false;
         }
         else if (tabContent.SelectedTabPageIndex == 1)
         {
            // The terminal page is only hidden here, with no module logic involved.
            pageTerminal.PageVisible = false;
         }
      }

      private void MaintainLastServiceDate_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

         // The inner if is the whole body of this one: with ModernTimesTest connected, the device
         // and open-module checks are skipped.
         if (PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected == false)
			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         // The module receives the same connection flag, so it knows which path opened it.
         ShowModule(new LastServiceDate(PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected), "{0}: {1};maintainPage;maintainLastServiceDate");
      }

      private void MaintainNextServiceDate_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

         // Same skip rule as the last service date: the checks apply only when ModernTimesTest is
         // not connected.
         if (PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected == false)
			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         // The extension is always shown from this command.
         bool hideExtension = false;
         ShowModule(new NextServiceDate(PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected, hideExtension), "{0}: {1};maintainPage;maintainNextServiceDate");
      }

      private void MaintainBatteryExpDate_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         ShowModule(new BatteryExpire(), "{0}: {1};maintainPage;maintainBatteryExpDate");
      }

      private void MaintainDefaultLanguage_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         ShowModule(new DefaultLanguage(), "{0}: {1};maintainPage;maintainDefaultLanguage");
      }

      private void MaintainServiceProvider_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

         // Again, the device and open-module checks are skipped when ModernTimesTest is connected.
         if (PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected == false)
			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         ShowModule(new ServiceProvider(PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected), "{0}: {1};maintainPage;maintainServiceProvider");
      }

      /// <summary>
      /// Starts a new session; the open-module check and the save prompt can both cancel it before
      /// anything is reset.
      /// </summary>
      private void FileNew_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

         if (!CheckOpenModule(false))
            return;

         // Stops whenever SaveServiceReportIfModified returns false.
         if (!SaveServiceReportIfModified())
            return;

         readOnlyMode = false;
			// Resets device state before the other connections are dropped and the report and
			// application are reset.
			DeviceManager.Instance.Reset();

			// The connection caption is disabled and then shows the plain interface description.
			statusConnection.Enabled = false;

			this.DisconnectInMotion();
			this.DisconnectGalileo();

			statusConnection.Caption = DeviceManager.Instance.Interface.ToString();
			ServiceReport.Reset();
         LarsApplication.Instance.Reset();
			this.UpdateStatusBarStrings();

         // Tolerance editing, which EditOrLoadToleranceData turns on, is turned off again, and
         // ShowItemsOnLevel applies that to the UI.
         allowEditTolerances = false;
         this.ShowItemsOnLevel();
         statusMode.Caption = "Mode:";
         statusBalanceType.Caption = LanguageHelper.GetCaption(statusBalanceType.Name);
      }

      /// <summary>
      /// Same gate chain as the other tolerance tests, here keyed on sensitivity tolerances.
      /// </summary>
      private void TestSensitivity_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

         if (!CheckOpenModule())
            return;

         if (!PrepareDeviceInfoForTests())
         {
            return;
         }

         // Load tolerance data
         if (ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.Sensitivity) == false)
         {
            if (EditOrLoadToleranceData("LARSTestSensitivity") == false)
            {
               return;
            }
         }

         ShowModule(new TestSensitivity(), "{0}: {1};testPage;testSensitivity");

         this.OpenBalanceDisplayIfOEM();
      }

      /// <summary>
      /// The differential and absolute linearity tests both check ToleranceDataType.Linearity, so
      /// data loaded for one also satisfies the other.
      /// </summary>
      private void TestLinearityDifferential_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

         if (!CheckOpenModule())
            return;

         if (!PrepareDeviceInfoForTests())
         {
            return;
         }

         // Load tolerance data
         if (ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.Linearity) == false)
         {
            if (EditOrLoadToleranceData("LARSTestLinearityDiff") == false)
            {
               return;
            }
         }

         ShowModule(new TestLinearityDifferential(), "{0}: {1}-{2};testPage;testLinearity;testLinearityDifferential");

         this.OpenBalanceDisplayIfOEM();
      }

      private void TestLinearityAbsolute_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

         if (!CheckOpenModule())
            return;

         if (!PrepareDeviceInfoForTests())
         {
            return;
         }

         // Load tolerance data
         if (ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.Linearity) == false)
         {
            if (EditOrLoadToleranceData("LARSTestLinearityAbs") == false)
            {
               return;
            }
         }

         ShowModule(new TestLinearityAbsolute(), "{0}: {1}-{2};testPage;testLinearity;testLinearityAbsolute");

         this.OpenBalanceDisplayIfOEM();
      }

      /// <summary>
      /// The temperature test needs only a current device, not tolerance data.
      /// </summary>
      private void TestDeviceTemp_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         ShowModule(new Temperature(), "{0}: {1};testPage;testDeviceTemp");
      }

      /// <summary>
      /// Adjusting eccentricity needs the same eccentricity tolerance data as the eccentricity
      /// tests.
      /// </summary>
      private void AdjustEccentricity_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

         if (!CheckOpenModule())
            return;

         if (!PrepareDeviceInfoForTests())
         {
            return;
         }

         // Load tolerance data
         if (ToleranceTable.Instance.IsToleranceDataAvailable(ToleranceDataType.Eccentricity) == false)
         {
            if (EditOrLoadToleranceData("LARSAdjustEccentricity") == false)
            {
               return;
            }
         }

         ShowModule(new AdjustEccentricity(), "{0}: {1};adjustPage;adjustEccentricity");
         this.OpenBalanceDisplayIfOEM();
      }

      /// <summary>
      /// One AdjustStandard module type serves three commands, and they are told apart only by the
      /// Mode set before ShowModule.
      /// </summary>
      private void AdjustStandard_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         AdjustStandard adj = new AdjustStandard();
         adj.Mode = AdjustmentTypes.StandardWeight;
         ShowModule(adj, "{0}: {1};adjustPage;adjustStandard");

         this.OpenBalanceDisplayIfOEM();
      }

      private void AdjustSensitivityExternal_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         AdjustStandard adj = new AdjustStandard();
         adj.Mode = AdjustmentTypes.SensitivityExternal;
         ShowModule(adj, "{0}: {1}-{2};adjustPage;adjustSensitivity;adjustSensitivityExternal");

         this.OpenBalanceDisplayIfOEM();
      }

      private void AdjustSensitivityInternal_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         AdjustStandard adj = new AdjustStandard();
         adj.Mode = AdjustmentTypes.SensitivityInternal;
         ShowModule(adj, "{0}: {1}-{2};adjustPage;adjustSensitivity;adjustSensitivityInternal");

         this.OpenBalanceDisplayIfOEM();
      }

      private void HomePageDevice_CaptionButtonClick(object sender, RibbonPageGroupEventArgs e)
      {
         // Each click creates a new module and subscribes its closed event to
         // DeviceInterface_ModuleClosed, which re-initializes the interface after an Ok close.
         DeviceInterface deviceInterfaceModule = new DeviceInterface() ;
         deviceInterfaceModule.ModuleClosed += new ModuleClosedNotification(DeviceInterface_ModuleClosed);

         this.ShowModule(deviceInterfaceModule, "{0}: {1};testPage;toolsDeviceInterface");
      }

      private void HeaderAbout_ItemClick(object sender, ItemClickEventArgs e)
      {
         // Shown modally with no owner window passed.
         AboutForm about = new AboutForm();
         about.ShowDialog();
      }

		// clear terminal
		private void MaintainPassResetTerminal_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

			// Handlers are attached before Execute, so notifications raised while the service runs
			// reach them.
			Activity service = (LarsApplication.Instance.StartService(this, LarsServiceId.PasswordResetTerminal));
			// Sets the help page used while the password reset runs.
			LanguageHelper.HelpReference = "lars8j05.htm";

			// Each click adds a new anonymous handler. When the service has stopped it clears only the
			// local it captured for that call.
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(delegate(object sender_, UpdatedEventArgs e_)
			{
				// Only Stopped is acted on, and every state returns true.
				switch (e_.Result.State)
				{
					case ActivityEventState.Stopped:
						service = null;
						break;
				}
				return true;
			});
			// The password reset handler asks whether to clear, and reports the end.
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(this.eventServicePropertyChanged);

			service.Execute();
		}

		// clear admin
		private void MaintainPassResetAdmin_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

			// Same flow as the terminal reset, with the admin service id.
			Activity service = (LarsApplication.Instance.StartService(this, LarsServiceId.PasswordResetAdmin));
			LanguageHelper.HelpReference = "lars8j05.htm";

			// As with the terminal reset, this handler only clears its own captured service on
			// Stopped.
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(delegate(object sender_, UpdatedEventArgs e_)
			{
				switch (e_.Result.State)
				{
					case ActivityEventState.Stopped:
						service = null;
						break;
				}
				return true;
			});
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(this.eventServicePropertyChanged);

			service.Execute();
		}

		// clear bridge
		private void MaintainPassResetBridge_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

			// Same flow as the terminal reset, with the bridge service id.
			Activity service = (LarsApplication.Instance.StartService(this, LarsServiceId.PasswordResetBridge));
			LanguageHelper.HelpReference = "lars8j05.htm";

			// As above, a new handler is added for each click.
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(delegate(object sender_, UpdatedEventArgs e_)
			{
				switch (e_.Result.State)
				{
					case ActivityEventState.Stopped:
						service = null;
						break;
				}
				return true;
			});
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(this.eventServicePropertyChanged);

			service.Execute();
		}

      private void DataClearTempData_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         LanguageHelper.HelpReference = "lars06m0.htm";
         // The caption text here is literal rather than a {1} placeholder, and the module's
         // behaviour is selected by the DryerFunction value.
         ShowModule(new DryerFunctionsModule(DryerFunction.ClearTempData), "{0}: Clear Temperature Calibration Data;dataPage");
      }

      private void DataClearTempCount_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         LanguageHelper.HelpReference = "lars3nmt.htm";
         // Same module type, here clearing the temperature calibration counter.
         ShowModule(new DryerFunctionsModule(DryerFunction.ClearCountTemp), "{0}: Clear Temperature Calibration Counter;dataPage");
      }

      private void DataClearWeightCount_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

         LanguageHelper.HelpReference = "lars3nmt.htm";
         // Same module type, here clearing the weight calibration counter.
         ShowModule(new DryerFunctionsModule(DryerFunction.ClearCountWeight), "{0}: Clear Weight Calibration Counter;dataPage");
      }

      private void DataClearCounters_ItemClick(object sender, ItemClickEventArgs e)
      {
			if (this.CheckIfWorkflowIsActive())
				return;

			if (!this.CheckCurrentDevice() || !CheckOpenModule())
				return;

			// The device's TechVersion value decides which clear-counters module opens.
			DataItem dryerTypeItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.TechVersion);
			if (dryerTypeItem.Data != null)
			{
				// A value starting with "FF." or "FB.", e.g. "FF.1.2", opens FirefoxClearCounters.
				if (dryerTypeItem.Data.ToString().StartsWith("FF.") || dryerTypeItem.Data.ToString().StartsWith("FB."))
				{
					ShowModule(new Modules.FirefoxClearCounters(), "{0}: {1};dataPage;dataClearCounters");
					return;
				}
			}
			// A null value or any other prefix opens HistoryResetModule.
			ShowModule(new HistoryResetModule(), "{0}: {1};dataPage;dataClearCounters");

      }

      // History Log
      public void WriteLog(string user, string action)
      {
         // The log lives in the current working directory, so its location follows that directory
         // rather than a fixed path.
         string filePath = Path.Combine(Directory.GetCurrentDirectory(), "LARSII.log");
         // The two header lines are written only when the file is created.
         if (File.Exists(filePath) == false)
         {
            using (StreamWriter sw = File.CreateText(filePath))
            {
               sw.WriteLine("SYNEREX ALNOLOR LARSII");
               sw.WriteLine("History Log\r\n");
            }
         }

         // Each call appends one line, date, time, a tab, then "User <user> <action>", e.g.
         // "<date> <time>\tUser admin login", using the current culture's date and time formats.
         using (StreamWriter sw = File.AppendText(filePath))
         {
            DateTime dt = DateTime.Now;
            string entry = string.Format("{0} {1}\tUser {2} {3}",
               dt.ToShortDateString(), dt.ToLongTimeString(), user, action);
            sw.WriteLine(entry);
         }
      }

		private void OnInterfaceConnectionCompleted(object sender, InterfaceConnectionStateChangedArgs e)
		{
			// Connected shows image 11 and status text 1; disconnected shows image 3 and text 0.
			if (e.Connected)
			{
				statusConnect.Caption = LanguageHelper.GetCaption(statusConnect.Name, 1);
				statusConnect.ImageIndex = 11;
				statusConnect.LargeImageIndex = 11;

				statusLink.Caption = LanguageHelper.UseItemInCaption(statusLink.Name, 1);

				// Caption priority: the ModernTimesTest COM port tagged "(USB)", else the Galileo
				// interface name tagged "(USB)", else the interface description, unless the
				// caption already mentions USB without Ethernet, in which case it is kept.
				if (PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected)
				{
					statusConnection.Caption = PRIRONOR.ModernTimes.ModernTimesTest.Instance.COMPort + ": (USB)";
				}
                else if (PRIRONOR.Lars.Core.Tests.Galileo.Instance.Connected)
                {
                    statusConnection.Caption = DeviceManager.Instance.Interface.Name + ": (USB)";
                }
				else if (statusConnection.Caption.Contains("USB") == false || statusConnection.Caption.Contains("Ethernet") == true)
				{
					statusConnection.Caption = DeviceManager.Instance.Interface.ToString();
				}
				// The connection caption is enabled only while connected.
				statusConnection.Enabled = true;
			}
			else
			{
				statusConnect.Caption = LanguageHelper.GetCaption(statusConnect.Name, 0);
				statusConnect.ImageIndex = 3;
				statusConnect.LargeImageIndex = 3;

				statusLink.Caption = LanguageHelper.UseItemInCaption(statusLink.Name, 2);

				// On disconnect the caption always falls back to the interface description.
				statusConnection.Caption = DeviceManager.Instance.Interface.ToString();
				statusConnection.Enabled = false;
			}

			// The tooltip follows the new connect caption.
			this.ChangeToolTip(statusConnect, statusConnect.Caption);
		}

      private void InitializeInterface()
      {
         // Marshals the call to the UI thread and returns, so the body runs once on that thread.
         if (this.InvokeRequired)
         {
            this.Invoke(new DelInitializeInterface(this.InitializeInterface));
            return;
         }
         SerialInterfaceParams sip = new SerialInterfaceParams();
         LARSII.Properties.Settings sts = new LARSII.Properties.Settings();
         // Reload reads the persisted values, so settings saved elsewhere are picked up.
         sts.Reload();

         sip.BaudRate = sts.Comm_BaudRate;
         sip.DataBits = sts.Comm_DataBits;
         sip.PortName = sts.Comm_Port;
         sip.Parity = sts.Comm_Parity;
         sip.StopBits = sts.Comm_StopBits;
         sip.DtrEnable = sts.Comm_DTR;
         sip.Mode = sts.Comm_ParamSet;
         sip.HandShake = sts.Comm_Handshake;

         // SmartMode follows the saved parameter-set mode.
         if (sip.Mode == InterfaceParamsMode.Smart)
         {
            InterfaceParamsManager.Instance.SmartMode = true;
         }
         else
         {
            InterfaceParamsManager.Instance.SmartMode = false;
         }

         // An empty port is replaced by DefaultCOMPort and saved, so the next start reads a real
         // port.
         if (sip.PortName == string.Empty)
         {
            sip.PortName = DefaultCOMPort;
            sts.Comm_Port = sip.PortName;
            sts.Save();
         }

         sip.EthernetIPAddress = sts.Ethernet_IpAddress;
         sip.EthernetPort = sts.Ethernet_Port;

         // Only the Ethernet device type selects EthernetPort; every other type uses
         // CommandResponse.
         sip.SerialInterfaceMode = sts.DeviceType == DeviceType.Ethernet ? SerialInterfaceMode.EthernetPort : SerialInterfaceMode.CommandResponse;

			//remove previous event subscriptions, otherwise you get duplicated event handlers
			if (DeviceManager.Instance.Interface != null)
				DeviceManager.Instance.Interface.StringReceived -= new StringReceivedHandler(DaVinciDeactivateServiceModeMonitor_Updated);

			// Removing before adding keeps exactly one subscription across repeated calls, and
			// removing a handler that is not subscribed does nothing.
			DeviceManager.Instance.InterfaceConnectionStateChanged -= new System.EventHandler<InterfaceConnectionStateChangedArgs>(this.OnInterfaceConnectionCompleted);
			DeviceManager.Instance.InterfaceConnectionStateChanged += new System.EventHandler<InterfaceConnectionStateChangedArgs>(this.OnInterfaceConnectionCompleted);

			// InitInterface runs only after the connection handler is in place.
			DeviceManager.Instance.InitInterface(sip);

			this.DisconnectInMotion();
			this.DisconnectGalileo();

			// ParametersChanged is hooked after InitInterface, on the interface present after
			// initialization, again with a remove-then-add to avoid duplicates.
			DeviceManager.Instance.Interface.ParametersChanged -= new System.EventHandler(this.OnInterfaceParametersChanged);
			DeviceManager.Instance.Interface.ParametersChanged += new System.EventHandler(this.OnInterfaceParametersChanged);
      }

      private void OnInterfaceParametersChanged(object sender, EventArgs e)
      {
         // Same caption rule as in OnInterfaceConnectionCompleted: a caption that mentions USB
         // without Ethernet is left unchanged.
         if (statusConnection.Caption.Contains("USB") == false || statusConnection.Caption.Contains("Ethernet") == true)
         {
            statusConnection.Caption = DeviceManager.Instance.Interface.ToString();
         }

         // The current interface is expected to be a SerialInterface here, since the cast throws
         // for any other type.
         SerialInterface si = (SerialInterface)DeviceManager.Instance.Interface;
         LARSII.Properties.Settings sts = new LARSII.Properties.Settings();

         // Port name and parameter-set mode are not written back; only these line settings and the
         // Ethernet address and port are.
         sts.Comm_BaudRate = si.SerialParams.BaudRate;
         sts.Comm_DataBits = si.SerialParams.DataBits;
         sts.Comm_Handshake = si.SerialParams.HandShake;
         sts.Comm_Parity = si.SerialParams.Parity;
         sts.Comm_DTR = si.SerialParams.DtrEnable;
         sts.Comm_StopBits = si.SerialParams.StopBits;

         sts.Ethernet_IpAddress = si.SerialParams.EthernetIPAddress;
         sts.Ethernet_Port = si.SerialParams.EthernetPort;

         sts.Save();
      }

      private void MainForm_Load(object sender, EventArgs e)
      {
         // The interface is set up before DeviceManager.Initialize and before the report is reset.
         this.InitializeInterface();
         headerChangeUILevel.Visibility = BarItemVisibility.Never;
         statusMode.Caption = "Mode:";

         // The report gets its browser before Reset is called.
         ServiceReport.Instance.WebBrowser = this.webBrowser1;
         ServiceReport.Reset();

         DeviceManager.Instance.Initialize();
         DeviceManager.Instance.DeviceDataChanged += new System.EventHandler<DeviceDataChangedEventArgs>(DeviceDataChangedEventHandler);
      }

      #endregion


      private void DeviceInterface_ModuleClosed(object sender, ModuleClosedEventArgs e)
      {
         // The caption is refreshed for every close method; only Ok goes on to reconnect.
         statusConnection.Caption = DeviceManager.Instance.Interface.ToString();

         // The Galileo state is captured before disconnecting, so the warning below appears only
         // when a live connection was dropped.
         bool isGalileoConnected = GalileoInstance.Connected;

         if (e.Method == ModuleCloseMethod.Ok)
         {
            // Interface is active => inMotion, Galileo is always unconnected
				this.DisconnectInMotion();
				this.DisconnectGalileo();

            if (!GalileoInstance.Connected)
            {
               // Warns only if Galileo was connected before and is not connected now.
               if (isGalileoConnected)
               {
                  DevExpress.XtraEditors.XtraMessageBox.Show(this,
                  LanguageHelper.GetCaption("ID_MSG_DEVDISCONNECTED"),
                  LanguageHelper.LarsII);
               }
            }

            // Re-initializes with the settings as saved, after the other connections were dropped.
            this.InitializeInterface();
         }
      }

   }
}
