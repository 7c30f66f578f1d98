/*
 * Drives the device's pump, stirrer, heating and status-light channels, and runs self-tests that
 * step a channel through speeds and read a test sensor value after each settle delay. Stirrer N
 * and pump Na form a pair, and getOriginOneWireConfig picks the member of the pair with a readable
 * one-wire UID, saving that channel in m_originChannel and its one-wire type in m_originType. The
 * tests then overwrite that channel's type, measure, and write the saved type back. So
 * getOriginOneWireConfig must run before each retype, and every restore uses the values from its
 * latest call. The public entry points check the connection and argument range, run the test,
 * clear the receive buffer and pass the result through a limit checker, while the start and stop
 * commands check the receiver thread's reply against the sent channel parameters.
 */
using System.Runtime.InteropServices;

using DeviceAdapter;

namespace inMotionService
{
    public partial class CInMotionService
    {

        /*
            Honestly this is some dirty hack.
            The Arms and the pumps are sharing one wire. In normal operation this is not an issue,
            because we are detecting magnetic pumps and stirrer seperatly.
            In the testmode we just seeking for one magnetic valve at the same time. This result
            in a logical failure if we are testing pump with the stirrer only software or vice versa.

            So the idea will be now to do the test at magnetic stirrer/pumps but with the onewire config
            of the neighbour chanel. This is just okay, as long we are not operating time critical chips.
        */
        bool getOriginOneWireConfig(EModernTimes_Channel channel)
        {
            // Switches the requested channel off first. A device error here is only finalized, so
            // the UID lookup below still runs.
            try
            {
                device.setChannelState(((uint)channel), false);
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
            }

            string uidOrigin;
            try
            {
                // Waits 500 ms and empties the receive buffer before the first UID read.
                System.Threading.Thread.Sleep(500);
                clearBuffer();
                uidOrigin = device.getChannelOneWireUid((uint)channel);
                //translate channel is onewire is missing
                if (uidOrigin == "0000000000000000" || uidOrigin == "")
                {
                    // Moves to the paired channel: stirrer N maps to pump Na and pump Na to
                    // stirrer N, for N from 1 to 6. Any other channel returns false and leaves
                    // m_originChannel as it was. Example: Stirrer3 whose UID reads as the all-zero
                    // string makes Pump3a the origin.
                    switch (channel)
                    {
                        case EModernTimes_Channel.eModernTimes_ChannelStirrer1:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelPump1a;
                            break;
                        case EModernTimes_Channel.eModernTimes_ChannelStirrer2:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelPump2a;
                            break;
                        case EModernTimes_Channel.eModernTimes_ChannelStirrer3:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelPump3a;
                            break;
                        case EModernTimes_Channel.eModernTimes_ChannelStirrer4:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelPump4a;
                            break;
                        case EModernTimes_Channel.eModernTimes_ChannelStirrer5:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelPump5a;
                            break;
                        case EModernTimes_Channel.eModernTimes_ChannelStirrer6:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelPump6a;
                            break;
                        case EModernTimes_Channel.eModernTimes_ChannelPump1a:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelStirrer1;
                            break;
                        case EModernTimes_Channel.eModernTimes_ChannelPump2a:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelStirrer2;
                            break;
                        case EModernTimes_Channel.eModernTimes_ChannelPump3a:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelStirrer3;
                            break;
                        case EModernTimes_Channel.eModernTimes_ChannelPump4a:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelStirrer4;
                            break;
                        case EModernTimes_Channel.eModernTimes_ChannelPump5a:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelStirrer5;
                            break;
                        case EModernTimes_Channel.eModernTimes_ChannelPump6a:
                            m_originChannel = EModernTimes_Channel.eModernTimes_ChannelStirrer6;
                            break;
                        default:
                            return false;
                    }
                }
                else
                {
                    // A UID that is neither the all-zero string nor empty keeps the requested
                    // channel as the origin.
                    m_originChannel = channel;
                }
                // Reads the UID again on the chosen origin. If the neighbour also gives the
                // all-zero string or empty, no channel of the pair qualifies and false is
                // returned. By then m_originChannel has already changed, while m_originType still
                // holds the value from an earlier call.
                uidOrigin = device.getChannelOneWireUid((uint)m_originChannel);
                if (uidOrigin == "0000000000000000" || uidOrigin == "")
                {
                    return false;
                }
            }
            catch (CDeviceAdapterException ex)
            {
                // A device error during either UID read gives false and leaves m_originType
                // unchanged.
                ex.finalize();
                return false;
            }


            try
            {
                // Saves the origin's one-wire type, which every test writes back after retyping.
                // True is returned only when this read succeeds as well.
                m_originType = (EModernTimes_ChannelType)device.getChannelOneWireType((uint)m_originChannel);
                return true;
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
                return false;
            }
        }

