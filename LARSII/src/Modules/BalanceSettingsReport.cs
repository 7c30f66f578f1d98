/*
 * Lets the user pick a balance settings configuration file, reads its header, and uploads the file
 * to the service as a BalanceSettings document. Browsing loads the file into XML, decrypting it
 * first with DSMInfo.DecryptString when it does not start with an XML declaration. It then takes
 * the bridge serial number and balance type from the header and enables the report button.
 * Pressing that button asks DSMInfo for devices under that serial number and lets the user choose
 * one when several match. It checks the device's model name against the file's balance type, then
 * sends the file. The fields carry state from browsing to the upload, so a file must be processed
 * before the report button is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.DSMTools;
using DSMTools = PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.DevicePackage.Kernel;


namespace LARSII.Modules
{
    public partial class BalanceSettingsReport : LarsModuleBase
    {
        /// <summary>
        /// Last file chosen in the dialog; it is never cleared, so it survives later cancelled
        /// dialogs.
        /// </summary>
        string pathName;
        string localDownloadPath;
        XmlDocument xmlDoc;
        /// <summary>
        /// Taken from the file's BalanceInfoHeader group and reused as the lookup key, the upload
        /// key and, with deviceType, the model check.
        /// </summary>
        string deviceSerialNumber;
        string deviceType;
        /// <summary>
        /// Reset to null by every lookup and left null when no device matches the serial number.
        /// </summary>
        PRIRONOR.Lars.Core.ArmService.Device selectedDevice;


        public BalanceSettingsReport()
            : base()
        {
            InitializeComponent();

            // The designer's Close button becomes the module's cancel button.
            base.CancelButton = buttonCancel;
            ((Control)base.CancelButton).Text = "Close";
        }

        public override bool Initialize()
        {
            if (base.Initialize())
                return true;
            return false;
        }

        /// <summary>
        /// see <see cref="IModule"/>
        /// </summary>
        /// <param name="method"></param>
        public override void Close(ModuleCloseMethod method)
        {
            base.Close(method);
        }

        #region Load Event
        /// <summary>
        /// The result of Initialize is ignored here.
        /// </summary>
        private void BalanceSettingsReport_Load(object sender, EventArgs e)
        {
            Initialize();
        }
        #endregion

        #region Button Events
        private void BrowseForCellDataFile()
        {
        }
        #endregion

        #region TextValue Events
        private void ChangeFile_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void ChangeFile_ButtonClick(object sender, EventArgs e)
        {
            BrowseForBalanceConfigurationFile();
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            BrowseForBalanceConfigurationFile();
        }

        private void BrowseForBalanceConfigurationFile()
        {
            // Relative folder with a separator on both sides, appended to DataFolderRoot; on
            // Windows the dialog opens in the root followed by \Data\.
            localDownloadPath = Path.DirectorySeparatorChar + "Data" + Path.DirectorySeparatorChar;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Balance Settings Configuration Files (*.xml)|*.xml|All files (*.*)|*.*";
            dlg.Title = "Open";
            dlg.InitialDirectory = LarsApplication.DataFolderRoot + localDownloadPath;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                pathName = dlg.FileName;
                mChangeFile.Text = pathName;
            }

            // Runs whenever any file was chosen earlier, even when this dialog was cancelled, so
            // the previous file is read again.
            if (pathName != null)
                ProcessBalanceConfigurationFile();
        }
        #endregion

        #region CreateReportButton Events
        private void CreateReportButton_Click(object sender, EventArgs e)
        {
            // Fetched before the device lookup, so it is requested even if the user then cancels
            // the device choice.
            PRIRONOR.Lars.Core.ArmService.ServiceDocumentType documentType = DSMTools.DsmService.Instance.ArmClient.GetServiceDocumentType("BalanceSettings");
            // False only when the user cancels the choice among several devices; an empty result
            // returns true and is caught by the null check below.
            bool getDeviceSNRInDSM = GetDeviceInfoIdFromDSM();
            string customerId = string.Empty;
            if (!getDeviceSNRInDSM)
                return;

            if (selectedDevice == null)
            {
                XtraMessageBox.Show(string.Format(Language.LanguageHelper.GetCaption("IDS_MSG_SNRNOTFOUNDINDSMBALANCESETTINGS"), deviceSerialNumber), Language.LanguageHelper.LarsII,
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Exact string comparison between the service's model name and the BalanceType read
            // from the file.
            if (selectedDevice.ModelName != deviceType)
            {
                XtraMessageBox.Show(string.Format(Language.LanguageHelper.GetCaption("ID_MSG_SNDIFFDEVICE"), selectedDevice.SerialNumber, selectedDevice.ModelName), Language.LanguageHelper.LarsII,
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            customerId = selectedDevice.CustomerId;

            try
            {
                // The file at pathName is sent as it is on disk, not the decrypted text; the
                // returned flag decides which message follows.
                bool zipDataFile = DSMTools.DsmService.Instance.ArmClient.AddServiceFile(deviceSerialNumber, customerId, documentType,
                                                                                            pathName,
                                                                                            ServiceTools.GAP, deviceType);
                if (zipDataFile)
                {
                    XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("IDS_MSG_REPORTSENTTODSM"), Language.LanguageHelper.LarsII,
                                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Disabled after a successful send; it comes back only when another file is
                    // processed and passes the header check.
                    createReportButton.Enabled = false;
                }
                else
                {
                    XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("IDS_MSG_REPORTSENDFAIL"), Language.LanguageHelper.LarsII,
                                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // The stack trace goes to the log only; the user sees just the message.
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region private Methods
        /// <summary>
        /// Reads the whole file as text. For an empty file nothing is loaded, the lookups find
        /// nothing and the file counts as invalid.
        /// </summary>
        private void ProcessBalanceConfigurationFile()
        {
            bool validFile = false;
            try
            {
                xmlDoc = new XmlDocument();
                // A null resolver stops the document from fetching external DTDs or entities while
                // loading.
                xmlDoc.XmlResolver = null;
                string str;
                using (StreamReader streamReader = new StreamReader(pathName))
                    str = streamReader.ReadToEnd();
                if (str.Length > 0)
                {
                    // Only text beginning exactly with "<?xml" is parsed directly; anything else,
                    // including a file with leading whitespace, goes through decryption.
                    if (!str.StartsWith("<?xml"))
                    {
                        str = DSMInfo.DecryptString(str);
                    }
                    xmlDoc.LoadXml(str);
                }

                XmlNodeList balanceConfigurationNodelist = xmlDoc.SelectNodes("BalanceConfiguration");
                // The export header group is the only marker of a valid file. A missing info
                // header, item or Value attribute below throws a NullReferenceException, and the
                // catch turns it into an invalid file.
                XmlNode tmpNode = xmlDoc.SelectSingleNode("BalanceConfiguration/Group[@Key='BalanceConfigurationExportHeader']");
                if (tmpNode != null)
                {
                    tmpNode = xmlDoc.SelectSingleNode("BalanceConfiguration/Group[@Key='BalanceInfoHeader']");
                    deviceSerialNumber = tmpNode.SelectSingleNode("Item[@Key='BridgeSerialNumber']").Attributes["Value"].Value;
                    deviceType = tmpNode.SelectSingleNode("Item[@Key='BalanceType']").Attributes["Value"].Value;
                    validFile = true;
                }

            }
            catch (Exception)
            {
                // Invalid file;
            }
            // The button follows the last processed file, so an invalid file disables upload even
            // when an earlier file was valid.
            createReportButton.Enabled = validFile;
            
            if (!validFile)
                XtraMessageBox.Show(this, Language.LanguageHelper.GetCaption("IDS_MSG_INVALIDFILE"), Language.LanguageHelper.LarsII,
                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// With one match the device is taken directly. With several, the dialog decides. With no
        /// list or an empty list, selectedDevice stays null. The dialog is built whenever the list
        /// has entries but is shown only for several.
        /// </summary>
        private bool GetDeviceInfoIdFromDSM()
        {
            List<PRIRONOR.Lars.Core.ArmService.Device> deviceList = DSMInfo.GetListOfDevices(deviceSerialNumber);
            selectedDevice = null;
            if (deviceList != null && deviceList.Count > 0)
            {
                using (SelectDeviceFromList dialog = new SelectDeviceFromList(deviceList))
                {
                if (deviceList.Count > 1)
                {
                    dialog.Text = "Balance Settings Report - Select Device";
                    if (dialog.ShowDialog() == DialogResult.OK)
                        selectedDevice = dialog.SelectedDevice;
                    else
                        return false;
                }
                else if (deviceList.Count == 1)
                    selectedDevice = deviceList[0];
                }
            }
            return true;
        }

        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer code creates it, hence the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.balanceSettingsReportGroupCtrl = new DevExpress.XtraEditors.GroupControl();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.mChangeFile = new DevExpress.XtraEditors.ButtonEdit();
            this.createReportButton = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.balanceSettingsReportGroupCtrl)).BeginInit();
            this.balanceSettingsReportGroupCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mChangeFile.Properties)).BeginInit();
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
            this.panelCommands.Size = new System.Drawing.Size(101, 354);
            this.panelCommands.TabIndex = 2;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 11);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Close";
            // 
            // balanceSettingsReportGroupCtrl
            // 
            this.balanceSettingsReportGroupCtrl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.balanceSettingsReportGroupCtrl.AppearanceCaption.Options.UseFont = true;
            this.balanceSettingsReportGroupCtrl.Controls.Add(this.browseButton);
            this.balanceSettingsReportGroupCtrl.Controls.Add(this.mChangeFile);
            this.balanceSettingsReportGroupCtrl.Location = new System.Drawing.Point(108, 11);
            this.balanceSettingsReportGroupCtrl.Name = "balanceSettingsReportGroupCtrl";
            this.balanceSettingsReportGroupCtrl.Size = new System.Drawing.Size(437, 142);
            this.balanceSettingsReportGroupCtrl.TabIndex = 16;
            this.balanceSettingsReportGroupCtrl.Text = "Balance Configuration File";
            // 
            // browseButton
            // 
            this.browseButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.browseButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.browseButton.Location = new System.Drawing.Point(355, 106);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(77, 26);
            this.browseButton.TabIndex = 13;
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // mChangeFile
            // 
            this.mChangeFile.Location = new System.Drawing.Point(5, 80);
            this.mChangeFile.Name = "mChangeFile";
            this.mChangeFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.mChangeFile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.mChangeFile.Size = new System.Drawing.Size(427, 20);
            this.mChangeFile.TabIndex = 12;
            this.mChangeFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ChangeFile_ButtonClick);
            this.mChangeFile.EditValueChanged += new System.EventHandler(this.ChangeFile_EditValueChanged);
            // 
            // createReportButton
            // 
            this.createReportButton.Enabled = false;
            this.createReportButton.Location = new System.Drawing.Point(445, 159);
            this.createReportButton.Name = "createReportButton";
            this.createReportButton.Size = new System.Drawing.Size(100, 43);
            this.createReportButton.TabIndex = 17;
            this.createReportButton.Text = "Create Balance\r\nSetting Report";
            this.createReportButton.Click += new System.EventHandler(this.CreateReportButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(110, 174);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(414, 52);
            this.label1.TabIndex = 18;
            this.label1.Text = "Plug in a memory stick on the computer containing\nthe Balance Setting Report file." +
                "\n\nBrowse to the file on the stick, then press the Create Balance Setting Report" +
                "\u00A0button.";
            // 
            // BalanceSettingsReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.createReportButton);
            this.Controls.Add(this.balanceSettingsReportGroupCtrl);
            this.Controls.Add(this.panelCommands);
            this.Controls.Add(this.label1);
            this.Name = "BalanceSettingsReport";
            this.Size = new System.Drawing.Size(553, 354);
            this.Load += new System.EventHandler(this.BalanceSettingsReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.balanceSettingsReportGroupCtrl)).EndInit();
            this.balanceSettingsReportGroupCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mChangeFile.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Main Interface
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.GroupControl balanceSettingsReportGroupCtrl;
        private SimpleButton browseButton;
        private ButtonEdit mChangeFile;
        private SimpleButton createReportButton;
        private Label label1;
        #endregion
    }
}
