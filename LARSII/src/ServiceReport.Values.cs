/*
 * Turns one device data item into the display text for a service report, then files that text
 * under a report header block. GetValue is the core: it first maps null data to "Not set", then
 * switches on the item ID to pick a formatting rule. The rules cover dates, mode flags, localized
 * captions, device-platform specifics and pass/fail text for test results, and some branches read
 * other data blocks or board-presence state from the DeviceManager and ModernTimesTest singletons.
 * InsertToXmlDoc combines the header block chosen by ID, the label from GetLabel and the value
 * from GetValue, and passes all three to InsertIntoNode.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices;

using PRIRONOR.Lars.Core;
using PRIRONOR.ModernTimes;

using System.Globalization;
using LARSII.Language;
using PRIRONOR.DevicePackage;
using DeviceAdapter;


namespace LARSII
{
    /// <summary>
    /// Provides for ServiceReport
    /// </summary>
    public partial class ServiceReport
    {
        #region Xml Dom handling
        //---------------------------------------------------

        public string GetValue( PRIRONOR.DevicePackage.Kernel.DataItem dataItem )
        {
            // Every case, including default, assigns itemText or returns before the final return,
            // because the compiler requires it to be definitely assigned there; a new case must
            // keep that.
            string itemText;

            // This check runs before the switch, so any item without data, including a terminal
            // test or a test result, reads "Not set" instead of its branch's text.
            if ( dataItem.Data == null )
            {
                itemText = "Not set";
                return itemText;
            }

            switch ( dataItem.ID )
            {
                case PRIRONOR.DevicePackage.Kernel.DataID.CG_CALIBRATION_LAST_AT:
                case PRIRONOR.DevicePackage.Kernel.DataID.SERVICE_LAST_AT:
                case PRIRONOR.DevicePackage.Kernel.DataID.CG_INVENTORY_TIMESTAMP:
                case PRIRONOR.DevicePackage.Kernel.DataID.TRANSFER_FILE_TIME:
                case PRIRONOR.DevicePackage.Kernel.DataID.TRANSFER_MEMORY_TIMESTAMP:
                case PRIRONOR.DevicePackage.Kernel.DataID.DEVICECONFIG_FILE_TIME:
                    // Only a real DateTime is formatted as a long date in the current culture; any
                    // other payload falls through to its ToString text.
                    if ( dataItem.Data.GetType() == typeof( DateTime ) )
                    {
                        DateTime dt = ( DateTime )dataItem.Data;
                        itemText = dt.ToLongDateString();
                    }
                    else
                    {
                        itemText = string.Empty;

                        // An invalid item is wrapped in parentheses, so a payload "abc" with
                        // Invalid status becomes "Invalid date (abc)", while the same payload with
                        // any other status stays "abc".
                        if ( dataItem.Status == DataItemState.Invalid )
                        {
                            itemText = "Invalid date (";
                        }

                        itemText += dataItem.Data.ToString();

                        if ( dataItem.Status == DataItemState.Invalid )
                        {
                            itemText += ")";
                        }
                    }

                    break;
                case DataID.CG_CALIBRATION_MODE:
                    // Data must be a boxed bool here: true reads "Service Mode" and false reads
                    // "User Mode".
                    if ( ( bool )dataItem.Data == true )
                    {
                        itemText = "Service Mode";
                    }
                    else
                    {
                        itemText = "User Mode";
                    }
                    break;

                case DataID.CG_ADJUST_LEVEL_0:
                    itemText = "No information available about adjustments.";

                    // The second sentence is appended for every platform except RG_SAPHIR and
                    // RG_OPTIMA; this test uses Platform, whereas the cell-parameter branch below
                    // tests BasePlatform.
                    if ( DeviceManager.Instance.CurrentDevice.Platform != Platforms.RG_SAPHIR &&
                       DeviceManager.Instance.CurrentDevice.Platform != Platforms.RG_OPTIMA ) 
                        itemText += "For approved balances, available only in service mode.";
                    
                    break;

                case DataID.CG_CELL_DATA_FIXED:
                    itemText = "Cell data is fix programmed in EEROM";
                    break;

                case DataID.CG_CELL_PARAMETERS:
                    // Starting from empty means a non-SAPHIR base platform, or a cell-data status
                    // other than the three tested, leaves the report cell blank.
                    itemText = string.Empty;

                    if ( DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.RG_SAPHIR )
                    {
                        // The caption depends on the status of a separate CG_CELL_DATA item
                        // fetched from the current device, not on this item's own data.
                        PRIRONOR.DevicePackage.Kernel.DataItem cellData = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock( DataID.CG_CELL_DATA );

                        if ( cellData.Status == DataItemState.NotRead || cellData.Status == DataItemState.NotAvailable )
                            itemText = LARSII.Language.LanguageHelper.GetCaption("IDS_MENUDATACELLPAR");
                        else if ( cellData.Status == DataItemState.Valid )
                            itemText = LARSII.Language.LanguageHelper.GetCaption("IDS_SERVCASSCELLPAR");
                    }
                    break;

                case DataID.SERVICE_TECHNICIAN_COMMENT:
                    // Data must be a TechnicianComment; only its Comment text is shown.
                    itemText = ( ( PRIRONOR.Lars.Core.Maintenance.TechnicianComment )dataItem.Data ).Comment;
                    break;

                case DataID.CG_IDENT_NR:
                    if ( dataItem.Data == null )
                        return string.Empty;

                    // The ident number is followed by a space and the technician name from the
                    // SERVICE_TECHNICIAN block when that block holds data; without a name no space
                    // is added.
                    itemText = dataItem.Data.ToString();
                    PRIRONOR.DevicePackage.Kernel.DataItem temp = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock( DataID.SERVICE_TECHNICIAN );

                    if ( temp.Data != null )
                    {
                        string name = ( string )temp.Data;
                        itemText += " " + name;
                    }

                    if (itemText.Length > 0)
                    {
                        int i = 0;

                        for (; i < itemText.Length && itemText[i] < ' '; i++) { }

                        if (i > 0) itemText = itemText.Substring(i);
                    }

                    break;

                case PRIRONOR.DevicePackage.Kernel.DataID.CG_INVENTORY_TEXT:
                    // The inventory text is compared as a string: "-1" and "1" have their own
                    // captions, and any other value, including an empty string, gets the levelled
                    // caption.
                    if (( string )dataItem.Data == "-1")
                        itemText = LARSII.Language.LanguageHelper.GetCaption("IDS_INCLINO_NOTOK_ERROR");
                    else if (( string )dataItem.Data == "1")
                        itemText = LARSII.Language.LanguageHelper.GetCaption("IDS_INCLINO_OK_NOTLEVELLED");
                    else
                        itemText = LARSII.Language.LanguageHelper.GetCaption("IDS_INCLINO_OK_LEVELLED");

                    // On the RG_SATURN platform the caption chosen above is replaced by the
                    // Saturn-specific set, using the same "-1" / "1" / other mapping.
                    if (DeviceManager.Instance.GetDevicePlatform() == Platforms.RG_SATURN)
                    {
                        if (( string )dataItem.Data == "-1")
                            itemText = LARSII.Language.LanguageHelper.GetCaption("IDS_INCLINO_ERROR");
                        else if (( string )dataItem.Data == "1")
                            itemText = LARSII.Language.LanguageHelper.GetCaption("IDS_INCLINO_NOTLEVELLED");
                        else
                            itemText = LARSII.Language.LanguageHelper.GetCaption("IDS_INCLINO_LEVELLED");
                    }
                    break;

                case DataID.CERTIFICATE_DATE:
                    if ( dataItem.Data == null )
                        return string.Empty;

                    // Data must be a ProductionDate; an invalid one shows the localized
                    // unknown-date caption.
                    PRIRONOR.DevicePackage.DataTypes.ProductionDate cd = ( PRIRONOR.DevicePackage.DataTypes.ProductionDate )dataItem.Data;

                    if ( !cd.IsValid )
                    {
                        itemText = LARSII.Language.LanguageHelper.GetCaption("IDS_PRODUCTIONDATE_UNKNOWN");
                    }
                    else
                    {
                        int month = cd.Month;
                        int year = cd.Year;
                        // The month number is turned into a month name from the current culture's
                        // DateTimeFormatInfo and followed by the year; month 3 gives the third
                        // month's name and then the year number, and a month outside 1–13 makes
                        // GetMonthName throw ArgumentOutOfRangeException.
                        itemText = string.Format( "{0} {1}", DateTimeFormatInfo.CurrentInfo.GetMonthName( month ), year );
                    }
                    break;

                // Unlisted IDs use the payload's ToString text with leading control characters
                // removed, in the same way as the ident-number branch; the position of the default
                // label among the cases does not affect which IDs reach it.
                default:
                    if ( dataItem.Data == null )
                        return string.Empty;

                    bool isDate = dataItem.Data.GetType() == typeof( DateTime );
                    itemText = dataItem.Data.ToString();

                    if (itemText.Length > 0)
                    {
                        int i = 0;

                        for (; i < itemText.Length && itemText[i] < ' '; i++) { }

                        if (i > 0) itemText = itemText.Substring(i);
                    }
                    break;

                case PRIRONOR.DevicePackage.Kernel.DataID.POWERunitTest:
                    // Only Err_CustomError counts as a failure; any other error value, Err_None
                    // included, reads "Passed".
                    itemText = dataItem.Error == DevicePackageError.Err_CustomError ? "Failed" : "Passed";
                    break;

                case PRIRONOR.DevicePackage.Kernel.DataID.terminalTest:
                case PRIRONOR.DevicePackage.Kernel.DataID.DaVinciTerminalTest:
                    {
                        // These branches return a localized caption directly, bypassing itemText:
                        // timeout, invalid value, cancel and no error each have their own caption,
                        // and any other error code yields an empty string.
                        switch (dataItem.Error)
                        {
                            case DevicePackageError.Err_Timeout: return LARSII.Language.LanguageHelper.GetCaption("terminalTestTimeout");
                            case DevicePackageError.Err_InvalidValue: return LARSII.Language.LanguageHelper.GetCaption("ttFailed");
                            case DevicePackageError.Err_Cancel: return LARSII.Language.LanguageHelper.GetCaption("IDS_MSG_CANCELLED");
                            case DevicePackageError.Err_None: return LARSII.Language.LanguageHelper.GetCaption("ttPassed");
                            default: return string.Empty;
                        }
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.antiTheftProtection:
                    // The anti-theft text and the "present" flags below are shown as the raw
                    // string payload.
                    itemText = (string)dataItem.Data;
                    break;

                case PRIRONOR.DevicePackage.Kernel.DataID.BroadFunctionCheckPresent:
                case PRIRONOR.DevicePackage.Kernel.DataID.WL16DriveTestPresent:
                case PRIRONOR.DevicePackage.Kernel.DataID.BigRollerGuidesTestPresent:
                case PRIRONOR.DevicePackage.Kernel.DataID.PowerUnitCheckPresent:
                case PRIRONOR.DevicePackage.Kernel.DataID.CalibrationCheckPresent:
                case PRIRONOR.DevicePackage.Kernel.DataID.UserInterfaceCheckPresent:
                case PRIRONOR.DevicePackage.Kernel.DataID.GlassdoorTestPresent:
                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionRackDrivePresent:
                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionTowerPresent:
                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionArmPresent:
                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionUsbPresent:
                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionPowerSupplyPresent:
                    itemText = (string)dataItem.Data;
                    break;

                case PRIRONOR.DevicePackage.Kernel.DataID.BroadFunctionCheckPassed:
                case PRIRONOR.DevicePackage.Kernel.DataID.WL16DriveTestPassed:
                case PRIRONOR.DevicePackage.Kernel.DataID.BigRollerGuidesTestPassed:
                case PRIRONOR.DevicePackage.Kernel.DataID.PowerUnitCheckPassed:
                case PRIRONOR.DevicePackage.Kernel.DataID.CalibrationCheckPassed:
                case PRIRONOR.DevicePackage.Kernel.DataID.UserInterfaceCheckPassed:
                case PRIRONOR.DevicePackage.Kernel.DataID.GlassdoorTestPassed:
                case PRIRONOR.DevicePackage.Kernel.DataID.AC_ADAPTER_TEST:
                case PRIRONOR.DevicePackage.Kernel.DataID.TowerAError:
                    {
                        // For generic test results a null result reads "-", and otherwise the
                        // result's passed flag decides between "OK" and "Not OK".
                        if ((( ModernTimesTestResult )dataItem.Data).result == null)
                        {
                            itemText = "-";
                        }
                        else
                        {
                            itemText = ((ModernTimesTestResult)dataItem.Data).passed ? "OK" : "Not OK";
                        }

                        break;
                    }
                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionPowerSupplyLifetimeResult:
                    {
                        // The lifetime-result branches cast the inner result to the
                        // component-specific result type and read its success flag; a null inner
                        // result reads "-".
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            itemText = "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionPowerSupplyResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionUsbLifetimeResult:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            itemText = "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionUsbResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionRackDriveLifetimeResult:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            itemText = "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionRackDriveResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionTowerLifetimeResult:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            itemText = "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionTowerResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }
                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionArmALifetimeResult:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            // For arm A, presence is checked before the result: a missing arm
                            // always reads "n/a", a present arm without a result reads "-", and a
                            // present arm with a result reads "OK" or "Not OK" from success.
                            itemText = ModernTimesTest.Instance.IsArmAPresent() ? "-" : "n/a";
                        }
                        else
                        {
                            itemText = ModernTimesTest.Instance.IsArmAPresent() ? ( ( inMotionService.InMotionArmResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK" : "n/a";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionTowerBLifetimeResult:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            // Tower B follows the same presence-first rule as arm A, using
                            // IsTowerBPresent.
                            itemText = ModernTimesTest.Instance.IsTowerBPresent() ? "-" : "n/a";
                        }
                        else
                        {
                            itemText = ModernTimesTest.Instance.IsTowerBPresent() ? ( ( inMotionService.InMotionTowerResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK" : "n/a";
                        }

                        break;
                    }
                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionArmBLifetimeResult:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            // Arm B follows the same presence-first rule, using IsArmBPresent.
                            itemText = ModernTimesTest.Instance.IsArmBPresent() ? "-" : "n/a";
                        }
                        else
                        {
                            itemText = ModernTimesTest.Instance.IsArmBPresent() ? ( ( inMotionService.InMotionArmResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK" : "n/a";
                        }

                        break;
                    }
                case PRIRONOR.DevicePackage.Kernel.DataID.InMotionRackLifetimeResult:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            itemText = "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionRackResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }
                case PRIRONOR.DevicePackage.Kernel.DataID.TowerBError:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            itemText = ModernTimesTest.Instance.IsTowerBPresent() ? "-" : "n/a";
                        }
                        else
                        {
                            // For error results the sense is inverted: an InMotionError whose
                            // isSet() is false reads "OK", and one that is set reads "Not OK"; an
                            // absent tower B reads "n/a" either way.
                            itemText = ModernTimesTest.Instance.IsTowerBPresent() ? !( ( inMotionService.InMotionError )( ( ModernTimesTestResult )dataItem.Data ).result ).isSet() ? "OK" : "Not OK" : "n/a";
                        }

                        break;
                    }
                case PRIRONOR.DevicePackage.Kernel.DataID.LifetimeArmAError:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            itemText = ModernTimesTest.Instance.IsArmAPresent() ? "-" : "n/a";
                        }
                        else
                        {
                            // Arm A errors use the same inverted isSet rule, gated on
                            // IsArmAPresent.
                            itemText = ModernTimesTest.Instance.IsArmAPresent() ? !( ( inMotionService.InMotionError )( ( ModernTimesTestResult )dataItem.Data ).result ).isSet() ? "OK" : "Not OK" : "n/a";
                        }

                        break;
                    }
                case PRIRONOR.DevicePackage.Kernel.DataID.LifetimeArmBError:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            itemText = ModernTimesTest.Instance.IsArmBPresent() ? "-" : "n/a";
                        }
                        else
                        {
                            // Arm B errors use the same inverted isSet rule, gated on
                            // IsArmBPresent.
                            itemText = ModernTimesTest.Instance.IsArmBPresent() ? !( ( inMotionService.InMotionError )( ( ModernTimesTestResult )dataItem.Data ).result ).isSet() ? "OK" : "Not OK" : "n/a";
                        }

                        break;
                    }
                case PRIRONOR.DevicePackage.Kernel.DataID.StirrerLeftLifetimeResult:
                case PRIRONOR.DevicePackage.Kernel.DataID.StirrerStatus:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            itemText = "-";
                        }
                        else
                        {
                            // The left stirrer has no presence check, so a missing result always
                            // reads "-" rather than "n/a".
                            itemText = ( ( inMotionService.InMotionStirrerResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.StirrerRightLifetimeResult:
                case PRIRONOR.DevicePackage.Kernel.DataID.StirrerRightStatus:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            // Without a result, the text reads "n/a" when neither board slot 0 nor
                            // slot 1 reports STIRRER_RIGHT, and "-" when at least one does.
                            itemText = (ModernTimesTest.Instance.DiagnosticsResult.boardInSlot0 != EModernTimes_BoardInSlot.STIRRER_RIGHT && 
                                ModernTimesTest.Instance.DiagnosticsResult.boardInSlot1 != EModernTimes_BoardInSlot.STIRRER_RIGHT) ? "n/a" : "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionStirrerResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.StirrerBothLifetimeResult:
                case PRIRONOR.DevicePackage.Kernel.DataID.StirrerBothStatus:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            // Without a result, the text reads "n/a" when exactly one slot reports
                            // STIRRER_RIGHT (the XOR) or when neither does, and "-" only when both
                            // slots report it; for example slot0 = STIRRER_RIGHT and slot1 =
                            // something else gives true ^ false = true, so "n/a".
                            itemText = ((ModernTimesTest.Instance.DiagnosticsResult.boardInSlot0 == EModernTimes_BoardInSlot.STIRRER_RIGHT ^
                                ModernTimesTest.Instance.DiagnosticsResult.boardInSlot1 == EModernTimes_BoardInSlot.STIRRER_RIGHT) ||
                                (ModernTimesTest.Instance.DiagnosticsResult.boardInSlot0 != EModernTimes_BoardInSlot.STIRRER_RIGHT &&
                                ModernTimesTest.Instance.DiagnosticsResult.boardInSlot1 != EModernTimes_BoardInSlot.STIRRER_RIGHT)) ? "n/a" : "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionStirrerResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.PumpLeftLifetimeResult:
                case PRIRONOR.DevicePackage.Kernel.DataID.PumpStatus:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            // As with the left stirrer, the left pump shows "-" for a missing
                            // result without checking any board slot.
                            itemText = "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionPumpResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.PumpRightLifetimeResult:
                case PRIRONOR.DevicePackage.Kernel.DataID.PumpRightStatus:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            // The right-pump branch applies the same slot test against
                            // STIRRER_RIGHT as the right-stirrer branch: neither slot matching
                            // gives "n/a", and either matching gives "-".
                            itemText = (ModernTimesTest.Instance.DiagnosticsResult.boardInSlot0 != EModernTimes_BoardInSlot.STIRRER_RIGHT && 
                                ModernTimesTest.Instance.DiagnosticsResult.boardInSlot1 != EModernTimes_BoardInSlot.STIRRER_RIGHT) ? "n/a" : "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionPumpResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.PumpBothLifetimeResult:
                case PRIRONOR.DevicePackage.Kernel.DataID.PumpBothStatus:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            // The both-pumps branch uses the same slot expression as the
                            // both-stirrers branch: "-" only when both slots report STIRRER_RIGHT,
                            // otherwise "n/a".
                            itemText = ((ModernTimesTest.Instance.DiagnosticsResult.boardInSlot0 == EModernTimes_BoardInSlot.STIRRER_RIGHT ^
                                ModernTimesTest.Instance.DiagnosticsResult.boardInSlot1 == EModernTimes_BoardInSlot.STIRRER_RIGHT) ||
                                (ModernTimesTest.Instance.DiagnosticsResult.boardInSlot0 != EModernTimes_BoardInSlot.STIRRER_RIGHT &&
                                ModernTimesTest.Instance.DiagnosticsResult.boardInSlot1 != EModernTimes_BoardInSlot.STIRRER_RIGHT)) ? "n/a" : "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionPumpResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.CoverUpLeftLifetimeResult:
                case PRIRONOR.DevicePackage.Kernel.DataID.CoverUpLeftCoverUpStatus:
                case PRIRONOR.DevicePackage.Kernel.DataID.CoverUpLeftLowerLiftStatus:
                case PRIRONOR.DevicePackage.Kernel.DataID.CoverUpLeftUpperLiftStatus:
                    {
                        // All four left cover-up IDs share one rule: without a result, the
                        // STIRRER_RIGHT slot test picks between "n/a" and "-", and with a result
                        // the InMotionCoverUpResults success flag decides.
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            itemText = (ModernTimesTest.Instance.DiagnosticsResult.boardInSlot0 != EModernTimes_BoardInSlot.STIRRER_RIGHT &&
                                ModernTimesTest.Instance.DiagnosticsResult.boardInSlot1 != EModernTimes_BoardInSlot.STIRRER_RIGHT) ? "n/a" : "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionCoverUpResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.DataOptionLeftLifetimeResult:
                case PRIRONOR.DevicePackage.Kernel.DataID.DataOptionLeftStatus:
                case PRIRONOR.DevicePackage.Kernel.DataID.DataOptionLeftConnectionStatus:
                case PRIRONOR.DevicePackage.Kernel.DataID.DataOptionLeftRemovalStatus:
                    {
                        if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        {
                            // The left data-option IDs test the slots against
                            // OPTION_CONNECTOR_LEFT: if neither slot holds it and there is no
                            // result, the text reads "n/a", and if either does, "-".
                            itemText = (ModernTimesTest.Instance.DiagnosticsResult.boardInSlot0 != EModernTimes_BoardInSlot.OPTION_CONNECTOR_LEFT &&
                                ModernTimesTest.Instance.DiagnosticsResult.boardInSlot1 != EModernTimes_BoardInSlot.OPTION_CONNECTOR_LEFT) ? "n/a" : "-";
                        }
                        else
                        {
                            itemText = ( ( inMotionService.InMotionDataOptionResults )( ( ModernTimesTestResult )dataItem.Data ).result ).success ? "OK" : "Not OK";
                        }

                        break;
                    }

                case PRIRONOR.DevicePackage.Kernel.DataID.SystemOptions:
                    // The payload must already be a string; ToString returns the same text.
                    itemText = ( ( string )dataItem.Data ).ToString();
                    break;

                case PRIRONOR.DevicePackage.Kernel.DataID.BacklightInstalled:
                    // These two IDs ignore the payload (beyond the non-null check at the top) and
                    // report board presence from ModernTimesTest as "Yes" or "No".
                    itemText = ModernTimesTest.Instance.IsOvenPowerBoardPresent() ? "Yes" : "No";
                    break;

                case PRIRONOR.DevicePackage.Kernel.DataID.KfFunctionInstalled:
                    itemText = ModernTimesTest.Instance.IsKfFunctionBoardPresent() ? "Yes" : "No";
                    break;

                case PRIRONOR.DevicePackage.Kernel.DataID.KfFunctionBoardStatus:
                case PRIRONOR.DevicePackage.Kernel.DataID.KfFunctionConnected:
                    // For the KF function board, a missing result reads "-" if the board is
                    // present and "n/a" if not; otherwise a set InMotionError reads "Not OK" and a
                    // clear one reads "OK".
                    if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        itemText = ModernTimesTest.Instance.IsKfFunctionBoardPresent() ? "-" : "n/a";
                    else
                        itemText = ( ( inMotionService.InMotionError )( ( ModernTimesTestResult )dataItem.Data ).result ).isSet() ? "Not OK" : "OK";
                    break;

                case PRIRONOR.DevicePackage.Kernel.DataID.KfFunctionBoardVoltage:
                case PRIRONOR.DevicePackage.Kernel.DataID.KfFunctionBoardCurrent:
                    // Voltage and current follow the same presence rule for a missing result, but
                    // with a result they show the measured Actual value as text instead of a
                    // verdict.
                    if (( ( ModernTimesTestResult )dataItem.Data ).result == null)
                        itemText = ModernTimesTest.Instance.IsKfFunctionBoardPresent() ? "-" : "n/a";
                    else
                        itemText = ( ( ModernTimesTestResult )dataItem.Data ).Actual.ToString();
                    break;

                case PRIRONOR.DevicePackage.Kernel.DataID.MEASURE_MODE:
                    // The payload's text is parsed as an integer, so a non-numeric payload throws
                    // FormatException; for example "3" maps to "Check Weighing", and any value
                    // outside 0–3 maps to "Unknown".
                    switch (int.Parse(dataItem.Data.ToString()))
                    {
                        case 0: itemText = "Normal"; break;
                        case 1: itemText = "Dosing"; break;
                        case 2: itemText = "Sensor Mode"; break;
                        case 3: itemText = "Check Weighing"; break;
                        default: itemText = "Unknown"; break;
                    }
                    break;
                case PRIRONOR.DevicePackage.Kernel.DataID.STABILITY_SETTING:
                    // Stability uses the same parse-and-map scheme over 0–4; for example "4" gives
                    // "Very Unstable" and 7 gives "Unknown".
                    switch (int.Parse(dataItem.Data.ToString()))
                    {
                        case 0: itemText = "Very Stable"; break;
                        case 1: itemText = "Stable"; break;
                        case 2: itemText = "Standard"; break;
                        case 3: itemText = "Unstable"; break;
                        case 4: itemText = "Very Unstable"; break;
                        default: itemText = "Unknown"; break;
                    }
                    break;
            }
            return itemText;
        }

        /// <summary>
        /// Builds one report entry: GetValue formats the value, GetLabel supplies the label, and
        /// GetReportHeaderBlock chooses the block from the item ID; all three go to InsertIntoNode.
        /// </summary>
        private void InsertToXmlDoc( PRIRONOR.DevicePackage.Kernel.DataItem item )
        {
            InsertIntoNode( GetReportHeaderBlock( item.ID ), item, GetLabel( item ), GetValue( item ) );
        }

        //-----------------------------------------------
        #endregion

        #region Report creation
        private void InsertIntoNode( ReportHeaderBlock block, 
            DataItem     item, string textForLabel, string textForValue )
        {
            InsertIntoNode( block, item, textForLabel, textForValue, false);
        }
        #endregion
    }
}