        /// <summary>
        /// Returns the paired channel, using the same stirrer N to pump Na mapping as
        /// getOriginOneWireConfig in both directions. Any other channel, such as heating or
        /// lighting, comes back unchanged rather than failing.
        /// </summary>
        EModernTimes_Channel getNeighbourChannel(EModernTimes_Channel channel)
        {
            switch (channel)
            {
                case EModernTimes_Channel.eModernTimes_ChannelStirrer1:
                    return EModernTimes_Channel.eModernTimes_ChannelPump1a;
                case EModernTimes_Channel.eModernTimes_ChannelStirrer2:
                    return EModernTimes_Channel.eModernTimes_ChannelPump2a;
                case EModernTimes_Channel.eModernTimes_ChannelStirrer3:
                    return EModernTimes_Channel.eModernTimes_ChannelPump3a;
                case EModernTimes_Channel.eModernTimes_ChannelStirrer4:
                    return EModernTimes_Channel.eModernTimes_ChannelPump4a;
                case EModernTimes_Channel.eModernTimes_ChannelStirrer5:
                    return EModernTimes_Channel.eModernTimes_ChannelPump5a;
                case EModernTimes_Channel.eModernTimes_ChannelStirrer6:
                    return EModernTimes_Channel.eModernTimes_ChannelPump6a;
                case EModernTimes_Channel.eModernTimes_ChannelPump1a:
                    return EModernTimes_Channel.eModernTimes_ChannelStirrer1;
                case EModernTimes_Channel.eModernTimes_ChannelPump2a:
                    return EModernTimes_Channel.eModernTimes_ChannelStirrer2;
                case EModernTimes_Channel.eModernTimes_ChannelPump3a:
                    return EModernTimes_Channel.eModernTimes_ChannelStirrer3;
                case EModernTimes_Channel.eModernTimes_ChannelPump4a:
                    return EModernTimes_Channel.eModernTimes_ChannelStirrer4;
                case EModernTimes_Channel.eModernTimes_ChannelPump5a:
                    return EModernTimes_Channel.eModernTimes_ChannelStirrer5;
                case EModernTimes_Channel.eModernTimes_ChannelPump6a:
                    return EModernTimes_Channel.eModernTimes_ChannelStirrer6;
            }
            return channel;
        }

        /// <summary>
        /// Switches a stirrer's channel on, then sets its speed with direction 0. After each
        /// command it waits for the matching reply from the receiver thread. The return value comes
        /// from the speed reply check alone. Not connected, out-of-range stirrer and device errors
        /// all give false.
        /// </summary>
        public bool startStirrer(EInMotionStirrer stirrer, uint speed)
        {
            if (!connectionstate.connected)
            {
                return false;
            }
            // Rejects values at or below None and at or above MAX, so only real stirrer entries
            // reach stirrerToChannel.
            if ((stirrer <= EInMotionStirrer.eInMotionStirrer_None) || (stirrer >= EInMotionStirrer.eInMotionStirrer_MAX))
            {
                return false;
            }
            try
            {
                device.setChannelState((uint)stirrerToChannel(stirrer), true);
                // rackTestPos is passed as the second argument of waitForMessage, here and in
                // every other start and stop command.
                ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                // Expected reply: the channel number and the On state, handed to checkReceivedMsg
                // together with the state-set error code.
                uint[] parameters = { (uint)stirrerToChannel(stirrer), (uint)EModernTimes_ChannelState.eModernTimes_ChannelStateOn };
                checkReceivedMsg(msg, (uint)EModernTimes_ErrorCode.eModernTimes_ErrorChannelStateSet, parameters);
                device.setChannelSpeed((uint)stirrerToChannel(stirrer), speed, 0);
                msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelSpeed, rackTestPos);
                // The speed reply is checked against the same three values that were sent:
                // channel, requested speed and direction 0.
                uint[] speedParameters = { (uint)stirrerToChannel(stirrer), speed, 0 };
                return checkReceivedMsg(msg, (uint)EModernTimes_ErrorCode.eModernTimes_ErrorChannelSpeedSet, speedParameters);
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
                return false;
            }
        }

        /// <summary>
        /// Switches the stirrer channel off and returns the result of checking the reply against
        /// the channel and the Off state.
        /// </summary>
        public bool stopStirrer(EInMotionStirrer stirrer)
        {
            if (!connectionstate.connected)
            {
                return false;
            }
            if ((stirrer <= EInMotionStirrer.eInMotionStirrer_None) || (stirrer >= EInMotionStirrer.eInMotionStirrer_MAX))
            {
                return false;
            }

            try
            {
                device.setChannelState((uint)stirrerToChannel(stirrer), false);
                ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                uint[] parameters = { (uint)stirrerToChannel(stirrer), (uint)EModernTimes_ChannelState.eModernTimes_ChannelStateOff };
                return checkReceivedMsg(msg, (uint)EModernTimes_ErrorCode.eModernTimes_ErrorChannelStateSet, parameters);
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
                return false;
            }
        }

        /// <summary>
        /// Tests a pump's A channel. It finds the one-wire origin, retrying once after a refresh,
        /// checks that the channel is present and retypes the origin as a magnetic valve. It then
        /// reads the A sensor at speed 100, at speed 50 and after switch-off. Device errors are not
        /// caught here: pumpTestSingle catches them and restores the type.
        /// </summary>
        InMotionPumpResults pumpTestSingleModeA(EInMotionPump pump)
        {
            InMotionPumpResults results = new InMotionPumpResults(true);
            results.error = new InMotionError();

            EModernTimes_Channel channel = pumpToChannel(pump, false);

            if (!getOriginOneWireConfig(channel))
            {
                // A failed first lookup triggers a refresh of this channel's one-wire data before
                // the single retry.
                refreshOneWireData(channel);
                //try again to prevent one way to fail. ;(
                if (!getOriginOneWireConfig(channel))
                {
                    results.pumpAPresent = false;
                    results.oneWire = false;
                    results.success = false;
                    results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, pump.ToString(), "Pump A");
                    return results;
                }
            }

