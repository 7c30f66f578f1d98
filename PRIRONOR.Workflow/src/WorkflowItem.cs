/*
 * Loads a workflow definition from a file and checks its task actions against a fixed set of
 * command names. LoadWorkflowFile reads the file, decrypts it unless it already starts as XML, and
 * builds a WorkflowItem holding an ID, a description, a supported-devices string and an ordered
 * list of WorkflowTask objects. IsWorkflowValid then walks that task list and compares each action
 * with the string constants in the nested workflowcommands struct. Any failure while loading
 * yields null instead of a partly filled item, so callers must check for null before validating.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using PRIRONOR.Lars.Core.DSMTools;

namespace PRIRONOR.Workflow
{
    public class WorkflowItem
    {
        #region Structures

        /// <summary>
        /// Holds the accepted command names as public string constants; IsWorkflowValid reads them
        /// through reflection, so adding a constant here is enough to make a new task action pass
        /// validation.
        /// </summary>
        public struct workflowcommands
        {
            #region Definitions

            // The value the program reads the command names from (their field names).
            public static readonly workflowcommands maintainNone = new workflowcommands();

            /// <summary>
            /// Each value equals its field name, and validation compares task actions with these
            /// values, not with the names.
            /// </summary>
            public const string LARSConnectToDevice = "LARSConnectToDevice";
            public const string LARSServiceMode = "LARSServiceMode";
            public const string LARSUserMode = "LARSUserMode";
            public const string LARSSetLastServiceDate = "LARSSetLastServiceDate";
            public const string LARSSetNextServiceDate = "LARSSetNextServiceDate";
            public const string LARSSetBatteryExpiryDate = "LARSSetBatteryExpiryDate";
            public const string LARSSetDeviceLanguage = "LARSSetDeviceLanguage";
            public const string LARSInputServiceProvider = "LARSInputServiceProvider";
            public const string LARSWriteServiceData = "LARSWriteServiceData";
            public const string LARSBackupUserData = "LARSBackupUserData";
            public const string LARSRestoreUserData = "LARSRestoreUserData";
            public const string LARSEnterComment = "LARSEnterComment";
            public const string LARSSetSerialNumber = "LARSSetSerialNumber";
            public const string LARSLoadTypeDefinitionData = "LARSLoadTypeDefinitionData";
            public const string LARSLoadCellParameters = "LARSLoadCellParameters";
            public const string LARSLoadSystemNumbers = "LARSLoadSystemNumbers";
            public const string LARSRestoreConfiguration = "LARSRestoreConfiguration";
            public const string LARSSetUnderloadLimit = "LARSSetUnderloadLimit";
            public const string LARSCheckThermalOverload = "LARSCheckThermalOverload";
            public const string LARSAdjustEccentricity = "LARSAdjustEccentricity";
            public const string LARSAdjustLinearity = "LARSAdjustLinearity";
            public const string LARSAdjustLinearity3Pt = "LARSAdjustLinearity3Pt";
            public const string LARSAdjustLinearity5Pt = "LARSAdjustLinearity5Pt";
            public const string LARSAdjustCalibrationStandard = "LARSAdjustCalibrationStandard";
            public const string LARSAdjustCalibrationInternal = "LARSAdjustCalibrationInternal";
            public const string LARSAdjustCalibrationExternal = "LARSAdjustCalibrationExternal";
            public const string LARSLevelSensorAdjustment = "LARSLevelSensorAdjustment";
            public const string LARSInclinationSensor = "LARSInclinationSensor";
            public const string LARSTemperatureCalibration = "LARSTemperatureCalibration";
            public const string LARSTestEccentricity = "LARSTestEccentricity";
            public const string LARSTestRepeatability = "LARSTestRepeatability";
            public const string LARSTestLinearityAbs = "LARSTestLinearityAbs";
            public const string LARSTestLinearityDiff = "LARSTestLinearityDiff";
            public const string LARSTestSensitivity = "LARSTestSensitivity";
            public const string LARSDownloadData = "LARSDownloadData";
            public const string LARSDiagnosticsDriftDetection = "LARSDiagnosticsDriftDetection";
            public const string LARSDiagnosticsPerformanceTest = "LARSDiagnosticsPerformanceTest";
            public const string LARSIssueServiceReport = "LARSIssueServiceReport";
            public const string LARSLoadDeviceData = "LARSLoadDeviceData";
            public const string LARSRestoreDevice = "LARSRestoreDevice";
            public const string LARSSaveConfiguration = "LARSSaveConfiguration";
            public const string LARSStartWorkflow = "LARSStartWorkflow";
            public const string LARSUpdateFirmware = "LARSUpdateFirmware";
            public const string LARSMTTDiagnostics = "LARSMTTDiagnostics";
            public const string LARSMTTReadData = "LARSMTTReadData";
            public const string LARSMTTPowerSupply = "LARSMTTPowerSupply";
            public const string LARSMTTUSB = "LARSMTTUSB";
            public const string LARSMTTLEDStatusIndicator = "LARSMTTLEDStatusIndicator";
            public const string LARSMTTRackDrive = "LARSMTTRackDrive";
            public const string LARSMTTTower = "LARSMTTTower";
            public const string LARSMTTTowerArm = "LARSMTTTowerArm";
            public const string LARSMTTRackDetection = "LARSMTTRackDetection";
            public const string LARSMTTBeakerDetection = "LARSMTTBeakerDetection";
            public const string LARSMTTSmartSensTower = "LARSMTTSmartSensTower";
            public const string LARSMTTStirrer = "LARSMTTStirrer";
            public const string LARSMTTPump = "LARSMTTPump";
            public const string LARSMTTCoverUp = "LARSMTTCoverUp";
            public const string LARSMTTBarcodeReader = "LARSMTTBarcodeReader";
            public const string LARSMTTRFIDReader = "LARSMTTRFIDReader";
            public const string LARSMTTArmAdjustment = "LARSMTTArmAdjustment";
            public const string LARSMTTTowerAdjustment = "LARSMTTTowerAdjustment";
            public const string LARSMTTKFOven = "LARSMTTKFOven";
            public const string LARSMTTKFGasFlow = "LARSMTTKFGasFlow";

            #endregion
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Created empty by the constructor and filled by LoadWorkflowFile in the order the tasks
        /// appear in the file.
        /// </summary>
        private List< WorkflowTask > tasks;
        /// <summary>
        /// Set only by LoadWorkflowFile from the devicetypes attribute; it stays null for an item
        /// built with the public constructor.
        /// </summary>
        private string supportedDevices;

        #endregion

        #region Properties

        /// <summary>
        /// Property to return the tasks defined in this workflow item.
        /// </summary>
        public List< WorkflowTask > Tasks
        {
            get
            {
                // Returns the live list itself, so callers that add or remove tasks change this
                // item.
                return tasks;
            }
        }

        /// <summary>
        /// ID of this workflow item.
        /// </summary>
        public string ID
        {
            // Filled by LoadWorkflowFile from the id attribute of the workflow element.
            get;
            set;
        }

        /// <summary>
        /// Description of this workflow item.
        /// </summary>
        public string WorkflowDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Property to return the supported devices
        /// </summary>
        public string SupportedDevices
        {
            get
            {
                return supportedDevices;
            }
        }
        #endregion

        #region Constructors, Dispose

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public WorkflowItem()
        {
            // create tasks
            tasks = new List< WorkflowTask >();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Load a workflow file.
        /// </summary>
        public static WorkflowItem LoadWorkflowFile( string fileName )
        {
            // Stays null on every failure path, so a null result means the file could not be used.
            WorkflowItem WI = null;
            string description = string.Empty;

            // Any exception inside this block makes the method return null, including a missing
            // file, a failed decryption, invalid XML or a missing attribute or node.
            try
            {
                // decrypt
                StreamReader SR = new StreamReader( fileName );
                XmlDocument doc = new XmlDocument();

                // The whole file is read into memory and the reader is closed before any parsing
                // starts.
                string s = SR.ReadToEnd();
                SR.Close();

                // An empty file leaves the document empty, so the description lookup below finds
                // nothing and the method returns null.
                if (s.Length > 0)
                {
                    // Text that does not begin with an XML declaration, with no leading
                    // whitespace, is treated as encrypted and passed to DSMInfo.DecryptString
                    // before parsing.
                    if (!s.StartsWith("<?xml"))
                        s = DSMInfo.DecryptString(s);
                    
                    doc.LoadXml(s);
                }

                // try to find description
                XmlNode descriptionNode = doc.SelectSingleNode( "workflow/descriptions/description" );
                // A workflow without workflow/descriptions/description is rejected even if its
                // tasks are valid.
                if( descriptionNode != null )
                {
                    // found
                    description = descriptionNode.InnerText;

                    WI = new WorkflowItem();
                    // If the workflow element has no id attribute, this throws and the catch below
                    // returns null.
                    WI.ID = doc.SelectSingleNode( "workflow" ).Attributes[ "id" ].Value;
                    WI.WorkflowDescription = description;
                }
                else
                {
                    // not found
                    return null;
                }

                XmlNode wfNode = doc.SelectSingleNode("workflow");
                // The devices are taken from the second child node of the workflow element by
                // position, not by name, so the order of child nodes in the file matters; if that
                // node has no devicetypes attribute the whole load returns null.
                WI.supportedDevices = wfNode.ChildNodes[1].Attributes["devicetypes"].Value;
                
                // Read workflow item tasks
                XmlNodeList childNodes = doc.SelectNodes( "workflow/tasks/task" );

                // Gives tasks zero-based indexes in document order, so the first task gets
                // TaskIndex 0.
                int counter = 0;
                foreach( XmlNode actionNode in childNodes )
                {
                    // A task without an action attribute or without a description child throws
                    // here, and the entire load fails rather than skipping that task.
                    string action = actionNode.Attributes[ "action" ].Value;
                    string actiondescrition = actionNode.SelectSingleNode( "description" ).InnerText;

                    WorkflowTask WT = new WorkflowTask( action, actiondescrition, counter++ );

                    WI.Tasks.Add( WT );
                }
            }
            catch
            {
                // Discards the partly built item, so the caller never sees a workflow with only
                // some of its tasks.
                return null;
            }

            return WI;
        }

        /// <summary>
        /// Check a workflow for valid commands.
        /// </summary>
        public static bool IsWorkflowValid(WorkflowItem item, out string errorcmd)
        {
            // Starts at 1 and grows only on a match, so when a mismatch is found it equals the
            // one-based position of the failing task.
            int step = 1;
            bool cmdfound = false;
            errorcmd = string.Empty;
            WorkflowItem.workflowcommands wfCommands = new workflowcommands();

            // GetFields returns the public fields, which include the constants and the static
            // maintainNone field, so every command constant takes part in the comparison.
            System.Reflection.FieldInfo[] fi = wfCommands.GetType().GetFields();

            foreach (WorkflowTask task in item.Tasks)
            {
                string wfcmd = task.LarsAction;
                string dummy = string.Empty;
                cmdfound = false;

                foreach (System.Reflection.FieldInfo f in fi)
                {
                    // For constant fields the instance argument is ignored and the constant string
                    // is returned.
                    dummy = f.GetValue(wfCommands).ToString();
                    // The comparison is exact and case-sensitive, so "larsservicemode" does not
                    // match LARSServiceMode.
                    if (wfcmd == dummy)
                    {
                        step++;
                        cmdfound = true;
                        break;
                    }
                }

                if (!cmdfound)
                {
                    // Example: with tasks LARSServiceMode then Foo, the first match raises step to
                    // 2 and the second fails, giving "#2: Foo".
                    errorcmd = string.Format("#{0}: {1}", step, wfcmd);
                    // Stops at the first unknown action, so only that one is reported.
                    return false;
                }

            }

            // Also reached when the task list is empty, so an item with no tasks counts as valid;
            // item itself must not be null.
            return true;
        }

        #endregion
    }

    #region EventArgs

    /// <summary>
    /// Carries the task whose link was clicked; the setter is internal, so only this assembly can
    /// change the task after construction.
    /// </summary>
    public class LinkLabelClickedEventArgs : EventArgs
    {
        #region Properties
        public WorkflowTask WorkflowTask
        {
            get;
            internal set;
        }
        #endregion

        public LinkLabelClickedEventArgs( WorkflowTask task )
        {
            this.WorkflowTask = task;
        }
    }
    #endregion
}
