/*
 * Runs self-tests on the lift towers, arms, smart sensor, beaker sensor and rack reader, and also
 * resets the mechanics and reads or writes the rack type. Each test first checks
 * connectionstate.connected, then sends a command through device and waits on receiverThread,
 * first for the acknowledgement and then for the completion notification, matching each reply with
 * checkReceivedMsg. In the tower and arm tests, a fatal receiver error stops the run and calls
 * resetMechanics. A non-fatal mismatch is recorded as a timeout error and the test goes on. Device
 * adapter exceptions are caught, turned into the result's error and then finalized. clearBuffer is
 * called between steps.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using DeviceAdapter;
using System.Xml.Schema;

namespace inMotionService
{
    public partial class CInMotionService
	{
        /// <summary>
        /// Runs the lift-tower self-test on TowerA or TowerB. With bLars set, a non-KF rack must
        /// be absent, and the run ends with a mechanics reset and a home-sensor check. The result
        /// flags start true and each failed step clears only the flags it covers, so one call can
        /// report several failures. Fatal receiver errors and the early guards return at once.
        /// </summary>
        private InMotionTowerResults runTowerTestReset(EInMotionTower towerId, bool bLars)
        {
            // The result carries four per-check flags plus success. towerType and error are filled
            // in as the run goes, so a caller can read partial data even after a failure.
            InMotionTowerResults result = new InMotionTowerResults();
            // kfType selects the KF or MT variant at nearly every later step: the pre-lift to
            // position id 8, the rotPosKF target, the upwind position, the expected reached
            // position and the final LARS sensor pattern.
            bool kfType = false;
            ModernTimesMessage receivedMsg = new ModernTimesMessage();

            // The error object is created before the connection check, so even the first early
            // return has an object to call setError on.
            result.error = new InMotionError();

            // Without a connection, no device call is made and every flag is reported false.
            if (!connectionstate.connected)
            {
                result.homeSensor = false;
                result.rotationPositionSensor = false;
                result.positioning = false;
                result.slowSpeed = false;
                result.success = false;
                result.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return result;
            }
            else
            {
                // This is the only place where the flags become true. Every later step in the
                // method can only set them to false.
                result.success = true;
                result.homeSensor = true;
                result.rotationPositionSensor = true;
                result.positioning = true;
                result.slowSpeed = true;
            }

            // The try block covers every device call. An adapter exception thrown at any step
            // lands in the catch below, which clears all five flags. Whatever towerType already
            // received stays in the result.
            try
            {
                // Detect KF Rack
                kfType = this.isKFTypeDetected();
 
                // In MT LARS test mode tower is not allowed to be present
                if( bLars && !kfType && device.getRackPresent() != 0 ){
                    // The rack check runs before the tower id is validated. A LARS run on an MT
                    // setup with an invalid tower id and a rack present therefore reports
                    // RackPresent, not InvalidParam.
                    result.homeSensor = false;
                    result.rotationPositionSensor = false;
                    result.positioning = false;
                    result.slowSpeed = false;
                    result.success = false;
                    result.error.setError( EInMotionErrorCode.eInMotionErrorCode_RackPresent, "Rack", "Rack must not be present." );
                    return result;
                }

                // Only TowerA and TowerB are accepted. Every device call below casts towerId
                // straight to the hardware index, so any other value would address a tower that
                // does not exist.
                if (towerId != EInMotionTower.eInMotionTower_TowerA && towerId != EInMotionTower.eInMotionTower_TowerB)
                {
                    result.homeSensor = false;
                    result.rotationPositionSensor = false;
                    result.positioning = false;
                    result.slowSpeed = false;
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Tower ID", towerId.ToString());
                    return result;
                }

                // The tower type and orientation are copied into the result before availability is
                // tested, so the caller sees them even when the tower is reported absent.
                DeviceAdapter.ModernTimesTowerTypeInfo tti = device.getTowerType((UInt32)towerId);
                result.towerType.towerAvailable = tti.m_bTowerAvailable;
                result.towerType.towerType = (EModernTimes_TowerType)tti.m_towerType;
                result.towerType.towerOrientation = (EModernTimes_TowerOrientation)tti.m_towerOrientation;

                // An absent tower returns before any movement and before clearBuffer, so no
                // command has been sent to the lift.
                if (!tti.m_bTowerAvailable)
                {
                    result.homeSensor = false;
                    result.rotationPositionSensor = false;
                    result.positioning = false;
                    result.slowSpeed = false;
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Tower", "");
                    return result;
                }

                // The buffer is emptied before the first lift command, so the first waitForMessage
                // starts from a cleared buffer.
                clearBuffer();

                // In MT the rack lift may not be up to get into test position
                // with fast speed, we move him (without remove grip and get)
                // in the top position
                if (!kfType)
                {
                    // This step runs on MT only. The lift goes to position id 8 with 0 as its
                    // third argument. Like every acknowledgement wait in this file, the wait after
                    // it uses rackTestPos as its timeout.
                    device.moveLiftToPosition((UInt32)towerId, 8, 0);
                    receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, rackTestPos);

                    UInt32[] moveLiftToPositionParamsTop = { (UInt32)towerId, 8, IGNORE_PARAM };
                    // The acknowledgement of a moveLiftToPosition command carries the
                    // MoveLiftToPosition message id. The same check is used for every lift move in
                    // this file.
                    if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, moveLiftToPositionParamsTop))
                    {
                        // A fatal receiver error aborts the whole test with a mechanics reset. A
                        // non-fatal mismatch only records a timeout and clears
                        // rotationPositionSensor, then the method still waits for the reached
                        // notification.
                        if (receiverThread.isFatalError())
                        {
                            result.homeSensor = false;
                            result.rotationPositionSensor = false;
                            result.positioning = false;
                            result.slowSpeed = false;
                            result.success = false;
                            result.error.setFatalError(receiverThread.getFatalError());
                            resetMechanics();
                            return result;
                        }
                        // A failure in the MT pre-lift clears rotationPositionSensor, because the
                        // sensor check that follows depends on this lift position.
                        result.success = false;
                        result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                            EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition);
                        result.rotationPositionSensor = false;
                    }

                    // The lift gets up to 10 s to report that it reached position id 8.
                    receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, 10000);
                    UInt32[] checkWhichPositionTopParams = { (UInt32)towerId, 8, IGNORE_PARAM };
                    // The "lift position reached" notification is paired with the same position
                    // id that was sent with the move.
                    if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, checkWhichPositionTopParams))
                    {
                        if (receiverThread.isFatalError())
                        {
                            result.homeSensor = false;
                            result.rotationPositionSensor = false;
                            result.positioning = false;
                            result.slowSpeed = false;
                            result.success = false;
                            result.error.setFatalError(receiverThread.getFatalError());
                            resetMechanics();
                            return result;
                        }
                        result.success = false;
                        result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                            EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached);
                        result.rotationPositionSensor = false;
                    }
                }

                // Getting sensor values before the start of the rotation check
                if ((device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.RotationPositionTowerA) != 0 || device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorZ1) != 1) && towerId == EInMotionTower.eInMotionTower_TowerA
                    || (device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.RotationPositionTowerB) != 0 || device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorZ2) != 1) && towerId == EInMotionTower.eInMotionTower_TowerB)
                {
                    // && binds tighter than ||, so the condition reads as (tower A sensors wrong
                    // and tower is A) or (tower B sensors wrong and tower is B). Before rotation,
                    // the tested tower must read 0 on its rotation position sensor and 1 on its
                    // lift home sensor. Sensors of the other tower may also be read, but the tower
                    // comparison keeps them from deciding the result.
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Rotation Position Sensor", "");
                    result.rotationPositionSensor = false;
                }

                // rotPosKF is the third argument of the fast move and the base of the slow move:
                // 508 for KF and 1508 for MT. The slow move adds 50, which gives 558 or 1558.
                UInt32 rotPosKF = (kfType == true) ? 508u : 1508u;

                // Move to top of the tower -> fast speed (900 mm/s)
                device.moveLiftToPosition((UInt32)towerId, 0, rotPosKF);
                // The acknowledgement wait again uses rackTestPos as its timeout.
                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, rackTestPos);

                // Only the tower and position id 0 are given for the check. The third slot holds
                // IGNORE_PARAM, not the rotPosKF value that was sent.
                UInt32[] moveLiftToPositionParams = { (UInt32)towerId, 0, IGNORE_PARAM };
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, moveLiftToPositionParams))
                {
                    // From this step on, the fatal paths leave rotationPositionSensor as the
                    // earlier check set it. Non-fatal failures of the fast and upwind moves clear
                    // only positioning.
                    if (receiverThread.isFatalError())
                    {
                        result.homeSensor = false;
                        result.positioning = false;
                        result.slowSpeed = false;
                        result.success = false;
                        result.error.setFatalError(receiverThread.getFatalError());
                        resetMechanics();
                        return result;
                    }
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition);
                    result.positioning = false;
                }

                // The fast move gets up to 15 s to report that it reached the position.
                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, 15000);
                UInt32[] checkWhichPosition1Params = { (UInt32)towerId, 0, IGNORE_PARAM };
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, checkWhichPosition1Params))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.homeSensor = false;
                        result.positioning = false;
                        result.slowSpeed = false;
                        result.success = false;
                        result.error.setFatalError(receiverThread.getFatalError());
                        resetMechanics();
                        return result;
                    }
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached);
                    result.positioning = false;
                }

                // Changing speed to slow (50 mm/s)
                device.setMaxLiftSpeed((UInt32)towerId, (UInt32)EModernTimes_LiftSpeed.eModernTimes_LiftSpeedVeryLow);
                // setMaxLiftSpeed has no acknowledgement wait. The 500 ms pause and clearBuffer
                // come before the slow move, so the following wait starts from an emptied buffer.
                System.Threading.Thread.Sleep(500);
                clearBuffer();

                // Move a bit downwards so that beaker/pipette is not pulled out at start
                device.moveLiftToPosition((UInt32)towerId, 0, rotPosKF + 50);
                // The slow move is acknowledged like the other moves. Its failures clear
                // slowSpeed, not positioning.
                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, rackTestPos);

                UInt32[] moveLiftToPositionParams1 = { (UInt32)towerId, 0, IGNORE_PARAM };
                // The expected parameters match the fast move: tower, position id 0 and
                // IGNORE_PARAM, even though the target value differs by 50.
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, moveLiftToPositionParams1))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.homeSensor = false;
                        result.positioning = false;
                        result.slowSpeed = false;
                        result.success = false;
                        result.error.setFatalError(receiverThread.getFatalError());
                        // Before returning on a fatal error during the slow move, the speed is set
                        // back to standard. Otherwise the lift would stay in slow mode for later
                        // commands.
                        device.setMaxLiftSpeed((UInt32)towerId, (UInt32)EModernTimes_LiftSpeed.eModernTimes_LiftSpeedStandard);
                        System.Threading.Thread.Sleep(500);
                        clearBuffer();
                        resetMechanics();
                        return result;
                    }
                    // A non-fatal failure of the slow move leaves the lift speed at VeryLow for
                    // now. The standard speed is restored after the reached wait below, on every
                    // path that does not return.
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition);
                    result.slowSpeed = false;
                }

                // At 40 s, this is the longest wait in the file, matching the slow speed set
                // before the move.
                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, 40000);

                UInt32[] checkWhichPosition2Params = { (UInt32)towerId, 0, IGNORE_PARAM };
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, checkWhichPosition2Params))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.homeSensor = false;
                        result.positioning = false;
                        result.slowSpeed = false;
                        result.success = false;
                        result.error.setFatalError(receiverThread.getFatalError());
                        // This fatal path also puts the speed back to standard before resetting,
                        // just like the fatal path of the slow move acknowledgement.
                        device.setMaxLiftSpeed((UInt32)towerId, (UInt32)EModernTimes_LiftSpeed.eModernTimes_LiftSpeedStandard);
                        System.Threading.Thread.Sleep(500);
                        clearBuffer();
                        resetMechanics();
                        return result;
                    }
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached);
                    result.slowSpeed = false;
                }

                // The standard speed is restored whether or not the slow move timed out. Only the
                // fatal paths above return without passing here.
                device.setMaxLiftSpeed((UInt32)towerId, (UInt32)EModernTimes_LiftSpeed.eModernTimes_LiftSpeedStandard);
                System.Threading.Thread.Sleep(500);
                clearBuffer();

                // Moving to machine parts to check sensors, in MT rack lift only fits in one position
                // in KF rack is in upper position
                EModernTimes_LiftPositionId upwindPos = ( kfType == true ) ? EModernTimes_LiftPositionId.eModernTimes_LiftPos_KF : 
                    EModernTimes_LiftPositionId.eModernTimes_LiftPos_MachinePart;

                // The lift moves to the position id chosen above, with 0 as the third argument.
                device.moveLiftToPosition((UInt32)towerId, (UInt32)upwindPos, 0);
                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, rackTestPos);

                UInt32[] moveLiftToPositionUpwindParams = { (UInt32)towerId, (UInt32)upwindPos, IGNORE_PARAM };
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, moveLiftToPositionUpwindParams))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.homeSensor = false;
                        result.positioning = false;
                        result.slowSpeed = false;
                        result.success = false;
                        result.error.setFatalError(receiverThread.getFatalError());
                        resetMechanics();
                        return result;
                    }
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition);
                    result.positioning = false;
                }

                // The move to the machine-part or KF position gets up to 30 s.
                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, 30000);
                // In MT the lift goes not into KF position
                // but at 10 mm above MachinePart Position
                UInt32[] checkWhichPositionMPParams;
                // With bLars set, the MT path also expects upwindPos back. Only a non-LARS MT run
                // expects position id 10.
                if (bLars == true || kfType == true)
                {
                    UInt32[] checkWhichPosition3Params = { (UInt32)towerId, (UInt32)upwindPos, IGNORE_PARAM };
                    checkWhichPositionMPParams = checkWhichPosition3Params;
                }
                else
                {
                    UInt32[] checkWhichPosition3Params = { (UInt32)towerId, 10, IGNORE_PARAM };
                    checkWhichPositionMPParams = checkWhichPosition3Params;
                }
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, checkWhichPositionMPParams))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.homeSensor = false;
                        result.positioning = false;
                        result.slowSpeed = false;
                        result.success = false;
                        result.error.setFatalError(receiverThread.getFatalError());
                        resetMechanics();
                        return result;
                    }
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached);
                    result.positioning = false;
                }

                // Getting sensor values check MT: hall and home sensors, KF: hall sensor
                if ((device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.RotationPositionTowerA) != 1 || device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorZ1) != 1) && towerId == EInMotionTower.eInMotionTower_TowerA
                    || (device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.RotationPositionTowerB) != 1 || device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorZ2) != 1) && towerId == EInMotionTower.eInMotionTower_TowerB)
                {
                    // At the upwind position, both the rotation position sensor and the home
                    // sensor of the tested tower must read 1. A mismatch clears positioning rather
                    // than either sensor flag.
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Rotation Position Sensor or Home Sensor", "");
                    result.positioning = false;
                }

                // Reset the tower
                // For positioning value a new reset needed
                if (bLars)
                {
                    // A mechanics reset runs only in LARS mode. A non-LARS run ends after the
                    // upwind sensor check without a reset.
                    InMotionError resetMechError = resetMechanics();
                    // A reset error replaces result.error only when no earlier step set one. For
                    // example, if the fast move already timed out, a failing reset is ignored and
                    // the home-sensor check below still runs. When the reset error does replace
                    // it, slowSpeed and rotationPositionSensor keep their earlier values.
                    if (resetMechError.isSet() && !result.error.isSet())
                    {
                        result.success = false;
                        result.homeSensor = false;
                        result.positioning = false;
                        result.error = resetMechError;
                        return result;
                    }

                    // In MT the lift moves to top position and checks the hall sensor
                    // In KF the lift moved to home position and checks the hall sensor
                    if ( kfType == false )
                    {
                        if ((device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.RotationPositionTowerA) != 1 || device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorZ1) != 0) && towerId == EInMotionTower.eInMotionTower_TowerA
                            || (device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.RotationPositionTowerB) != 1 || device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorZ2) != 0) && towerId == EInMotionTower.eInMotionTower_TowerB)
                        {
                            // After the reset on MT, the tested tower must read 1 on rotation
                            // position and 0 on its lift home sensor, the opposite home reading
                            // from the upwind check.
                            result.success = false;
                            result.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Home Sensor", "");
                            result.homeSensor = false;
                        }
                    }
                    else
                    {
                        // In KF mode the rotation-position and lift home sensors of the tested
                        // tower are checked.
                        if ((device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.RotationPositionTowerA) != 0 || device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorZ1) != 1) && towerId == EInMotionTower.eInMotionTower_TowerA
                            || (device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.RotationPositionTowerB) != 0 || device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorZ2) != 1) && towerId == EInMotionTower.eInMotionTower_TowerB)
                        {
                            // On KF, the expected pattern is rotation position 0 and home 1, the
                            // same as in the check before rotation.
                            result.success = false;
                            result.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Home Sensor", "");
                            result.homeSensor = false;
                        }
                    }
                }
            }
            catch (DeviceAdapter.CDeviceAdapterException dae)
            {
                // The exception path clears every flag. The message is copied into the error
                // before finalize is called on the exception.
                result.success = false;
                result.homeSensor = false;
                result.positioning = false;
                result.slowSpeed = false;
                result.rotationPositionSensor = false;
                result.error.handleException(dae.Message);

                dae.finalize();
            }
            // Both the normal end and the exception path clear the buffer. The early returns
            // inside the try block skip it.
            clearBuffer();
            return result;
        }

        /// <summary>
        /// This overload passes rackAllowed as false, so a nonzero getRackPresent fails the test
        /// with RackPresent before the arm moves.
        /// </summary>
        public InMotionArmResults runArmTest(EInMotionTower towerId)
        {
            return runArmTest(towerId, false);
        }

        /// <summary>
        /// Swings the arm of the given tower to armTestPos, then to POS.armMax, then to armHomePos,
        /// checking the home sensor along the way. TowerA moves the towerA_arm motor and TowerB the
        /// towerB_arm motor.
        /// </summary>
        public InMotionArmResults runArmTest(EInMotionTower towerId, bool rackAllowed)
        {
            InMotionArmResults result = new InMotionArmResults();
            result.error = new InMotionError();
            // Without a connection, no device call is made and the flags are reported false.
            if (!connectionstate.connected)
            {
                result.homeSensor = false;
                result.positioning = false;
                result.success = false;
                result.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return result;
            }
            else
            {
                // The flags start true here and later steps only clear them.
                result.success = true;
                result.homeSensor = true;
                result.positioning = true;
            }

            // motorId starts at 0 and is assigned only in the TowerA or TowerB branch below.
            UInt32 motorId = 0;
            try
            {
                // Because of short-circuit evaluation, rackAllowed true skips the getRackPresent
                // call entirely.
                if (!rackAllowed && device.getRackPresent() != 0 ){
                    result.homeSensor = false;
                    result.positioning = false;
                    result.success = false;
                    result.error.setError( EInMotionErrorCode.eInMotionErrorCode_RackPresent, "Rack", "Rack must not be present." );
                    return result;
                }

                if (towerId == EInMotionTower.eInMotionTower_TowerA)
                {
                    // Both the motor driver and the port expander of arm A must report nonzero
                    // for the arm to count as present. Arm B is checked the same way.
                    if (device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.IsAvailable_L6470_Y1) == 0 || device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.IsAvailable_PCA9575_Y1) == 0)
                    {
                        result.success = false;
                        result.positioning = false;
                        result.homeSensor = false;
                        result.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Arm A", "");
                        return result;
                    }
                    // The arm A axis is chosen only after both availability reads are nonzero.
                    motorId = (UInt32)EModernTimes_Axis.eModernTimesAxis_towerA_arm;
                }

                if (towerId == EInMotionTower.eInMotionTower_TowerB)
                {
                    if (device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.IsAvailable_L6470_Y2) == 0 || device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.IsAvailable_PCA9575_Y2) == 0)
                    {
                        result.success = false;
                        result.positioning = false;
                        result.homeSensor = false;
                        result.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Arm B", "");
                        return result;
                    }
                    // The arm B axis is chosen under the same rule as arm A, using the Y2 parts.
                    motorId = (UInt32)EModernTimes_Axis.eModernTimesAxis_towerB_arm;
                }
                // motorId stays 0 only when towerId is neither TowerA nor TowerB, so 0 marks an
                // invalid tower.
                if (motorId == 0)
                {
                    result.success = false;
                    result.homeSensor = false;
                    result.positioning = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Motor ID", motorId.ToString());
                    return result;
                }

                // First leg: the arm goes to armTestPos, and the acknowledgement wait uses
                // rackTestPos as its timeout.
                device.gotoTestPosition(motorId, armTestPos);
                ModernTimesMessage receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition, rackTestPos);

                UInt32[] gotoAbsPosParams = { motorId, armTestPos };
                // The gotoAbsPosition acknowledgement and the position-reached notification
                // must both echo the motor and the target.
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition, gotoAbsPosParams))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.homeSensor = false;
                        result.positioning = false;
                        result.success = false;
                        result.error.setFatalError(receiverThread.getFatalError());
                        resetMechanics();
                        return result;
                    }
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition);
                    // A non-fatal failure clears positioning, and the method goes on to wait for
                    // the reached notification.
                    result.positioning = false;
                }

                // The arm gets up to 10 s to report that it reached armTestPos.
                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdAbsPositionReached, 10000);
                UInt32[] absPosReachedTestParams = { motorId, armTestPos };
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdAbsPositionReached, absPosReachedTestParams))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.homeSensor = false;
                        result.positioning = false;
                        result.success = false;
                        result.error.setFatalError(receiverThread.getFatalError());
                        resetMechanics();
                        return result;
                    }
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdAbsPositionReached);
                    result.positioning = false;
                }

                // At armTestPos, the tested arm's home sensor must read 1. Only the sensor of the
                // tested tower can decide, because each read is paired with its tower comparison.
                if ((device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorY1) != 1 && towerId == EInMotionTower.eInMotionTower_TowerA) || (device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorY2) != 1 && towerId == EInMotionTower.eInMotionTower_TowerB))
                {
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Home Sensor", "");
                    result.homeSensor = false;
                }

                // Second leg: the arm goes to POS.armMax. The value is cast to UInt32 only for the
                // parameter check, because the array is typed UInt32.
                device.gotoTestPosition(motorId, POS.armMax);
                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition, rackTestPos);

                UInt32[] gotoAbsPosParams2 = { motorId, (UInt32)POS.armMax };
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition, gotoAbsPosParams2))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.homeSensor = false;
                        result.positioning = false;
                        result.success = false;
                        result.error.setFatalError(receiverThread.getFatalError());
                        resetMechanics();
                        return result;
                    }
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition);
                    result.positioning = false;
                }

                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdAbsPositionReached, 10000);
                UInt32[] absPosReachedMaxParams = { motorId, (UInt32)POS.armMax };
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdAbsPositionReached, absPosReachedMaxParams) && receiverThread.isFatalError())
                {
                    result.homeSensor = false;
                    result.positioning = false;
                    result.success = false;
                    result.error.setFatalError(receiverThread.getFatalError());
                    resetMechanics();
                    return result;
                }

                // Sensor test value 89 is set to 1 for the homing leg only and set back to 0 after
                // the home-sensor check that follows it.
                device.setSensorValueTest(89, 1);
                // Third leg: the arm goes to armHomePos. The expected parameters hold IGNORE_PARAM
                // in the position slot instead of armHomePos.
                device.gotoTestPosition(motorId, armHomePos);
                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition, rackTestPos);

                UInt32[] gotoAbsPosParams3 = { motorId, IGNORE_PARAM };
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition, gotoAbsPosParams3))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.homeSensor = false;
                        result.positioning = false;
                        result.success = false;
                        result.error.setFatalError(receiverThread.getFatalError());
                        resetMechanics();
                        return result;
                    }
                    result.success = false;
                    result.positioning = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdGotoAbsPosition);
                }

                // The homing move gets up to 15 s, longer than the 10 s allowed for the first two
                // legs.
                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdAbsPositionReached, 15000);
                UInt32[] absPosReachedHomeParams = { motorId, IGNORE_PARAM };
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdAbsPositionReached, absPosReachedHomeParams))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.homeSensor = false;
                        result.positioning = false;
                        result.success = false;
                        result.error.setFatalError(receiverThread.getFatalError());
                        resetMechanics();
                        return result;
                    }
                    result.success = false;
                    result.positioning = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdAbsPositionReached);
                }

                // After homing, the tested arm's home sensor must read 0, the opposite of the
                // reading expected at armTestPos.
                if ((device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorY1) != 0 && towerId == EInMotionTower.eInMotionTower_TowerA) || (device.getSensorValueTest((UInt32)EModernTimes_SensorStateTest.HomeSensorY2) != 0 && towerId == EInMotionTower.eInMotionTower_TowerB))
                {
                    result.success = false;
                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Home Sensor", "");
                    result.homeSensor = false;
                }

                device.setSensorValueTest(89, 0);

                // The reset runs at the end of every arm test that gets this far. The SetParameter
                // motor command with 7 and 100, the 100 ms pause and clearBuffer all run before
                // the reset error is examined, so they are sent even when the reset failed.
                InMotionError resetMechError = resetMechanics();
                device.sendMotorTestCommand(motorId, (uint)EModernTimes_MotorTestCommands.SetParameter, 7, 100);
                System.Threading.Thread.Sleep(100);
                clearBuffer();
                // The reset error replaces result.error only when no earlier step set one. An
                // earlier timeout or sensor error therefore wins over a failed reset.
                if (resetMechError.isSet() && !result.error.isSet())
                {
                    result.success = false;
                    result.homeSensor = false;
                    result.positioning = false;
                    result.error = resetMechError;
                    return result;
                }
            }
            catch (DeviceAdapter.CDeviceAdapterException dae)
            {
                // The exception path clears both flags and keeps the adapter message as the error.
                result.success = false;
                result.homeSensor = false;
                result.positioning = false;
                result.error.handleException(dae.Message);

                dae.finalize();
            }
            // Both the normal end and the exception path clear the buffer. The early returns
            // inside the try block skip it.
            clearBuffer();
            return result;
        }

        /// <summary>
        /// Sends no command. It only waits up to 5 s for a smart-sensor trigger notification, so
        /// the trigger must happen inside that window. It returns an empty error when a matching
        /// notification arrives.
        /// </summary>
        public InMotionError checkSmartSensor(EInMotionTower towerId)
        {
            InMotionError result = new InMotionError();
            if (!connectionstate.connected)
            {
                result.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return result;
            }

            // The tower id is checked before waiting, so an invalid tower returns at once without
            // consuming a message.
            if (towerId != EInMotionTower.eInMotionTower_TowerA && towerId != EInMotionTower.eInMotionTower_TowerB)
            {
                result.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Tower ID", towerId.ToString());
                return result;
            }

            ModernTimesMessage receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdNotifSmartSensTriggered, 5000);
            // The only expected parameter is the tower id as an unsigned value.
            UInt32[] checkTriggeredParams = { (UInt32)towerId };
            // The tower id in the trigger notification must match.
            if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdNotifSmartSensTriggered, checkTriggeredParams))
            {
                // A fatal receiver error returns without clearBuffer.
                if (receiverThread.isFatalError())
                {
                    result.setFatalError(receiverThread.getFatalError());
                    return result;
                }
                // A non-fatal mismatch puts the received message's cmd and length, as text, into
                // the error details, not the expected message id.
                result.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, receivedMsg.cmd.ToString(), receivedMsg.length.ToString());
            }
            clearBuffer();
            return result;
        }

        public InMotionError checkBeakerDetection(EInMotionTower towerId)
        {
            // This overload always passes reset as true, so the check is wrapped by a mechanics
            // reset before and after.
            return checkBeakerDetectionReset(towerId, true);
        }

        public InMotionError checkBeakerDetectionReset(EInMotionTower towerId, bool reset)
        {
            InMotionError result = new InMotionError();
            if (!connectionstate.connected)
            {
                result.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return result;
            }
            try
            {
                // result is replaced by the reset's own error object. On success that object is
                // empty, and the later steps write into it.
                if (reset)
                {
                    result = resetMechanics();

                    if (result.isSet())
                    {
                        return result;
                    }
                }

                // The tower id is validated only after the optional reset, so an invalid tower
                // still costs one reset.
                if (towerId != EInMotionTower.eInMotionTower_TowerA && towerId != EInMotionTower.eInMotionTower_TowerB)
                {
                    result.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Tower ID", towerId.ToString());
                    return result;
                }

                // A tower reported unavailable ends the check with NotPresent, before the lift
                // moves.
                DeviceAdapter.ModernTimesTowerTypeInfo tti = device.getTowerType((UInt32)towerId);
                if (!tti.m_bTowerAvailable)
                {
                    result.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Tower", "");
                    return result;
                }

                // In KF we move to home position before
                bool kfType = this.isKFTypeDetected();
                // Only with reset set does a KF setup first move the rack to position 1. When that
                // fails, the mechanics are reset and the move error is returned, while the reset's
                // own result is ignored.
                if (reset)
                {
                    if (kfType == true)
                    {  
                        result = moveRackToPosition(1);
                        if (result.isSet())
                        {
                            resetMechanics();
                            return result;
                        }
                    } 
                }

                // Moving to beaker detection position, in KF rack is in upper position
                EModernTimes_LiftPositionId upwindPos = (kfType == true) ? EModernTimes_LiftPositionId.eModernTimes_LiftPos_KF :
                    EModernTimes_LiftPositionId.eModernTimes_LiftPos_Beaker;


                // The lift goes to the KF position on KF and to the beaker position otherwise,
                // with 0 as the third argument.
                device.moveLiftToPosition((UInt32)towerId, (UInt32)upwindPos, 0);
                ModernTimesMessage receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, rackTestPos);

                UInt32[] moveLiftToPositionParams = { (UInt32)towerId, (UInt32)upwindPos, IGNORE_PARAM };
                // A non-fatal mismatch records a timeout, but the run still goes on to read the
                // beaker sensor.
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, moveLiftToPositionParams))
                {
                    if (receiverThread.isFatalError())
                    {
                        // A fatal receiver error returns at once and skips the final reset and
                        // clearBuffer.
                        result.setFatalError(receiverThread.getFatalError());
                        return result;
                    }
                    result.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition);
                }

                // The lift gets up to 30 s to report that it reached the detection position.
                receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, 30000);

                UInt32[] checkWhichPositionParams = { (UInt32)towerId, (UInt32)upwindPos, IGNORE_PARAM};
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, checkWhichPositionParams))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.setFatalError(receiverThread.getFatalError());
                        return result;
                    }
                    result.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached);
                }

                // The beaker sensor is read between two 500 ms pauses after the lift reports its
                // position.
                System.Threading.Thread.Sleep(500);
                // A missing beaker is recorded as NotPresent, and the final reset still runs.
                if (!device.getBeakerPresent((UInt32)towerId))
                {
                    result.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Beaker", "");
                }
                System.Threading.Thread.Sleep(500);

                // The closing reset follows the same rule as the tests: its error is kept only
                // when nothing was set before.
                if (reset)
                {
                    InMotionError rResult = resetMechanics();
                    if (rResult.isSet() && !result.isSet())
                    {
                        result = rResult;
                    }
                }
            }
            catch (DeviceAdapter.CDeviceAdapterException dae)
            {
                // On an adapter exception, only the error is set. No reset runs, and the method
                // falls through to clearBuffer.
                result.handleException(dae.Message);
                dae.finalize();
            }
            clearBuffer();
            return result;
        }

        /// <summary>
        /// Sends a device reset, then waits up to 5 s for InitDevice and up to 25 s for Ready. It
        /// returns an empty error when the device type is Untypified, without touching the
        /// device.
        /// </summary>
        public InMotionError resetMechanics()
        {
            // The returned object stays empty on success, so callers use isSet to tell failure
            // apart.
            InMotionError result = new InMotionError();

            if (!connectionstate.connected)
            {
                result.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return result;
            }

            // An Untypified device returns the still-empty error, which callers read as a
            // successful reset.
            if (this.getInstrumentInfo().deviceType == EModernTimes_DeviceType.Untypified)
            {
                return result;
            }

            // The 500 ms pause and clearBuffer come before resetDevice, so the InitDevice wait
            // starts from an emptied buffer.
            System.Threading.Thread.Sleep(500);
            clearBuffer();
            try
            {
                device.resetDevice();
                ModernTimesMessage receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdInitDevice, 5000);

                UInt32[] ignoreParams = { };
                // No parameters are given for the check, only the message id. A failure returns at
                // once without clearBuffer. The Ready wait starts only after InitDevice has been
                // accepted.
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdInitDevice, ignoreParams))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.setFatalError(receiverThread.getFatalError());
                        return result;
                    }
                    result.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdInitDevice);
                    return result;
                }
                
				// Ready has its own 25 s window. If InitDevice arrives after 3 s, the whole reset
				// can take up to 3 + 25 = 28 s, plus the initial 500 ms pause.
				receivedMsg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdReady, 25000);
				// A fresh empty array is passed, the same as for the InitDevice check.
				ignoreParams = new UInt32[] { };
                if (!checkReceivedMsg(receivedMsg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdReady, ignoreParams))
                {
                    if (receiverThread.isFatalError())
                    {
                        result.setFatalError(receiverThread.getFatalError());
                        return result;
                    }
                    result.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout,
                        EModernTimes_MsgIdCode.eModernTimes_MsgIdReady);
                    return result;
                }
            }
            catch (DeviceAdapter.CDeviceAdapterException dae)
            {
                // An adapter exception during reset leaves its message as the error, and the
                // method still falls through to clearBuffer.
                result.handleException(dae.Message);
                dae.finalize();
            }
            clearBuffer();
            return result;
        }

        public InMotionRackResults checkRackDetection()
        {
            InMotionRackResults result = new InMotionRackResults();
            result.error = new InMotionError();

            // Without a connection, a rackType marked RackWrong is still created, so callers can
            // read rackType.valid.
            if (!connectionstate.connected)
            {
                result.success = false;
                result.readwrite = false;
                result.rackType = new InMotionRackType();
                result.rackType.valid = EModernTimes_RackValid.eModernTimesRackValid_RackWrong;
                result.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return result;
            }
            else
            {
                result.success = true;
                result.readwrite = true;
            }

            try
            {
                // The raw presence value is cast to the presence enum so it can be switched on by
                // state.
                EModernTimes_RackPresentState rackPRes = (EModernTimes_RackPresentState)this.device.getRackPresent();
                // None reports NotPresent. Any state other than None and Ok reports Internal with
                // the state name. Only Ok reads the rack. C# matches by value, so the default
                // label written before Ok does not capture it.
                switch (rackPRes)
                {
                    case EModernTimes_RackPresentState.eModernTimesRackPresentState_None:
                        result.success = false;
                        result.readwrite = false;
                        result.rackType = new InMotionRackType();
                        result.rackType.valid = EModernTimes_RackValid.eModernTimesRackValid_RackWrong;
                        result.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Rack", "");
                        return result;
                    default:
                        result.success = false;
                        result.readwrite = false;
                        result.rackType = new InMotionRackType();
                        result.rackType.valid = EModernTimes_RackValid.eModernTimesRackValid_RackWrong;
                        result.error.setError(EInMotionErrorCode.eInMotionErrorCode_Internal, "Rack Data", rackPRes.ToString());
                        return result;
                    case EModernTimes_RackPresentState.eModernTimesRackPresentState_Ok:
                        DeviceAdapter.ModernTimesRackType rack_type = device.getRackType();
                        // Rack info is read with index 0 and combined with the rack type into the
                        // result.
                        DeviceAdapter.ModernTimesRackInfo rack_info = device.getRackInfo(0);
                        result.rackType = new InMotionRackType(rack_type, rack_info);
                        int newType;
                        InMotionRackType readBackRack;
                        switch (result.rackType.type)
                        {
                            case EModernTimes_RackType.eModernTimes_KF_Rack_Compact_5mL:
                            case EModernTimes_RackType.eModernTimes_KF_Rack_Compact_10mL:
                            case EModernTimes_RackType.eModernTimes_KF_Rack_Compact_20mL:
                            case EModernTimes_RackType.eModernTimes_KF_Rack_Compact_Future:
                                // KF compact racks return at once, without the write test and
                                // without the write-back below.
                                return result;
                            default:
                                // The write test chooses MT 10_15mL Titan unless the rack already
                                // reports that type, in which case it chooses MT 20_35mL Titan.
                                // The written value therefore always differs from the current one.
                                // For example, a rack reporting 10_15mL Titan is written as
                                // 20_35mL Titan.
                                newType = (int)EModernTimes_RackType.eModernTimes_MT_Rack_10_15mL_Titan;
                                if (newType == (int)result.rackType.type)
                                {
                                    newType = (int)EModernTimes_RackType.eModernTimes_MT_Rack_20_35mL_Titan;
                                }
                                device.setRackType(newType);
                                // The method waits 3000 ms and clears the buffer before reading
                                // the type back.
                                System.Threading.Thread.Sleep(3000);
                                clearBuffer();

                                readBackRack = new InMotionRackType(device.getRackType(), device.getRackInfo(0));
                                // If the type read back differs from the one written, the result
                                // reports DataMismatch and clears success and readwrite.
                                if (newType != (int)readBackRack.type)
                                {
                                    result.success = false;
                                    result.readwrite = false;
                                    result.error.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "Rack Type", "");
                                }
                                break;
                        }
                        break;
                }
            }
            catch (DeviceAdapter.CDeviceAdapterException dae)
            {
                result.success = false;
                result.readwrite = false;
                result.error.handleException(dae.Message);
                dae.finalize();
            }

            // reset old rack type to prevent rack type mismatch
            try
            {
                // The original type is written back after the MT write test or after an exception
                // in the first try. The early returns in the switch skip this. The wait uses
                // rackTestPos as a sleep time.
                device.setRackType((int)result.rackType.type);
                System.Threading.Thread.Sleep(rackTestPos);
                clearBuffer();
            }
            catch (DeviceAdapter.CDeviceAdapterException dae)
            {
                // A failure while writing back also clears success and readwrite, even if the
                // write test itself passed.
                result.success = false;
                result.error.handleException(dae.Message);
                result.readwrite = false;
                dae.finalize();
            }

            return result;
        }

        /// <summary>
        /// Writes a rack type only when getRackPresent is nonzero. No value is read back, so an
        /// empty result only means the write call did not throw.
        /// </summary>
        public InMotionError setRackType(EModernTimes_RackType rackType)
        {
            InMotionError result = new InMotionError();
            if (!connectionstate.connected)
            {
                result.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return result;
            }
            try
            {
                if (device.getRackPresent() == 0)
                {
                    result.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Rack", "");
                    return result;
                }
                // After the write, the method sleeps rackTestPos and clears the buffer.
                device.setRackType((int)rackType);
                System.Threading.Thread.Sleep(rackTestPos);
                clearBuffer();
            }
            catch (DeviceAdapter.CDeviceAdapterException dae)
            {
                result.handleException(dae.Message);
                dae.finalize();
            }
            return result;
        }

        /// <summary>
        /// Returns RackType_None for no connection, no rack, or an adapter exception, so a caller
        /// cannot tell these cases apart from the return value.
        /// </summary>
        public EModernTimes_RackType getRackType()
        {
            if (!connectionstate.connected)
            {
                return EModernTimes_RackType.eModernTimes_RackType_None;
            }
            try
            {
                if (device.getRackPresent() == 0)
                {
                    return EModernTimes_RackType.eModernTimes_RackType_None;
                }
                // The raw m_type value is cast straight to the rack type enum.
                return (EModernTimes_RackType)(device.getRackType().m_type);
            }
            catch (DeviceAdapter.CDeviceAdapterException dae)
            {
                dae.finalize();
                return EModernTimes_RackType.eModernTimes_RackType_None;
            }
        }

        /// <summary>
        /// Passes true and false as the two flags and a local pos by reference. Whatever the full
        /// overload writes into pos is thrown away.
        /// </summary>
        public InMotionError gotoTestPosition(UInt32 motorId, int testPos)
        {
            int pos = 0;
            return gotoTestPosition( motorId, testPos, true, false, ref pos );
        }
    }
}