            // Only a value of exactly 1 counts as present. Both early returns happen before any
            // retyping, so nothing needs restoring on these paths.
            results.pumpAPresent = device.getChannelPresent((uint)channel) == 1;
            if (results.pumpAPresent == false)
            {
                results.pumpAPresent = false;
                results.oneWire = false;
                results.success = false;
                results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, pump.ToString(), "Pump A");
                return results;
            }

            // Test sensor value 89 is set to 1 for the measurement and back to 0 at the end. The
            // retype, with the fixed argument 123, goes to m_originChannel, which may be the
            // neighbour stirrer channel rather than the pump channel being driven.
            device.setSensorValueTest(89, 1);
            device.setChannelOneWireType((uint)m_originChannel, (uint)EModernTimes_ChannelType.eModernTimes_ChannelTypeMagneticValve, 123);
            // Waits 500 ms and refreshes before switching on, so the new type is applied before
            // the channel runs.
            System.Threading.Thread.Sleep(500);
            refreshOneWireData(channel);

            // Sequence: on, 500 ms, speed 100, 1500 ms, read A100; speed 50, 1500 ms, read A50;
            // off, 1500 ms, read A0. With the pauses around the retype and the restore, the test
            // sleeps about 6 s in total.
            device.setChannelState((uint)channel, true);

            System.Threading.Thread.Sleep(500);
            device.setChannelSpeed((uint)channel, 100, 0);
            System.Threading.Thread.Sleep(1500);
            results.voltageA100 = device.getSensorValueTest((uint)getAdcChannel(pump, false));
            device.setChannelSpeed((uint)channel, 50, 0);
            System.Threading.Thread.Sleep(1500);
            results.voltageA50 = device.getSensorValueTest((uint)getAdcChannel(pump, false));
            device.setChannelState((uint)channel, false);
            System.Threading.Thread.Sleep(1500);
            results.voltageA0 = device.getSensorValueTest((uint)getAdcChannel(pump, false));

            // Restores the saved type on m_originChannel, the channel whose type was changed above.
            device.setChannelOneWireType((uint)m_originChannel, (uint)m_originType, 123);
            // The restore gets the same 500 ms pause and refresh as the retype, and the sensor
            // test value is cleared only afterwards.
            System.Threading.Thread.Sleep(500);
            refreshOneWireData(channel);
            device.setSensorValueTest(89, 0);

            return results;
        }

        /// <summary>
        /// Tests a pump's B channel. The origin lookup uses the A channel, so the saved config
        /// comes from pump A or its stirrer neighbour. Presence, switching and readings use the B
        /// channel and the B sensor. Unlike mode A, a failed lookup is not retried and no speed is
        /// set; the channel is only switched on and off.
        /// </summary>
        InMotionPumpResults pumpTestSingleModeB(EInMotionPump pump)
        {
            InMotionPumpResults results = new InMotionPumpResults(true);
            results.error = new InMotionError();

            EModernTimes_Channel channel = pumpToChannel(pump, true);

            if (!getOriginOneWireConfig(pumpToChannel(pump, false)))
            {
                results.success = false;
                results.pumpBPresent = false;
                results.oneWire = false;
                results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, pump.ToString(), "Pump B");
                return results;
            }

            // Presence is checked on the B channel itself. An absent B returns with pumpBPresent
            // and oneWire false before anything is retyped.
            results.pumpBPresent = device.getChannelPresent((uint)channel) == 1;
            if (results.pumpBPresent == false)
            {
                results.success = false;
                results.pumpBPresent = false;
                results.oneWire = false;
                results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, pump.ToString(), "Pump B");
                return results;
            }

            device.setSensorValueTest(89, 1);
            // Retypes the same origin as mode A does, as a magnetic valve, even though the driven
            // channel here is B.
            device.setChannelOneWireType((uint)m_originChannel, (uint)EModernTimes_ChannelType.eModernTimes_ChannelTypeMagneticValve, 123);
			
            System.Threading.Thread.Sleep(500);
            refreshOneWireData(channel);

            // On for 1500 ms gives voltageB100, then off for 1500 ms gives voltageB0. No 500 ms
            // pause follows the switch-on here, unlike modes A and Extended.
            device.setChannelState((uint)channel, true);
            System.Threading.Thread.Sleep(1500);
            results.voltageB100 = device.getSensorValueTest((uint)getAdcChannel(pump, true));
            device.setChannelState((uint)channel, false);
			
            System.Threading.Thread.Sleep(1500);
            results.voltageB0 = device.getSensorValueTest((uint)getAdcChannel(pump, true));

            // Restores the saved type on m_originChannel, the channel whose type was changed above.
            device.setChannelOneWireType((uint)m_originChannel, (uint)m_originType, 123);
            
			System.Threading.Thread.Sleep(500);
			refreshOneWireData(channel);
            
			// The sensor test value is cleared only after the restore and refresh, in the same
			// order as modes A and Extended.
			device.setSensorValueTest(89, 0);

            return results;
        }

        /// <summary>
        /// Tests the pump's A channel with the origin retyped as Spr instead of a magnetic valve.
        /// It reads the B sensor (getAdcChannel with true) at speeds 100, 50 and 1. Unlike modes A
        /// and B it catches device errors itself and always tries the restore in a second try
        /// block, so pumpTestSingle calls it without a catch.
        /// </summary>
        InMotionPumpResults pumpTestSingleModeExtended(EInMotionPump pump)
        {
            InMotionPumpResults results = new InMotionPumpResults(true);
            results.error = new InMotionError();

            EModernTimes_Channel channel = pumpToChannel(pump, false);

            try
            {
                // No retry here: a single failed origin lookup ends the test as NotPresent.
                if (!getOriginOneWireConfig(channel))
                {
                    results.success = false;
                    results.pumpAPresent = false;
                    results.oneWire = false;
                    results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, pump.ToString(), "Pump SPR");
                    return results;
                }

                results.pumpAPresent = device.getChannelPresent((uint)channel) == 1;
                if (results.pumpAPresent == false)
                {
                    results.success = false;
                    results.pumpAPresent = false;
                    results.oneWire = false;
                    results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, pump.ToString(), "Pump SPR");
                    return results;
                }

                device.setSensorValueTest(89, 1);

                device.setChannelOneWireType((uint)m_originChannel, (uint)EModernTimes_ChannelType.eModernTimes_ChannelTypeSpr, 123);
                System.Threading.Thread.Sleep(500);
                refreshOneWireData(channel);

                // Confirms the retype by reading the type back on the driven channel after the
                // refresh. A mismatch sets success and oneWire to false, but the measurement still
                // runs.
                if (device.getChannelOneWireType((uint)channel) != (uint)EModernTimes_ChannelType.eModernTimes_ChannelTypeSpr)
                {
                    results.success = false;
                    results.oneWire = false;
                }

                device.setChannelState((uint)channel, true);

                System.Threading.Thread.Sleep(500);
                device.setChannelSpeed((uint)channel, 100, 0);
                System.Threading.Thread.Sleep(1500);
                results.voltageSPR100 = device.getSensorValueTest((uint)getAdcChannel(pump, true));
                device.setChannelSpeed((uint)channel, 50, 0);
                System.Threading.Thread.Sleep(1500);
                results.voltageSPR50 = device.getSensorValueTest((uint)getAdcChannel(pump, true));
                // The lowest step uses speed 1, not 0, and the channel is still on while
                // voltageSPR0 is read; it is switched off only afterwards.
                device.setChannelSpeed((uint)channel, 1, 0);
                System.Threading.Thread.Sleep(1500);
                results.voltageSPR0 = device.getSensorValueTest((uint)getAdcChannel(pump, true));
                device.setChannelState((uint)channel, false);
            }
            catch (CDeviceAdapterException ex)
            {
                // On a device error every flag is cleared and the partial result goes through
                // checkPumpLimits before the exception text is recorded. The restore block below
                // still runs.
                results.success = false;
                results.oneWire = false;
                results.pumpAPresent = false;
                results.pumpBPresent = false;
                results = checkPumpLimits(results);

                results.error.handleException(ex.Message);
                ex.finalize();
            }
            // Runs whether or not the measurement threw. If the restore itself throws, the result
            // is marked failed and oneWire is cleared.
            try
            {
                // Restores the saved type on m_originChannel, the channel whose type was changed.
                device.setChannelOneWireType((uint)m_originChannel, (uint)m_originType, 123);
                System.Threading.Thread.Sleep(500);
                refreshOneWireData(channel);

                device.setSensorValueTest(89, 0);
            }
            catch (CDeviceAdapterException ex)
            {
                results.success = false;
                results.oneWire = false;
                results.error.handleException(ex.Message);
            }

            return results;
        }

        /// <summary>
        /// Puts the saved one-wire type back on m_originChannel after a pump test failed; a device
        /// error on the way is swallowed, so the test's own error is kept.
        /// </summary>
        void restorePumpOneWireSettings(EInMotionPump pump)
        {
            // Uses m_originChannel and m_originType from the last getOriginOneWireConfig call. It
            // therefore restores the right channel only if that call succeeded during the failed
            // test. The pause here is rackTestPos milliseconds.
            try
            {
                device.setChannelOneWireType((uint)m_originChannel, (uint)m_originType, 123);
                System.Threading.Thread.Sleep(rackTestPos);
                refreshOneWireData(pumpToChannel(pump, false));
                device.setSensorValueTest(89, 0);
            }
            catch (CDeviceAdapterException restoreEx)
            {
                restoreEx.finalize();
            }
        }

        /// <summary>
        /// Entry point for a pump test. With no connection it clears every voltage success flag and
        /// the presence and oneWire flags, then returns a NoConnection error without
        /// checkPumpLimits. Otherwise the range and fitted-count checks run before the mode switch.
        /// </summary>
        public InMotionPumpResults pumpTestSingle(EInMotionPumpTestMode mode, EInMotionPump pump)
        {
            InMotionPumpResults results = new InMotionPumpResults();
            results.error = new InMotionError();

            if (!connectionstate.connected)
            {
                results.voltageA0_success = false;
                results.voltageA50_success = false;
                results.voltageA100_success = false;

                results.voltageB0_success = false;
                results.voltageB100_success = false;

                results.voltageSPR0_success = false;
                results.voltageSPR50_success = false;
                results.voltageSPR100_success = false;

                results.oneWire = false;
                results.pumpAPresent = false;
                results.pumpBPresent = false;

                results.success = false;

                results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return results;
            }
            results.success = true;

            if ((pump <= EInMotionPump.eInMotionPump_None) || (pump >= EInMotionPump.eInMotionPump_MAX))
            {
                results.oneWire = false;
                results.pumpAPresent = false;
                results.pumpBPresent = false;

                results.success = false;

                results.error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Pump", pump.ToString());
                return checkPumpLimits(results);
            }

            // Reads the device options on every call. A read error returns at once, without the
            // limit check.
            ModernTimesOptions options = new ModernTimesOptions();
            try
            {
                device.getOptions(options);
            }
            catch (CDeviceAdapterException ex)
            {
                results.error.handleException(ex.Message);
                results.success = false;
                ex.finalize();
                return results;
            }

            // The pump number is compared with half the pump count, using integer division.
            // Example: m_nofPumps 6 gives 3, so pump values 1 to 3 pass and 4 is reported
            // NotPresent; m_nofPumps 5 gives 2.
            if ((uint)pump > (options.m_nofPumps / 2))
            {
                results.oneWire = false;
                results.pumpAPresent = false;
                results.pumpBPresent = false;

                results.success = false;

                results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Pump", pump.ToString());
                return checkPumpLimits(results);
            }

            // Each mode runs its test, clears the receive buffer and passes the result through
            // checkPumpLimits. The test returns its own result object, so the flags set above
            // matter only on the error paths.
            switch (mode)
            {

                case EInMotionPumpTestMode.eInMotionPumpTestMode_modeA:
                    try
                    {
                        results = pumpTestSingleModeA(pump);

                        clearBuffer();
                        return checkPumpLimits(results);
                    }
                    catch (CDeviceAdapterException ex)
                    {
                        // On a device error the flags are cleared on the object built in this
                        // method, so no partial readings from the test are returned. The saved
                        // one-wire type is then restored.
                        results.success = false;
                        results.oneWire = false;
                        results.pumpAPresent = false;
                        results.pumpBPresent = false;

                        results.error.handleException(ex.Message);
                        ex.finalize();

                        /*restore settings*/
                        restorePumpOneWireSettings(pump);

                        return checkPumpLimits(results);
                    }

                case EInMotionPumpTestMode.eInMotionPumpTestMode_modeB:
                    try
                    {
                        results = pumpTestSingleModeB(pump);

                        clearBuffer();
                        return checkPumpLimits(results);
                    }
                    catch (CDeviceAdapterException ex)
                    {
                        results.success = false;
                        results.oneWire = false;
                        results.pumpAPresent = false;
                        results.pumpBPresent = false;

                        results.error.handleException(ex.Message);
                        ex.finalize();

                        /*restore settings*/
                        restorePumpOneWireSettings(pump);

                        return checkPumpLimits(results);
                    }

                // No try here, because the extended test catches its own errors and restores the
                // type itself.
                case EInMotionPumpTestMode.eInMotionPumpTestMode_modeExtended:
                    results = pumpTestSingleModeExtended(pump);

                    clearBuffer();
                    return checkPumpLimits(results);

                // An unknown mode is reported as InvalidParam. In C# this default can sit before
                // the last case without changing the dispatch.
                default:
                    results.oneWire = false;
                    results.pumpAPresent = false;
                    results.pumpBPresent = false;

                    results.success = false;

                    results.error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Pump Mode", mode.ToString());
                    return checkPumpLimits(results);

                // Runs A, B and Extended in turn and merges their results. A and B share one try
                // block, so an error in A skips B, whose result stays freshly constructed. The
                // extended test runs in every case.
                case EInMotionPumpTestMode.eInMotionPumpTestMode_all:
                    InMotionPumpResults resultsA = new InMotionPumpResults();
                    resultsA.error = new InMotionError();
                    InMotionPumpResults resultsB = new InMotionPumpResults();
                    resultsB.error = new InMotionError();

                    try
                    {
                        resultsA = pumpTestSingleModeA(pump);
                        resultsB = pumpTestSingleModeB(pump);
                    }
                    catch (CDeviceAdapterException ex)
                    {
                        results.success = false;
                        results.oneWire = false;
                        results.pumpAPresent = false;
                        results.pumpBPresent = false;

                        results.error.handleException(ex.Message);
                        ex.finalize();

                        /*restore settings*/
                        restorePumpOneWireSettings(pump);
                    }

                    InMotionPumpResults resultsSPR = pumpTestSingleModeExtended(pump);

                    //success if all modes are successful
                    results.success = resultsA.success && resultsB.success && resultsSPR.success;

                    //Set error in order to A->B->SPR
                    if (resultsA.error.isSet())
                    {
                        results.error = resultsA.error;
                    }
                    else if (resultsB.error.isSet())
                    {
                        results.error = resultsB.error;
                    }
                    else if (resultsSPR.error.isSet())
                    {
                        results.error = resultsSPR.error;
                    }

                    // Pump A counts as present only if both the A test and the extended test found
                    // it. oneWire comes from the extended test alone, and each voltage comes from
                    // the test that measured it.
                    results.pumpAPresent = resultsA.pumpAPresent && resultsSPR.pumpAPresent;
                    results.pumpBPresent = resultsB.pumpBPresent;
                    results.oneWire = resultsSPR.oneWire;

                    results.voltageA0 = resultsA.voltageA0;
                    results.voltageA50 = resultsA.voltageA50;
                    results.voltageA100 = resultsA.voltageA100;

                    results.voltageB0 = resultsB.voltageB0;
                    results.voltageB100 = resultsB.voltageB100;

                    results.voltageSPR0 = resultsSPR.voltageSPR0;
                    results.voltageSPR50 = resultsSPR.voltageSPR50;
                    results.voltageSPR100 = resultsSPR.voltageSPR100;

                    // The buffer is cleared once after all three tests, and the merged result goes
                    // through checkPumpLimits like the single modes.
                    clearBuffer();
                    return checkPumpLimits(results);
            }
        }

        /// <summary>
        /// Stirrer test. After the connection and range checks it checks the fitted count, finds
        /// the one-wire origin with one retry and checks presence. It then retypes the origin as
        /// Spr and reads the stirrer sensor at speed 100, at speed 50 and after switch-off. On the
        /// connected path every success flag starts true, and each failure clears the relevant
        /// ones.
        /// </summary>
        public InMotionStirrerResults stirrerTestSingle(EInMotionStirrer stirrer)
        {
            InMotionStirrerResults results = new InMotionStirrerResults();
            results.error = new InMotionError();

            /*No response defined yet if not connection, we can not use the device*/
            if (!connectionstate.connected)
            {
                results.voltage0_success = false;
                results.voltage50_success = false;
                results.voltage100_success = false;
                results.detection = false;
                results.present = false;
                results.success = false;
                results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return results;
            }
            results.success = true;
            results.voltage0_success = true;
            results.voltage50_success = true;
            results.voltage100_success = true;
            results.detection = true;

            if ((stirrer <= EInMotionStirrer.eInMotionStirrer_None) || (stirrer >= EInMotionStirrer.eInMotionStirrer_MAX))
            {
                results.success = false;
                results.detection = false;
                results.present = false;
                results.error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Stirrer", stirrer.ToString());
                return checkStirrerLimits(results);
            }

            EModernTimes_Channel channel = stirrerToChannel(stirrer);

            try
            {
                ModernTimesOptions options = new ModernTimesOptions();
                device.getOptions(options);
                // Compared with m_nofStirrers as it stands, without halving as for pumps. Example:
                // with 4 stirrers, values up to 4 pass.
                if ((uint)stirrer > options.m_nofStirrers)
                {
                    results.success = false;
                    results.detection = false;
                    results.present = false;
                    results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, stirrer.ToString(), "");
                    return checkStirrerLimits(results);
                }

                if (!getOriginOneWireConfig(channel))
                {
                    //try again to prevent one way to fail. ;(
                    refreshOneWireData(channel);
                    if (!getOriginOneWireConfig(channel))
                    {
                        results.success = false;
                        results.detection = false;
                        results.present = false;
                        results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, stirrer.ToString(), "");
                        return checkStirrerLimits(results);
                    }
                }

                // Presence is checked on the stirrer channel, not on the origin. This return, like
                // the ones above, leaves before the restore block, and nothing has been retyped
                // yet.
                results.present = device.getChannelPresent((uint)channel) == 1;
                if (results.present == false)
                {
                    results.success = false;
                    results.detection = false;
                    results.present = false;
                    results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, stirrer.ToString(), "");
                    return checkStirrerLimits(results);
                }

                /*Set MUX channel on for pressure sensor*/
                device.setSensorValueTest(89, 1);

                /*Configure the device */
                device.setChannelOneWireType((uint)m_originChannel, (uint)EModernTimes_ChannelType.eModernTimes_ChannelTypeSpr, 123);

                // This is time consuming because it has to wait for at least one refesh cycle.
                System.Threading.Thread.Sleep(500);
                refreshOneWireData(channel);

                /*Do testing*/
                device.setChannelState((uint)channel, true);
                System.Threading.Thread.Sleep(500);
                device.setChannelSpeed((uint)channel, 100, 0);
                // Each step settles for armTestPos milliseconds, instead of the fixed 1500 ms used
                // by the pump tests.
                System.Threading.Thread.Sleep(armTestPos);
                results.voltage100 = device.getSensorValueTest((uint)getAdcChannel(stirrer));
                device.setChannelSpeed((uint)channel, 50, 0);
                System.Threading.Thread.Sleep(armTestPos);
                results.voltage50 = device.getSensorValueTest((uint)getAdcChannel(stirrer));
                device.setChannelState((uint)channel, false);
                System.Threading.Thread.Sleep(armTestPos);
                results.voltage0 = device.getSensorValueTest((uint)getAdcChannel(stirrer));
            }
            catch (CDeviceAdapterException ex)
            {
                results.success = false;
                results.present = false;
                results.detection = false;

                results.error.handleException(ex.Message);
                ex.finalize();
            }
            // Runs after success and after a caught error alike. The restore targets
            // m_originChannel, the channel whose type was changed.
            try
            {
                device.setChannelOneWireType((uint)m_originChannel, (uint)m_originType, 123);
                System.Threading.Thread.Sleep(500);
                refreshOneWireData(channel);
                device.setSensorValueTest(89, 0);
            }
            catch (CDeviceAdapterException ex)
            {
                // A restore error returns without clearBuffer and without checkStirrerLimits,
                // unlike the normal exit.
                results.success = false;
                results.error.handleException(ex.Message);
                ex.finalize();
                return results;
            }

            clearBuffer();
            return checkStirrerLimits(results);
        }

        /// <summary>
        /// Status test. It reads the availability of towers 0 and 1, then switches on air lighting,
        /// hybrid cooling and the LED of each available tower. A tower read that throws counts as
        /// unavailable. With neither tower found, NotPresent is set but lighting and cooling are
        /// still switched on. The returned error stays empty when every step succeeds.
        /// </summary>
        public InMotionError runStatusTest()
        {
            InMotionError resultError = new InMotionError();

            if (!connectionstate.connected)
            {
                resultError.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return resultError;
            }

            bool towerA = false;
            bool towerB = false;

            try
            {
                ModernTimesTowerTypeInfo resultA = device.getTowerType(0);
                towerA = resultA.m_bTowerAvailable;
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
            }

            try
            {
                ModernTimesTowerTypeInfo resultB = device.getTowerType(1);
                towerB = resultB.m_bTowerAvailable;
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
            }

            if (!towerA && !towerB)
            {
                resultError.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Tower A & B", "");

            }
            try
            {
                // Pauses armTestPos milliseconds after each of the first two channels. A device
                // error stops the sequence there, and its message goes into the returned error.
                device.setChannelState((uint)EModernTimes_Channel.eModernTimes_ChannelAirLighting, true);
                System.Threading.Thread.Sleep(armTestPos);
                device.setChannelState((uint)EModernTimes_Channel.eModernTimes_ChannelHybridCooling, true);
                System.Threading.Thread.Sleep(armTestPos);
                if (towerA)
                {
                    device.setChannelState((uint)EModernTimes_Channel.eModernTimes_ChannelLed1, true);
                    //short sleep to simmulate cpu load.
                    System.Threading.Thread.Sleep(200);
                }
                if (towerB)
                {
                    device.setChannelState((uint)EModernTimes_Channel.eModernTimes_ChannelLed2, true);
                    //short sleep to simmulate cpu load.
                    System.Threading.Thread.Sleep(200);
                }
            }
            catch (CDeviceAdapterException ex)
            {
                resultError.handleException(ex.Message);
            }
            clearBuffer();
            return resultError;
        }

        /// <summary>
        /// Like startStirrer, but for the pump channel chosen by bChannel (false for A, true for B,
        /// as in the tests). True requires the speed reply to match the channel, the speed and
        /// direction 0.
        /// </summary>
        public bool startPump(EInMotionPump pump, bool bChannel, uint speed)
        {
            if (!connectionstate.connected)
            {
                return false;
            }
            if ((pump <= EInMotionPump.eInMotionPump_None) || (pump >= EInMotionPump.eInMotionPump_MAX))
            {
                return false;
            }
            try
            {
                device.setChannelState((uint)pumpToChannel(pump, bChannel), true);
                ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                uint[] parameters = { (uint)pumpToChannel(pump, bChannel), (uint)EModernTimes_ChannelState.eModernTimes_ChannelStateOn };
                checkReceivedMsg(msg, (uint)EModernTimes_ErrorCode.eModernTimes_ErrorChannelStateSet, parameters);
                device.setChannelSpeed((uint)pumpToChannel(pump, bChannel), speed, 0);
                msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelSpeed, rackTestPos);
                uint[] speedParameters = { (uint)pumpToChannel(pump, bChannel), speed, 0 };
                return checkReceivedMsg(msg, (uint)EModernTimes_ErrorCode.eModernTimes_ErrorChannelSpeedSet, speedParameters);
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
                return false;
            }
        }

        /// <summary>
        /// Always drives the A channel and reverses startPump's order: speed with the given
        /// direction first, then switch-on. The return value comes from the state reply check.
        /// </summary>
        public bool startPumpWithDirection(EInMotionPump pump,  uint speed, uint direction)
        {
            if (!connectionstate.connected)
            {
                return false;
            }
            if ((pump <= EInMotionPump.eInMotionPump_None) || (pump >= EInMotionPump.eInMotionPump_MAX))
            {
                return false;
            }
            try
            {
                device.setChannelSpeed((uint)pumpToChannel(pump, false), speed, direction);
                ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelSpeed, rackTestPos);
                uint[] parameters = { (uint)pumpToChannel(pump, false), speed, direction };
                checkReceivedMsg(msg, (uint)EModernTimes_ErrorCode.eModernTimes_ErrorChannelSpeedSet, parameters);

                device.setChannelState((uint)pumpToChannel(pump, false), true);
                msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                uint[] stateParameters = { (uint)pumpToChannel(pump, false), (uint)EModernTimes_ChannelState.eModernTimes_ChannelStateOn };
                return checkReceivedMsg(msg, (uint)EModernTimes_ErrorCode.eModernTimes_ErrorChannelStateSet, stateParameters);
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
                return false;
            }
        }

        /// <summary>
        /// Switches off the A or B channel chosen by bChannel and checks the reply against the Off
        /// state.
        /// </summary>
        public bool stopPump(EInMotionPump pump, bool bChannel)
        {
            if (!connectionstate.connected)
            {
                return false;
            }
            if ((pump <= EInMotionPump.eInMotionPump_None) || (pump >= EInMotionPump.eInMotionPump_MAX))
            {
                return false;
            }
            try
            {
                device.setChannelState((uint)pumpToChannel(pump, bChannel), false);
                ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                uint[] parameters = { (uint)pumpToChannel(pump, bChannel), (uint)EModernTimes_ChannelState.eModernTimes_ChannelStateOff };
                return checkReceivedMsg(msg, (uint)EModernTimes_ErrorCode.eModernTimes_ErrorChannelStateSet, parameters);
            }
            catch (CDeviceAdapterException ex)
            {
                ex.finalize();
                return false;
            }
        }

        /// <summary>
        /// Checks the one-wire type of the first two stirrer/pump pairs. Each refresh targets the
        /// stirrer channel, then the type is read on its paired pump channel and compared with
        /// MagneticValve. A mismatch hands the stirrer to programMagneticStirrerOneWire. The result
        /// is false only when a device exception is thrown; errors returned by the programming call
        /// leave it true.
        /// </summary>
        public bool checkAndRepairTestunit()
        {
            if (!connectionstate.connected)
            {
                return false;
            }

            bool success = true;
            try
            {
                /*Run a onewire verification*/
                refreshOneWireData(EModernTimes_Channel.eModernTimes_ChannelStirrer1);
                if (device.getChannelOneWireType((uint)EModernTimes_Channel.eModernTimes_ChannelPump1a) != (uint)EModernTimes_ChannelType.eModernTimes_ChannelTypeMagneticValve)
                {
                    /*Check if we can fix it*/
                    if (programMagneticStirrerOneWire(EInMotionStirrer.eInMotionStirrer_Stirrer1).isSet())
                    {
                        /*the settings of the device is corrupted, fix it.*/
                        programMagneticStirrerOneWire(EInMotionStirrer.eInMotionStirrer_Stirrer1);
                    }
                }

                refreshOneWireData(EModernTimes_Channel.eModernTimes_ChannelStirrer2);
                if (device.getChannelOneWireType((uint)EModernTimes_Channel.eModernTimes_ChannelPump2a) != (uint)EModernTimes_ChannelType.eModernTimes_ChannelTypeMagneticValve)
                {
                    /*Check if we can fix it*/
                    if (programMagneticStirrerOneWire(EInMotionStirrer.eInMotionStirrer_Stirrer2).isSet())
                    {
                        /*the settings of the device is corrupted, fix it.*/
                        programMagneticStirrerOneWire(EInMotionStirrer.eInMotionStirrer_Stirrer2);
                    }
                }
            }
            catch (CDeviceAdapterException ex)
            {
                success = false;
                ex.finalize();
            }

            return success;
        }

        /// <summary>
        /// Switches on the first heating channel whose present value is above 0, trying Heating1
        /// before Heating2, so at most one heater is switched. With neither present, NotPresent is
        /// set. The reply is awaited but not inspected, so only device exceptions reach the error.
        /// </summary>
        public InMotionError startHeatingTube()
        {
            InMotionError result = new InMotionError();

            if (!connectionstate.connected)
            {
                result.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return result;
            }

            try
            {
                if (device.getChannelPresent((uint)EModernTimes_Channel.eModernTimes_ChannelHeating1) > 0)
                {
                    device.setChannelState((uint)EModernTimes_Channel.eModernTimes_ChannelHeating1, true);
                    ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else if (device.getChannelPresent((uint)EModernTimes_Channel.eModernTimes_ChannelHeating2) > 0)
                {
                    device.setChannelState((uint)EModernTimes_Channel.eModernTimes_ChannelHeating2, true);
                    ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else
                {
                    result.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Heating Tube", "not available");
                }
            }
            catch (CDeviceAdapterException ex)
            {
                result.handleException(ex.Message);
                ex.finalize();

            }

            return result;
        }

        /// <summary>
        /// Mirrors startHeatingTube: switches off Heating1 if present, else Heating2. With both
        /// present, only Heating1 is switched off.
        /// </summary>
        public InMotionError stopHeatingTube()
        {
            InMotionError result = new InMotionError();

            if (!connectionstate.connected)
            {
                result.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return result;
            }

            try
            {
                if (device.getChannelPresent((uint)EModernTimes_Channel.eModernTimes_ChannelHeating1) > 0)
                {
                    device.setChannelState((uint)EModernTimes_Channel.eModernTimes_ChannelHeating1, false);
                    ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else if (device.getChannelPresent((uint)EModernTimes_Channel.eModernTimes_ChannelHeating2) > 0)
                {
                    device.setChannelState((uint)EModernTimes_Channel.eModernTimes_ChannelHeating2, false);
                    ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState, rackTestPos);
                }
                else
                {
                    result.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "Heating Tube", "not available");
                }
            }
            catch (CDeviceAdapterException ex)
            {
                result.handleException(ex.Message);
                ex.finalize();
            }
            return result;
        }

    }

}
