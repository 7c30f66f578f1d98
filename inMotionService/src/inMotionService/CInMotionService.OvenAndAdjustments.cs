/*
 * Runs oven, oven-fan and motor-adjustment routines on a connected instrument by calling `device`
 * and waiting for replies on `receiverThread`. Most public methods first check
 * `connectionstate.connected`, then wrap the device calls in a try block that turns a
 * `CDeviceAdapterException` into an `InMotionError` (or a fallback value) instead of letting it
 * escape. The adjustments are start/step/save sequences that talk through shared fields: XY start
 * stores `rackHomingPos` and `armHomingPos` for the XY save; Z start fills `zAdjustmentBeakers`
 * and clears the done flags, each Z move records one deviation per tower, and the Z save only
 * accepts the averages once all four are done; rotation start stores the home position and the old
 * adjustment that the step and save methods build on. `runRackDriveTestReset` drives the rack
 * through a fixed series of moves and sensor checks and collects the outcome in per-check flags.
 */
using System;
using System.Threading;

using DeviceAdapter;

namespace inMotionService
{
    public partial class CInMotionService
    {
        /// <summary>
        /// Reads the oven temperature through the oven test command. The same -999.9 is returned
        /// whether there is no connection or the device call throws, so a caller cannot tell these
        /// two cases apart by the value.
        /// </summary>
        public float getCurrentTemperatureDirect()
        {
            if (!connectionstate.connected)
            {
                return -999.9f;
            }

            try
            {
                // The device returns the temperature as an integer in thousandths, so the float
                // division below turns, for example, 23500 into 23.5.
                int temp = device.getOvenTestCommand((uint)DeviceAdapter.EModernTimes_OvenTest.eModernTimesOvenTest_getTemperature);
                return temp / 1000.0f;
            }
            catch (CDeviceAdapterException ex)
            {
                // Every catch in this file calls finalize on the exception once it has taken what
                // it needs from it.
                ex.finalize();
                return -999.9f;
            }

        }

        /// <summary>
        /// Stops the oven without waiting for any reply. Only the no-connection case and a thrown
        /// device exception set the returned error.
        /// </summary>
        public InMotionError stopOven()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            try
            {
                // The receiver's oven-reached flag is reset before the stop is sent;
                // `isOvenTemperatureReached` reads that same receiver state.
                receiverThread.resetOvenTemperatureReachedFlag();
                device.stopOven();
            }
            catch (CDeviceAdapterException ex)
            {
                // The exception message is copied into the error object, which is returned rather
                // than rethrown.
                merr.handleException(ex.Message);
                ex.finalize();
            }

            return merr;
        }
        
        /// <summary>
        /// No connection check is made here; the answer comes straight from the receiver thread's
        /// stored state.
        /// </summary>
        public bool isOvenTemperatureReached()
        {
            return receiverThread.isOvenTemperatureReached();
        }

        /// <summary>
        /// Pure arithmetic that needs no device: the absolute difference is compared inclusively
        /// against `TOL.maxTemperatureDeviation`. With expected 80.0 and real 78.5 the difference
        /// is 1.5, which passes whenever the tolerance is 1.5 or more.
        /// </summary>
        public bool isTemperatureWithinLimits(float expectedTemp, float realTemp)
        {
            return (Math.Abs(expectedTemp - realTemp) <= TOL.maxTemperatureDeviation);
        }

