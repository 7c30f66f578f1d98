/*
 * Runs service, calibration and final-inspection routines on an instrument through a device
 * adapter. Each operation sends a command through device, waits on receiverThread for the matching
 * reply, and compares that reply's parameters with checkReceivedMsg; motion commands also wait for
 * a second, completion message. Many public methods first check connectionstate.connected. Where a
 * method catches CDeviceAdapterException, it turns it into an InMotionError or a false return. Gas
 * flow calibration shares state in the instance fields: startGasFlowAdjustment and
 * performGasFlowAdjustment record one internal/user pair per point, and saveGasFlowAdjustment
 * turns both pairs into an offset and a gain. The final-inspection methods run fixed motion
 * sequences and clear result flags at the stage that fails.
 */
using System;
using DeviceAdapter;

namespace inMotionService
{
    public partial class CInMotionService
    {
        /// <summary>
        /// Set points for the two gas flow calibration points, in the same units as the rate passed
        /// to setGasFlowRate. flowAdjustMaxError is the largest allowed distance of a reading from
        /// its set point. It is checked when a point is taken and again when saving.
        /// </summary>
        const float flowAdjustPointA = 50.00f;
        const float flowAdjustPointB = 200.00f;
        const float flowAdjustMaxError = 20.00f;

        /// <summary>
        /// Marks slots in an expected-parameter array whose received value is not compared. Here it
        /// is used for the trailing field of lift messages and for the position field of the
        /// absolute-position reply.
        /// </summary>
        const uint IGNORE_PARAM = 999999;
        const int NUMBER_OF_CAL_VALUES = 4;

        const int rackTestPos      = 1000;
        const int rackFullturnPos  = 12040;
        const int rackFullturnPosKF = 4720;
        const int armHomePos       = -100;
        const int armTestPos       = 2000;

        /// <summary>
        /// The accepted calibration pairs. Step 1 of performGasFlowAdjustment writes the A pair and
        /// step 2 writes the B pair, and saveGasFlowAdjustment reads all four. They start at 0,
        /// which is 50 away from point A, so a save on a fresh instance fails its range check until
        /// both steps have succeeded.
        /// </summary>
        float internalSensorA = 0.00f;
        float internalSensorB = 0.00f;
        float externalSensorA = 0.00f;
        float externalSensorB = 0.00f;

        public CInMotionService inMotionCpy;

        /// <summary>
        /// device sends commands and returns values held by the adapter. receiverThread hands out
        /// replies by message id within a timeout and reports whether a fatal error is pending.
        /// </summary>
        DeviceAdapter.CDeviceAdapter device;
        ReceiverThread receiverThread;
        System.Threading.Thread lifeSignThread;
        Boolean runLifeSignThread;
        string  m_connectedComPortName;

        InMotionRackType rack;
        EModernTimes_RackType rackType;
        Boolean towerB_available;
        Boolean aliquotationHead;
        Boolean maxNotPro;
        int rackHomingPos;
        int armHomingPos;
        int rotationHomePosition;
        int rotationOldAdjustValue;
        int calValueZ1;
        int calValueZ2;

		EModernTimes_Channel	m_originChannel;
        EModernTimes_ChannelType m_originType;

        public FinalInspectionMotorAdjustmentResults rackAdjustmentStep(Boolean back)
        {
            // Moves the rack a small fixed step from its current absolute position and returns the
            // target in output.pos. The result's pos is 0 when the call ends on no connection, a
            // fatal error or an adapter exception.
            FinalInspectionMotorAdjustmentResults output;
            output = new FinalInspectionMotorAdjustmentResults();
            output.error = new InMotionError();
            // A disconnected call returns at once with pos 0 and sends nothing to the device.
            if (!connectionstate.connected)
            {
                output.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                output.pos = 0;
                return output;
            }

            try
            {                
                int pos;

                pos = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_rack);
                // Example: a current position of 1200 with back set gives a target of 1197, and
                // without it 1203.
                if (back) 
                {
                        // The rack moves 3 steps per call and the arm moves 6. The returned pos is
                        // the requested target, which is reported even after a timeout error.
                        pos -= 3;
                }
                else 
                {
                        pos += 3;
                }
                // tgtPos is passed by ref to gotoTestPosition, and its value after the call is not
                // read here.
                int tgtPos = 0;
                // A timeout is first checked against a pending fatal error, so the fatal cause
                // takes priority over the generic timeout code.
                if (gotoTestPosition((uint)EModernTimes_Axis.eModernTimesAxis_rack, pos, false, true, ref tgtPos).isSet())
                {
                    if (receiverThread.isFatalError())
                    {
                        output.error.setFatalError(receiverThread.getFatalError());
                        output.pos = 0;
                        return output;
                    }

                    output.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdMotorTestCommand);
                }
                output.pos = pos;
            }
            catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
            {
                // Adapter exceptions become an error with pos 0, so the caller sees the failure in
                // the result object and not as a thrown exception.
                output.error.handleException(eDevAdaptEx.Message);
                output.pos = 0;
                eDevAdaptEx.finalize();
                return output;
            }

