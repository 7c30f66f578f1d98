/*
 * Wraps calls on the shared device adapter into result objects for the rest of the service:
 * instrument identity, power and board diagnostics, USB ports, production and service dates,
 * device and tower typing, firmware update, long-term test counters and oven temperature. Most
 * public methods first test connectionstate.connected and return a NoConnection error or a zeroed
 * result without touching the device. Device calls run inside try blocks that turn a
 * CDeviceAdapterException into an InMotionError through handleException and then call finalize on
 * the exception. Messages from the instrument are read through receiverThread, and the rackTestPos
 * field is passed to Thread.Sleep as a pause after several writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using DeviceAdapter;

namespace inMotionService
{
	public partial class CInMotionService
	{
		/// <summary>
		/// Returns the logged message selected by nr from receiverThread when connected. When
		/// disconnected it returns a non-null empty message (cmd 0, length 0, empty parameter list)
		/// and does not touch the receiver thread.
		/// </summary>
		public ModernTimesMessage getMsgFromLog( uint nr)
		{
			if (!connectionstate.connected)
			{
				ModernTimesMessage msgNull = new ModernTimesMessage();
				msgNull.cmd = 0;
				msgNull.length = 0;
				msgNull.paramsList = new List<uint>();
				return msgNull;
			}
			return receiverThread.getLastMsg(nr);
		}


		/// <summary>
		/// Fills identity fields in two stages. Name, serial number and software version come from
		/// other methods of this class and are set before the try block, so they are filled even if
		/// a later device call throws. The device id, hardware revision and device type follow; an
		/// exception in that block sets success false and leaves the remaining fields at their
		/// defaults.
		/// </summary>
		public unsafe InMotionInstrumentInfo getInstrumentInfo()
		{
			InMotionInstrumentInfo info = new InMotionInstrumentInfo();

			info.error = new InMotionError();

			if (!connectionstate.connected)
			{
				info.success = false;
				info.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return info;
			}

			info.instrumentType = getInstrumentName();
			info.serialNumber = getSerialNumber();
			info.softwareVersion = getSoftwareVersion();

			try
			{
				info.deviceId = device.getUniqueDeviceId();

				uint major = 0;
				uint minor = 0;
				device.getHWRevision(&major, &minor);
				// Joins the numbers without padding: major 2 and minor 5 give "2.5", and minor 10
				// gives "2.10".
				info.hardwareVersion = major.ToString() + "." + minor.ToString();

				uint devicePlatform = 0;
				uint deviceSize = 0;
				uint deviceType = 0;
				device.getDeviceType(&devicePlatform, &deviceSize, &deviceType);
				// The three raw uints are cast straight to the enums with no range check, so an
				// unknown number becomes an unnamed enum value.
				info.devicePlatform = (EModernTimes_DevicePlatform)devicePlatform;
				info.deviceSize = (EModernTimes_DeviceSize)deviceSize;
				info.deviceType = (EModernTimes_DeviceType)deviceType;
				// For KF_250_Pro the conversion also reads the rack type through getRackType, so
				// this line can add a device query.
				info.deviceTypeLars = convertDeviceTypeToLARSFormat(info.deviceType);
				info.success = true;
				
			}
			catch (CDeviceAdapterException e)
			{
				info.success = false;
				info.error.handleException(e.Message);
				e.finalize();
			}

			return info;
		}

		/// <summary>
		/// Writes the hardware revision and pauses for rackTestPos only when the write succeeds; an
		/// exception skips the pause and is reported in the returned error.
		/// </summary>
		public InMotionError setHardwareRevision(uint major, uint minor)
		{	
			InMotionError info = new InMotionError();

			if (!connectionstate.connected)
			{
				info.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return info;
			}

			try
			{
				device.setHWRevision(major, minor);
				Thread.Sleep(rackTestPos);
			}
			catch (CDeviceAdapterException e)
			{
				info.handleException(e.Message);
				e.finalize();
			}

			return info;
		}

		public unsafe InMotionError getHardwareRevision(ref uint major, ref uint minor)
		{
			InMotionError info = new InMotionError();

			if (!connectionstate.connected)
			{
				info.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return info;
			}

			try
			{
				// The device call needs pointers, and the address of a ref parameter cannot be
				// taken without pinning. The values therefore go through locals and are copied out
				// only after the call returns, so on an exception major and minor keep the
				// caller's values.
				uint il_major = 0;
				uint il_minor = 0;
				device.getHWRevision(&il_major, &il_minor);
				major = il_major;
				minor = il_minor;
			}
			catch (CDeviceAdapterException e)
			{
				info.handleException(e.Message);
				e.finalize();
			}

			return info;
		}

		/// <summary>
		/// Reads supply voltage and current from test sensors and checks each against the TOL
		/// limits, which are inclusive: a reading equal to min or max passes. Overall success
		/// starts true, and each out-of-range reading clears both it and that reading's own flag,
		/// so a voltage fault and a current fault can be told apart. If the current read throws
		/// after a good voltage, voltage_success stays true while success becomes false.
		/// </summary>
		public InMotionPowerSupplyResults checkPowerSupply()
		{
			InMotionPowerSupplyResults result = new InMotionPowerSupplyResults();
			result.error = new InMotionError();
			result.success = true;
			
			if (!connectionstate.connected)
			{
				result.success = false;
				result.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return result;
			}
			

			try
			{
				result.voltage = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.ADC_Voltage);
				result.voltage_success = true;
				if ((result.voltage < TOL.supplyVoltage_min) || (result.voltage > TOL.supplyVoltage_max))
				{
					result.success = false;
					result.voltage_success = false;
				}

				result.current = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.ADC_Current);
				result.current_success = true;
				if ((result.current < TOL.supplyCurrent_min) || (result.current > TOL.supplyCurrent_max))
				{
					result.success = false;
					result.current_success = false;
				}
			}
			catch (CDeviceAdapterException e)
			{
				result.success = false;
				result.error.handleException(e.Message);
				e.finalize();
			}

			return result;
		}

		/// <summary>
		/// Collects diagnostics in stages with different failure handling. A failure reading the
		/// ten L6470 and PCA9575 availability sensors aborts the whole run with all ten flags
		/// false. Rack, tower A and tower B each have their own try block and fall back to a
		/// wrong-rack or tower-not-available marker without clearing success. A failure reading the
		/// options records the error but leaves success true and decodes zeroed slot fields.
		/// </summary>
		public InMotionDiagnosticsResults runDiagnostics()
		{
			InMotionDiagnosticsResults result = new InMotionDiagnosticsResults();
			result.error = new InMotionError();
			
			if (!connectionstate.connected)
			{
				result.success = false;
				result.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return result;
			}
			
			// dataOptionBoard is cleared here because the slot switches below only ever set it to
			// true.
			result.dataOptionBoard_available = false;
			result.success = true;

			try
			{
				// Any nonzero value counts as available.
				result.L6470_X_available = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.IsAvailable_L6470_X) != 0 ? true : false;
				result.L6470_Y1_available = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.IsAvailable_L6470_Y1) != 0 ? true : false;
				result.L6470_Y2_available = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.IsAvailable_L6470_Y2) != 0 ? true : false;
				result.L6470_Z1_available = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.IsAvailable_L6470_Z1) != 0 ? true : false;
				result.L6470_Z2_available = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.IsAvailable_L6470_Z2) != 0 ? true : false;
				result.PCA9575_X_available = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.IsAvailable_PCA9575_X) != 0 ? true : false;
				result.PCA9575_Y1_available = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.IsAvailable_PCA9575_Y1) != 0 ? true : false;
				result.PCA9575_Y2_available = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.IsAvailable_PCA9575_Y2) != 0 ? true : false;
				result.PCA9575_Z1_available = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.IsAvailable_PCA9575_Z1) != 0 ? true : false;
				result.PCA9575_Z2_available = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.IsAvailable_PCA9575_Z2) != 0 ? true : false;
			}
			catch (CDeviceAdapterException e)
			{
				result.error.handleException(e.Message);
				result.success = false;
				result.L6470_X_available = false;
				result.L6470_Y1_available = false;
				result.L6470_Y2_available = false;
				result.L6470_Z1_available = false;
				result.L6470_Z2_available = false;
				result.PCA9575_X_available = false;
				result.PCA9575_Y1_available = false;
				result.PCA9575_Y2_available = false;
				result.PCA9575_Z1_available = false;
				result.PCA9575_Z2_available = false;
				e.finalize();
				return result;
			}



			// These default objects stay in place when a read below throws, so the fallback
			// markers are written onto them.
			result.rackType = new InMotionRackType();
			result.towerAType = new InMotionTowerType();
			result.towerBType = new InMotionTowerType();
			

			try
			{
				// Any value other than exactly 1 is treated as no rack, and getRackType and
				// getRackInfo(0) are then not read.
				if (device.getRackPresent() != 1)
				{
					result.rackType.valid = EModernTimes_RackValid.eModernTimesRackValid_RackWrong;
				}
				else
				{
					// If getRackType, getRackInfo or the constructor throws, result.rackType still
					// holds the default object from above, and only its valid field is changed.
					result.rackType = new InMotionRackType(device.getRackType(), device.getRackInfo(0));
				}

			}
			catch (CDeviceAdapterException e)
			{
				result.rackType.valid = EModernTimes_RackValid.eModernTimesRackValid_RackWrong;
				e.finalize();
			}


			try
			{
				// Tower index 0 is reported as tower A and index 1 as tower B; setDeviceType
				// writes to the same indices.
				result.towerAType = new InMotionTowerType(device.getTowerType(0));
			}
			catch (CDeviceAdapterException e)
			{
				result.towerAType.towerAvailable = false;
				e.finalize();
			}
		

			try
			{
				result.towerBType = new InMotionTowerType(device.getTowerType(1));
			}
			catch (CDeviceAdapterException e)
			{
				result.towerBType.towerAvailable = false;
				e.finalize();
			}


			ModernTimesOptions optionsInfo = new ModernTimesOptions();
			try
			{
				device.getOptions(optionsInfo);
			}
			catch (CDeviceAdapterException e)
			{
				// m_availableOptions is not reset here, so the bit tests further down read
				// whatever the object held after the failed call.
				optionsInfo.m_boardInSlot0 = 0;
				optionsInfo.m_boardInSlot1 = 0;
				optionsInfo.m_boardRevisionInSlot0 = 0;
				optionsInfo.m_boardRevisionInSlot1 = 0;
				optionsInfo.m_nofCoverUps = 0;
				optionsInfo.m_nofPumps = 0;
				optionsInfo.m_nofStirrers = 0;

				result.error.handleException(e.Message);
				e.finalize();
			}

			// Slot 0 decides the first function board or the data board; a value outside the three
			// listed cases leaves all flags unchanged.
			switch (optionsInfo.m_boardInSlot0)
			{
				case (int)EModernTimes_BoardInSlot.eModernTimes_BoardInSlotFunctionOption:
					result.functionOptionBoard1_available = true;
					break;
				case (int)EModernTimes_BoardInSlot.eModernTimes_BoardInSlotDataOption:
					result.dataOptionBoard_available = true;
					break;
				case (int)EModernTimes_BoardInSlot.eModernTimes_BoardInSlotEmpty:
					break;
			}

			// A function board in slot 1 counts toward functionOptionBoard2 only when slot 0
			// already set board 1; otherwise it becomes board 1. One function board in either slot
			// gives board1 only, and function boards in both slots give board1 and board2.
			switch (optionsInfo.m_boardInSlot1)
			{
				case (int)EModernTimes_BoardInSlot.eModernTimes_BoardInSlotFunctionOption:
					if (result.functionOptionBoard1_available == true)
					{
						result.functionOptionBoard2_available = true;
					}
					result.functionOptionBoard1_available = true;
					break;
				case (int)EModernTimes_BoardInSlot.eModernTimes_BoardInSlotDataOption:
					result.dataOptionBoard_available = true;
					break;
				case (int)EModernTimes_BoardInSlot.eModernTimes_BoardInSlotEmpty:
					break;
			}

			result.hardwareRevisionSlot0 = (uint)optionsInfo.m_boardRevisionInSlot0;
			result.hardwareRevisionSlot1 = (uint)optionsInfo.m_boardRevisionInSlot1;
			result.boardInSlot0 = (EModernTimes_BoardInSlot)optionsInfo.m_boardInSlot0;
			result.boardInSlot1 = (EModernTimes_BoardInSlot)optionsInfo.m_boardInSlot1;
			result.nrOfCoverUps = (uint)optionsInfo.m_nofCoverUps;
			result.nrOfStirrers = (uint)optionsInfo.m_nofStirrers;
			result.nrOfPumps = (uint)optionsInfo.m_nofPumps;
			// Bit value 32 of m_availableOptions marks the KF board and 64 the oven power board;
			// isKFTypeDetected tests the same bit 32. Example: options 96 set both flags, while 32
			// sets only kfBoard_available.
			if ((optionsInfo.m_availableOptions & 32) > 0)
			{
				result.kfBoard_available = true;
			}
			else
			{
				result.kfBoard_available = false;
			}
			if ((optionsInfo.m_availableOptions & 64) > 0)
			{
				result.ovenPowerBoard_available = true;
			}
			else
			{
				result.ovenPowerBoard_available = false;
			}
			return result;
		}

		/// <summary>
		/// Tests every drive letter from 'A' to 'Z' and has no connection check of its own. Letters
		/// reported as not used are skipped. Every other result code is recorded in driveLetter and
		/// result, which stay index-aligned, and only USB_PORT_TEST_OK counts as a found stick.
		/// Example: A not used, D OK, E with another code and F OK gives three tested drives, two
		/// found, and success.
		/// </summary>
		public InMotionUsbResults runUsbTest()
		{
			InMotionUsbResults result = new InMotionUsbResults();
			result.error = new InMotionError();
			
			result.success = true;
			result.nrOfDrivesTested = 0;
			result.driveLetter = new List<char>();
			result.result = new List<uint>();

			uint nrOfDrivesFound = 0;		
			int x = 0;
			
			try
			{
				for (x = 'A'; x <= 'Z'; x++)
				{

					// The letter is passed as its character code narrowed to sbyte; 'A' to 'Z' are
					// 65 to 90, within sbyte range.
					int result_local = device.testUSBPorts((sbyte)x);

					switch (result_local)
					{
						case (int)USBPortTestErrorCodes.USB_PORT_TEST_NOT_USED:
							break;
						default:
							{
								result.driveLetter.Add((char)x);
								result.result.Add((uint)result_local);
								result.nrOfDrivesTested++;
								if (result_local == (int)USBPortTestErrorCodes.USB_PORT_TEST_OK)
								{
									nrOfDrivesFound++;
								}
							}
							break;
					}
				}

				// If the loop throws part way, the lists keep the drives tested so far and this
				// count check is skipped; the catch then reports the exception instead.
				if (nrOfDrivesFound < 2)
				{
					result.success = false;
					result.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "USB", "less than 2 Sticks found");
				}
			}
			catch (CDeviceAdapterException e)
			{
				result.success = false;
				result.error.handleException(e.Message);
				e.finalize();
			}

			return result;
		}

		/// <summary>
		/// Stops the device, then the receiver thread, then pauses for rackTestPos, without
		/// checking the connection. An exception from stopAll skips emergencyStop and the pause. No
		/// exception leaves this method, so the caller gets no sign of failure.
		/// </summary>
		public void stop()
		{
			try
			{
				device.stopAll();
				receiverThread.emergencyStop();
				Thread.Sleep(rackTestPos);
			}
			catch (CDeviceAdapterException e)
			{
				e.finalize();
			}
		}

		/// <summary>
		/// Returns zeros and an empty site when disconnected. On a device exception the fields keep
		/// the object's defaults, and nothing signals the failure to the caller.
		/// </summary>
		public unsafe InMotionProductionInfo getProductionInfo()
		{
			InMotionProductionInfo info = new InMotionProductionInfo();

			if (!connectionstate.connected)
			{
				info.calendarWeek = 0;
				info.year = 0;
				info.productionSite = "";
				return info;
			}

			try
			{
				int il_productionSite = 0;
				int il_year = 0;
				int il_week = 0;

				device.getProductionInfo(&il_productionSite, &il_year, &il_week);

				// Site code 1 is the only code mapped to a name; every other code, including 0,
				// becomes "none". setProductionInfo uses the reverse mapping.
				switch (il_productionSite)
				{
					case 1:
						info.productionSite = "MTANA";
						break;
					default:
						info.productionSite = "none";
						break;
				}

				info.year = il_year;
				info.calendarWeek = il_week;

			}
			catch (CDeviceAdapterException e)
			{
				e.finalize();
			}

			return info;
		}

		public InMotionError setProductionInfo(InMotionProductionInfo info)
		{
			InMotionError error = new InMotionError();
			int productionSite = 0;
			
			if (!connectionstate.connected)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return error;
			}

			// Only the exact, case-sensitive string "MTANA" maps to site code 1; any other text,
			// including "none", is written as 0.
			if (info.productionSite == "MTANA")
			{
				productionSite = 1;
			}
			// Both ranges are inclusive: years 2000 to 2999 and weeks 0 to 55 pass. A year of 1999
			// fails with InvalidParam "Year" "1999" before any device call.
			if (info.year < 2000 || info.year > 2999)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Year", info.year.ToString());
				return error;
			}
			if (info.calendarWeek < 0 || info.calendarWeek > 55)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Calendar Week", info.calendarWeek.ToString());
				return error;
			}


			try
			{
				device.setProductionInfo(productionSite, info.year, info.calendarWeek);

			}
			catch (CDeviceAdapterException e)
			{
				error.handleException(e.Message);
				e.finalize();
			}

			return error;
		}

		/// <summary>
		/// Reads the next date when next is true and the last one otherwise. It returns "" when
		/// disconnected or on any device exception, so an empty string is the only failure signal.
		/// </summary>
		private unsafe string getServiceDate(bool next)
		{
			if (!connectionstate.connected)
			{
				return "";
			}

			try
			{
				uint date = 0;
				int nextYesNo = 0;
				if (next == true)
				{
					nextYesNo = 1;
				}
				device.getServiceDate(&nextYesNo, &date);
				// The number is padded to at least eight digits, and dots are inserted after the
				// second and fourth digits. The second insert uses index 5 because the first dot
				// shifted the text. Example: 1234567 gives "01234567", then "01.234567", then
				// "01.23.4567". setServiceDate expects exactly this shape.
				string strDate = date.ToString("D8");
				strDate = strDate.Insert(2, ".");
				strDate = strDate.Insert(5, ".");

				return strDate;
			}
			catch (CDeviceAdapterException e)
			{
				e.finalize();
				return "";
			}

		}

		/// <summary>
		/// Accepts only the shape produced by getServiceDate: ten characters with the first dot at
		/// index 2 and the last dot at index 5.
		/// </summary>
		private InMotionError setServiceDate(bool next, string strDate)
		{
			InMotionError error = new InMotionError();

			if (!connectionstate.connected)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return error;
			}

			if (strDate.Length != 10)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Date", strDate);
				return error;
			}

			if (strDate.IndexOf('.') != 2)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Date", strDate);
				return error;
			}

			if (strDate.LastIndexOf('.') != 5)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Date", strDate);
				return error;
			}

			// The dot at index 5 is removed first so that the dot at index 2 has not yet shifted;
			// removing index 2 first would move the second dot to index 4. Example: "01.23.4567"
			// becomes "01.234567", then "01234567".
			strDate = strDate.Remove(5, 1);
			strDate = strDate.Remove(2, 1);	

			
			try
			{
				int nextYesNo = 0;
				if (next == true)
				{
					nextYesNo = 1;
				}
				uint numDate;
				// Parsing rejects text that passed the dot checks but is not a number, such as
				// letters or an extra dot between the two. Leading zeros are dropped, so
				// "01234567" is sent as 1234567.
				if (!uint.TryParse(strDate, out numDate))
				{
					error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Date", strDate);
					return error;
				}
				device.setServiceDate(nextYesNo, numDate);
			}
			catch (CDeviceAdapterException e)
			{
				error.handleException(e.Message);
				e.finalize();
			}

			return error;

		}


		/// <summary>
		/// The four public wrappers below differ only in the next flag they pass to getServiceDate
		/// or setServiceDate: true for the next date, false for the last.
		/// </summary>
		public string getNextServiceDate()
		{
			return getServiceDate(true);
		}

		public string getLastServiceDate()
		{
			return getServiceDate(false);
		}

		public InMotionError setNextServiceDate(string date)
		{
			return setServiceDate(true, date);
		}

		public InMotionError setLastServiceDate(string date)
		{
			return setServiceDate(false, date);
		}

		/// <summary>
		/// Translates a LARS device type into device type writes. Unless a configuration mismatch
		/// returns early, it then always reconnects. Untypified, Flex, Pro and Max are passed on by
		/// numeric cast, so the cast relies on those members sharing numbers in both enums. KF_250
		/// is accepted only when checkRackSensorDriverBoardOneWireEmpty reports empty. The three
		/// KF_250_Pro variants require it to report not empty, then set the matching compact rack,
		/// and finally set the KF_250_Pro device type.
		/// </summary>
		public InMotionError setDeviceTypeFromLARS(EInMotionDeviceTypesLars type)
		{
			InMotionError error = new InMotionError();

			bool isEmpty;
			switch (type)
			{
				case EInMotionDeviceTypesLars.Untypified:
				case EInMotionDeviceTypesLars.Flex:
				case EInMotionDeviceTypesLars.Pro:
				case EInMotionDeviceTypesLars.Max:
					error = setDeviceType((EModernTimes_DeviceType) type, true);
					break;
				case EInMotionDeviceTypesLars.KF_250:
					isEmpty = false;
					error = checkRackSensorDriverBoardOneWireEmpty(ref isEmpty);
					if(isEmpty == true)
					{
						error = setDeviceType((EModernTimes_DeviceType) type, true);
					}
					else
					{
						error.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "invalid type for this configuration", "KF Flex vs. KF Pro");
						return error;
					}
					break;
				case EInMotionDeviceTypesLars.KF_250_Pro_5:
					isEmpty = true;
					error = checkRackSensorDriverBoardOneWireEmpty(ref isEmpty);
					if(isEmpty == false)
					{
						error = setDeviceType((EModernTimes_DeviceType) type, true);
					}
					else
					{
						error.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "invalid type for this configuration", "KF Flex vs. KF Pro");
						return error;
					}
					// The rack type is written only after the check passed, and the final
					// KF_250_Pro type is written only if the rack write returned no error. The
					// returned error is whichever of these calls ran last.
					error = setRackType(EModernTimes_RackType.eModernTimes_KF_Rack_Compact_5mL);
					if(!error.isSet())
					{
						error = setDeviceType(EModernTimes_DeviceType.KF_250_Pro);	
					}
					break;
				case EInMotionDeviceTypesLars.KF_250_Pro_10:
					isEmpty = true;
					error = checkRackSensorDriverBoardOneWireEmpty(ref isEmpty);
					if (isEmpty == false)
					{
						error = setDeviceType((EModernTimes_DeviceType)type, true);
					}
					else
					{
						error.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "invalid type for this configuration", "KF Flex vs. KF Pro");
						return error;
					}
					error = setRackType(EModernTimes_RackType.eModernTimes_KF_Rack_Compact_10mL);
					if (!error.isSet())
					{
						error = setDeviceType(EModernTimes_DeviceType.KF_250_Pro);
					}
					break;
				case EInMotionDeviceTypesLars.KF_250_Pro_20:
					isEmpty = true;
					error = checkRackSensorDriverBoardOneWireEmpty(ref isEmpty);
					if (isEmpty == false)
					{
						error = setDeviceType((EModernTimes_DeviceType)type, true);
					}
					else
					{
						error.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "invalid type for this configuration", "KF Flex vs. KF Pro");
						return error;
					}
					error = setRackType(EModernTimes_RackType.eModernTimes_KF_Rack_Compact_20mL);
					if (!error.isSet())
					{
						error = setDeviceType(EModernTimes_DeviceType.KF_250_Pro);
					}
					break;
				// An unknown type sets an error but still goes on to the disconnect and reconnect
				// below.
				default:
					error.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "Device Type", "invalid type");
					break;
			}

		
		
			// The port name is saved before disconnecting. The reconnect waits 10 s, then tries up
			// to 20 times with 500 ms between attempts, about 10 s more. The first successful
			// connect returns the error collected above, which may already be set.
			string comPortName = m_connectedComPortName;
			disconnect();
			Thread.Sleep(10000);
			int nrOfRetries = 0;
			do
			{
				if(connect(comPortName) == true)
				{
					//device successfully connected
					return error;
				}
				Thread.Sleep(500);
				nrOfRetries++;
			} while (nrOfRetries < 20); //10s
		
			// Reached only after all 20 connect attempts failed; NoConnection replaces any earlier
			// error.
			error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
			return error;

		}

		public InMotionError setDeviceType(EModernTimes_DeviceType type)
		{
			// Passing bLars true makes this overload reject the Test type.
			return setDeviceType(type, true); //second param true -> LARS is default value
		}

		/// <summary>
		/// Maps the requested type to a platform, a tower type and two tower orientations, then
		/// writes the tower types before the device type. Every accepted type uses the InMotion
		/// platform. Pro and Max use Pro_Max towers with A Right and B Left; all other types use
		/// None. Test is accepted only when bLars is false, and any type not listed returns
		/// InvalidParam without a device call.
		/// </summary>
		public InMotionError setDeviceType(EModernTimes_DeviceType type, bool bLars)
		{
			InMotionError error = new InMotionError();

			if (!connectionstate.connected)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return error;
			}

			EModernTimes_DevicePlatform platform;
			EModernTimes_DeviceType deviceType;
			EModernTimes_TowerType towerType;
			EModernTimes_TowerOrientation towerOrientA;
			EModernTimes_TowerOrientation towerOrientB;
			
			switch (type)
			{
				case EModernTimes_DeviceType.Untypified:
					{
						platform = EModernTimes_DevicePlatform.InMotion;
						deviceType = EModernTimes_DeviceType.Untypified;
						towerType = EModernTimes_TowerType.Untypified;
						towerOrientA = EModernTimes_TowerOrientation.None;
						towerOrientB = EModernTimes_TowerOrientation.None;
					}
					break;
				case EModernTimes_DeviceType.Flex:
					{
						platform = EModernTimes_DevicePlatform.InMotion;
						deviceType = EModernTimes_DeviceType.Flex;
						towerType = EModernTimes_TowerType.Flex;
						towerOrientA = EModernTimes_TowerOrientation.None;
						towerOrientB = EModernTimes_TowerOrientation.None;
					}
					break;
				case EModernTimes_DeviceType.Pro:
					{
						platform = EModernTimes_DevicePlatform.InMotion;
						deviceType = EModernTimes_DeviceType.Pro;
						towerType = EModernTimes_TowerType.Pro_Max;
						towerOrientA = EModernTimes_TowerOrientation.Right;
						towerOrientB = EModernTimes_TowerOrientation.Left;
					}
					break;
				case EModernTimes_DeviceType.Max:
					{
						platform = EModernTimes_DevicePlatform.InMotion;
						deviceType = EModernTimes_DeviceType.Max;
						towerType = EModernTimes_TowerType.Pro_Max;
						towerOrientA = EModernTimes_TowerOrientation.Right;
						towerOrientB = EModernTimes_TowerOrientation.Left;
					}
					break;
				case EModernTimes_DeviceType.KF_250:
					{
						platform = EModernTimes_DevicePlatform.InMotion;
						deviceType = EModernTimes_DeviceType.KF_250;
						towerType = EModernTimes_TowerType.KF;
						towerOrientA = EModernTimes_TowerOrientation.None;
						towerOrientB = EModernTimes_TowerOrientation.None;
					}
					break;
				case EModernTimes_DeviceType.KF_250_Pro:
					{
						platform = EModernTimes_DevicePlatform.InMotion;
						deviceType = EModernTimes_DeviceType.KF_250_Pro;
						towerType = EModernTimes_TowerType.KF;
						towerOrientA = EModernTimes_TowerOrientation.None;
						towerOrientB = EModernTimes_TowerOrientation.None;
					}
					break;
				case EModernTimes_DeviceType.Test:
					if(!bLars)
					{
						platform = EModernTimes_DevicePlatform.InMotion;
						deviceType = EModernTimes_DeviceType.Test;
						towerType = EModernTimes_TowerType.Untypified;
						towerOrientA = EModernTimes_TowerOrientation.None;
						towerOrientB = EModernTimes_TowerOrientation.None;
					}
					else
					{
						error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Type", type.ToString());
						return error;
					}
					break;
				default:
					error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Type", type.ToString());
					return error;
			}
			

			try
			{

				ModernTimesTowerTypeInfo instTowerType = new ModernTimesTowerTypeInfo();

				// When tower index 1 reports available, both towers get the same tower type: index
				// 0 receives towerOrientB and index 1 receives towerOrientA. Otherwise only index
				// 0 is written, with towerOrientA. Each write is followed by a rackTestPos pause,
				// the device type is written last with a fixed 1500 ms pause, and if reading tower
				// 1 throws, nothing is written.
				if (device.getTowerType(1).m_bTowerAvailable == true)
				{
					instTowerType.m_bTowerAvailable = true;
					instTowerType.m_towerType = (int)towerType;
					instTowerType.m_towerOrientation = (int)towerOrientB;
					device.setTowerType(0, instTowerType);
					Thread.Sleep(rackTestPos);
					instTowerType.m_towerOrientation = (int)towerOrientA;
					device.setTowerType(1, instTowerType);
					Thread.Sleep(rackTestPos);
				}
				else
				{
					instTowerType.m_bTowerAvailable = true;
					instTowerType.m_towerType = (int)towerType;
					instTowerType.m_towerOrientation = (int)towerOrientA;
					device.setTowerType(0, instTowerType);
					Thread.Sleep(rackTestPos);
				}
				device.setDeviceType((uint)platform, (uint)deviceType);
				Thread.Sleep(1500);
			}

			catch (CDeviceAdapterException e)
			{
				error.handleException(e.Message);
				e.finalize();
			}

			return error;
		}

		/// <summary>
		/// Checks the firmware file's version against a version check file before starting the
		/// update. The file's minor version is padded to two digits and cut to its first two
		/// characters: major 3 with minor 5 gives "3.05", and minor 123 gives "3.12". A KF
		/// instrument is compared against the second record of the check file and any other against
		/// the first; the comparison is a suffix match.
		/// </summary>
		public InMotionError updateFirmware(string updateFileName, string fwVersionFile)
		{
			InMotionError error = new InMotionError();

			if (!connectionstate.connected)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return error;
			}
			if(updateFileName == null || updateFileName == "")
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_FwUpdateError, "Update File", "Filename not set");
				return error;
			}

			try
			{
				System.IO.FileStream file;

				FirmwareInformation version = device.getFirmwareFileVersion(updateFileName);

				string il_minorVersionStr = version.minorVersion.ToString("D2");
				
				if (il_minorVersionStr.Length > 2)
				{
					il_minorVersionStr = il_minorVersionStr.Substring(0, 2);
				}

				string fwVersionToUpdate = version.majorVersion.ToString() + "." + il_minorVersionStr;

				file = null;
				try
				{
					// Only IOException and UnauthorizedAccessException are turned into the Version
					// Check File error, by leaving file null; other exceptions from OpenRead are
					// not caught by this method.
					file = System.IO.File.OpenRead(fwVersionFile);
				}
				catch (System.IO.IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
				if (file == null)
				{
					error.setError(EInMotionErrorCode.eInMotionErrorCode_FwUpdateError, "Version Check File", "Could not open Version Check File.");
					return error;
				}

				// The check file holds two 19-byte records separated by one byte. Each record must
				// start with the 15-character "inMotionMainFw_", which leaves four characters, the
				// length of a version such as "3.05".
				byte[] buffer1 = new byte[19];
				byte[] versionDelimiter = new byte[1];
				byte[] buffer2 = new byte[19];

				file.Read(buffer1, 0, buffer1.Length);
				file.Read(versionDelimiter, 0, versionDelimiter.Length);
				file.Read(buffer2, 0, buffer2.Length);
				file.Close();

				//Get strings and check file content
				string strRPA = Encoding.ASCII.GetString(buffer1);
				string strMaster = Encoding.ASCII.GetString(buffer2);
				if (!strRPA.StartsWith("inMotionMainFw_") || !strMaster.StartsWith("inMotionMainFw_"))
				{
					error.setError(EInMotionErrorCode.eInMotionErrorCode_FwUpdateError, "Version Check File", "Wrong File Content. Please check Version Check File.");
					file.Close();
					return error;
				}

				
				if (isKFTypeDetected())
				{
					if (!strMaster.EndsWith(fwVersionToUpdate))
					{
						error.setError(EInMotionErrorCode.eInMotionErrorCode_FwUpdateError, "Version", "Wrong Version number (KF): " + fwVersionToUpdate + " (Expected: " + strMaster + ").");
						file.Close();
						return error;
					}
				}
				else
				{
					if (!strRPA.EndsWith(fwVersionToUpdate))
					{
						error.setError(EInMotionErrorCode.eInMotionErrorCode_FwUpdateError, "Version", "Wrong Version number: " + fwVersionToUpdate + " (Expected: " + strRPA + ").");
						file.Close();
						return error;
					}
				}
				file.Close();
				

				// Runs only after the version matched; a false return becomes a FwUpdateError.
				if (device.updateFirmware(updateFileName, false) == false)
				{
					error.setError(EInMotionErrorCode.eInMotionErrorCode_FwUpdateError, "Update Error", "Error during update process.");
					return error;
				}
			}
			catch (CDeviceAdapterException e)
			{
				error.handleException(e.Message);
				e.finalize();
			}

			return error;
		}

		/// <summary>
		/// Returns state 0 and percent 0 when disconnected or when either read throws, so a zero
		/// state is also what a failure looks like.
		/// </summary>
		public InMotionUpdateState getUpdateState()
		{
			InMotionUpdateState state = new InMotionUpdateState();
			state.state = 0;
			state.percent = 0;

			if (!connectionstate.connected)
			{
				return state;
			}

			try
			{
				state.state = device.getUpdateState();
				state.percent = device.getUpdatePercent();
			}
			catch (CDeviceAdapterException e)
			{
				e.finalize();
				state.state = 0;
				state.percent = 0;
				return state;
			}

			return state;
		}

		/// <summary>
		/// Reads five long-term test counters from test sensors. On a disconnect or any read
		/// failure all five are zeroed and success is false, so partially read values are never
		/// returned.
		/// </summary>
		public InMotionLongtermResults getLongtermtestResults()
		{
			InMotionLongtermResults result = new InMotionLongtermResults();
			result.error = new InMotionError();
			
			if (!connectionstate.connected)
			{
				result.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				result.success = false;
				result.nrOfCycles = 0;
				result.time = 0;
				result.nrOfStarts = 0;
				result.result = 0;
				result.nrOfOvenCycles = 0;
				return result;
			}

			result.success = true;

			try
			{
				result.result = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.LongtermTest_Result);
				result.nrOfCycles = device.getSensorValueTest((uint)EModernTimes_SensorStateTest.LongtermTest_NrOfCycles);
				result.time = (uint)device.getSensorValueTest((uint)EModernTimes_SensorStateTest.LongtermTest_Time);
				// Sensor 20 is read by its raw number rather than by an enum member.
				result.nrOfStarts = (uint)device.getSensorValueTest(20);
				result.nrOfOvenCycles = (uint)device.getSensorValueTest((uint)EModernTimes_SensorStateTest.KF_GetNrOfOvenCyclesInLongtermTest);

			}
			catch (CDeviceAdapterException e)
			{
				result.error.handleException(e.Message);
				e.finalize();
				result.success = false;
				result.nrOfCycles = 0;
				result.time = 0;
				result.nrOfStarts = 0;
				result.result = 0;
				result.nrOfOvenCycles = 0;
			}

			return result;
		}


		/// <summary>
		/// Returns an unset error unless the device state is FatalError or CpuException. In that
		/// case the fatal reason, source and details are cast to enums and attached. getState is
		/// called a second time when the first result is not FatalError.
		/// </summary>
		public InMotionError getLastError()
		{
			InMotionError error = new InMotionError();

			if (!connectionstate.connected)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return error;
			}

			try
			{
				if ((device.getState() == (uint)EModernTimes_State.eModernTimes_DeviceStateFatalError) || device.getState() == (uint)EModernTimes_State.eModernTimes_DeviceStateCpuException)
				{

					ModernTimesFatalError fatalError = device.getLastError();
					InMotionFatalError ours = new InMotionFatalError();
					ours.code            = (EModernTimes_ErrorReason) fatalError.m_reason;
					ours.source          = (EModernTimes_ErrorSource) fatalError.m_source;
					ours.detail          = (EModernTimes_ErrorDetail)fatalError.m_details;

					error.setFatalError(ours);
				}
			}
			catch (CDeviceAdapterException e)
			{
				error.handleException(e.Message);
				e.finalize();
			}

			return error;
		}


		/// <summary>
		/// Only KF_250_Pro depends on the rack: the 5, 10 and 20 mL compact racks map to the
		/// matching LARS variants, and any other rack falls back to KF_250_Pro_20. All other types
		/// are cast by number, the reverse of the cast in setDeviceTypeFromLARS.
		/// </summary>
		private EInMotionDeviceTypesLars convertDeviceTypeToLARSFormat(EModernTimes_DeviceType type)
		{
			if (type == EModernTimes_DeviceType.KF_250_Pro)
			{
				EModernTimes_RackType rackType = getRackType();
				switch (rackType)
				{
					case EModernTimes_RackType.eModernTimes_KF_Rack_Compact_5mL:
						return EInMotionDeviceTypesLars.KF_250_Pro_5;
					case EModernTimes_RackType.eModernTimes_KF_Rack_Compact_10mL:
						return EInMotionDeviceTypesLars.KF_250_Pro_10;
					case EModernTimes_RackType.eModernTimes_KF_Rack_Compact_20mL:
						return EInMotionDeviceTypesLars.KF_250_Pro_20;
					default:
						return EInMotionDeviceTypesLars.KF_250_Pro_20;
				}
			}
			else
			{
				return (EInMotionDeviceTypesLars)type;
			}
		
		}

		/// <summary>
		/// Bit 32 of the options, the same bit runDiagnostics reports as kfBoard_available, decides
		/// first. Without it, a KF instrument is recognised only when the software version string
		/// is exactly "1.00" or "1.0" and readRfidInventory(0) returns the fixed marker string. A
		/// failed options read is swallowed, and the fields it zeroes do not include
		/// m_availableOptions.
		/// </summary>
		private bool isKFTypeDetected()
		{
			ModernTimesOptions optionsInfo = new ModernTimesOptions();
			try
			{
				device.getOptions(optionsInfo);
			}
			catch (CDeviceAdapterException e)
			{
				optionsInfo.m_boardInSlot0 = 0;
				optionsInfo.m_boardInSlot1 = 0;
				optionsInfo.m_boardRevisionInSlot0 = 0;
				optionsInfo.m_boardRevisionInSlot1 = 0;
				optionsInfo.m_nofCoverUps = 0;
				optionsInfo.m_nofPumps = 0;
				optionsInfo.m_nofStirrers = 0;
				e.finalize();
			}

			if ((optionsInfo.m_availableOptions & 32) > 0)
			{
				return true;
			}
			else //FW should get this info from HW
			{
				string swVersion = getSoftwareVersion();
				if(swVersion == "1.00" || swVersion == "1.0")
				{
					if (readRfidInventory(0) == "KF00000000000000")
					{
						return true;
					}
				}
				return false;
								
			}
		}

		/// <summary>
		/// Makes no device call; it returns NoConnection when disconnected and an unset error
		/// otherwise.
		/// </summary>
		public InMotionError dummyFunction(float targetTemp)
		{
			InMotionError error = new InMotionError();

			if (!connectionstate.connected)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return error;
			}

			return error;
		}

		/// <summary>
		/// Sends a new target temperature and slope and waits up to rackTestPos for the matching
		/// reply. The receiver thread is created here if it is missing, and its reached flag is
		/// cleared before the command goes out, so the order is reset, send, wait.
		/// </summary>
		public InMotionError setTargetTemperatureAndSlope(float targetTemp, float slope)
		{
			InMotionError error = new InMotionError();

			if (!connectionstate.connected)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return error;
			}

			try
			{
				if (receiverThread == null)
				{
					receiverThread = new ReceiverThread(device);
				}
				receiverThread.resetOvenTemperatureReachedFlag();

				device.setTargetTemperatureAndSlope(targetTemp, slope);

				ModernTimesMessage msg = receiverThread.waitForMessage( EModernTimes_MsgIdCode.eModernTimes_MsgIdSetTargetTemperatureAndSlope, rackTestPos);
				// The expected reply parameters are the inputs times ten, truncated toward zero:
				// 150.0 and 2.5 give 1500 and 25, and 37.25 gives 372.
				uint[] parameters = {(uint)(targetTemp * 10), (uint)(slope * 10)};
				if (checkReceivedMsg(msg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdSetTargetTemperatureAndSlope, parameters) == false)
				{
					// When the check fails, a fatal error reported by the receiver thread takes
					// priority over the timeout error.
					if (receiverThread.isFatalError() == true)
					{
						error.setFatalError(receiverThread.getFatalError());
						return error;
					}
					error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdSetTargetTemperatureAndSlope);
				}
			}
			catch (CDeviceAdapterException e)
			{
				error.handleException(e.Message);
				e.finalize();
			}
			return error;
		}

		/// <summary>
		/// Waits up to timeoutMS milliseconds for the oven-temperature-reached notification, with a
		/// single IGNORE_PARAM as the expected parameter list. A fatal error from the receiver
		/// thread is reported in place of the timeout.
		/// </summary>
		public InMotionError waitForTargetTemperatureReached(int timeoutMS)
		{
			InMotionError error = new InMotionError();

			if (!connectionstate.connected)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return error;
			}

			try
			{
				ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdNotifOvenTemperatureReached, timeoutMS);
				uint[] parameters = { IGNORE_PARAM }; 
				if (checkReceivedMsg(msg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdNotifOvenTemperatureReached, parameters) == false)
				{
					if (receiverThread.isFatalError() == true)
					{
						error.setFatalError(receiverThread.getFatalError());
						return error;
					}
					error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdNotifOvenTemperatureReached);
				}
			}
			catch (CDeviceAdapterException e)
			{
				error.handleException(e.Message);
				e.finalize();
			}
			return error;
		}

		public InMotionError getCurrentTemperature(ref float temperature)
		{
			InMotionError error = new InMotionError();

			if (!connectionstate.connected)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return error;
			}

			// The output is zeroed only after the connection check, so when disconnected the
			// caller's value is left as it was; after a device exception it reads 0.
			temperature = 0f;

			try
			{	
				temperature = device.getTemperature();
			}
			catch (CDeviceAdapterException e)
			{
				error.handleException(e.Message);
				e.finalize();
			}
			return error;
		}
	}
}
