/*
 * Wraps the device adapter's commands for the instrument. It connects over a COM port, moves tower
 * lifts, reads positions, sensors, RFID and rack data, and tests or programs 1-wire channels,
 * magnetic stirrers and cover-ups. Device calls depend on connect having created the adapter and
 * receiver thread and set connectionstate.connected, and many methods return a failure value at
 * once when that flag is false. Commands that get an answer are matched through
 * receiverThread.waitForMessage and checkReceivedMsg, while the direct test calls sleep and then
 * call clearBuffer. Adapter exceptions are caught next to each call, finalized, and turned into a
 * sentinel value, false or an InMotionError.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Threading;
using DeviceAdapter;

namespace inMotionService
{
    public partial class CInMotionService
    {
        // MAIN CLASS: CInMotionService --> for control of the InMotion Server via RS232 ***************************************************

        //member variables: TowerA and TowerB --> calibration values
        private int[] calValuesTowerA = new int[9];
        /// <summary>
        /// Holds nine values, the same count as the TowerA array above; both are allocated at their
        /// fixed sizes and hold zeros until written.
        /// </summary>
        private int[] calValuesTowerB = new int[9];
        /// <summary>
        /// Holds five entries; zAdjustmentBeakersDone below has the same length, so an index valid
        /// in one is valid in the other.
        /// </summary>
        private int[] zAdjustmentBeakers = new int[5];
        private bool[] zAdjustmentBeakersDone = new bool[5];

        /// <summary>
        /// Sets up assembly resolution, loads tolerances, positions and rack parameters from XML,
        /// and leaves the instance in the disconnected state; no device connection is opened here.
        /// </summary>
        public CInMotionService()
        {
            // The handler is registered first so that later loads of the DeviceAdapter assembly
            // can be answered from the architecture subfolder instead of failing to resolve.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
               // Get the name of the DLL we are looking for
               string name = args.Name.Split(',')[0];

               try
               {
                   // Only assembly names starting with DeviceAdapter are served; every other
                   // request falls through to return null so the runtime resolves it as usual.
                   if (name.StartsWith("DeviceAdapter"))
                   {
                       string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                       // Pointer size picks the subfolder: 8 bytes means a 64-bit process, so
                       // "DeviceAdapter, Version=..." becomes the short name DeviceAdapter and
                       // loads from the executing assembly's folder plus x64\DeviceAdapter.dll.
                       if (IntPtr.Size == 8)
                       {
                           // 64 Bit
                           dir = Path.Combine(dir, @"x64\");
                       }
                       else
                       {
                           // 32 Bit
                           dir = Path.Combine(dir, @"x86\");
                       }
                       // Path.Combine keeps the trailing backslash of "x64\" or "x86\", which is
                       // why plain string concatenation with the name and ".dll" produces a valid
                       // path here.
                       return Assembly.LoadFile(dir + name + ".dll");
                   }
               }
               catch (Exception)
               {

               }

               // Reached for names that are not handled and after any exception during loading,
               // which is swallowed; null tells the runtime this handler could not supply the
               // assembly.
               return null;
            };

            // When the tolerances cannot be read, a new tolerances file is created instead, so
            // construction goes on in both cases.
            if (!readTolerancesFromXml())
            {
                createNewTolerancesFile();
            }

            readPositionsFromXml();

            RackParameters.importRackParametersFromXml();

            // Uses the same "none" value that disconnect writes, so getConnectedComPortName
            // reports "none" before the first connect and after each disconnect.
            m_connectedComPortName = "none";
            // Stores this instance in inMotionCpy once construction has finished loading its
            // settings.
            inMotionCpy = this;
        }

        ~CInMotionService()
        {
        }

        //******************************************************************************************************************

        private bool checkReceivedMsg(ModernTimesMessage msg, UInt32 cmd, UInt32 [] args)
        {
            // Accepts a reply only when its command id, its parameter count and each parameter
            // match; an expected value of IGNORE_PARAM matches any value in that position.
            if (msg.cmd != cmd)
                return false;

            // The count is checked before the loop, so the loop only runs when the message
            // declares exactly as many parameters as expected.
            if (msg.length != (UInt16)args.Length)
                return false;

            for (UInt32 i = 0; i < args.Length; i++)
            {
                if (args[i] != msg.paramsList.ToArray()[i]) 
                {
                    // For example, expected {tower, 0, IGNORE_PARAM} accepts a reached message
                    // carrying any final position, but still rejects one for the other tower.
                    if (args[i] != IGNORE_PARAM) // Some commands send value that do not make sense
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Makes one waitForMessage call with the None id and a timeout of 100; the direct test
        /// methods call it after their adapter call, on success and on failure alike.
        /// </summary>
        private void clearBuffer()
        {
            receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdNone, 100);
        }

        /// <summary>
        /// Moves a tower lift to an absolute target in dmm, in four steps: set the speed limit,
        /// command the move, wait for the position-reached event, then set the speed limit back to
        /// standard. Each step must be acknowledged before the next one is sent. A failed acknowledgement
        /// reports either the receiver's fatal error or a timeout for that message id.
        /// </summary>
        public InMotionError moveLiftDmm(EInMotionTower tower, int dmm, EModernTimes_LiftSpeed speed)
        {
            // The error object starts without an error and is returned as is when all four
            // acknowledged steps succeed.
            InMotionError inMotionError = new InMotionError();
            // Without a connection nothing is sent and the finally block below is never reached,
            // so no speed reset is attempted.
            if (!connectionstate.connected)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return inMotionError;
            }

            switch (tower)
            {
                case EInMotionTower.eInMotionTower_TowerA:
                case EInMotionTower.eInMotionTower_TowerB:
                    {
                        // Targets are limited to 0 through 2430 dmm inclusive; for example 2431 is
                        // rejected with the allowed range in the message and nothing is sent to
                        // the device.
                        if (dmm < 0 || dmm > 2430)
                        {
                            inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Target Position", dmm.ToString() + " (0 ... 2430)");
                            return inMotionError;
                        }

                        // Set to true only after the fourth step is acknowledged; any earlier
                        // return or exception leaves it false so the finally block sends the
                        // standard speed again.
                        bool speedReset = false;
                        try
                        {
                            // Set speed
                            device.setMaxLiftSpeed((UInt32)tower, (UInt32)speed);
                            // rackTestPos serves as the wait timeout for this acknowledgement; the
                            // reply must echo the tower and the requested speed.
                            ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetMaxLiftSpeed, rackTestPos);
                            UInt32[] args = { (UInt32)tower, (UInt32)speed };
                            if (checkReceivedMsg(msg, (UInt32)EModernTimes_MsgIdCode.eModernTimes_MsgIdSetMaxLiftSpeed, args) == false)
                            {
                                if (receiverThread.isFatalError())
                                {
                                    inMotionError.setFatalError(receiverThread.getFatalError());
                                    return inMotionError;
                                }
                                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdSetMaxLiftSpeed);
                                return inMotionError;
                            }

                            //move
                            device.moveLiftToPosition((UInt32)tower, 0, (UInt32)dmm);
                            // The move acknowledgement must echo the tower, the 0 second parameter
                            // and the exact target in dmm that was sent.
                            msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, rackTestPos);
                            UInt32[] moveArgs = { (UInt32)tower, 0, (UInt32)dmm };
                            if (checkReceivedMsg(msg, (UInt32)EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition, moveArgs) == false)
                            {
                                if (receiverThread.isFatalError())
                                {
                                    inMotionError.setFatalError(receiverThread.getFatalError());
                                    return inMotionError;
                                }
                                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdMoveLiftToPosition);
                                return inMotionError;
                            }

                            // The position-reached event gets a much longer wait of 30000 than the
                            // acknowledgements, since it only arrives after the lift has finished
                            // travelling.
                            msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, 30000);
                            // The reported position is ignored, so a lift that stops near the
                            // target still counts as reached as long as the tower and the 0
                            // parameter match.
                            UInt32[] reachedArgs = { (UInt32)tower, 0, IGNORE_PARAM };
                            if (checkReceivedMsg(msg, (UInt32)EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached, reachedArgs) == false)
                            {
                                if (receiverThread.isFatalError())
                                {
                                    inMotionError.setFatalError(receiverThread.getFatalError());
                                    return inMotionError;
                                }
                                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdLiftPositionReached);
                                return inMotionError;
                            }

                            // Reset speed for safety reasons
                            device.setMaxLiftSpeed((UInt32)tower, (UInt32)EModernTimes_LiftSpeed.eModernTimes_LiftSpeedStandard);
                            msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdSetMaxLiftSpeed, rackTestPos);
                            UInt32[] resetSpeedArgs = { (UInt32)tower, (UInt32)EModernTimes_LiftSpeed.eModernTimes_LiftSpeedStandard };
                            if (checkReceivedMsg(msg, (UInt32)EModernTimes_MsgIdCode.eModernTimes_MsgIdSetMaxLiftSpeed, resetSpeedArgs) == false)
                            {
                                if (receiverThread.isFatalError())
                                {
                                    inMotionError.setFatalError(receiverThread.getFatalError());
                                    return inMotionError;
                                }
                                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_Timeout, EModernTimes_MsgIdCode.eModernTimes_MsgIdSetMaxLiftSpeed);
                                return inMotionError;
                            }
                            // From here on the finally block does nothing, because the standard
                            // speed has already been acknowledged.
                            speedReset = true;
                        }
                        catch (CDeviceAdapterException e)
                        {
                            // An adapter exception is turned into an error on the result and the
                            // exception is finalized. The speed is then reset in the finally block.
                            inMotionError.handleException(e.Message);
                            e.finalize();
                        }
                        finally
                        {
                            // Runs for the timeout returns inside try as well as for adapter
                            // exceptions, so a failed move still ends with an attempt to restore
                            // the standard speed.
                            if (!speedReset)
                            {
                                try
                                {
                                    device.setMaxLiftSpeed((UInt32)tower, (UInt32)EModernTimes_LiftSpeed.eModernTimes_LiftSpeedStandard);
                                    // The reset is not waited for here; clearBuffer follows it,
                                    // and an adapter failure during the reset is finalized and
                                    // does not change the returned error.
                                    clearBuffer();
                                }
                                catch (CDeviceAdapterException ex)
                                {
                                    ex.finalize();
                                }
                            }
                        }
                    }

                    // Reached after the try or catch completes, carrying either no error or the
                    // error from handleException.
                    return inMotionError;

                // Any tower value other than TowerA or TowerB is reported as an invalid parameter
                // without touching the device.
                default:
                    inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Tower", tower.ToString());
                    return inMotionError;
            }
        }

        /// <summary>
        /// Returns -999999 when not connected, for motor ids above 4, when the reply does not
        /// match, or on an adapter exception; otherwise it returns the position the adapter stored
        /// from the reply.
        /// </summary>
        public Int32 getAbsPosition(UInt32 motorId)
        {
            if (!connectionstate.connected)
            {
                return -999999;
            }

            if (motorId < 0 || motorId > 4)
            {
                return -999999;
            }

            try
            {
                device.getAbsPosition(motorId);
                ModernTimesMessage msg = receiverThread.waitForMessage(EModernTimes_MsgIdCode.eModernTimes_MsgIdGetAbsPosition, rackTestPos);
                // The second reply parameter is ignored because it carries the position, which is
                // read from the adapter below instead of from the message.
                UInt32[] args = { motorId, IGNORE_PARAM };
                if (checkReceivedMsg(msg, (UInt32)EModernTimes_MsgIdCode.eModernTimes_MsgIdGetAbsPosition, args) == false)
                {
                    return -999999;
                }

                // Read only after checkReceivedMsg accepted the reply for this motor id.
                return device.getReceivedAbsPosition(motorId);
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                return -999999;
            }
        }

        /// <summary>
        /// Returns -999999 when disconnected or on an adapter failure; on success it waits 100 ms
        /// and calls clearBuffer before returning the value read.
        /// </summary>
        public Int32 getSensorValue(EModernTimes_SensorStateTest sensor)
        {
            if (!connectionstate.connected)
            {
                return -999999;
            }

            int value = -999999;
            try
            {
                value = device.getSensorValueTest((UInt32)sensor);
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                clearBuffer();
                return -999999;
            }

            // The same 100 ms pause followed by clearBuffer ends each of the direct test methods
            // below on success.
            Thread.Sleep(100);
            clearBuffer();
            return value;
        }

        /// <summary>
        /// Returns false when disconnected or when the adapter throws, true once the write call
        /// returns.
        /// </summary>
        public bool setSensorValue(EModernTimes_SensorStateTest sensor, Int32 value)
        {
            if (!connectionstate.connected)
            {
                return false;
            }

            try
            {
                device.setSensorValueTest((UInt32)sensor, value);
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                clearBuffer();
                return false;
            }

            Thread.Sleep(100);
            clearBuffer();
            return true;
        }

        /// <summary>
        /// Valid motor ids are 0 through 4, the same range getAbsPosition accepts; 5 and above
        /// return false without sending anything.
        /// </summary>
        public bool sendMotorCommand(UInt32 motorId, EModernTimes_MotorTestCommands cmd, UInt32 param1)
        {
            if (!connectionstate.connected)
            {
                return false;
            }

            if (motorId >= 5)
            {
                return false;
            }

            try
            {
                device.sendMotorTestCommand(motorId, (UInt32)cmd, param1);
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                clearBuffer();
                return false;
            }

            Thread.Sleep(100);
            clearBuffer();
            return true;
        }

        /// <summary>
        /// Same checks and pause as the single-parameter overload, sending a second parameter to
        /// the adapter.
        /// </summary>
        public bool sendMotorCommand(UInt32 motorId, EModernTimes_MotorTestCommands cmd, UInt32 param1, UInt32 param2)
        {
            if (!connectionstate.connected)
            {
                return false;
            }

            if (motorId >= 5)
            {
                return false;
            }

            try
            {
                device.sendMotorTestCommand(motorId, (UInt32)cmd, param1, param2);
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                clearBuffer();
                return false;
            }

            Thread.Sleep(100);
            clearBuffer();
            return true;
        }

        /// <summary>
        /// Switches one channel on or off through setChannelState, returning false when
        /// disconnected or on an adapter failure.
        /// </summary>
        public bool setLedChannelTest(EModernTimes_Channel channel, bool state)
        {
            if (!connectionstate.connected)
            {
                return false;
            }

            try
            {
                device.setChannelState((UInt32)channel, state);
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                clearBuffer();
                return false;
            }

            Thread.Sleep(100);
            clearBuffer();
            return true;
        }

        /// <summary>
        /// Only TowerA and TowerB are accepted; the type and orientation are copied as integers
        /// into the adapter's info structure.
        /// </summary>
        public bool setTowerType(EInMotionTower tower, InMotionTowerType type)
        {
            if (!connectionstate.connected)
            {
                return false;
            }

            if (tower != EInMotionTower.eInMotionTower_TowerA && tower != EInMotionTower.eInMotionTower_TowerB)
            {
                return false;
            }

            try
            {
                ModernTimesTowerTypeInfo typeInfo = new ModernTimesTowerTypeInfo();
                typeInfo.m_towerType = (int)type.towerType;
                typeInfo.m_towerOrientation = (int)type.towerOrientation;
                device.setTowerType((UInt32)tower, typeInfo);
                
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                clearBuffer();
                return false;
            }

            // Waits rackTestPos rather than the 100 ms the other test calls use before
            // clearBuffer.
            Thread.Sleep(rackTestPos);
            clearBuffer();
            return true;
        }

        /// <summary>
        /// The returned type starts as unavailable, Untypified and None, and keeps those values
        /// when disconnected or when the adapter throws.
        /// </summary>
        public InMotionTowerType getTowerType(EInMotionTower tower)
        {
            InMotionTowerType type = new InMotionTowerType();
            type.towerAvailable = false;
            type.towerType = EModernTimes_TowerType.Untypified;
            type.towerOrientation = EModernTimes_TowerOrientation.None;

            if (!connectionstate.connected)
            {
                return type;
            }

            try
            {
                ModernTimesTowerTypeInfo typeInfo = device.getTowerType((UInt32)tower);
                type.towerAvailable = typeInfo.m_bTowerAvailable;
                type.towerType = (EModernTimes_TowerType)typeInfo.m_towerType;
                type.towerOrientation = (EModernTimes_TowerOrientation)typeInfo.m_towerOrientation;
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                clearBuffer();
                // The defaults are written again because the try block may have copied some fields
                // before the exception.
                type.towerAvailable = false;
                type.towerType = EModernTimes_TowerType.Untypified;
                type.towerOrientation = EModernTimes_TowerOrientation.None;
                return type;
            }

            Thread.Sleep(100);
            clearBuffer();
            return type;
        }

        /// <summary>
        /// The result starts as wrong rack, type None, data failure and a uid of sixteen zeros, and
        /// keeps those values when disconnected, when no rack is present, or on an adapter failure.
        /// </summary>
        public InMotionRackType getRackTypeAndInfo()
        {
            InMotionRackType rackType = new InMotionRackType();
            rackType.valid = EModernTimes_RackValid.eModernTimesRackValid_RackWrong;
            rackType.type = EModernTimes_RackType.eModernTimes_RackType_None;
            rackType.rackDataStatus = EModernTimes_RackDataStatus.eModernTimesRackDataStatus_DataFailure;
            rackType.uid = "0000000000000000";

            if (!connectionstate.connected)
            {
                return rackType;
            }

            try
            {
                UInt32 present = device.getRackPresent();
                // A reported presence of 0 returns the defaults at once, without the pause and
                // clearBuffer of the success path.
                if (present == 0)
                {
                    return rackType;
                }

                ModernTimesRackType typeInfo = device.getRackType();
                ModernTimesRackInfo info = device.getRackInfo(0);
                // Replaced as a whole by the object built from the rack type and the info read for
                // index 0.
                rackType = new InMotionRackType(typeInfo, info);
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                clearBuffer();
                rackType.valid = EModernTimes_RackValid.eModernTimesRackValid_RackWrong;
                rackType.type = EModernTimes_RackType.eModernTimes_RackType_None;
                rackType.rackDataStatus = EModernTimes_RackDataStatus.eModernTimesRackDataStatus_DataFailure;
                rackType.uid = "0000000000000000";
                return rackType;
            }

            Thread.Sleep(100);
            clearBuffer();
            return rackType;
        }

        /// <summary>
        /// On disconnection or adapter failure the result is a one-element list holding 0xff;
        /// otherwise it is whatever list the adapter returns for that reader, address and length.
        /// </summary>
        public List<Byte> readRfidDirect(UInt32 reader, UInt32 address, UInt32 length)
        {
            List<Byte> data = new List<Byte>();
            if (!connectionstate.connected)
            {
                data.Add(0xff);
                return data;
            }

            try
            {
                data = device.readRfidDirect(reader, address, length);
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                data.Clear();
                data.Add(0xff);
                return data;
            }

            return data;
        }

        /// <summary>
        /// Returns the adapter's inventory string, or one of two fixed sixteen-character strings
        /// when disconnected or when the adapter throws.
        /// </summary>
        public string readRfidInventory(UInt32 reader)
        {
            string rack = "0000000000000000";
            if (!connectionstate.connected)
            {
                return rack;
            }

            try
            {
                rack = device.getRfidInventoryDirect(reader);
            }
            catch (CDeviceAdapterException e)
            {
                InMotionError inMotionError = new InMotionError();
                inMotionError.handleException(e.Message);
                e.finalize();
                // The exception message is mapped to an error code first, so a
                // RackInventoryMACTimeout gives a different fixed string than every other failure.
                if (inMotionError.errorCode == (UInt32)EInMotionErrorCode.eInMotionErrorCode_RackInventoryMACTimeout)
                {
                    rack = "KF00000000000000";
                }
                else
                {
                    rack = "0000000000000000";
                }

                return rack;
            }

            return rack;
        }

        public Int32 readRfidRssi()
        {
            Int32 rssi = -1;
            if (!connectionstate.connected)
            {
                return rssi;
            }

            try
            {
                // Masking with 0x7 keeps only the lowest three bits, so the result is 0 through 7;
                // for example a raw value of 29 (binary 11101) gives 5. -1 marks disconnection or
                // failure.
                rssi = device.getRfidRSSI() & 0x7;
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                rssi = -1;
                return rssi;
            }

            return rssi;
        }

        /// <summary>
        /// Has no connection check and no try block, so adapter exceptions reach the caller;
        /// programAndRunMagneticStirrerTest catches them. A missing actuator returns NotPresent
        /// before anything is written.
        /// </summary>
        public InMotionError programMagneticStirrerOneWire(EInMotionStirrer stirrer)
        {
            InMotionError inMotionError = new InMotionError();
            EModernTimes_Channel channel = stirrerToChannel(stirrer);

            refreshOneWireData(channel);
            // Check if the Actuator is present
            if (getOriginOneWireConfig(channel) == false)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "One Wire", channel.ToString());
                return inMotionError;
            }

            // The 1-wire data is refreshed before each phase: the presence check, the type write
            // and the read-back.
            refreshOneWireData(channel);
            device.setSensorValueTest((UInt32)EModernTimes_SensorStateTest.IN_Rack_1Wire_Config_Enable, 1);
            // The type is written to m_originChannel, which is not the channel argument, while
            // configuration writes are enabled.
            device.setChannelOneWireType((UInt32)m_originChannel, 0x01, 0x7b);  // Magnetic Stirrer Commands

            // The mechanics are reset between two waits of armTestPos so the new type is in effect
            // before it is read back.
            Thread.Sleep(armTestPos);
            resetMechanics();
            Thread.Sleep(armTestPos);

            refreshOneWireData(channel);
            device.setSensorValueTest((UInt32)EModernTimes_SensorStateTest.IN_Rack_1Wire_Config_Enable, 0);
            // Configuration writes are disabled before the read-back; any type other than
            // MagneticStirrer is returned as a DataMismatch carrying the type read.
            EModernTimes_ChannelType type = (EModernTimes_ChannelType)device.getChannelOneWireType((UInt32)channel);
            if (EModernTimes_ChannelType.eModernTimes_ChannelTypeMagneticStirrer != type)
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "One Wire Data", type.ToString());

            return inMotionError;
        }

        /// <summary>
        /// All three readings start at 0 and the channel type at None, so readings not reached
        /// because of an early return or an exception stay 0.
        /// </summary>
        public FinalInspectionMagneticStirrerResults programAndRunMagneticStirrerTest(EInMotionStirrer stirrer)
        {
            FinalInspectionMagneticStirrerResults results = new FinalInspectionMagneticStirrerResults();
            results.error = new InMotionError();
            results.magStirrer0 = 0;
            results.magStirrer50 = 0;
            results.magStirrer100 = 0;
            results.chType = EModernTimes_ChannelType.eModernTimes_ChannelTypeNone;

            if (!connectionstate.connected)
            {
                results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NoConnection);
                return results;
            }

            // Both ends are exclusive: None and Last are rejected along with anything outside
            // them.
            if (stirrer <= EInMotionStirrer.eInmotionStirrer_None || stirrer >= EInMotionStirrer.eInMotionStirrer_Last)
            {
                results.error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "Stirrer", stirrer.ToString());
                return results;
            }

            try
            {
                EModernTimes_Channel channel = stirrerToChannel(stirrer);

                // The programming result replaces results.error, and the measurement below runs
                // whatever error it reports.
                results.error = programMagneticStirrerOneWire(stirrer);

                
                // Sequence: channel on, 500 ms, full speed for 6 s, read; half speed for 6 s,
                // read; channel off, wait armTestPos, read. Each reading comes from the stirrer's
                // ADC sensor.
                device.setChannelState((UInt32)channel, true);
                Thread.Sleep(500);
                device.setChannelSpeed((UInt32)channel, 100, 0);
                Thread.Sleep(6000);
                results.magStirrer100 = device.getSensorValueTest((UInt32)getAdcChannel(stirrer));
                device.setChannelSpeed((UInt32)channel, 50, 0);
                Thread.Sleep(6000);
                results.magStirrer50 = device.getSensorValueTest((UInt32)getAdcChannel(stirrer));
                device.setChannelState((UInt32)channel, false);
                Thread.Sleep(armTestPos);
                results.magStirrer0 = device.getSensorValueTest((UInt32)getAdcChannel(stirrer));
                
            }
            catch (CDeviceAdapterException e)
            {
                // An adapter exception adds to the error already holding the programming result,
                // and skips the remaining readings.
                results.error.handleException(e.Message);
                e.finalize();
            }

            return results;
        }

        /// <summary>
        /// Starts with success and detection true; the device steps below clear them when a step
        /// fails.
        /// </summary>
        public InMotionCoverUpResults coverUpOptionTest(EInMotionCoverUp cu)
        {
            InMotionCoverUpResults results = new InMotionCoverUpResults();
            results.error = new InMotionError();
            results.success = true;
            results.detection = true;

            // Only this path sets the four voltage success flags directly and returns without
            // passing through checkCoverUpLimits.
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

            //Default CoverUp1
            EModernTimes_Channel channel = EModernTimes_Channel.eModernTimes_ChannelCoverUp1;
            // Cover-up 1's channel, enables and ADC input are the defaults; the switch only
            // replaces them for cover-ups 2 to 4.
            EModernTimes_SensorStateTest hm = EModernTimes_SensorStateTest.CoverUp_EN_HM1;
            EModernTimes_SensorStateTest em = EModernTimes_SensorStateTest.CoverUp_EN_EM1;
            EModernTimes_SensorStateTest adc = EModernTimes_SensorStateTest.ADCDET_COVERUP_1;

            switch (cu)
            {
                case EInMotionCoverUp.eInMotionCoverUp_coverUp2:
                    channel = EModernTimes_Channel.eModernTimes_ChannelCoverUp2;
                    hm = EModernTimes_SensorStateTest.CoverUp_EN_HM2;
                    em = EModernTimes_SensorStateTest.CoverUp_EN_EM2;
                    adc = EModernTimes_SensorStateTest.ADCDET_COVERUP_2;
                    break;

                case EInMotionCoverUp.eInMotionCoverUp_coverUp3:
                    channel = EModernTimes_Channel.eModernTimes_ChannelCoverUp3;
                    hm = EModernTimes_SensorStateTest.CoverUp_EN_HM3;
                    em = EModernTimes_SensorStateTest.CoverUp_EN_EM3;
                    adc = EModernTimes_SensorStateTest.ADCDET_COVERUP_3;
                    break;

                case EInMotionCoverUp.eInMotionCoverUp_coverUp4:
                    channel = EModernTimes_Channel.eModernTimes_ChannelCoverUp4;
                    hm = EModernTimes_SensorStateTest.CoverUp_EN_HM4;
                    em = EModernTimes_SensorStateTest.CoverUp_EN_EM4;
                    adc = EModernTimes_SensorStateTest.ADCDET_COVERUP_4;
                    break;

                case EInMotionCoverUp.eInMotionCoverUp_coverUp1:
                    break;

                // Out-of-range values still go through checkCoverUpLimits before being returned
                // with the invalid-parameter error.
                default:
                    results.success = false;
                    results.detection = false;
                    results.error.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "CoverUp", cu.ToString());
                    return checkCoverUpLimits(results);
            }

            try
            {
                // Check coverup
                results.detection = (device.getChannelPresent((UInt32)channel) == 1);
                // A channel reported as not present ends the test with NotPresent before any
                // enable is driven.
                if (results.detection == false)
                {
                    results.success = false;
                    results.error.setError(EInMotionErrorCode.eInMotionErrorCode_NotPresent, "CoverUp", channel.ToString());
                    return checkCoverUpLimits(results);
                }

                // Automatic AD detection is turned off for the duration of the test, so the
                // enables can be driven by hand. It is turned back on at the end, and also when an
                // exception skips the end of the sequence.
                device.setSensorValueTest((UInt32)EModernTimes_SensorStateTest.CoverUp_ADDET_Config_EN, 0);

                // First pass: EM on is read alone, then HM on is read with EM still on, EM off
                // with HM still on, and HM off with both off, each after a wait of rackTestPos.
                device.setSensorValueTest((UInt32)em, 1);
                Thread.Sleep(rackTestPos);
                results.voltageEMon = device.getSensorValueTest((UInt32)adc);

                device.setSensorValueTest((UInt32)hm, 1);
                Thread.Sleep(rackTestPos);
                results.voltageHMon = device.getSensorValueTest((UInt32)adc);

                device.setSensorValueTest((UInt32)em, 0);
                Thread.Sleep(rackTestPos);
                results.voltageEMoff = device.getSensorValueTest((UInt32)adc);

                device.setSensorValueTest((UInt32)hm, 0);
                Thread.Sleep(rackTestPos);
                results.voltageHMoff = device.getSensorValueTest((UInt32)adc);

                // An extra wait of rackTestPos separates the first pass from the repeat.
                Thread.Sleep(rackTestPos);

                //EM ON
                device.setSensorValueTest((UInt32)em, 1);
                Thread.Sleep(rackTestPos);
                // The second pass repeats the same order and averages with integer division; for
                // example 1000 and 1003 give 1001.
                results.voltageEMon = (results.voltageEMon + device.getSensorValueTest((UInt32)adc)) / 2;

                //HM ON
                device.setSensorValueTest((UInt32)hm, 1);
                Thread.Sleep(rackTestPos);
                results.voltageHMon = (results.voltageHMon + device.getSensorValueTest((UInt32)adc)) / 2;

                //EM OFF
                device.setSensorValueTest((UInt32)em, 0);
                Thread.Sleep(rackTestPos);
                results.voltageEMoff = (results.voltageEMoff + device.getSensorValueTest((UInt32)adc)) / 2;

                //HM OFF
                device.setSensorValueTest((UInt32)hm, 0);
                Thread.Sleep(rackTestPos);

                // Automatic AD detection is enabled again only when the whole sequence completes
                // without an exception.
                device.setSensorValueTest((UInt32)EModernTimes_SensorStateTest.CoverUp_ADDET_Config_EN, 1);
                
            }
            catch (CDeviceAdapterException e)
            {
                // The flags are cleared and the limits checked before the exception's error is
                // added, and a failure of the re-enable is finalized without changing the result.
                results.success = false;
                results.detection = false;
                results = checkCoverUpLimits(results);
                results.error.handleException(e.Message);
                e.finalize();
                try
                {
                    device.setSensorValueTest((UInt32)EModernTimes_SensorStateTest.CoverUp_ADDET_Config_EN, 1);
                }
                catch (CDeviceAdapterException ex)
                {
                    ex.finalize();
                }
            }

            // Reached both after success and after the catch, so the exception path also passes
            // through checkCoverUpLimits a second time.
            return checkCoverUpLimits(results);
        }

        /// <summary>
        /// Writes 0 to IN_Rack_PowerDisable to enable polling and 1 to disable it; a disconnection
        /// or adapter failure leaves the state unchanged without reporting it.
        /// </summary>
        public void setRackPolling(bool enable)
        {
            if (!connectionstate.connected)
            {
                return;
            }

            try
            {
                if (enable == true)
                {
                    // Enable 1-wire polling
                    device.setSensorValueTest((UInt32)EModernTimes_SensorStateTest.IN_Rack_PowerDisable, 0);
                }
                else
                {
                    // Disable polling, so we can talk to sensor driver board
                    device.setSensorValueTest((UInt32)EModernTimes_SensorStateTest.IN_Rack_PowerDisable, 1);
                }
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
            }
        }

        /// <summary>
        /// Sets empty to false on the first non-zero byte among the first 8 bytes of Sensor1, and
        /// to true when none is non-zero, including an empty buffer. On an exception empty is left
        /// as the caller passed it and the error is set.
        /// </summary>
        private InMotionError checkRackSensorDriverBoardOneWireEmpty(ref bool empty)
        {
            InMotionError inMotionError = new InMotionError();

            try
            {
                List<Byte> buffer = device.readChannelOneWireData((UInt32)EModernTimes_Channel.eModernTimes_ChannelSensor1, 0, 8);
                foreach (Byte dataByte in buffer)
                {
                    if (dataByte != 0x00)
                    {
                        empty = false;
                        return inMotionError;
                    }
                }

                empty = true;
            }
            catch (CDeviceAdapterException e)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "One Wire Data failure", e.ToString());
                e.finalize();
            }
            catch (Exception e)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "One Wire Data wrong", e.ToString());
            }

            return inMotionError;
        }

        public InMotionError programRackSensorDriverBoardOneWire(Byte[] code)
        {
            InMotionError inMotionError = new InMotionError();

            try
            {
                // The code is written in chunks of up to 8 bytes; for 20 bytes the chunks are
                // 0..7, 8..15 and 16..19.
                for (int j = 0; j < code.Length; j += 8)
                {
                    List<Byte> buffer = new List<Byte>();

                    for (int i = 0; i < 8 && j + i < code.Length; i++)
                    {
                        buffer.Add(code[j + i]);
                    }

                    // Every chunk goes to Sensor2 at address 0; an exception stops the loop, so
                    // later chunks are not written.
                    device.writeChannelOneWireData((UInt32)EModernTimes_Channel.eModernTimes_ChannelSensor2, 0, buffer);
                }
            }
            catch (CDeviceAdapterException e)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "One Wire Data failure", e.ToString());
                e.finalize();
            }
            catch (Exception e)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "One Wire Data wrong", e.ToString());
            }

            // The wait and the mechanics reset run even after a write error, and a null code array
            // ends up in the general catch as "One Wire Data wrong".
            Thread.Sleep(armTestPos);
            resetMechanics();

            return inMotionError;
        }

        /// <summary>
        /// Chunks the code like programRackSensorDriverBoardOneWire but into the given channel, and
        /// finishes with the same wait and reset whether or not a write failed.
        /// </summary>
        public InMotionError programOneWire(EModernTimes_Channel channel, Byte[] code)
        {
            InMotionError inMotionError = new InMotionError();

            try
            {
                for (int j = 0; j < code.Length; j += 8)
                {
                    List<Byte> buffer = new List<Byte>();
                    for (int i = 0; i < 8 && i + j < code.Length; i++)
                    {
                        buffer.Add(code[j + i]);
                    }

                    // The address advances with the chunk start, so 20 bytes are written at
                    // addresses 0, 8 and 16.
                    device.writeChannelOneWireData((UInt32)channel, (UInt32)j, buffer);
                }
            }
            catch (CDeviceAdapterException e)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "One Wire Data failure", e.ToString());
                e.finalize();
            }
            catch (Exception e)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "One Wire Data wrong", e.ToString());
            }

            Thread.Sleep(armTestPos);
            resetMechanics();
            return inMotionError;
        }

        /// <summary>
        /// Returns the channel's uid string, or an empty string when the adapter or any other call
        /// throws; no connection check is made.
        /// </summary>
        public string getOneWireUid(EModernTimes_Channel channel)
        {
            InMotionError inMotionError = new InMotionError();
            string uid = "";
            try
            {
                uid = device.getChannelOneWireUid((UInt32)channel);
            }
            catch (CDeviceAdapterException e)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "One Wire UID failure", e.ToString());
                e.finalize();
            }
            catch (Exception e)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "One Wire UID wrong", e.ToString());
            }

            return uid;
        }

        /// <summary>
        /// Refreshes the channel's 1-wire data before reading its type, and returns None when
        /// either call throws.
        /// </summary>
        public EModernTimes_ChannelType getChannelType(EModernTimes_Channel channel)
        {
            InMotionError inMotionError = new InMotionError();
            EModernTimes_ChannelType type = EModernTimes_ChannelType.eModernTimes_ChannelTypeNone;

            try
            {
                refreshOneWireData(channel);
                type = (EModernTimes_ChannelType)device.getChannelOneWireType((UInt32)channel);
            }
            catch (CDeviceAdapterException e)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "One Wire Type failure", e.ToString());
                e.finalize();
            }
            catch (Exception e)
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_DataMismatch, "One Wire Type wrong", e.ToString());
            }

            return type;
        }

        /// <summary>
        /// Any non-zero adapter value counts as present; an adapter exception gives false.
        /// </summary>
        public bool getChannelPresent(EModernTimes_Channel channel)
        {
            bool present = false;
            try
            {
                present = (device.getChannelPresent((UInt32)channel) != 0);
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
            }

            return present;
        }

        /// <summary>This function sends a lifesign message and should be executed by a background thread.</summary>
        public void sendLifeSign()
        {
            // Runs until disconnect clears runLifeSignThread; the flag is checked once per pass,
            // so stopping can take up to one 2000 ms sleep.
            while (runLifeSignThread)
            {
                try
                {
                    //set general life sign
                    device.sendLifeSign(lifeSignCounter);

                    // The counter advances only after a send that did not throw, so a failed send
                    // is retried with the same value on the next pass.
                    lifeSignCounter++;
                }
                catch (CDeviceAdapterException e)
                {
                    e.finalize();
                }
                Thread.Sleep(2000);
            }
        }

        /// <summary>Establishes connection to InMotion Server.</summary>
        /// <returns>connection succeeded?</returns>
        public bool connect()
        {
            // Connects on the first COM port without starting the heartbeat thread.
            return this.connect(false);
        }

        /// <summary>Establishes connection to InMotion Server. Special Version for lifesign usage.</summary>
        /// <returns>connection succeeded?</returns>
        public bool connect(bool lifeSign)
        {
            // Uses only the port at index 0 of the adapter's list, and starts the heartbeat thread
            // when lifeSign is true and the connection succeeded.
            Boolean result = false;

            // An existing connection returns true without starting a heartbeat thread, even when
            // lifeSign is true.
            if (connectionstate.connected)
            {
                // Already connected
                return true;
            }

            // The adapter and receiver thread are created once and kept; disconnect only drops the
            // receiver thread, so a reconnect reuses the same adapter.
            if (null == device)
                device = new CDeviceAdapter();

            if (receiverThread == null)
            {
                receiverThread = new ReceiverThread(device);
            }

            try
            {
                // With no COM ports result stays false and the connection flag is set to false
                // below.
                if (device.getNofComPorts() > 0)
                {
                    string comPortName = device.getComPortName(0);
                    // The Windows device-namespace prefix is added to the port name, so "COM3"
                    // becomes "\\.\COM3".
                    string portWithPath = "\\\\.\\" + comPortName;

                    if (device.initializeConnection(portWithPath) == true)
                    {
                        m_connectedComPortName = comPortName;
                        result = true;
                    }
                }
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                return false;
            }

            // The heartbeat thread is only started after a successful connection, so sendLifeSign
            // never runs against an unopened port from here.
            if (result) //only when connected to inMotion
            {
                if (lifeSign) //only when lifeSign is activated
                {
                    runLifeSignThread = true;
                    lifeSignThread = new Thread(new ThreadStart(sendLifeSign));
                    lifeSignThread.Start();
                }
            }

            // An adapter exception returns false above without touching this flag.
            connectionstate.connected = result;
            return result;
        }

        ///<summary>Establishes connection to InMotion server under given COM Port name</summary>
        public bool connect(string comPort)
        {
            // Connects on the named port without starting the heartbeat thread.
            return this.connect(comPort, false);
        }

        ///<summary>Establishes connection to InMotion server under given COM Port name</summary>
        public bool connect(string comPort, bool lifeSign)
        {
            // Unlike the index-based overload, the final result comes from device.isConnected,
            // which replaces the result of initializeConnection.
            Boolean result = false;
            if (connectionstate.connected)
            {
                // Already connected
                return true;
            }

            if (null == device)
                device = new CDeviceAdapter();

            if (receiverThread == null)
            {
                receiverThread = new ReceiverThread(device);
            }

            try
            {
                string portWithPath = comPort;
                // The prefix is added only when missing, so both "COM3" and "\\.\COM3" open the
                // same path.
                if (!portWithPath.StartsWith("\\\\.\\"))
                {
                    portWithPath = "\\\\.\\" + portWithPath;
                }

                if (device.initializeConnection(portWithPath) == true)
                {
                    // Stores the port string as the caller passed it, with or without the prefix.
                    m_connectedComPortName = comPort;
                    result = true;
                }

                // isConnected can take a while. initializeConnection leads to sync, which leads to receiving
                // DeviceInfo. If DeviceInfo is not received after 2 seconds (while sync is not finished), we are not connected.
                result = device.isConnected();
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
                return false;
            }

            // Starts the heartbeat thread only when isConnected reported true and lifeSign was
            // requested.
            if (result) //only when connected to inMotion
            {
                if (lifeSign) //only when lifeSign is activated
                {
                    runLifeSignThread = true;
                    lifeSignThread = new Thread(new ThreadStart(sendLifeSign));
                    lifeSignThread.Start();
                }
            }

            connectionstate.connected = result;
            return result;
        }

        public string getConnectedComPortName()
        {
            return m_connectedComPortName;
        }

        /// <summary> returns a list of available com ports</summary>
        /// <returns> vector of com port names </returns>
        public List<string> getComPortList()
        {
            // Needs no connection; it creates the adapter if none exists and returns an empty list
            // when no port is found.
            List<string> comPortList = new List<string>();

            if (null == device)
                device = new CDeviceAdapter();

            UInt32 noOfComPorts = device.getNofComPorts();
            if (noOfComPorts < 1)
            {
                // No COM ports found.
                return comPortList;
            }

            // Names are listed in the adapter's index order, which is the order connect() picks
            // index 0 from.
            for (UInt32 port = 0; port < noOfComPorts; port++)
            {
                comPortList.Add(device.getComPortName(port));
            }

            return comPortList;
        }

        /// <summary>Stops communication, releases resources of interface dll.</summary>
        /// <returns>disconnection successful?</returns>
        public bool disconnect()
        {
            // The flag is cleared first, so methods that check it start refusing work before the
            // adapter connection is closed.
            Boolean result = true;
            connectionstate.connected = false;

            // The heartbeat thread is stopped before the adapter is uninitialized, so no life sign
            // is sent on a closing connection.
            if (lifeSignThread != null)
            {
                // This signals the heartbeat loop to stop and waits for the thread to exit.
                runLifeSignThread = false;
                lifeSignThread.Join();
                lifeSignThread = null;
            }

            try
            {
                if (null != device)
                {
                    device.uninitializeConnection();
                }

                if (receiverThread != null)
                {
                    // The receiver thread is disposed and dropped so the next connect creates a
                    // new one for the same adapter.
                    receiverThread.Dispose();
                    receiverThread = null;
                }

                m_connectedComPortName = "none";
            }
            catch (CDeviceAdapterException e)
            {
                // When uninitialization throws, the remaining cleanup is skipped: the receiver
                // thread and the stored port name keep their values.
                e.finalize();
                return false;
            }

            return result;
        }

        /// <summary>
        /// Returns connection state.
        /// </summary>
        /// <returns>currently connected</returns>
        public bool isConnected()
        {
            return connectionstate.connected;
        }

        /// <summary>Resets InMotion server.</summary>
        public void reboot()
        {
            // Does nothing when disconnected; an adapter failure is finalized without being
            // reported.
            if (!connectionstate.connected)
            {
                return;
            }

            try
            {
                device.reboot();
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
            }
        }

        ///<summary>gets library version</summary>
        public String getInMotionLibraryVersion()
        {
            // Reads the version of the executing assembly, so it works without a connection.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        ///<summary>gets instrument type</summary>
        public string getInstrumentName()
        {
            // Returns an empty string when disconnected or when the adapter throws.
            if (!connectionstate.connected)
            {
                return "";
            }

            string systemInfo = "";
            try
            {
                systemInfo = device.getInstrumentType();
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
            }
            return systemInfo;
        }

        ///<summary>gets software version without variant</summary>
        public String getSoftwareVersion()
        {
            if (!connectionstate.connected)
            {
                return "";
            }

            UInt32 revMain;
            UInt32 revSub;
            UInt32 revBugfix;
            UInt32 variant;
            
            // The adapter writes the four version parts through pointers, which needs an unsafe
            // block; on an exception the parts shown are set to 0, giving "0.00".
            unsafe
            {
                try
                {
                    device.getSoftwareVersion(&revMain, &revSub, &revBugfix, &variant);
                }
                catch (CDeviceAdapterException e)
                {
                    revMain = 0;
                    revSub = 0;
                    revBugfix = 0;
                    e.finalize();
                }
            }

            // Only the main and sub parts are used, with sub padded to two digits: main 2 and sub
            // 5 give "2.05".
            return revMain.ToString() + "." + revSub.ToString("D2");
        }

        ///<summary>gets instrument serial number</summary>
        public String getSerialNumber()
        {
            // Returns an empty string when disconnected or when the adapter throws.
            if (!connectionstate.connected)
            {
                return "";
            }

            String serialNumber = "";
            try
            {
                serialNumber = device.getSerialNumber();
            }
            catch (CDeviceAdapterException e)
            {
                e.finalize();
            }
            return serialNumber;
        }

        ///<summary>stores instrument serial number</summary>
        public InMotionError setSerialNumber(String snr)
        {
            InMotionError inMotionError = new InMotionError();

            // An empty serial number is rejected before the device is called; there is no
            // connection check, so a disconnected adapter reports through its exception.
            if (snr == "")
            {
                inMotionError.setError(EInMotionErrorCode.eInMotionErrorCode_InvalidParam, "SN", snr);
                return inMotionError;
            }

            try
            {
                device.setSerialNumber(snr);
                // Waits rackTestPos after the write before returning.
                Thread.Sleep(rackTestPos);
            }
            catch (CDeviceAdapterException e)
            {
                inMotionError.handleException(e.Message);
                e.finalize();
            }

            return inMotionError;
        }
    }
}