            return output;
        }

        public FinalInspectionMotorAdjustmentResults armAdjustmentStep(EInMotionTower tower, Boolean back)
        {
            // Follows the same flow as rackAdjustmentStep, applied to the arm of the chosen tower.
            // Example: an arm at 200 moved back gives a target and reported pos of 194.
            FinalInspectionMotorAdjustmentResults output;
            output = new FinalInspectionMotorAdjustmentResults();
            output.error = new InMotionError();
            if (!connectionstate.connected)
            {
                output.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                output.pos = 0;
                return output;
            }

            try
            {                
                int pos;
                uint motor = (uint)EModernTimes_Axis.eModernTimesAxis_towerA_arm;
                // Any tower value other than tower B uses the arm of tower A.
                if (tower == EInMotionTower.eInMotionTower_TowerB) 
                {
                    motor = (uint)EModernTimes_Axis.eModernTimesAxis_towerB_arm;
                }
                pos = getAbsPosition(motor);
                if (back) 
                {
                        pos -= 6;
                }
                else 
                {
                        pos += 6;
                }
                int tgtPos = 0;
                if (gotoTestPosition(motor, pos, false, true, ref tgtPos).isSet())
                {
                    if (receiverThread.isFatalError())
                    {
                        output.error.setFatalError(receiverThread.getFatalError());
                        output.pos = 0;
                        return output;
                    }

                    output.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdMotorTestCommand);
                }
                // As with the rack, the reported position is the requested target, and it is set
                // even when a timeout error was recorded.
                output.pos = pos;
            }
            catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
            {
                output.error.handleException(eDevAdaptEx.Message);
                output.pos = 0;
                return output;
            }

            return output;
        }

        public InMotionError saveMotorAdjustment(uint motorId, int adjustPos)
        {
            // Reports only connection and adapter errors, because nothing is waited for after the
            // send. A successful call returns an error object with nothing set.
            InMotionError output;

            output = new InMotionError();
            if (!connectionstate.connected)
            {
                output.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return output;
            }

            try
            {
                //only saving the motor adjustment here, all other settings have to be saved when they get initially changed
                device.saveMotorAdjustment(motorId, adjustPos);
                //No error checking is necessary because this message is not acknowledged by the master
            }
            catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
            {
                output.handleException(eDevAdaptEx.Message);
                eDevAdaptEx.finalize();
                return output;
            }

            return output;
        }

        public InMotionError moveRackToPosition(uint beakerNr)
        {
            // The public entry always uses the forward-direct direction. The private overload lets
            // the final inspection choose backward or forward moves.
            return moveRackToPosition(beakerNr, EModernTimes_Direction.eModernTimes_ForwardDirect);
        }

        InMotionError moveRackToPosition(uint beakerNr, EModernTimes_Direction direction)
        {
            // Two-stage move. It first waits up to rackTestPos ms for the command echo carrying 0,
            // beakerNr, the direction and 1, then up to 15 s for the reached message carrying 0
            // and beakerNr. There is no connection check and no catch here, so an adapter
            // exception reaches the caller.
            InMotionError output = new InMotionError();
            
            device.moveRackToPosition(0, beakerNr, (uint)direction, true);
            // rackTestPos (1000) is used here as a millisecond timeout, not as a position.
            DeviceAdapter.ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveRackToPosition, rackTestPos);
            uint[] expParams = new uint[] { 0, beakerNr, (uint)direction, 1 };
            // A wrong or missing acknowledgement alone only records a timeout, and the method
            // still waits for the position-reached message. A failed position-reached message
            // always resets the mechanics and reports a fatal error.
            if (!checkReceivedMsg(msg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveRackToPosition, expParams))
            {
                if (receiverThread.isFatalError())
                {
                    output.setFatalError(receiverThread.getFatalError());
                    resetMechanics();
                    return output;
                }

                output.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveRackToPosition);
            }

            // The rack move may take up to 15 s before this counts as a failure.
            msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdRackPositionReached, 15000);
            expParams = new uint[] { 0, beakerNr };
            if (!checkReceivedMsg(msg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdRackPositionReached, expParams))
            {
                output.setFatalError(receiverThread.getFatalError());
                resetMechanics();
                return output;
            }
            
            return output;
        }

        public EModernTimes_TitrationHead getTitrationHead()
        {
            // With no connection this returns the standard head instead of an error.
            if (!connectionstate.connected)
            {
                return EModernTimes_TitrationHead.eModernTimesTitrationHead_Standard;
            }

            // The adapter's raw value is cast straight to the enum. A value with no matching
            // member still yields an enum value, and no error is raised.
            return (EModernTimes_TitrationHead)device.getTitrationHead();
        }

        public bool moveTowerUp(EInMotionTower tower)
        {
            // Raises the lift of the given tower. It returns true only when both the command echo
            // and the reached message match. A mismatch, timeout or adapter exception gives false
            // with no error detail and no reset. There is no connection check, and the tower enum
            // is cast directly to the tower number sent to the device.
            try
            {
                device.moveLiftToPosition((uint)tower, (uint)EModernTimes_LiftPositionId.eModernTimes_LiftUpPos, 0);               
                DeviceAdapter.ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, rackTestPos);
                // The third field is not compared, so the echo is checked only for tower and lift
                // position.
                uint[] expParams = new uint[] { (uint)tower, (uint)EModernTimes_LiftPositionId.eModernTimes_LiftUpPos, IGNORE_PARAM };
                if (!checkReceivedMsg(msg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, expParams))
                {
                    return false;
                }
                msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, 15000);
                // The reached message is expected to report the ready position, not the up
                // position that was requested.
                expParams = new uint[] { (uint)tower, (uint)EModernTimes_LiftPositionId.eModernTimes_LiftReadyPos, IGNORE_PARAM};
                if (!checkReceivedMsg(msg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, expParams))
                {
                    return false;
                }
            }
            catch (CDeviceAdapterException eDevAdaptEx)
            {
                eDevAdaptEx.finalize();
                return false;
            }

            return true;
        }

        public int getMotorAdjustment(uint motorId)
        {
            // Reads the stored adjustment for one motor directly from the adapter. There is no
            // connection check and no exception handling, so an adapter exception reaches the
            // caller.
            return device.getMotorAdjustment(motorId);
        }

        public InMotionError dummyFunction2(float targetTemp)
        {
            // Returns the no-connection error when disconnected. When connected it sends nothing
            // and returns an empty error.
            InMotionError output = new InMotionError();
            if (!connectionstate.connected)
            {
                output.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return output;
            }
            return output;
        }

        public InMotionError setGasFlowRate(float rate)
        {
            // Starts gas flow at the given rate on the gas channel the instrument has. It enables
            // the oven-test notification, then sets the channel speed and switches the channel on,
            // waiting after each command. If no suitable channel is found, it returns a
            // not-present error.
            InMotionError output = new InMotionError();
            if (!connectionstate.connected)
            {
                output.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return output;
            }

            try
            {
                // Rates outside 10..200 are rejected before anything is sent to the device.
                if (rate < 10 || rate > 200)
                {
	                // The rejected rate is echoed with one decimal in the error text, so 250
	                // appears as "250.0".
	                output.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Rate", rate.ToString("0.0"));
                    return output;
                }
                // The device takes the rate in tenths, so 100.0 becomes 1000. This happens after
                // the 10..200 range check, so the value always fits in uint.
                rate *= 10.0f;

                // Argument 1 enables this notification, and stopGasFlow sends 0 to turn it off
                // again.
                device.setOvenTestCommand((uint)EModernTimes_OvenTest.eModernTimesOvenTest_SetKF_NotificationEnabled, 1);
                // The acknowledgement wait results are not checked here. A missing reply only
                // costs the timeout and is not reported as an error.
                receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdOvenTestCommand, rackTestPos);

                // Only the first channel found is driven, checked in this order: Gas2 pump, Gas3
                // pump, GasFlow1 stop valve, GasFlow2 stop valve. stopGasFlow uses the same order,
                // so it switches off the same channel.
                if (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_Gas2FlowSpeed) > 0 && device.getChannelOneWireType((uint)EModernTimes_TestChannel.eModernTimes_Gas2FlowSpeed) == (uint)EModernTimes_SensorType.eModernTimes_Pump)
                {
                    // Each branch sets the speed first and then switches the channel on, waiting
                    // for each acknowledgement in turn. As with the notification, the results of
                    // these waits are ignored.
                    device.setChannelSpeed((uint)EModernTimes_TestChannel.eModernTimes_Gas2FlowSpeed, (uint)rate, 0);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelSpeed, rackTestPos);

                    device.setChannelState((uint)EModernTimes_TestChannel.eModernTimes_Gas2FlowSpeed, true);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else if (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_Gas3FlowSpeed) > 0 && device.getChannelOneWireType((uint)EModernTimes_TestChannel.eModernTimes_Gas3FlowSpeed) == (uint)EModernTimes_SensorType.eModernTimes_Pump)
                {
                    device.setChannelSpeed((uint)EModernTimes_TestChannel.eModernTimes_Gas3FlowSpeed, (uint)rate, 0);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelSpeed, rackTestPos);

                    device.setChannelState((uint)EModernTimes_TestChannel.eModernTimes_Gas3FlowSpeed, true);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else if (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_GasFlow1Percent) > 0 && device.getChannelOneWireType((uint)EModernTimes_TestChannel.eModernTimes_GasFlow1Percent) == (uint)EModernTimes_SensorType.eModernTimes_StopValve)
                {
                    // Stop valve channels receive the same tenths-scaled value through
                    // setChannelSpeed as the pump channels do.
                    device.setChannelSpeed((uint)EModernTimes_TestChannel.eModernTimes_GasFlow1Percent, (uint)rate, 0);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelSpeed, rackTestPos);

                    device.setChannelState((uint)EModernTimes_TestChannel.eModernTimes_GasFlow1Percent, true);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else if (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_GasFlow2Percent) > 0 && device.getChannelOneWireType((uint)EModernTimes_TestChannel.eModernTimes_GasFlow2Percent) == (uint)EModernTimes_SensorType.eModernTimes_StopValve)
                {
                    device.setChannelSpeed((uint)EModernTimes_TestChannel.eModernTimes_GasFlow2Percent, (uint)rate, 0);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelSpeed, rackTestPos);

                    device.setChannelState((uint)EModernTimes_TestChannel.eModernTimes_GasFlow2Percent, true);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else
                {
                    // Reached only when none of the four channels is both present and of the
                    // expected sensor type.
                    output.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Air Pump / Stop Valve", "not available");
                }
            }
            catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
            {
                // Any adapter exception from the commands above ends up here. Commands already
                // sent, such as enabling the notification, are not undone.
                output.handleException(eDevAdaptEx.Message);
                eDevAdaptEx.finalize();
            }
            return output;
        }

        public InMotionError stopGasFlow()
        {
            // Reverses setGasFlowRate. It disables the notification, then switches off the first
            // matching gas channel without touching its speed.
            InMotionError output = new InMotionError();
            if (!connectionstate.connected)
            {
                output.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return output;
            }

            try
            {
                device.setOvenTestCommand((uint)EModernTimes_OvenTest.eModernTimesOvenTest_SetKF_NotificationEnabled, 0);
                receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdOvenTestCommand, rackTestPos);

                // The search order must match setGasFlowRate so the channel that was switched on
                // is the one switched off.
                if (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_Gas2FlowSpeed) > 0 && device.getChannelOneWireType((uint)EModernTimes_TestChannel.eModernTimes_Gas2FlowSpeed) == (uint)EModernTimes_SensorType.eModernTimes_Pump)
                {
                    device.setChannelState((uint)EModernTimes_TestChannel.eModernTimes_Gas2FlowSpeed, false);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else if (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_Gas3FlowSpeed) > 0 && device.getChannelOneWireType((uint)EModernTimes_TestChannel.eModernTimes_Gas3FlowSpeed) == (uint)EModernTimes_SensorType.eModernTimes_Pump)
                {
                    device.setChannelState((uint)EModernTimes_TestChannel.eModernTimes_Gas3FlowSpeed, false);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else if (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_GasFlow1Percent) > 0 && device.getChannelOneWireType((uint)EModernTimes_TestChannel.eModernTimes_GasFlow1Percent) == (uint)EModernTimes_SensorType.eModernTimes_StopValve)
                {
                    device.setChannelState((uint)EModernTimes_TestChannel.eModernTimes_GasFlow1Percent, false);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else if (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_GasFlow2Percent) > 0 && device.getChannelOneWireType((uint)EModernTimes_TestChannel.eModernTimes_GasFlow2Percent) == (uint)EModernTimes_SensorType.eModernTimes_StopValve)
                {
                    device.setChannelState((uint)EModernTimes_TestChannel.eModernTimes_GasFlow2Percent, false);
                    receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else
                {
                    output.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Air Pump / Stop Valve", "not available");
                }
            }
            catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
            {
                output.handleException(eDevAdaptEx.Message);
                eDevAdaptEx.finalize();
            }
            return output;
        }

        public Boolean isGasFlowWithinLimits(float expectedFlow, float realFlow)
        {
            // The tolerance is inclusive: a deviation exactly equal to the limit still passes.
            if (Math.Abs(expectedFlow - realFlow) <= TOL.maxGasFlowDeviation)
            {
                // Pure comparison with no device access. Example: expected 100 and real 97.5 pass
                // when TOL.maxGasFlowDeviation is at least 2.5.
                return true;
            }
            return false;
        }

        public InMotionError getGasFlowRate(ref float rate)
        {
            // Reads the averaged flow into rate. On no connection or an adapter exception, rate
            // keeps the value the caller passed in.
            InMotionError output = new InMotionError();
            if (!connectionstate.connected)
            {
                output.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return output;
            }

            try
            {
                // Only flowAverage is taken from the adapter's gas-flow data.
                DeviceAdapter.ModernTimesGasFlow flow = device.getGasFlow();
                rate = flow.flowAverage;
            }
            catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
            {
                output.handleException(eDevAdaptEx.Message);
                eDevAdaptEx.finalize();
            }
            return output;
        }

        public InMotionError startAirPump()
        {
            // The air pump and the stop valve share the same start path, at a fixed rate of 100.
            return setGasFlowRate(100.0f);
        }

        public InMotionError stopAirPump()
        {
            // Returns an empty error when the pump channel was switched off, and otherwise a
            // not-present error whose text gives the reason.
            InMotionError output = new InMotionError();
            if (!connectionstate.connected)
            {
                output.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return output;
            }

            try
            {
                // Unlike stopGasFlow, this only handles a Gas2 pump. It reports "wrong type" if
                // that channel is present but is not a pump. It sends no oven test command and
                // does not wait for an acknowledgement.
                if (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_Gas2FlowSpeed) > 0)
                {
                    if (device.getChannelOneWireType((uint)EModernTimes_TestChannel.eModernTimes_Gas2FlowSpeed) == (uint)EModernTimes_SensorType.eModernTimes_Pump)
                    {
                        device.setChannelState((uint)EModernTimes_TestChannel.eModernTimes_Gas2FlowSpeed, false);
                    }
                    else
                    {
                        output.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Air Pump", "wrong type");
                    }
                }
                else
                {
                    output.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Air Pump", "not available");
                }
            }
            catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
            {
                output.handleException(eDevAdaptEx.Message);
                eDevAdaptEx.finalize();
            }

            return output;
        }

        public InMotionError openStopValve()
        {
            // Uses the same path as startAirPump. Whichever gas channel setGasFlowRate finds first
            // is driven at 100, and pump channels are checked before stop valves.
            return setGasFlowRate(100.0f);
        }

        public InMotionError closeStopValve()
        {
            // Maps onto stopGasFlow, which also switches off a pump channel if one is found before
            // a stop valve.
            return stopGasFlow();
        }

        // step = 0: reset all offset/gain values to default
        // step = 1: setting ~50l/h
        // step = 2: setting ~200l/h
        public InMotionError startGasFlowAdjustment(int step)
        {
            // Steps 1 and 2 return setGasFlowRate's result unchanged, so a missing gas channel
            // surfaces here. Any other step gives an invalid-parameter error without touching the
            // device.
            InMotionError output = new InMotionError();
            if (!connectionstate.connected)
            {
                output.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return output;
            }

            try
            {
                switch (step)
                {
                    case 0:
                        // Step 0 resets the device to identity calibration: offset 0 and gain
                        // 1000, which is 1.0 in the ×1000 scale used by saveGasFlowAdjustment.
                        device.saveMotorAdjustment((uint)EInMotionMotorId.eInMotionMotorId_GasAdjOfs, 0);
                        receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSaveMotorAdjustment, rackTestPos);

                        device.saveMotorAdjustment((uint)EInMotionMotorId.eInMotionMotorId_GasAdjGain, 1000);
                        receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSaveMotorAdjustment, rackTestPos);

                        // Step 0 ends with resetMechanics, and its result is not used. Gas flow is
                        // not started in this step.
                        resetMechanics();
                            break;
                    case 1:
                        // Point A is 50, inside setGasFlowRate's 10..200 range, so it is sent to
                        // the device as 500.
                        output = setGasFlowRate(flowAdjustPointA);
                            break;
                    case 2:
                        // Point B is 200, the upper bound setGasFlowRate still accepts, so it is
                        // sent as 2000.
                        output = setGasFlowRate(flowAdjustPointB);
                            break;
                    default:
                        output.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Expected Value", "unexpected value, schould be 1 or 2");
                            break;
                }
            }
            catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
            {
                output.handleException(eDevAdaptEx.Message);
                eDevAdaptEx.finalize();
            }

            return output;
        }

        public InMotionError performGasFlowAdjustment(int step, float userValue)
        {
            // Takes its samples while the flow started by startGasFlowAdjustment for the same step
            // is running, and does not start flow itself. A pair is stored only when both the
            // averaged internal reading and the user value pass the check for that step.
            InMotionError output = new InMotionError();
            float internalValue = 0.00f;
            float localSensorValueTestMiddle = 0.00f;

            if (!connectionstate.connected)
            {
                output.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return output;
            }

            try
            {
                // average gas flow sensor value over three seconds
                for (int i = 3; i > 0; i--)
                {
                    // output is replaced by each read's result. An error from getGasFlowRate ends
                    // the averaging, is returned as it is, and leaves the stored pair untouched.
                    output = getGasFlowRate(ref internalValue);
                    if (output.isSet())
                    {
                        return output;
                    }
                    localSensorValueTestMiddle += internalValue;
                    // The pause of rackTestPos (1000 ms) also follows the third sample, so a
                    // successful call takes at least three seconds.
                    System.Threading.Thread.Sleep(rackTestPos);
                }
                // Example: readings of 49, 51 and 50.5 give 150.5 / 3 ≈ 50.17, which is within 20
                // of point A.
                localSensorValueTestMiddle /= 3;

                switch (step)
                {
                    case 1:
                        // A sample is accepted only if both the averaged internal reading and the
                        // user reading are within flowAdjustMaxError (20) of the set point, e.g.
                        // 30..70 for point A. A rejected step leaves the previously stored pair
                        // unchanged.
                        if (Math.Abs(localSensorValueTestMiddle - flowAdjustPointA) > flowAdjustMaxError)
                        {
                            output.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Internal Gas Flow Sensor", "Value out of range");
                        }
                        else if (Math.Abs(userValue - flowAdjustPointA) > flowAdjustMaxError)
                        {
                            output.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "User Gas Flow Value", "Value out of range");
                        }
                        else
                        {
                            internalSensorA = localSensorValueTestMiddle;
                            externalSensorA = userValue;
                        }
                        break;
                    case 2:
                        // Same check as step 1, around point B (200), so accepted values lie in
                        // 180..220.
                        if (Math.Abs(localSensorValueTestMiddle - flowAdjustPointB) > flowAdjustMaxError)
                        {
                            output.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Internal Gas Flow Sensor", "Value out of range");
                        }
                        else if (Math.Abs(userValue - flowAdjustPointB) > flowAdjustMaxError)
                        {
                            output.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "User Gas Flow Value", "Value out of range");
                        }
                        else
                        {
                            internalSensorB = localSensorValueTestMiddle;
                            externalSensorB = userValue;
                        }
                        break;
                    default:
                        output.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Expected Value", "unexpected value, schould be 1 or 2");
                        break;
                }
            }
            catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
            {
                output.handleException(eDevAdaptEx.Message);
                eDevAdaptEx.finalize();
            }

            return output;
        }

        public InMotionError saveGasFlowAdjustment()
        {
            // Computes a linear correction from the two stored pairs. It writes the offset and
            // gain to the instrument through the gas adjustment motor ids, then stops the flow.
            InMotionError output = new InMotionError();
            if (!connectionstate.connected)
            {
                output.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return output;
            }

            try
            {
                //recalculate adjustment values
                if ((Math.Abs(internalSensorA - flowAdjustPointA) > flowAdjustMaxError) || (Math.Abs(internalSensorB - flowAdjustPointB) > flowAdjustMaxError) || (Math.Abs(externalSensorA - flowAdjustPointA) > flowAdjustMaxError) || (Math.Abs(externalSensorB - flowAdjustPointB) > flowAdjustMaxError))
                {
                    // Any of the four values more than 20 from its set point stops the save before
                    // anything is sent. An example is an internal A value still at 0 because step
                    // 1 never succeeded.
                    output.setError(EInMotionErrorCode.eInMotionErrorCode_AdjustmentValue, "Sensor or User Value", "Value out of range. Please restart Adjustment");
                    return output;
                }
                // Two-point linear fit from the two accepted samples: gain maps internal readings
                // onto user readings. Example: internal 48/205, user 50/200 gives gain
                // (200-50)/(205-48) ≈ 0.955. The checks above keep internalSensorA near 50 and
                // internalSensorB near 200, so the divisor stays well away from zero when both
                // steps were done.
                float internalGain = (externalSensorB - externalSensorA) / (internalSensorB - internalSensorA);
                // Offset is chosen so internalSensorA maps exactly onto externalSensorA. With the
                // example numbers, 50 - 48 * 0.955 ≈ 4.16.
                float internalOffset =   externalSensorA - (internalSensorA * internalGain);
                // The device stores offset and gain as integers scaled by 1000, so 4.16 is sent as
                // 4160 and 0.955 as 955. The cast truncates toward zero, so digits after the third
                // decimal are lost.
                device.saveMotorAdjustment((uint)EInMotionMotorId.eInMotionMotorId_GasAdjOfs, (int)(internalOffset * 1000));
                // The offset is written first and then the gain, each followed by a wait whose
                // result is not checked.
                receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSaveMotorAdjustment, rackTestPos);

                device.saveMotorAdjustment((uint)EInMotionMotorId.eInMotionMotorId_GasAdjGain, (int)(internalGain * 1000));
                receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSaveMotorAdjustment, rackTestPos);
                // The result of stopGasFlow is not used, so a missing gas channel at this point
                // does not turn a completed save into an error.
                stopGasFlow();
            }
            catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
            {
                output.handleException(eDevAdaptEx.Message);
                eDevAdaptEx.finalize();
            }

            return output;
        }

        ///////////////////////////
        //    FINAL INSPECTION   //
        ///////////////////////////
        public FinalInspectionTowerDownResults finalInspectionTowerDownTest(EInMotionTower towerId)
        {
            // Runs the tower test through runTowerTestReset and copies its flags into this result,
            // then reads tower A's z axis position into downPos. downPos stays 0 until that read,
            // and is -1 when the read fails or throws. The connection is not checked here before
            // the tower test starts.
            FinalInspectionTowerDownResults output;

            output = new FinalInspectionTowerDownResults();
            output.downPos = 0;
            InMotionTowerResults towerRes = this.runTowerTestReset(towerId, false);

            output.success = towerRes.success;
            output.error = towerRes.error;
            output.positioning = towerRes.positioning;
            output.rotationPositionSensor = towerRes.rotationPositionSensor;
            output.slowSpeed = towerRes.slowSpeed;
            // Beaker detection counts as passed whenever the tower test left no error.
            output.beakerDetection = !output.error.isSet();

            try
            {
                device.getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_towerA_z);
                DeviceAdapter.ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdGetAbsPosition, rackTestPos);
                uint[] expParams = new uint[] { (uint)EModernTimes_Axis.eModernTimesAxis_towerA_z, IGNORE_PARAM };
                // IGNORE_PARAM makes checkReceivedMsg skip the position field, which is not known
                // in advance.
                if (!checkReceivedMsg(msg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdGetAbsPosition, expParams))
                {
                    // A fatal error and a plain timeout both mark the test failed and set downPos
                    // to -1. They differ only in the error code recorded.
                    if (receiverThread.isFatalError())
                    {
                        output.success = false;
                        output.error.setFatalError(receiverThread.getFatalError());
                        output.downPos = -1;
                        return output;
                    }
                    output.success = false;
                    output.error.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdGetAbsPosition);
                    output.downPos = -1;
                    return output;
                }
                // This read runs only after a valid reply, so a timeout keeps downPos at -1.
                output.downPos = device.getReceivedAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_towerA_z);
            }
            catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
            {
                output.error.handleException(eDevAdaptEx.Message);
                output.success = false;
                output.downPos = -1;
                eDevAdaptEx.finalize();
            }

            return output;
        }

        public InMotionRackDriveResults finalInspectionRackDriveTest()
        {
            // Drives the rack through a fixed sequence: backward beaker moves, forward beaker
            // moves, a free relative move and homing, recording pos4, pos3 and pos2 along the way.
            // All result flags start true. Each failing stage clears success and the flags of
            // stages not yet passed, then returns, so earlier flags can stay true after a later
            // failure.
            InMotionRackDriveResults output;
            output = new InMotionRackDriveResults();
            output.error = new InMotionError();
            if (!connectionstate.connected)
            {
                output.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                output.success = false;
                return output;
            }

            output.fullTurn = true;
            output.positioningCCW = true;
            output.positioningCW = true;
            output.success = true;
            output.homeSensor = true;
            output.slowSpeed = true;

            
            // move through homing and stirrer test ( full turn + 1 step)
            InMotionRackType actualRackType = getRackTypeAndInfo();
            // The first row index is one below the last outer-row beaker. Racks giving fewer than
            // 5, or of unknown type, are rejected before any motion because the later steps move
            // to rows 1..3 and startFirstRow - 1.
            uint startFirstRow = (uint)(RackParameters.getLastBeakerOuterRow(actualRackType.type) - 1);

            // Example: a last outer-row beaker of 16 gives startFirstRow 15. The moves below then
            // go back to beaker 15, then 14, then 1, and forward to 2 and 3.
            if ( ( startFirstRow < 5 ) || ( actualRackType.type == EModernTimes_RackType.RACK_TYPE_UNKNOWN ) )
            {
                output.success = false;
                output.fullTurn = false;
                output.positioningCCW = false;
                output.positioningCW = false;
                output.homeSensor = false;
                output.slowSpeed = false;
                output.error.setError(EInMotionErrorCode.eInMotionErrorCode_RackType, "Rack Type invalid", actualRackType.type.ToString() );
                return output;
            }

            //backward to first row (completes a full turn)
            output.error = moveRackToPosition(startFirstRow, EModernTimes_Direction.eModernTimes_Backward);
            if (output.error.isSet())
            {
                output.success = false;
                output.fullTurn = false;
                output.positioningCCW = false;
                output.positioningCW = false;
                output.homeSensor = false;
                output.slowSpeed = false;
                return output;
            }

            //backward to second row (completes full turn + 1 step)
            output.error = moveRackToPosition(startFirstRow - 1, EModernTimes_Direction.eModernTimes_Backward);
            if (output.error.isSet())
            {
                output.success = false;
                output.fullTurn = false;
                output.positioningCCW = false;
                output.positioningCW = false;
                output.homeSensor = false;
                output.slowSpeed = false;
                return output;
            }
            // pos4 holds the rack's absolute position at beaker startFirstRow - 1.
            output.pos4 = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_rack);

            //backward to first row (completes full turn + stepBack)
            output.error = moveRackToPosition(1, EModernTimes_Direction.eModernTimes_Backward);
            // A failed move to beaker 1 still leaves positioningCCW true, and pos3 below is set
            // only after this move succeeds.
            if (output.error.isSet())
            {
                output.success = false;
                output.fullTurn = false;
                output.positioningCW = false;
                output.homeSensor = false;
                output.slowSpeed = false;
                return output;
            }
            output.pos3 = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_rack);

            // move to last position: forward
            output.error = moveRackToPosition(2, EModernTimes_Direction.eModernTimes_Forward);
            // Failures from this point on leave fullTurn and positioningCCW true.
            if (output.error.isSet())
            {
                output.success = false;
                output.positioningCW = false;
                output.homeSensor = false;
                output.slowSpeed = false;
                return output;
            }

            output.error = moveRackToPosition(3, EModernTimes_Direction.eModernTimes_Forward);
            if (output.error.isSet())
            {
                output.success = false;
                output.positioningCW = false;
                output.homeSensor = false;
                output.slowSpeed = false;
                return output;
            }

            // These motor test commands are followed by a short pause and clearBuffer, so any
            // reply they produce is dropped and not read by the next wait.
            device.sendMotorTestCommand((uint)EModernTimes_Axis.eModernTimesAxis_rack, (uint)EModernTimes_MotorTestCommands.SetParameter, 7, 35);                
            System.Threading.Thread.Sleep(100);
            clearBuffer();
            
            // go to position +1500 (from actual position)
            int tgtPos = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_rack);
            // This relative move of 1500 steps exercises a free drive away from beaker positions.
            // pos2 records where the rack ended up.
            output.error = gotoTestPosition((uint)EModernTimes_Axis.eModernTimesAxis_rack, tgtPos + 1500, false, true, ref tgtPos);
            // The target is the position read just before the call plus 1500, so 4000 gives 5500.
            // A failure here clears success, homeSensor and slowSpeed.
            if (output.error.isSet())
            {
                output.success = false;
                output.homeSensor = false;
                output.slowSpeed = false;
                return output;
            }
            output.pos2 = getAbsPosition((uint)EModernTimes_Axis.eModernTimesAxis_rack);

            // goto homing position (backward)
            device.sendMotorTestCommand((uint)EModernTimes_Axis.eModernTimesAxis_rack, (uint)EModernTimes_MotorTestCommands.SetParameter, 7, 71);                
            System.Threading.Thread.Sleep(100);
            clearBuffer();

            // move rack to home position
            output.error = resetMechanics();
            // A homing failure clears only success and homeSensor, and slowSpeed stays true.
            if (output.error.isSet())
            {
				output.success = false;
				output.homeSensor = false;
				return output;
			}


            // query home sensor data (should be 0)
            if (device.getSensorValueTest((uint)EModernTimes_TestChannel.eModernTimes_RackPosSensor) != 0)
            {
                // The home sensor is read only after homing succeeded. Any nonzero value fails the
                // test, and the error names the sensor with an empty detail.
                output.homeSensor = false;
                output.success = false;
                output.error.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Home Sensor X", "");
                return output;
            }

            return output;
        }

        public InMotionError checkForTestEquipment()
        {
            // Checks, in order, the test box channels, both option board slots, tower B and the
            // laser channel. It returns at the first missing part with a not-present error naming
            // it, and an empty error means all were found.
            InMotionError output = new InMotionError();

            if (!connectionstate.connected)
            {
                output.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return output;
            }

            try
            {
                // The test box counts as present only if all three of its channels are present.
                if ((device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_LedVoltage) == 0) ||
                    (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_LedCurrent) == 0) ||
                    (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_GenIntAdcMux1) == 0))
                {
                    output.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Testbox", "");
                    return output;
                }

                DeviceAdapter.ModernTimesOptions opt = new DeviceAdapter.ModernTimesOptions();
                device.getOptions(opt);
                // A slot value of 0 counts as no board in that slot, and either empty slot fails
                // the check.
                if ((opt.m_boardInSlot0 == 0) || (opt.m_boardInSlot1 == 0))
                {
                    output.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Optionen Boards", "");
                    return output;
                }

                DeviceAdapter.ModernTimesTowerTypeInfo towerInfo = device.getTowerType((uint)EModernTimes_TowerId.eModernTimesTowerIdB);
                if (!towerInfo.m_bTowerAvailable)
                {
                    output.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Turm B", "");
                    return output;
                }

				// check external Laser
				if (device.getChannelPresent((uint)EModernTimes_TestChannel.eModernTimes_LedConstantCurrent) == 0)
				{
					output.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Laser", "");
					return output;
				}
			}
			catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
			{
				output.handleException(eDevAdaptEx.Message);
				eDevAdaptEx.finalize();
			}

			return output;
        }

        public Boolean checkAndMoveTowerDown()
        {
            // Uses tower A by default.
            return checkAndMoveTowerDown(EInMotionTower.eInMotionTower_TowerA);
        }

        public Boolean checkAndMoveTowerDown(EInMotionTower tower)
        {
            // Lowers the tower's lift to a test position that depends on whether a KF type is
            // detected. It returns true only when the echo and the reached message both carry the
            // tower and the target position. Any failure gives false, with no error object and no
            // reset.
            try
			{
                Boolean isKF = isKFTypeDetected();
				// KF racks use the circular-barcode lift position; all other racks use the MM test
				// position.
				EModernTimes_LiftPositionId targetPos = isKF ? EModernTimes_LiftPositionId.eModernTimes_LiftAxisOfCircularBarcode : EModernTimes_LiftPositionId.eModernTimes_LiftMMTestPos;
				device.moveLiftToPosition((uint)tower, (uint)targetPos, 0);
				DeviceAdapter.ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, rackTestPos);
				uint[] expParams = new uint[] { (uint)tower, (uint)targetPos, IGNORE_PARAM };
				if (!checkReceivedMsg(msg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, expParams))
				{
					if (receiverThread.isFatalError())
					{
						return false;
					}
					return false;
				}
				// The lift gets up to 30 s here, twice the wait used by moveTowerUp.
				msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, 30000);
				expParams = new uint[] { (uint)tower, (uint)targetPos, IGNORE_PARAM };
				if (!checkReceivedMsg(msg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, expParams))
				{
					if (receiverThread.isFatalError())
					{
						return false;
					}
					return false;
				}
			}
			catch (CDeviceAdapterException eDevAdaptEx)
			{
				eDevAdaptEx.finalize();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Moves tower B's lift to the barcode position and checks the lift home sensor and the
		/// barcode sensor there, then homes the mechanics. Timeouts are recorded but the sequence
		/// goes on. A fatal error resets the mechanics and returns at once.
		/// </summary>
		public InMotionError finalInspectionDummyTowerTest()
		{
			InMotionError output = new InMotionError();

			if (!connectionstate.connected)
			{
				output.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
				return output;
			}

			try
			{
				DeviceAdapter.ModernTimesTowerTypeInfo towerInfo = device.getTowerType((uint)EModernTimes_TowerId.eModernTimesTowerIdB);
				if (!towerInfo.m_bTowerAvailable)
				{
					output.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Tower", "");
					return output;
				}

				clearBuffer();

				// move tower B to barcode
				device.moveLiftToPosition(1, (uint)EModernTimes_LiftPositionId.eModernTimes_LiftBarcode, 0);
				DeviceAdapter.ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, rackTestPos);
				// Tower B is addressed by the literal 1, both in the command above and in these
				// expected parameters.
				uint[] expParams = new uint[] { 1, (uint)EModernTimes_LiftPositionId.eModernTimes_LiftBarcode, IGNORE_PARAM };
				if (!checkReceivedMsg(msg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, expParams))
				{
					if (receiverThread.isFatalError())
					{
						output.setFatalError(receiverThread.getFatalError());
						resetMechanics();
						return output;
					}

					output.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition);
				}

				// The lift gets 10 s to reach the barcode position, less than the 15 s and 30 s
				// used by the other lift waits in this file.
				msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, 10000);
				expParams = new uint[] { 1, (uint)EModernTimes_LiftPositionId.eModernTimes_LiftBarcode, IGNORE_PARAM };
				if (!checkReceivedMsg(msg, (uint)EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, expParams))
				{
					if (receiverThread.isFatalError())
					{
						output.setFatalError(receiverThread.getFatalError());
						resetMechanics();
						return output;
					}
					output.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached);
				}

				// query home sensor (should be 0) and barcode sensor (should be 1)
				if ((device.getSensorValueTest((uint)EModernTimes_TestChannel.eModernTimes_LiftHomeSensor) != 0) || (device.getSensorValueTest((uint)EModernTimes_TestChannel.eModernTimes_BarcodeSensor) != 1))
				{
					// The sensors are read even if one of the waits above timed out.
					output.setError(EInMotionErrorCode.eInMotionErrorCode_SensorValue, "Rotation Position Sensor", "");
				}	

				// move tower B to home position
				InMotionError resetError = resetMechanics();
				// Homing runs at the end whenever no fatal error or exception ended the method
				// earlier. Its result is returned only when no timeout or sensor error was
				// recorded before it, so the first problem found is kept.
				if (!output.isSet())
				{
					output = resetError;
				}
			}
			catch (DeviceAdapter.CDeviceAdapterException eDevAdaptEx)
			{
				output.handleException(eDevAdaptEx.Message);
				eDevAdaptEx.finalize();
			}

            return output;
        }
    }
}