        public InMotionError startOvenFan()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            try
            {
                // Speed 100 starts the oven fan and 0 stops it, and the function waits for the
                // SetChannelSpeed reply.
                device.setChannelSpeed((uint)EModernTimes_Channel.eModernTimes_ChannelKF_OvenFanTest, 100, 0);
                // The reply returned by `waitForMessage` is not inspected, so inside the try block
                // only an exception marks this call as failed.
                receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelSpeed, rackTestPos);
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }
            return merr;
        }

        /// <summary>
        /// Mirrors `startOvenFan` with speed 0, including the wait for the SetChannelSpeed reply.
        /// </summary>
        public InMotionError stopOvenFan()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            try
            {
                device.setChannelSpeed((uint)EModernTimes_Channel.eModernTimes_ChannelKF_OvenFanTest, 0, 0);
                receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelSpeed, rackTestPos);
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }

            return merr;
        }

        /// <summary>
        /// Falls back to the uninitialized state both when there is no connection and when the
        /// device call throws.
        /// </summary>
        public EModernTimes_OvenState getOvenState()
        {
            EModernTimes_OvenState ret;
            ret = EModernTimes_OvenState.eModernTimesOvenState_StateUnitialized;
            if (!connectionstate.connected)
            {
                return ret;
            }

            try
            {
                // The integer from the device is cast straight to the enum, with no range check on
                // the C# side.
                ret = (EModernTimes_OvenState)device.getOvenState();
            }
            catch (CDeviceAdapterException ex)
            {
                ret = EModernTimes_OvenState.eModernTimesOvenState_StateUnitialized;
                ex.finalize();
            }
            return ret;
        }

        /// <summary>
        /// Sends the oven "off" test command with value 0 and waits for the matching
        /// OvenTestCommand reply before reporting success.
        /// </summary>
        public InMotionError forceOvenEmergencyStop()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            try
            {
                device.setOvenTestCommand((uint)DeviceAdapter.EModernTimes_OvenTest.eModernTimesOvenTest_off, 0);
                DeviceAdapter.ModernTimesMessage modernTimesMessage = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdOvenTestCommand, rackTestPos);

                // The expected reply payload: the command that was sent, followed by 0.
                uint[] cmpMsg = {
                        (uint)DeviceAdapter.EModernTimes_OvenTest.eModernTimesOvenTest_off,
                        0
                    };

                // An OvenTestCommand reply with the echoed command and a 0 is taken as
                // confirmation. A mismatch is reported as a fatal error if the receiver has one,
                // otherwise as a timeout.
                if (!this.checkReceivedMsg(modernTimesMessage, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdOvenTestCommand, cmpMsg))
                {
                    if (receiverThread.isFatalError())
                    {
                        // Returns at once, so a fatal error takes the place of the timeout code
                        // rather than being combined with it.
                        merr.setFatalError(receiverThread.getFatalError());
                        return merr;
                    }

                    merr.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdOvenTestCommand);
                }
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }
            return merr;
        }

        /// <summary>
        /// Does the same send, wait and compare handshake as the emergency stop, but for any
        /// command and value, and reports only true or false. The receiver's fatal-error state is
        /// not consulted here.
        /// </summary>
        public bool sendOvenTestCommand(EModernTimes_OvenTest cmd, uint value)
        {
            if (!connectionstate.connected)
            {
                return false;
            }

            bool fRet = true;
            try
            {
                device.setOvenTestCommand((uint)cmd, value);
                DeviceAdapter.ModernTimesMessage modernTimesMessage = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdOvenTestCommand, rackTestPos);

                // The value that was sent is not part of the expected reply. Sending command X
                // with value 50 still expects the payload {X, 0}.
                uint[] cmpMsg = {
                        (uint)cmd,
                        0
                    };

                if (!this.checkReceivedMsg(modernTimesMessage, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdOvenTestCommand, cmpMsg))
                {
                    // A mismatched or missing reply and a thrown exception both end up as false;
                    // the caller gets no detail.
                    fRet = false;
                }
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
                fRet = false;
            }
            return fRet;
        }

        /// <summary>
        /// Refreshes the shared `rack` and `rackType` fields even when the rack turns out to be
        /// invalid. Callers rely on that, because they put `rackType` into their error text after a
        /// false result.
        /// </summary>
        bool checkRack()
        {
            rack = getRackTypeAndInfo();

            rackType = rack.type;

            if (rack.valid != DeviceAdapter.EModernTimes_RackValid.eModernTimesRackValid_Ok)
                return false;

            return true;
        }

        /// <summary>
        /// Starts the XY adjustment. It refreshes the hardware flags `aliquotationHead`,
        /// `maxNotPro` and `towerB_available`, resets the mechanics, validates the rack, and stores
        /// the expected homing positions that `saveXYAdjustmentFromLARS` later subtracts from the
        /// measured positions.
        /// </summary>
        public InMotionError startXYAdjustmentFromLARS()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            try
            {
                InMotionInstrumentInfo instrumentInfo = getInstrumentInfo();

                // The diagnostics result decides `towerB_available` through
                // `PCA9575_Z2_available`; that flag also changes the homing positions computed
                // below.
                InMotionDiagnosticsResults diagRes = runDiagnostics();
                Thread.Sleep(100);

                if (getTitrationHead() == EModernTimes_TitrationHead.eModernTimesTitrationHead_Aliquotation)
                {
                    aliquotationHead = true;
                }
                else
                {
                    aliquotationHead = false;
                }

                if (instrumentInfo.deviceType == EModernTimes_DeviceType.Max)
                {
                    maxNotPro = true;
                }
                else
                {
                    maxNotPro = false;
                }
                Thread.Sleep(100);

                if (diagRes.PCA9575_Z2_available)
                {
                    towerB_available = true;
                }
                else
                {
                    towerB_available = false;
                }
                Thread.Sleep(100);

                // The mechanics are reset before the rack is checked, and a reset error is
                // returned without storing any homing positions.
                merr = resetMechanics();
                if (merr.isSet())
                {
                    return merr;
                }

                if (checkRack() == false)
                {
                    // A fresh error object is returned here, so nothing already recorded in `merr`
                    // goes with it.
                    InMotionError err = new InMotionError();
                    err.setError(EInMotionErrorCode.eInMotionErrorCode_RackType, "Rack Type invalid", "Rack type detcted: " + this.rackType.ToString());
                    return err;
                }

                bool isKFType = isKFTypeDetected();

                // The rack homing position depends on the KF type, while the arm homing position
                // depends on `maxNotPro` instead. Both also depend on the rack type, tower B and
                // the head type.
                rackHomingPos = RackParameters.getStepsAtBeakerOne(rackType, towerB_available, aliquotationHead, isKFType);
                armHomingPos = RackParameters.getStepsAtRowOne(rackType, towerB_available, aliquotationHead, maxNotPro);

                // The towers are lowered only when no KF type is detected, and tower B only when
                // diagnostics reported it.
                if (!isKFType)
                {
                    checkAndMoveTowerDown(EInMotionTower.eInMotionTower_TowerA);
                    if (towerB_available)
                    {
                        checkAndMoveTowerDown(EInMotionTower.eInMotionTower_TowerB);
                    }
                }
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }

            return merr;
        }


        /// <summary>
        /// saves the XY adjustment after a call to startXYAdjustmentFromLARS
        /// </summary>
        /// <returns></returns>
        public InMotionError saveXYAdjustmentFromLARS()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            try
            {
                // calculate adjustment for rack motor first

                bool isKFType = isKFTypeDetected();

                // The KF rack uses a different perimeter step count, which sets the wrap threshold
                // below.
                int rackSteps = isKFType ? RackParameters.RACK_PERIMETER_STEPS_KF : RackParameters.RACK_PERIMETER_STEPS;
                // Uses `rackHomingPos` from the preceding `startXYAdjustmentFromLARS` call.
                // Example with a perimeter of, say, 2000 steps: home 100 and current 2080 give
                // 1980, which is above 1000, so the adjustment becomes -20.
                int adjustment = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_rack) - rackHomingPos;

                if (adjustment > rackSteps / 2)
                {   // since reference sensor can also be passed in negative direction
                    // we need this special handling
                    adjustment -= rackSteps;
                }

                // The limit is inclusive: 100 passes and 101 is refused. Refusing here returns
                // before anything is saved.
                if (Math.Abs(adjustment) > 100)
                {
                    InMotionError err = new InMotionError();
                    err.setError(EInMotionErrorCode.eInMotionErrorCode_AdjustmentValue, "Rack", Math.Abs(adjustment).ToString() + "(Limit: 100)");
                    return err;
                }

                // The rack adjustment is saved before the arms are checked, so an arm that later
                // fails its limit leaves the rack value already saved.
                merr = saveMotorAdjustment((uint)DeviceAdapter.EModernTimes_Motors.eModernTimesMotor_rack, adjustment);
                if (merr.isSet())
                {
                    return merr;
                }

                // for Armadjustment we need to distinguish between MAX and NonMax
                InMotionDiagnosticsResults diagRes = runDiagnostics();

                // Each arm is adjusted only when its own diagnostics flag is set. Both arms are
                // measured against the same `armHomingPos` and must stay within 600 steps either
                // way.
                if (diagRes.PCA9575_Y1_available)
                {
                    adjustment = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_towerA_arm) - armHomingPos;
                    if (Math.Abs(adjustment) > 600)
                    {
                        InMotionError err = new InMotionError();
                        err.setError(EInMotionErrorCode.eInMotionErrorCode_AdjustmentValue, "Arm A", Math.Abs(adjustment).ToString() + "(Limit: 600)");
                        return err;
                    }

                    merr = saveMotorAdjustment((uint)EModernTimes_Motors.eModernTimesMotor_towerA_arm, adjustment);
                    if (merr.isSet())
                    {
                        return merr;
                    }
                }

                // Tower B's arm is gated by `PCA9575_Y2_available` from this fresh diagnostics
                // run, not by the stored `towerB_available`.
                if (diagRes.PCA9575_Y2_available)
                {
                    adjustment = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_towerB_arm) - armHomingPos;
                    if (Math.Abs(adjustment) > 600)
                    {
                        InMotionError err = new InMotionError();
                        err.setError(EInMotionErrorCode.eInMotionErrorCode_AdjustmentValue, "Arm B", Math.Abs(adjustment).ToString() + "(Limit: 600)");
                        return err;
                    }

                    merr = saveMotorAdjustment((uint)EModernTimes_Motors.eModernTimesMotor_towerB_arm, adjustment);
                    if (merr.isSet())
                    {
                        return merr;
                    }
                }

                // A final mechanics reset, whose error becomes the method's result.
                merr = resetMechanics();
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }

            return merr;
        }

        /// <summary>
        /// Moves the rack to the beaker that `RackParameters.get180degreeBeaker` gives for the
        /// current rack type, after validating the rack and resetting the mechanics, so it can be
        /// checked by hand.
        /// </summary>
        public InMotionError checkOppositeBeakerPosition()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            try
            {
                if (checkRack() == false)
                {
                    merr.setError(EInMotionErrorCode.eInMotionErrorCode_RackType, "Rack Type invalid", "Rack type detcted: " + this.rackType.ToString());
                    return merr;
                }

                // The position is computed before the reset; it depends only on `rackType`, which
                // `checkRack` has just refreshed.
                int pos = RackParameters.get180degreeBeaker(rackType);

                merr = this.resetMechanics();
                if (merr.isSet())
                {
                    return merr;
                }

                merr = this.moveRackToPosition((uint)pos);
                if (merr.isSet())
                {
                    return merr;
                }

                bool isKFType = isKFTypeDetected();

                // `towerB_available` is not refreshed here; it keeps the value stored by the last
                // start routine that set it.
                if (!isKFType)
                {
                    checkAndMoveTowerDown(EInMotionTower.eInMotionTower_TowerA);
                    if (towerB_available)
                    {
                        checkAndMoveTowerDown(EInMotionTower.eInMotionTower_TowerB);
                    }
                }
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }
            return merr;
        }

        /// <summary>
        /// Works like `checkOppositeBeakerPosition`, but targets the last reachable beaker and
        /// moves there backwards.
        /// </summary>
        public InMotionError checkLastBeakerPosition()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            try
            {
                if (checkRack() == false)
                {
                    merr.setError(EInMotionErrorCode.eInMotionErrorCode_RackType, "Rack Type invalid", "Rack type detected: " + this.rackType.ToString());
                    return merr;
                }

                // Positions count from zero, so a rack with 16 reachable beakers gives position
                // 15.
                int pos = rack.nrOfReachableBeakers - 1;

                merr = this.resetMechanics();
                if (merr.isSet())
                {
                    return merr;
                }

                merr = this.moveRackToPosition((uint)pos, DeviceAdapter.EModernTimes_Direction.eModernTimes_Backward);
                if (merr.isSet())
                {
                    return merr;
                }

                bool isKFType = isKFTypeDetected();

                if (!isKFType)
                {
                    checkAndMoveTowerDown(EInMotionTower.eInMotionTower_TowerA);
                    if (towerB_available)
                    {
                        checkAndMoveTowerDown(EInMotionTower.eInMotionTower_TowerB);
                    }
                }
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }
            return merr;
        }

        /// <summary>
        /// Starts the Z adjustment. It writes the beaker height to the arms, resets the mechanics,
        /// validates the rack, and picks four beakers to measure, clearing their done flags so that
        /// only fresh measurements count.
        /// </summary>
        public InMotionError startZAdjustmentFromLARS(uint beakerHeight)
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            beakerHeight *= 10;    // protocol requires tenths of mm
            // The height is converted before the check. For example, 120 mm becomes 1200 tenths
            // and passes; anything above 500 mm is refused before any device call.
            if (beakerHeight < 0 || beakerHeight > 500 * 10)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Beaker Height", beakerHeight.ToString() + "(Limit: " + 500 + ")");
                return merr;
            }

            try
            {
                InMotionInstrumentInfo instrumentInfo = getInstrumentInfo();

                InMotionDiagnosticsResults diagRes = runDiagnostics();
                Thread.Sleep(100);

                if (getTitrationHead() == EModernTimes_TitrationHead.eModernTimesTitrationHead_Aliquotation)
                {
                    aliquotationHead = true;
                }
                else
                {
                    aliquotationHead = false;
                }

                if (instrumentInfo.deviceType == EModernTimes_DeviceType.Max)
                {
                    maxNotPro = true;
                }
                else
                {
                    maxNotPro = false;
                }

                Thread.Sleep(100);

                if (diagRes.PCA9575_Z2_available)
                {
                    towerB_available = true;
                }
                else
                {
                    towerB_available = false;
                }
                Thread.Sleep(100);

                // save new height in both arms s.t. zAdjustment can work with beakerheight of new components

                device.setBeakerHeight((uint)DeviceAdapter.EModernTimes_ArmId.eModernTimesArmId_A, beakerHeight);
                // Each height write waits for its SetBeakerHeight reply. Arm B is written only
                // when diagnostics reported tower B.
                receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetBeakerHeight, rackTestPos);

                if (towerB_available)
                {
                    device.setBeakerHeight((uint)DeviceAdapter.EModernTimes_ArmId.eModernTimesArmId_B, beakerHeight);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetBeakerHeight, rackTestPos);
                }


                merr = resetMechanics();
                if (merr.isSet())
                {
                    return merr;
                }

                if (checkRack() == false)
                {
                    InMotionError err = new InMotionError();
                    err.setError(EInMotionErrorCode.eInMotionErrorCode_RackType, "Rack Type invalid", "Rack type detected: " + this.rackType.ToString());
                    return err;
                }

                // The first beaker to measure is 1 with one tower and 2 when tower B is present.
                int position1 = 1;

                if (towerB_available)
                {
                    position1 = 2;
                }

                // The first entry of `numberOfBeakers` for this rack, tower and head combination
                // sets how far apart the four beakers are.
                int totalBeakers = RackParameters.getRackParameter(rackType, towerB_available, aliquotationHead).numberOfBeakers[0];

                // The spacing is a quarter of the beakers, at least 2. Sixteen beakers with tower
                // B give 2, 6, 10, 14. Six beakers with one tower give step 1, which is raised to
                // 2, so 1, 3, 5 and then 7, which is capped to 6.
                int step = totalBeakers / 4;
                if (step <= 1)
                {
                    step = 2;
                }

                // set the beakers to adjust and reset the adjustment done flags at moment of call
                for (int i = 0; i < 4; i++)
                {
                    // Any position past the last beaker is capped to the last beaker, so small
                    // racks can measure the same beaker more than once.
                    if (position1 + i * step > totalBeakers)
                    {
                        zAdjustmentBeakers[i] = totalBeakers;
                    }
                    else
                    {
                        zAdjustmentBeakers[i] = position1 + i * step;
                    }
                    zAdjustmentBeakersDone[i] = false;
                }
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }

            return merr;
        }

        /// <summary>
        /// `beaker` is an index into the four chosen slots, not a rack position. The method moves
        /// the rack to the chosen beaker, lowers the towers, records the Z deviation, and raises
        /// the towers again.
        /// </summary>
        public InMotionError zAdjustmentMoveToBeaker(uint beaker)
        {
            InMotionError merr = new InMotionError();

            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            // zAdjustmentBeakers is indexed as a four-slot array (0..3) elsewhere, so valid calls
            // use 0 to 3.
            if (beaker >= 4)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Beaker Number", beaker.ToString() + " (Limit: " + 4 + ")");
                return merr;
            }

            try
            {
                // wait for the instrument to handle all messages before taking costly actions
                System.Threading.Thread.Sleep(200);


                // Uses the slot filled by `startZAdjustmentFromLARS`, so that call must come
                // first.
                merr = moveRackToPosition((uint)zAdjustmentBeakers[beaker]);
                if (merr.isSet())
                {
                    return merr;
                }

                // wait for the instrument to handle all messages before taking costly actions
                System.Threading.Thread.Sleep(200);
                checkAndMoveTowerDown(EInMotionTower.eInMotionTower_TowerA);
                if (towerB_available)
                {
                    // wait for the instrument to handle all messages before taking costly actions
                    System.Threading.Thread.Sleep(200);
                    checkAndMoveTowerDown(EInMotionTower.eInMotionTower_TowerB);
                }

                // The towers are measured while they are still lowered. If this step returns an
                // error, the method returns before the towers are moved up.
                merr = CalculateZAdjustmentPosition(beaker);
                if (merr.isSet())
                {
                    return merr;
                }

                // wait for the instrument to handle all messages before taking costly actions
                System.Threading.Thread.Sleep(200);
                moveTowerUp(EInMotionTower.eInMotionTower_TowerA);
                if (towerB_available)
                {
                    // wait for the instrument to handle all messages before taking costly actions
                    System.Threading.Thread.Sleep(200);
                    moveTowerUp(EInMotionTower.eInMotionTower_TowerB);
                }
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }

            return merr;
        }

        /// <summary>
        /// Compares each tower's Z position with the expected Z steps for the rack type and the
        /// height in `rack`, and stores the difference for this slot. When all four slots are done,
        /// it averages them into `calValueZ1` and `calValueZ2`.
        /// </summary>
        protected InMotionError CalculateZAdjustmentPosition(uint beaker)
        {
            InMotionError merr = new InMotionError();

            // `rack.beakerHeight` comes from the most recent `checkRack` call.
            int pos = RackParameters.CalcStepsZatBeakerPosition(rackType, (int)rack.beakerHeight);
            int devPosA = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_towerA_z);
            calValuesTowerA[beaker] = devPosA - pos;
            // A single reading may deviate by up to 400 steps. If it exceeds that, the slot stays
            // not done and has to be measured again.
            if (Math.Abs(calValuesTowerA[beaker]) > 400)
            {
                InMotionError err = new InMotionError();
                err.setError(EInMotionErrorCode.eInMotionErrorCode_AdjustmentValue, "Tower A", Math.Abs(calValuesTowerA[beaker]).ToString() + "(Limit: 400)");
                return err;
            }
            if (towerB_available)
            {
                int devPosB = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_towerB_z);
                calValuesTowerB[beaker] = devPosB - pos;
                if (Math.Abs(calValuesTowerB[beaker]) > 400)
                {
                    InMotionError err = new InMotionError();
                    err.setError(EInMotionErrorCode.eInMotionErrorCode_AdjustmentValue, "Tower B", Math.Abs(calValuesTowerB[beaker]).ToString() + "(Limit: 400)");
                    return err;
                }
            }

            // The slot is marked done only after every available tower has passed its limit.
            zAdjustmentBeakersDone[beaker] = true;

            bool adjustmentDone = true;

            for (int i = 0; i < 4; i++)
            {
                // A single slot that is still false keeps the whole result false.
                adjustmentDone &= zAdjustmentBeakersDone[i];
            }

            if (adjustmentDone)
            {
                int sumA = 0;
                int sumB = 0;

                for (int i = 0; i < 4; i++)
                {
                    sumA = sumA + calValuesTowerA[i];
                    sumB = sumB + calValuesTowerB[i];
                }

                // Integer division truncates toward zero: deviations 10, 12, -3 and 6 sum to 25
                // and average to 6, while a sum of -7 averages to -1.
                this.calValueZ1 = sumA / 4;
                this.calValueZ2 = sumB / 4;
            }

            return merr;
        }

        /// <summary>
        /// Saves the averaged Z adjustments. It refuses if any of the four slots has not been
        /// measured since the last start.
        /// </summary>
        public InMotionError saveZAdjustmentFromLARS()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            bool adjustmentDone = true;

            for (int i = 0; i < 4; i++)
            {
                adjustmentDone &= zAdjustmentBeakersDone[i];
            }

            if (!adjustmentDone)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NotExecuted, "Adjustment not executed completely. Restart Adjustment.", "Missing Adjustment Values from one or more beakers");
                return merr;
            }

            // The average must stay within 300 steps, which is tighter than the 400 allowed per
            // reading. Four readings of 350 each pass one by one but are refused here.
            if (Math.Abs(this.calValueZ1) > 300)
            {
                InMotionError err = new InMotionError();
                err.setError(EInMotionErrorCode.eInMotionErrorCode_AdjustmentValue, "Tower A", Math.Abs(this.calValueZ1).ToString() + "(Limit: 300)");
                return err;
            }

            try
            {
                // Tower A is saved before tower B is checked, so a tower B failure leaves tower
                // A's new value in place.
                merr = saveMotorAdjustment((uint)DeviceAdapter.EModernTimes_Motors.eModernTimesMotor_towerA_z, this.calValueZ1);
                if (merr.isSet())
                {
                    return merr;
                }

                if (towerB_available)
                {
                    if (Math.Abs(this.calValueZ2) > 300)
                    {
                        InMotionError err = new InMotionError();
                        err.setError(EInMotionErrorCode.eInMotionErrorCode_AdjustmentValue, "Tower B", Math.Abs(this.calValueZ2).ToString() + "(Limit: 300)");
                        return err;
                    }

                    merr = saveMotorAdjustment((uint)DeviceAdapter.EModernTimes_Motors.eModernTimesMotor_towerB_z, this.calValueZ2);
                    if (merr.isSet())
                    {
                        return merr;
                    }
                }


                merr = resetMechanics();
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }
            return merr;
        }


        /// <summary>
        /// Makes no connection check, and reports a failed read as -999999 rather than as an error
        /// object.
        /// </summary>
        public Int32 getMotorAdjustmentValue(uint motorId)
        {
            Int32 adjustment = 0;
            try
            {
                adjustment = device.getMotorAdjustment(motorId);
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
                adjustment = -999999;
            }
            return adjustment;
        }

        /// <summary>
        /// returns beakerheight in mm
        /// </summary>
        /// <returns></returns>
        public uint getBeakerHeightInMM()
        {
            if (!connectionstate.connected)
            {
                return 0;
            }
            try
            {
                ModernTimesRackInfo rackInfo = device.getRackInfo((uint)DeviceAdapter.EModernTimes_RackMode.ModernTimesRackMode_Current);
                // The stored height is in tenths of a millimetre, and integer division drops the
                // rest: 1205 becomes 120.
                return (rackInfo.m_beakerHeight / 10);
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
                return 0;
            }
        }

        /// <summary>
        /// Starts the rotation adjustment, which is only possible with a detected KF board. It
        /// records the stored rotation adjustment and the rotation axis position after the reset,
        /// and both are reused by `rotationAdjustmentStep` and `saveRotationAdjustmentFromLARS`.
        /// </summary>
        public InMotionError startRotationAdjustmentFromLARS()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            try
            {
                bool isKFType = isKFTypeDetected();

                if (!isKFType)
                {
                    merr.setError(EInMotionErrorCode.eInMotionErrorCode_Internal, "Hardware Configuration", "No KF Board detected");
                    return merr;
                }


                merr = resetMechanics();
                if (merr.isSet())
                {
                    return merr;
                }

                // The old adjustment is read after the reset, and the home position further down,
                // after the rack check.
                rotationOldAdjustValue = getMotorAdjustment((uint)DeviceAdapter.EModernTimes_Motors.eModernTimesMotor_KF_rotation);

                if (checkRack() == false)
                {
                    InMotionError err = new InMotionError();
                    err.setError(EInMotionErrorCode.eInMotionErrorCode_RackType, "Rack Type invalid", "Rack type detected: " + this.rackType.ToString());
                    return err;
                }

                rotationHomePosition = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_KF_rotation);
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }

            return merr;
        }

        /// <summary>
        /// Moves the KF rotation axis by 3 steps; up subtracts and down adds. It then reports the
        /// adjustment value that a save would store at the new position.
        /// </summary>
        public FinalInspectionMotorAdjustmentResults rotationAdjustmentStep(bool up)
        {
            FinalInspectionMotorAdjustmentResults ret = default(FinalInspectionMotorAdjustmentResults);
            ret.error = new InMotionError();

            if (!connectionstate.connected)
            {
                ret.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                ret.pos = 0;
                return ret;
            }

            try
            {
                bool isKFType = isKFTypeDetected();

                if (!isKFType)
                {
                    ret.error.setError(EInMotionErrorCode.eInMotionErrorCode_Internal, "Hardware Configuration", "No KF Board detected");
                    ret.pos = 0;
                    return ret;
                }

                // determine absPosition and use it to calc new position
                int pos = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_KF_rotation);

                if (up)
                {
                    pos -= 3;
                }
                else
                {
                    pos += 3;
                }

                int tmp = 0;
                // Only a fatal receiver error ends the step early. A non-fatal move failure
                // records a timeout but still reports the position below.
                if (gotoTestPosition((uint)EModernTimes_Axis.eModernTimesAxis_KF_rotation, pos, true, true, ref tmp).isSet())
                {
                    if (receiverThread.isFatalError())
                    {
                        ret.error.setFatalError(receiverThread.getFatalError());
                        ret.pos = 0;
                        return ret;
                    }

                    ret.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdMotorTestCommand);
                }

                // Current position minus home plus the old adjustment. Home 500, old adjustment 10
                // and current 494 after two up steps give -6 + 10 = 4.
                ret.pos = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_KF_rotation) - rotationHomePosition + rotationOldAdjustValue;
            }
            catch (CDeviceAdapterException ex)
            {
                ret.error.handleException(ex.Message);
                ex.finalize();
                ret.pos = 0;
                return ret;
            }

            return ret;
        }

        public InMotionError saveRotationAdjustmentFromLARS()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            try
            {
                bool isKFType = isKFTypeDetected();

                if (!isKFType)
                {
                    merr.setError(EInMotionErrorCode.eInMotionErrorCode_Internal, "Hardware Configuration", "No KF Board detected");
                    return merr;
                }

                // Uses the same formula as `rotationAdjustmentStep`, so the saved value matches
                // the last position that was shown.
                int DEV_newAdjustValue = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_KF_rotation) - rotationHomePosition + rotationOldAdjustValue;

                // Values of exactly 200 pass; 201 is refused before anything is saved.
                if (Math.Abs(DEV_newAdjustValue) > 200)
                {
                    InMotionError err = new InMotionError();
                    err.setError(EInMotionErrorCode.eInMotionErrorCode_AdjustmentValue, "Rotation", Math.Abs(DEV_newAdjustValue).ToString() + "(Limit: 200)");
                    return err;
                }


                merr = saveMotorAdjustment((uint)DeviceAdapter.EModernTimes_Motors.eModernTimesMotor_KF_rotation, DEV_newAdjustValue);
                if (merr.isSet())
                {
                    return merr;
                }

                merr = resetMechanics();

            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }
            return merr;
        }

        /// <summary>
        /// Checks the rotation by driving the rack forward-direct to position 3, then
        /// backward-direct to three before the last reachable beaker, then resetting.
        /// </summary>
        public InMotionError checkRotationAdjustment()
        {
            InMotionError merr = new InMotionError();
            if (!connectionstate.connected)
            {
                merr.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return merr;
            }

            try
            {
                if (checkRack() == false || this.rack.nrOfReachableBeakers < 3)
                {
                    merr.setError(EInMotionErrorCode.eInMotionErrorCode_RackType, "Rack Type invalid", "Rack type detected: " + this.rackType.ToString());
                    return merr;
                }

                // nrOfReachableBeakers comes from checkRack just above. An invalid rack or fewer
                // than 3 beakers is refused before this uint cast.
                uint lastPos = (uint)(this.rack.nrOfReachableBeakers - 3);

                // No reset is made before these moves; the rack starts from wherever it is.
                merr = this.moveRackToPosition(3, DeviceAdapter.EModernTimes_Direction.eModernTimes_ForwardDirect);
                if (merr.isSet())
                {
                    return merr;
                }

                // With 16 reachable beakers this targets position 13.
                merr = this.moveRackToPosition(lastPos, DeviceAdapter.EModernTimes_Direction.eModernTimes_BackwardDirect);
                if (merr.isSet())
                {
                    return merr;
                }

                merr = resetMechanics();
            }
            catch (CDeviceAdapterException ex)
            {
                merr.handleException(ex.Message);
                ex.finalize();
            }
            return merr;
        }

        /// <summary>
        /// The public entry runs the test in LARS mode, which resets the mechanics around the
        /// moves.
        /// </summary>
        public InMotionRackDriveResults runRackDriveTest()
        {
            return this.runRackDriveTestReset(true);
        }

        /// <summary>
        /// All result flags start true, and each failed check clears its own flags. In LARS mode
        /// the mechanics are reset first; otherwise the towers are lifted. The test then moves the
        /// rack to the test position, then a full turn, then home, checking the position after each
        /// move and the home sensor twice.
        /// </summary>
        private InMotionRackDriveResults runRackDriveTestReset(bool bLars)
        {
            InMotionRackDriveResults res = default(InMotionRackDriveResults);
            res.error = new InMotionError();
            int tmp = 0;

            if (!connectionstate.connected)
            {
                res.homeSensor = false;
                res.positioningCW = false;
                res.positioningCCW = false;
                res.fullTurn = false;
                res.slowSpeed = false;
                res.success = false;
                res.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return res;
            }

            res.success = true;
            res.homeSensor = true;
            res.positioningCW = true;
            res.positioningCCW = true;
            res.fullTurn = true;
            res.slowSpeed = true;

            try
            {
                bool isKFType = isKFTypeDetected();

                if (!bLars)
                {
                    int pos = getAbsPosition((uint)DeviceAdapter.EModernTimes_Axis.eModernTimesAxis_towerA_z);
                    // A tower is lifted only if it is above `POS.moveTowerUpBeforeRackDrive`, and
                    // by exactly that amount. With hypothetical values pos 3000 and amount 1000,
                    // the target is 2000.
                    if (pos > POS.moveTowerUpBeforeRackDrive)
                    {
                        res.error = gotoTestPosition((uint)DeviceAdapter.EModernTimes_Axis.eModernTimesAxis_towerA_z, pos - POS.moveTowerUpBeforeRackDrive, false, true,  ref tmp);
                    }

                    // Tower B is looked up on the device directly here, not through
                    // `towerB_available`, and is only moved if tower A gave no error.
                    if (!res.error.isSet() && device.getTowerType((uint)DeviceAdapter.EModernTimes_TowerId.eModernTimesTowerIdB).m_bTowerAvailable)
                    {
                        pos = getAbsPosition((uint)DeviceAdapter.EModernTimes_Axis.eModernTimesAxis_towerB_z);
                        if (pos > POS.moveTowerUpBeforeRackDrive)
                        {
                            res.error = gotoTestPosition((uint)DeviceAdapter.EModernTimes_Axis.eModernTimesAxis_towerB_z, pos - POS.moveTowerUpBeforeRackDrive, false, true, ref tmp);
                        }
                    }

                    if (res.error.isSet())
                    {
                        res.success = false;
                        return res;
                    }
                }
                else
                {
                    resetMechanics();
                }

                res.pos1 = this.getAbsPosition((uint)DeviceAdapter.EModernTimes_Axis.eModernTimesAxis_rack);

                // -999999 is treated as a failed position read. All flags are cleared and the
                // mechanics reset before returning.
                if (res.pos1 == -999999)
                {
                    res.success = false;
                    res.homeSensor = false;
                    res.positioningCW = false;
                    res.positioningCCW = false;
                    res.fullTurn = false;
                    res.slowSpeed = false;
                    res.error.setError(EInMotionErrorCode.eInMotionErrorCode_Internal, EModernTimes_MsgIdCode.eModernTimes_MsgIdGetAbsPosition);
                    resetMechanics();
                    return res;
                }

                // Sets the rack speed-and-enable parameter to 35 for the first move. The pause and
                // buffer clear come before that move starts.
                device.sendMotorTestCommand((uint)DeviceAdapter.EModernTimes_Axis.eModernTimesAxis_rack, (uint)EModernTimes_MotorTestCommands.SetParameter, (uint)DeviceAdapter.EModernTimes_MotorTest.eModernTimesMotorTest_setSpeedAndEnable, 35);

                System.Threading.Thread.Sleep(100);
                clearBuffer();

                // `res.error` is reassigned by each `gotoTestPosition` call, so an error recorded
                // by an earlier position or sensor check does not survive into later steps; the
                // cleared flags and `success` keep that result.
                res.error = gotoTestPosition((uint)DeviceAdapter.EModernTimes_Axis.eModernTimesAxis_rack, rackTestPos, bLars, false, ref tmp);
                res.pos2 = tmp;
                if (res.error.isSet())
                {
                    res.success = false;
                    res.homeSensor = false;
                    res.positioningCW = false;
                    res.positioningCCW = false;
                    res.fullTurn = false;
                    res.slowSpeed = false;
                    resetMechanics();
                    return res;
                }

                // A wrong stop position after the first move clears `positioningCW` and
                // `slowSpeed` but lets the test go on.
                if (res.pos2 != rackTestPos)
                {
                    res.success = false;
                    res.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Rack Position", res.pos2.ToString());
                    res.positioningCW = false;
                    res.slowSpeed = false;
                }

                // At the test position the home sensor must read 1; after the return home it must
                // read 0.
                if (device.getSensorValueTest((uint)DeviceAdapter.EModernTimes_SensorTest.eModernTimesSensorTest_rackHomeIn) != (uint)DeviceAdapter.EModernTimes_BitValue.eModernTimesBitValue_1)
                {
                    res.homeSensor = false;
                    res.success = false;
                    res.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Home Sensor X", "");
                }

                // The parameter is raised to 71 for the full-turn and home moves.
                device.sendMotorTestCommand((uint)DeviceAdapter.EModernTimes_Axis.eModernTimesAxis_rack, (uint)EModernTimes_MotorTestCommands.SetParameter, (uint)DeviceAdapter.EModernTimes_MotorTest.eModernTimesMotorTest_setSpeedAndEnable, 71);

                System.Threading.Thread.Sleep(100);
                clearBuffer();

                // The full-turn target differs for KF racks, as does the home target below.
                int rackSteps = isKFType ? rackFullturnPosKF : rackFullturnPos;

                res.error = gotoTestPosition((uint)DeviceAdapter.EModernTimes_Axis.eModernTimesAxis_rack, rackSteps, bLars, false, ref tmp);
                res.pos3 = tmp;
                if (res.error.isSet())
                {
                    res.success = false;
                    res.homeSensor = false;
                    res.positioningCW = false;
                    res.positioningCCW = false;
                    res.fullTurn = false;
                    res.slowSpeed = false;
                    resetMechanics();
                    return res;
                }

                if (res.pos3 != rackSteps)
                {
                    res.success = false;
                    res.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Rack Position", res.pos3.ToString());
                    res.fullTurn = false;
                }

                int expectedHomePosition = isKFType ? POS.rackZero250 : POS.rackZero;

                res.error = gotoTestPosition((uint)DeviceAdapter.EModernTimes_Axis.eModernTimesAxis_rack, expectedHomePosition, bLars, false, ref tmp);
                res.pos4 = tmp;
                if (res.error.isSet())
                {
                    res.success = false;
                    res.homeSensor = false;
                    res.positioningCW = false;
                    res.positioningCCW = false;
                    res.fullTurn = false;
                    res.slowSpeed = false;
                    resetMechanics();
                    return res;
                }

                // A wrong home position clears only `positioningCCW`.
                if (res.pos4 != expectedHomePosition)
                {
                    res.success = false;
                    res.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Rack Position", res.pos4.ToString());
                    res.positioningCCW = false;
                }

                if (device.getSensorValueTest((uint)DeviceAdapter.EModernTimes_SensorTest.eModernTimesSensorTest_rackHomeIn) != (uint)DeviceAdapter.EModernTimes_BitValue.eModernTimesBitValue_0)
                {
                    res.homeSensor = false;
                    res.success = false;
                    res.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Home Sensor X", "");
                }


                if (bLars)
                {
                    // The reset result replaces `res.error` only when no earlier error exists, so
                    // an earlier error is kept.
                    InMotionError mErr = resetMechanics();
                    if (mErr.isSet() && !res.error.isSet())
                    {
                        // found new error, set members acc.
                        res.success = false;
                        res.homeSensor = false;
                        res.positioningCW = false;
                        res.positioningCCW = false;
                        res.fullTurn = false;
                        res.error = mErr;
                        return res;
                    }
                }
            }
            catch (CDeviceAdapterException ex)
            {
                // A device exception clears the main flags and records the message; execution then
                // falls through to the final parameter write.
                res.success = false;
                res.fullTurn = false;
                res.homeSensor = false;
                res.positioningCCW = false;
                res.positioningCW = false;
                res.error.handleException(ex.Message);
                ex.finalize();
            }

            // Reached only when the first try block finished without returning early, including
            // after a caught exception. It sets the parameter to 27, and any exception from this
            // write is swallowed.
            try
            {
                device.sendMotorTestCommand((uint)DeviceAdapter.EModernTimes_Axis.eModernTimesAxis_rack, (uint)EModernTimes_MotorTestCommands.SetParameter, (uint)DeviceAdapter.EModernTimes_MotorTest.eModernTimesMotorTest_setSpeedAndEnable, 27);
                clearBuffer();
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
            }

            return res;
        }

        /// <summary>
        /// Runs the tower test with reset mode on for the given tower.
        /// </summary>
        public InMotionTowerResults runTowerTest(EInMotionTower towerId)
        {
            return this.runTowerTestReset(towerId, true);
        }
    }
}
