/*
 * Runs manual axis moves and hardware option tests for a motion device, all on the partial class's
 * shared members. Most public entries first check connectionstate. They then send commands through
 * device and read the replies from receiverThread, which checkReceivedMsg matches against the
 * expected message id and parameters. Motion commands wait up to 1 s for an acknowledgement and up
 * to 30 s for a completion message, and report a missing reply as a fatal error or a timeout. The
 * option tests (cover-up, barcode, RFID) fill a result object, turn adapter exceptions into its
 * error and call clearBuffer once the device has been exercised. Private helpers map pump and
 * stirrer numbers to channels and ADC inputs, and check voltages against TOL limits.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DeviceAdapter;

namespace inMotionService
{
	public partial class CInMotionService
	{
		#region local0 commands

		/// <summary>
		/// Moves one axis to testPos while the position contact is simulated, then reads the axis
		/// position back into posAfter. The steps are: acknowledge, wait for position reached,
		/// release the contact, read the position. posAfter is written only when every step
		/// succeeds. On any early return it keeps the caller's value. The returned error stays
		/// unset on success.
		/// </summary>
		public InMotionError gotoTestPosition(uint motorId, int testPos, bool bTalravio, bool bRackAllowed, ref int posAfter)
		{
			InMotionError error = new InMotionError();

			// Without a connection nothing is sent and posAfter is left untouched.
			if (!connectionstate.connected)
			{
				error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return error;
			}

			//set maxPos and check testPos
			int maxPos = 0;
			// A motor id not listed here is rejected before the device is touched.
			switch (motorId)
			{
				case (uint)EModernTimes_Axis.eModernTimesAxis_rack:
					maxPos = rackFullturnPos;
					break;
				case (uint)EModernTimes_Axis.eModernTimesAxis_towerA_arm:
				case (uint)EModernTimes_Axis.eModernTimesAxis_towerB_arm:
					maxPos = POS.armMax;
					break;
				case (uint)EModernTimes_Axis.eModernTimesAxis_towerA_z:
				case (uint)EModernTimes_Axis.eModernTimesAxis_towerB_z:
					maxPos = POS.towerBlock;
					break;
				default:
					error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Motor", "Invalid Motor Drive selected.");
					return error;
			}
			// Clamping happens only when bTalravio is set. Otherwise testPos goes to the device
			// unchanged, even if it is negative or above maxPos. For example, with maxPos 1000 a
			// testPos of 1200 becomes 1000 and -5 becomes 0.
			if (bTalravio)
			{
				if (testPos < 0) testPos = 0;
				if (testPos > maxPos) testPos = maxPos;
			}

			// The rack check runs only for a nonzero motorId and only when bRackAllowed is false.
			// Any positive getRackPresent result rejects the move before the contact simulation is
			// switched on, so this early return needs no sensor reset.
			try
			{
				//check if rack present
				//---------------------
				if ((motorId > 0) && !bRackAllowed && ((device.getRackPresent()) > 0))
				{
					error.setError(EInMotionErrorCode.eInMotionErrorCode_RackPresent, "Rack", "Rack must not be present.");
					return error;
				}

				//set all limit switches
				//----------------------
				device.setSensorValueTest((uint)EModernTimes_SensorStateTest.X6_PIN1_SIMULATED_POSITION_CONTACT, 1);

				//goto position
				//-------------
				device.gotoTestPosition(motorId, testPos);
				// The first reply is the device's acknowledgement of the goto command. It gets 1
				// s, while the move itself gets 30 s below.
				ModernTimesMessage receiverMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition, 1000);
				// The expected echo uses testPos after clamping and cast to uint. An unclamped
				// negative value therefore has to echo back as its bit pattern: -5 becomes
				// 4294967291.
				uint[] receiverMsgParams = { motorId, (uint)testPos };
				if (!checkReceivedMsg(receiverMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition, receiverMsgParams))
				{
					// Every failure after the contact was set to 1 sets it back to 0 before
					// returning. A fatal error reported by the receiver thread takes precedence
					// over a plain timeout.
					if (receiverThread.isFatalError())
					{
						device.setSensorValueTest((uint)EModernTimes_SensorStateTest.X6_PIN1_SIMULATED_POSITION_CONTACT, 0);
						error.setFatalError(receiverThread.getFatalError());
						return error;
					}

					device.setSensorValueTest((uint)EModernTimes_SensorStateTest.X6_PIN1_SIMULATED_POSITION_CONTACT, 0);
					error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition);
					return error;
				}

				// The same parameter array is reused for the reached message, which must echo the
				// same motor and target as the acknowledgement.
				receiverMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdAbsPositionReached, 30000);
				receiverMsgParams[0] = motorId;
				receiverMsgParams[1] = (uint)testPos;
				if (!checkReceivedMsg(receiverMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdAbsPositionReached, receiverMsgParams))
				{
					if (receiverThread.isFatalError())
					{
						device.setSensorValueTest((uint)EModernTimes_SensorStateTest.X6_PIN1_SIMULATED_POSITION_CONTACT, 0);
						error.setFatalError(receiverThread.getFatalError());
						return error;
					}

					device.setSensorValueTest((uint)EModernTimes_SensorStateTest.X6_PIN1_SIMULATED_POSITION_CONTACT, 0);
					error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdAbsPositionReached);
					return error;
				}

				//reset all limit switches
				//------------------------
				device.setSensorValueTest((uint)EModernTimes_SensorStateTest.X6_PIN1_SIMULATED_POSITION_CONTACT, 0);

				//read position
				//-------------
				device.getAbsPosition(motorId);
				receiverMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdGetAbsPosition, 1000);
				// IGNORE_PARAM in the position slot makes checkReceivedMsg accept any reported
				// position, because the actual value is read below.
				receiverMsgParams[0] = motorId; receiverMsgParams[1] = IGNORE_PARAM;
				if (!checkReceivedMsg(receiverMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdGetAbsPosition, receiverMsgParams))
				{
					// The contact was already released before the read, so these error paths do
					// not touch the sensor again.
					if (receiverThread.isFatalError())
					{
						error.setFatalError(receiverThread.getFatalError());
						return error;
					}
					error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdGetAbsPosition);
					return error;
				}

				// Takes the position out of the adapter after the matching GetAbsPosition reply
				// has been confirmed.
				posAfter = device.getReceivedAbsPosition(motorId);
			}
			catch (CDeviceAdapterException e)
			{
				// An adapter exception at any step ends up here. The error records its message and
				// the contact reset is attempted.
				error.handleException(e.Message);
				e.finalize();
				// The reset gets its own try so that a second adapter failure is swallowed and the
				// first exception's message stays in the error.
				try { device.setSensorValueTest((uint)EModernTimes_SensorStateTest.X6_PIN1_SIMULATED_POSITION_CONTACT, 0); }
				catch (CDeviceAdapterException e2) { e2.finalize(); }
			}

			// On success the error was never set, so callers test it with isSet.
			return error;
		}

		/// <summary>
		/// Starts the rack motor running with a test command and reports only success as true or
		/// false, never an InMotionError. The motor keeps running until stopRackDrive sends a soft
		/// stop.
		/// </summary>
		public bool turnRackDrive(bool backward)
		{
			if (!connectionstate.connected)
			{
				return false;
			}

			// The magnitude is fixed at 30000. Backward negates it, and the cast to uint below
			// sends -30000 as its bit pattern, 4294937296.
			int pos = 30000;
			if (backward) { pos *= -1; }

			try
			{
				device.sendMotorTestCommand((uint)EModernTimes_Axis.eModernTimesAxis_rack, (uint)EModernTimes_MotorTestCommands.Run, (uint)pos);
				// Waits 100 ms after the command before clearBuffer runs, so the buffer is cleared
				// only after that pause.
				Thread.Sleep(100);
				clearBuffer();
			}
			catch (CDeviceAdapterException e)
			{
				// The exception is finalized and reported only as false. Its message is not kept.
				e.finalize();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Counterpart to turnRackDrive: sends SoftStop with a zero value, using the same 100 ms
		/// pause and clearBuffer. It returns false on no connection or an adapter exception.
		/// </summary>
		public bool stopRackDrive()
		{
			if (!connectionstate.connected)
			{
				return false;
			}

			try
			{
				device.sendMotorTestCommand((uint)EModernTimes_Axis.eModernTimesAxis_rack, (uint)EModernTimes_MotorTestCommands.SoftStop, 0);
				Thread.Sleep(100);
				clearBuffer();
			}
			catch (CDeviceAdapterException e)
			{
				e.finalize();
				return false;
			}

			return true;
		}

		#endregion

		#region mechanics

		/// <summary>
		/// Drives a tower's lift to its load position for manual access, then resets the mechanics
		/// and returns that reset's error. It does not check connectionstate and does not catch
		/// adapter exceptions, so those propagate to the caller.
		/// </summary>
		public InMotionError manOpTower(EInMotionTower tower)
		{
			InMotionError error = new InMotionError();

			switch (tower)
			{
				case EInMotionTower.eInMotionTower_TowerA:
				case EInMotionTower.eInMotionTower_TowerB:
					// When a KF type is detected, the mechanics are reset first and the lift
					// target switches to the KF load position. Otherwise the normal load position
					// is used without a prior reset.
					bool bKF = isKFTypeDetected();
					if (bKF) { resetMechanics(); }
					EModernTimes_LiftPositionId accessPos = bKF ? EModernTimes_LiftPositionId.eModernTimes_LiftPostitionKFLoad : EModernTimes_LiftPositionId.eModernTimes_LiftPositionLoad;

					device.moveLiftToPosition((uint)tower, (uint)accessPos, 0);
					// Like the motion tests: a 1 s wait for the acknowledgement, then 30 s for the
					// reached message. The third parameter is ignored in both checks.
					ModernTimesMessage receiverMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, 1000);
					uint[] receiverMsgParams = { (uint)tower, (uint)accessPos, IGNORE_PARAM };
					if (!checkReceivedMsg(receiverMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, receiverMsgParams))
					{
						if (receiverThread.isFatalError())
						{
							error.setFatalError(receiverThread.getFatalError());
							return error;
						}
						error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition);
						return error;
					}

					receiverMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, 30000);
					receiverMsgParams[0] = (uint)tower;
					receiverMsgParams[1] = (uint)accessPos;
					receiverMsgParams[2] = IGNORE_PARAM;
					if (!checkReceivedMsg(receiverMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, receiverMsgParams))
					{
						if (receiverThread.isFatalError())
						{
							error.setFatalError(receiverThread.getFatalError());
							return error;
						}
						error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached);
						return error;
					}

					// Only reached after the lift has arrived. A failure before this point returns
					// without resetting the mechanics.
					error = resetMechanics();
					return error;
				// Any tower value other than A or B is rejected, and its name goes into the error
				// text.
				default:
					error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Tower ID", tower.ToString());
					return error;
			}
		}

		/// <summary>
		/// Exercises a tower's arm by moving it to POS.armMax and back to 0, resetting the
		/// mechanics after the run. Only tower A and B map to an arm motor.
		/// </summary>
		public InMotionError manOpArm(EInMotionTower tower)
		{
			InMotionError error = new InMotionError();

			uint motor = 0;
			switch (tower)
			{
				case EInMotionTower.eInMotionTower_TowerA:
					motor = (uint)EModernTimes_Axis.eModernTimesAxis_towerA_arm;
					break;
				case EInMotionTower.eInMotionTower_TowerB:
					motor = (uint)EModernTimes_Axis.eModernTimesAxis_towerB_arm;
					break;
				default:
					error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Tower ID", tower.ToString());
					return error;
			}

			error = gotoTestPosition(motor, POS.armMax);
			// If the outward move fails, the mechanics are still reset. The reset's own result is
			// dropped and the move error is returned.
			if (error.isSet()) { resetMechanics(); return error; }
			// The result of the return move is what the caller gets. The reset after it is not
			// checked.
			error = gotoTestPosition(motor, 0);
			resetMechanics();

			return error;
		}

		#endregion

		#region interface tests

		/// <summary>
		/// Sets each of the four voltage flags from its own TOL range. It only ever clears
		/// res.success and never sets it, so an earlier failure stays failed. Example: voltageHMon
		/// below coverUpHm_min clears voltageHMon_success and success, and leaves the other flags
		/// true if their values are in range.
		/// </summary>
		private InMotionCoverUpResults checkCoverUpLimits(InMotionCoverUpResults res)
		{
			res.voltageHMon_success = true;
			res.voltageHMoff_success = true;
			res.voltageEMon_success = true;
			res.voltageEMoff_success = true;

			if (res.voltageHMon < TOL.coverUpHm_min || res.voltageHMon > TOL.coverUpHm_max)
			{
				res.success = false;
				res.voltageHMon_success = false;
			}

			// Both "off" readings, HM and EM, share the same coverUpOff range, while each "on"
			// reading has its own range.
			if (res.voltageHMoff < TOL.coverUpOff_min || res.voltageHMoff > TOL.coverUpOff_max)
			{
				res.success = false;
				res.voltageHMoff_success = false;
			}

			if (res.voltageEMon < TOL.coverUpEm_min || res.voltageEMon > TOL.coverUpEm_max)
			{
				res.success = false;
				res.voltageEMon_success = false;
			}

			if (res.voltageEMoff < TOL.coverUpOff_min || res.voltageEMoff > TOL.coverUpOff_max)
			{
				res.success = false;
				res.voltageEMoff_success = false;
			}

			return res;
		}

		/// <summary>
		/// Measures one cover-up channel's detection voltage in four states: HM enabled, HM off, EM
		/// enabled, EM off. Each reading is taken on the same ADC input after a 1 s settle, so a
		/// full run takes about 4 s. The result carries the four voltages, a flag for each, overall
		/// success, detection and an error.
		/// </summary>
		public InMotionCoverUpResults runCoverUpTest(EInMotionCoverUp coverUp)
		{
			InMotionCoverUpResults results = new InMotionCoverUpResults();
			results.error = new InMotionError();
			results.success = true;
			results.detection = true;

			// The no-connection path clears every flag explicitly and skips checkCoverUpLimits and
			// clearBuffer.
			if (!connectionstate.connected)
			{
				results.success = false;
				results.detection = false;
				results.voltageHMon_success = false;
				results.voltageHMoff_success = false;
				results.voltageEMon_success = false;
				results.voltageEMoff_success = false;
				results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return results;
			}

			// Defaults are set for cover-up 1, so its case only breaks. The other cases replace
			// all four values together.
			EModernTimes_Channel channel = EModernTimes_Channel.eModernTimes_ChannelCoverUp1;
			EModernTimes_SensorStateTest enableHm = EModernTimes_SensorStateTest.CoverUp_EN_HM1; ;
			EModernTimes_SensorStateTest enableEm = EModernTimes_SensorStateTest.CoverUp_EN_EM1;
			EModernTimes_SensorStateTest readAdc = EModernTimes_SensorStateTest.ADCDET_COVERUP_1;

			switch (coverUp)
			{
				case EInMotionCoverUp.eInMotionCoverUp_coverUp1:
					break;
				case EInMotionCoverUp.eInMotionCoverUp_coverUp2:
					channel = EModernTimes_Channel.eModernTimes_ChannelCoverUp2;
					enableHm = EModernTimes_SensorStateTest.CoverUp_EN_HM2;
					enableEm = EModernTimes_SensorStateTest.CoverUp_EN_EM2;
					readAdc = EModernTimes_SensorStateTest.ADCDET_COVERUP_2;
					break;
				case EInMotionCoverUp.eInMotionCoverUp_coverUp3:
					channel = EModernTimes_Channel.eModernTimes_ChannelCoverUp3;
					enableHm = EModernTimes_SensorStateTest.CoverUp_EN_HM3;
					enableEm = EModernTimes_SensorStateTest.CoverUp_EN_EM3;
					readAdc = EModernTimes_SensorStateTest.ADCDET_COVERUP_3;
					break;
				case EInMotionCoverUp.eInMotionCoverUp_coverUp4:
					channel = EModernTimes_Channel.eModernTimes_ChannelCoverUp4;
					enableHm = EModernTimes_SensorStateTest.CoverUp_EN_HM4;
					enableEm = EModernTimes_SensorStateTest.CoverUp_EN_EM4;
					readAdc = EModernTimes_SensorStateTest.ADCDET_COVERUP_4;
					break;
				default:
					results.success = false;
					results.detection = false;
					results.error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "CoverUp", coverUp.ToString());
					// The invalid-parameter and not-present returns still run checkCoverUpLimits.
					// Their per-voltage flags come from whatever voltages the result holds, since
					// none were measured.
					return checkCoverUpLimits(results);
			}

			try
			{
				//check channel present
				results.detection = (device.getChannelPresent((uint)channel) == 1);
				// Detection requires getChannelPresent to return exactly 1. Any other value counts
				// as not present.
				if (!results.detection)
				{
					results.success = false;
					results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "CoverUp", channel.ToString());
					return checkCoverUpLimits(results);
				}

				//set external vPrec control
				device.setSensorValueTest((uint)EModernTimes_SensorStateTest.DRV_DBL_VPREC_PUMPS, 0);

				//get voltage with enableHm
				device.setSensorValueTest((uint)enableHm, 1);
				// Each enable line is set, read after 1 s, then cleared. The following 1 s pause
				// lets the "off" reading settle after the line drops.
				Thread.Sleep(1000);
				results.voltageHMon = device.getSensorValueTest((uint)readAdc);
				device.setSensorValueTest((uint)enableHm, 0);

				//get voltage without enableHm
				Thread.Sleep(1000);
				results.voltageHMoff = device.getSensorValueTest((uint)readAdc);

				//get voltage with enableEm
				device.setSensorValueTest((uint)enableEm, 1);
				Thread.Sleep(1000);
				results.voltageEMon = device.getSensorValueTest((uint)readAdc);
				device.setSensorValueTest((uint)enableEm, 0);

				//get voltage without enableEm
				Thread.Sleep(1000);
				results.voltageEMoff = device.getSensorValueTest((uint)readAdc);

				//set own vPrec control
				device.setSensorValueTest((uint)EModernTimes_SensorStateTest.DRV_DBL_VPREC_PUMPS, 1);
			}
			catch (CDeviceAdapterException e) { results.success = false; results.detection = false; results = checkCoverUpLimits(results); results.error.handleException(e.Message); e.finalize(); }

			// Reached after a normal run or after the catch above. The catch does not return, so
			// clearBuffer and the final limit check run in both cases.
			clearBuffer();
			return checkCoverUpLimits(results);
		}
		
		/// <summary>
		/// The KF barcode test is the barcode test on reader 1.
		/// </summary>
		public InMotionDataOptionResults runKFBarcodeTest()
		{
			return runBarcodeTest(EInMotionDataOptionReader.eInMotionDataOptionReader_Barcode1);
		}

		/// <summary>
		/// Loop-back test of a barcode reader's serial line. Four bytes are written one by one and
		/// read back one by one. Each byte read must equal the one written at the same index.
		/// dataRead collects every byte read, mismatches included.
		/// </summary>
		public InMotionDataOptionResults runBarcodeTest(EInMotionDataOptionReader reader)
		{
			InMotionDataOptionResults results = new InMotionDataOptionResults();
			results.error = new InMotionError();
			results.success = true;
			results.detection = false;
			results.dataRead = "";
			
			// Selects the serial port: Barcode1 keeps 0 and Barcode2 uses 1. Any other reader is
			// rejected.
			uint device_type = 0;

			if (!connectionstate.connected)
			{
				results.success = false;
				results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return results;
			}

			switch (reader)
			{
				case EInMotionDataOptionReader.eInMotionDataOptionReader_Barcode1:
					break;
				case EInMotionDataOptionReader.eInMotionDataOptionReader_Barcode2:
					device_type = 1;
					break;
				default:
					results.success = false;
					results.error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Reader", reader.ToString());
					return results;
			}

			try
			{
				//clear buffer
				for (int i = 0; i < 100; i++) { device.readRS232Direct(device_type); }
			}
			catch (CDeviceAdapterException e) { e.finalize(); }

			try
			{
				char[] testString = { 'A', 'B', 'C', 'D' };
				char[] resultString = new char[testString.Length];

				foreach (char c in testString)
				{
					// Each char is sent as its low byte with 100 ms between writes.
					device.writeRS232Direct(device_type, (byte)c);
					Thread.Sleep(100);
				}

				for (int i = 0; i < testString.Length; i++)
				{
					// Reads the bytes back in the same order with 100 ms between reads, so the
					// i-th byte read is compared with the i-th byte written.
					resultString[i] = (char)device.readRS232Direct(device_type);
					Thread.Sleep(100);
					// Each mismatch clears success and calls setError with the char actually
					// received. The loop carries on, so all four bytes are still read and
					// recorded.
					if (testString[i] != resultString[i]) { results.success = false; results.error.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "Barcode Reader Data", resultString[i].ToString()); }
					results.dataRead += resultString[i].ToString();
				}

				// Detection is set only when all writes and reads finish without an adapter
				// exception, whatever the comparison gave.
				results.detection = true;
			}
			catch (CDeviceAdapterException e) { results.success = false; results.detection = false; results.error.handleException(e.Message); e.finalize(); }
			clearBuffer();
			return results;
		}

		/// <summary>
		/// Write-then-read test of an RFID reader. The reader must first return a usable inventory
		/// UID, and for readers other than the rack, its channel must be present. A four-byte
		/// pattern is then written at offset 0 and read back after 1 s, and each byte is compared
		/// with what was written.
		/// </summary>
		public InMotionDataOptionResults runRfidTest(EInMotionDataOptionReader reader)
		{
			InMotionDataOptionResults results = new InMotionDataOptionResults();
			results.error = new InMotionError();
			results.success = true;
			results.detection = false;
			results.dataRead = "";

			// Defaults are set for Rfid1: adapter type 1 on channel RFID1. Rack uses type 0 and
			// keeps the RFID1 channel, which appears in its not-present error. Rfid2 uses type 2
			// on channel RFID2.
			uint device_type = 1;
			EModernTimes_Channel channel = EModernTimes_Channel.eModernTimes_ChannelRFID1;
			
			if (!connectionstate.connected)
			{
				results.success = false;
				results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return results;
			}

			switch (reader)
			{
				case EInMotionDataOptionReader.eInMotionDataOptionReader_Rack:
					device_type = 0;
					break;
				case EInMotionDataOptionReader.eInMotionDataOptionReader_Rfid1:
					break;
				case EInMotionDataOptionReader.eInMotionDataOptionReader_Rfid2:
					device_type = 2;
					channel = EModernTimes_Channel.eModernTimes_ChannelRFID2;
					break;
				default:
					results.success = false;
					results.error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "RFID Reader", reader.ToString());
					return results;
			}

			try
			{
				//check device present
				string uid = device.getRfidInventoryDirect(device_type);
				// If the inventory returns either of the two rejected UID values, the reader
				// counts as not present. Detection stays false and clearBuffer is skipped.
				if ((uid == "") || (uid == "0000000000000000")) { results.success = false; results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "RFID Reader", channel.ToString()); return results; }

				//check channel present
				if ((reader != EInMotionDataOptionReader.eInMotionDataOptionReader_Rack) && (device.getChannelPresent((uint)channel) == 0)) { results.success = false; results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "RFID Reader", channel.ToString()); return results; }

				//read/write test
				results.detection = true;
				List<byte> testString = new List<byte>();
				List<byte> resultString = new List<byte>();
				// The rack reader gets its own four-byte pattern. The other readers share a second
				// pattern of the same length.
				if (reader == EInMotionDataOptionReader.eInMotionDataOptionReader_Rack)
				{
					testString.Add(0x01);
					testString.Add(0x03);
					testString.Add(0x5D);
					testString.Add(0x1E);
				}
				else
				{
					testString.Add(0x41);
					testString.Add(0x42);
					testString.Add(0x43);
					testString.Add(0x44);
				}

				device.writeRfidDirect(device_type, 0, testString);
				Thread.Sleep(1000);
				// Reads back exactly as many bytes as were written, starting at the same offset 0.
				resultString = device.readRfidDirect(device_type, 0, (uint)testString.Count);

				// As in the barcode test, each mismatch clears success and sets an error with the
				// char read. dataRead gets every char read.
				for (int i = 0; i < testString.Count; i++)
				{
					char readChar = (char)(resultString.ToArray()[i]);
					char expectedChar = (char)(testString.ToArray()[i]);
					if (readChar != expectedChar) { results.success = false; results.error.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "RFID Reader Data", readChar.ToString()); }
					results.dataRead += readChar.ToString();
				}
			}
			catch (CDeviceAdapterException e) { results.success = false; results.detection = false; results.error.handleException(e.Message); e.finalize(); }
			clearBuffer();
			return results;
		}

		#endregion

		#region pressure & stirrer tests

		/// <summary>
		/// Maps a pump to one of its two channels: bChannel false gives the "a" channel, true gives
		/// the "b" channel. An unknown pump falls back to pump 1's channels.
		/// </summary>
		private EModernTimes_Channel pumpToChannel(EInMotionPump pump, bool bChannel)
		{
			switch (pump)
			{
				case EInMotionPump.eInMotionPump_Pump1: 
					if(!bChannel) { return EModernTimes_Channel.eModernTimes_ChannelPump1a; } return EModernTimes_Channel.eModernTimes_ChannelPump1b;
				case EInMotionPump.eInMotionPump_Pump2:
					if (!bChannel) { return EModernTimes_Channel.eModernTimes_ChannelPump2a; } return EModernTimes_Channel.eModernTimes_ChannelPump2b;
				case EInMotionPump.eInMotionPump_Pump3:
					if (!bChannel) { return EModernTimes_Channel.eModernTimes_ChannelPump3a; } return EModernTimes_Channel.eModernTimes_ChannelPump3b;
				case EInMotionPump.eInMotionPump_Pump4:
					if (!bChannel) { return EModernTimes_Channel.eModernTimes_ChannelPump4a; } return EModernTimes_Channel.eModernTimes_ChannelPump4b;
				case EInMotionPump.eInMotionPump_Pump5:
					if (!bChannel) { return EModernTimes_Channel.eModernTimes_ChannelPump5a; } return EModernTimes_Channel.eModernTimes_ChannelPump5b;
				case EInMotionPump.eInMotionPump_Pump6:
					if (!bChannel) { return EModernTimes_Channel.eModernTimes_ChannelPump6a; } return EModernTimes_Channel.eModernTimes_ChannelPump6b;
				default:
					if (!bChannel) { return EModernTimes_Channel.eModernTimes_ChannelPump1a; } return EModernTimes_Channel.eModernTimes_ChannelPump1b;
			}
		}

		/// <summary>
		/// Picks the ADC input for a pump channel with the same a/b rule and the same pump 1
		/// fallback as pumpToChannel.
		/// </summary>
		private EModernTimes_SensorStateTest getAdcChannel(EInMotionPump pump, bool bChannel)
		{
			switch (pump)
			{
				case EInMotionPump.eInMotionPump_Pump1:
					if (!bChannel) { return EModernTimes_SensorStateTest.ADCDET_PUMP_1A; } return EModernTimes_SensorStateTest.ADCDET_PUMP_1B;
				case EInMotionPump.eInMotionPump_Pump2:
					if (!bChannel) { return EModernTimes_SensorStateTest.ADCDET_PUMP_2A; } return EModernTimes_SensorStateTest.ADCDET_PUMP_2B;
				case EInMotionPump.eInMotionPump_Pump3:
					if (!bChannel) { return EModernTimes_SensorStateTest.ADCDET_PUMP_3A; } return EModernTimes_SensorStateTest.ADCDET_PUMP_3B;
				case EInMotionPump.eInMotionPump_Pump4:
					if (!bChannel) { return EModernTimes_SensorStateTest.ADCDET_PUMP_4A; } return EModernTimes_SensorStateTest.ADCDET_PUMP_4B;
				case EInMotionPump.eInMotionPump_Pump5:
					if (!bChannel) { return EModernTimes_SensorStateTest.ADCDET_PUMP_5A; } return EModernTimes_SensorStateTest.ADCDET_PUMP_5B;
				case EInMotionPump.eInMotionPump_Pump6:
					if (!bChannel) { return EModernTimes_SensorStateTest.ADCDET_PUMP_6A; } return EModernTimes_SensorStateTest.ADCDET_PUMP_6B;
				default:
					if (!bChannel) { return EModernTimes_SensorStateTest.ADCDET_PUMP_1A; } return EModernTimes_SensorStateTest.ADCDET_PUMP_1B;
			}
		}

		/// <summary>
		/// Maps a stirrer number to its channel. An unknown stirrer falls back to stirrer 1.
		/// </summary>
		private EModernTimes_Channel stirrerToChannel(EInMotionStirrer stirrer)
		{
			switch (stirrer)
			{
				case EInMotionStirrer.eInMotionStirrer_Stirrer1:
					return EModernTimes_Channel.eModernTimes_ChannelStirrer1;
				case EInMotionStirrer.eInMotionStirrer_Stirrer2:
					return EModernTimes_Channel.eModernTimes_ChannelStirrer2;
				case EInMotionStirrer.eInMotionStirrer_Stirrer3:
					return EModernTimes_Channel.eModernTimes_ChannelStirrer3;
				case EInMotionStirrer.eInMotionStirrer_Stirrer4:
					return EModernTimes_Channel.eModernTimes_ChannelStirrer4;
				case EInMotionStirrer.eInMotionStirrer_Stirrer5:
					return EModernTimes_Channel.eModernTimes_ChannelStirrer5;
				case EInMotionStirrer.eInMotionStirrer_Stirrer6:
					return EModernTimes_Channel.eModernTimes_ChannelStirrer6;
				default:
					return EModernTimes_Channel.eModernTimes_ChannelStirrer1;
			}
		}

		/// <summary>
		/// Overload for stirrers: each stirrer has a single ADC input, and unknown values fall back
		/// to stirrer 1.
		/// </summary>
		private EModernTimes_SensorStateTest getAdcChannel(EInMotionStirrer stirrer)
		{
			switch (stirrer)
			{
				case EInMotionStirrer.eInMotionStirrer_Stirrer1:
					return EModernTimes_SensorStateTest.ADCDET_STIRRER_1;
				case EInMotionStirrer.eInMotionStirrer_Stirrer2:
					return EModernTimes_SensorStateTest.ADCDET_STIRRER_2;
				case EInMotionStirrer.eInMotionStirrer_Stirrer3:
					return EModernTimes_SensorStateTest.ADCDET_STIRRER_3;
				case EInMotionStirrer.eInMotionStirrer_Stirrer4:
					return EModernTimes_SensorStateTest.ADCDET_STIRRER_4;
				case EInMotionStirrer.eInMotionStirrer_Stirrer5:
					return EModernTimes_SensorStateTest.ADCDET_STIRRER_5;
				case EInMotionStirrer.eInMotionStirrer_Stirrer6:
					return EModernTimes_SensorStateTest.ADCDET_STIRRER_6;
				default:
					return EModernTimes_SensorStateTest.ADCDET_STIRRER_1;
			}
		}

		/// <summary>
		/// Requests the one-wire type and UID for a channel and for the channel returned by
		/// getNeighbourChannel. The four requests are 200 ms apart. The replies are not read in
		/// this method.
		/// </summary>
		private void refreshOneWireData(EModernTimes_Channel channel)
		{
			//get appearent channel and neighbour channel out of consumables
			switch (channel)
			{
				// A pump "b" channel is replaced by its "a" channel before the requests, so both
				// halves of a pump query the same pair. Other channels pass through unchanged.
				case EModernTimes_Channel.eModernTimes_ChannelPump1b: channel = EModernTimes_Channel.eModernTimes_ChannelPump1a; break;
				case EModernTimes_Channel.eModernTimes_ChannelPump2b: channel = EModernTimes_Channel.eModernTimes_ChannelPump2a; break;
				case EModernTimes_Channel.eModernTimes_ChannelPump3b: channel = EModernTimes_Channel.eModernTimes_ChannelPump3a; break;
				case EModernTimes_Channel.eModernTimes_ChannelPump4b: channel = EModernTimes_Channel.eModernTimes_ChannelPump4a; break;
				case EModernTimes_Channel.eModernTimes_ChannelPump5b: channel = EModernTimes_Channel.eModernTimes_ChannelPump5a; break;
				case EModernTimes_Channel.eModernTimes_ChannelPump6b: channel = EModernTimes_Channel.eModernTimes_ChannelPump6a; break;
			}

			try
			{
				// Any adapter exception stops the remaining requests and is swallowed, so the
				// caller cannot tell whether the refresh completed.
				device.getChannelOneWireType((uint)channel);
				Thread.Sleep(200);
				device.getChannelOneWireUid((uint)channel);
				Thread.Sleep(200);
				device.getChannelOneWireType((uint)getNeighbourChannel(channel));
				Thread.Sleep(200);
				device.getChannelOneWireUid((uint)getNeighbourChannel(channel));
				Thread.Sleep(200);
			}
			catch (CDeviceAdapterException e) { e.finalize(); }
		}

		/// <summary>
		/// Same pattern as checkCoverUpLimits for eight pump readings. All flags start true, and
		/// each reading outside its own TOL min/max pair clears its flag and success.
		/// </summary>
		private InMotionPumpResults checkPumpLimits(InMotionPumpResults res)
		{
			res.voltageA0_success = true;
			res.voltageA50_success = true;
			res.voltageA100_success = true;
			res.voltageB0_success = true;
			res.voltageB100_success = true;
			res.voltageSPR0_success = true;
			res.voltageSPR50_success = true;
			res.voltageSPR100_success = true;

			if (res.voltageA100 < TOL.pumpa100_min || res.voltageA100 > TOL.pumpa100_max)
			{
				res.success = false;
				res.voltageA100_success = false;
			}

			if (res.voltageA50 < TOL.pumpa50_min || res.voltageA50 > TOL.pumpa50_max)
			{
				res.success = false;
				res.voltageA50_success = false;
			}

			if (res.voltageA0 < TOL.pumpa0_min || res.voltageA0 > TOL.pumpa0_max)
			{
				res.success = false;
				res.voltageA0_success = false;
			}

			if (res.voltageB100 < TOL.pumpb100_min || res.voltageB100 > TOL.pumpb100_max)
			{
				res.success = false;
				res.voltageB100_success = false;
			}

			if (res.voltageB0 < TOL.pumpb0_min || res.voltageB0 > TOL.pumpb0_max)
			{
				res.success = false;
				res.voltageB0_success = false;
			}

			if (res.voltageSPR0 < TOL.pumpspr0_min || res.voltageSPR0 > TOL.pumpspr0_max)
			{
				res.success = false;
				res.voltageSPR0_success = false;
			}

			if (res.voltageSPR50 < TOL.pumpspr50_min || res.voltageSPR50 > TOL.pumpspr50_max)
			{
				res.success = false;
				res.voltageSPR50_success = false;
			}

			if (res.voltageSPR100 < TOL.pumpspr100_min || res.voltageSPR100 > TOL.pumpspr100_max)
			{
				res.success = false;
				res.voltageSPR100_success = false;
			}

			return res;
		}

		/// <summary>
		/// Same pattern for the three stirrer readings at 0, 50 and 100, each with its own TOL
		/// range. success is only ever cleared here.
		/// </summary>
		private InMotionStirrerResults checkStirrerLimits(InMotionStirrerResults res)
		{
			res.voltage0_success = true;
			res.voltage50_success = true;
			res.voltage100_success = true;
			
			if (res.voltage100 < TOL.stirrer100_min || res.voltage100 > TOL.stirrer100_max)
			{
				res.success = false;
				res.voltage100_success = false;
			}

			if (res.voltage50 < TOL.stirrer50_min || res.voltage50 > TOL.stirrer50_max)
			{
				res.success = false;
				res.voltage50_success = false;
			}

			if (res.voltage0 < TOL.stirrer0_min || res.voltage0 > TOL.stirrer0_max)
			{
				res.success = false;
				res.voltage0_success = false;
			}

			return res;
		}

		#endregion
	}
}
