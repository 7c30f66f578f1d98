/*
 * Exposes the autosampler's device operations as managed calls over two native objects, a USB
 * connection and an adapter built on it. Connection-level members use the connection pointer
 * directly, while every device operation first passes through adapter(), which also requires the
 * m_bConnected flag. So initializeConnection must return true before any device command.
 * getNofComPorts caches the port list that getComPortName later reads by index. Getters that
 * return data create a fresh managed holder and let the native call fill its fields through out
 * parameters, and terminate releases both native objects in dependency order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DeviceAdapter
{
    /// <summary>
    /// The members that inMotionService calls on the adapter. Each one forwards to the native
    /// connection or adapter object through Module1, as the members beside it do.
    /// </summary>
    public partial class CDeviceAdapter
    {
        /// <summary>
        /// Both conditions must hold: the pointer from construction and the flag set by
        /// initializeConnection. A null pointer or a false flag raises the parameterless
        /// CDeviceAdapterException before any native call. This is stricter than the getters that
        /// test only the pointer.
        /// </summary>
        private unsafe CAutosamplerAdapter* adapter()
        {
            if (this.m_pSampleChangerAdapter == null || !this.m_bConnected)
            {
                throw new CDeviceAdapterException();
            }
            return this.m_pSampleChangerAdapter;
        }

        /// <summary>
        /// The adapter is deleted before the connection because the adapter was constructed around
        /// the connection pointer. The connection is uninitialised before it is deleted. Nulling
        /// each field means a second call finds both null and only clears the flag.
        /// </summary>
        private unsafe void terminate()
        {
            if (this.m_pSampleChangerAdapter != null)
            {
                Module1.delete(this.m_pSampleChangerAdapter);
                this.m_pSampleChangerAdapter = null;
            }
            if (this.m_pUsbCdcConnection != null)
            {
                Module1.uninitializeConnection(this.m_pUsbCdcConnection);
                Module1.delete(this.m_pUsbCdcConnection);
                this.m_pUsbCdcConnection = null;
            }
            this.m_bConnected = false;
        }

        // connection
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool initializeConnection(string portName)
        {
            // The flag takes the native result directly, so a failed attempt also clears an
            // earlier successful one, and adapter() then rejects device calls.
            this.m_bConnected = Module1.initializeConnection(this.m_pUsbCdcConnection, portName);
            return this.m_bConnected;
        }

        public unsafe void uninitializeConnection()
        {
            // This closes the link but keeps both native objects allocated, so
            // initializeConnection can open the connection again later. Only the flag change makes
            // adapter() refuse further device calls.
            Module1.uninitializeConnection(this.m_pUsbCdcConnection);
            this.m_bConnected = false;
        }

        public unsafe uint getNofComPorts()
        {
            // Each call replaces the cached list. getComPortName reads this cache, so the count
            // must be fetched first, and again after ports change, for indexes to match.
            this.m_availablePortsList = Module1.getComPorts(this.m_pUsbCdcConnection);
            return (uint) this.m_availablePortsList.Count;
        }

        public string getComPortName(uint index)
        {
            // The index is valid only below the count returned by the latest getNofComPorts. For
            // example, a count of 3 allows indexes 0 to 2, and 3 throws
            // ArgumentOutOfRangeException from List.
            return this.m_availablePortsList[(int) index];
        }

        public unsafe EDeviceAdapterReceiveResult receive(ModernTimesMessage msg)
        {
            uint[] parameters;
            // The native integer is cast to the enum by value: 0 is eNothingReceived, 1
            // eSuccessfullReceived, 2 eConnectionLost and so on. cmd is written straight into the
            // caller's message. There is no adapter() check here, so receiving works whatever the
            // flag says.
            EDeviceAdapterReceiveResult result = (EDeviceAdapterReceiveResult) Module1.receive(this.m_pUsbCdcConnection, out msg.cmd, out parameters);
            if (parameters != null)
            {
                // AddRange appends, so a reused message keeps its old parameters in front of the
                // new ones. length counts only this call's parameters, and a null array leaves
                // both untouched.
                msg.paramsList.AddRange(parameters);
                msg.length = (uint) parameters.Length;
            }
            return result;
        }

        /// <summary>
        /// Each one-line member here and below routes through adapter(), so it throws when not
        /// connected instead of reaching native code.
        /// </summary>
        public unsafe void sendLifeSign(uint counter) { Module1.sendLifeSign(this.adapter(), counter); }
        public unsafe void reboot() { Module1.reboot(this.adapter()); }
        public unsafe void resetDevice() { Module1.resetDevice(this.adapter()); }
        public unsafe void stopAll() { Module1.stopAll(this.adapter()); }
        public unsafe uint getState() { return Module1.getState(this.adapter()); }

        public unsafe ModernTimesFatalError getLastError()
        {
            ModernTimesFatalError error = new ModernTimesFatalError();
            // A new holder is made on each call, so earlier results the caller kept are not
            // overwritten.
            Module1.getLastError(this.adapter(), out error.m_source, out error.m_reason, out error.m_details);
            return error;
        }

        // identity
        public unsafe string getInstrumentType() { return Module1.getInstrumentType(this.adapter()); }
        public unsafe string getUniqueDeviceId() { return Module1.getUniqueDeviceId(this.adapter()); }
        public unsafe string getSerialNumber() { return Module1.getSerialNumber(this.adapter()); }
        public unsafe void setSerialNumber(string serialNumber) { Module1.setSerialNumber(this.adapter(), serialNumber); }
        public unsafe uint getTitrationHead() { return Module1.getTitrationHead(this.adapter()); }

        public unsafe void getSoftwareVersion(uint* main, uint* sub, uint* bugfix, uint* variant)
        {
            // The four pointers must reference writable storage owned by the caller, because the
            // native call writes through them.
            Module1.getSoftwareVersion(this.adapter(), main, sub, bugfix, variant);
        }

        public unsafe void getHWRevision(uint* major, uint* minor) { Module1.getHWRevision(this.adapter(), major, minor); }
        public unsafe void setHWRevision(uint major, uint minor) { Module1.setHWRevision(this.adapter(), major, minor); }

        public unsafe void getDeviceType(uint* platform, uint* size, uint* type)
        {
            Module1.getDeviceType(this.adapter(), platform, size, type);
        }

        public unsafe void setDeviceType(uint platform, uint type) { Module1.setDeviceType(this.adapter(), platform, type); }

        public unsafe void getProductionInfo(int* site, int* year, int* week)
        {
            Module1.getProductionInfo(this.adapter(), site, year, week);
        }

        public unsafe void setProductionInfo(int site, int year, int week) { Module1.setProductionInfo(this.adapter(), site, year, week); }
        public unsafe void getServiceDate(int* next, uint* date) { Module1.getServiceDate(this.adapter(), next, date); }
        public unsafe void setServiceDate(int next, uint date) { Module1.setServiceDate(this.adapter(), next, date); }

        public unsafe FirmwareInformation getFirmwareFileVersion(string fileName)
        {
            FirmwareInformation info = new FirmwareInformation();
            // All six fields are filled by out parameters in one native call, and fileName is
            // passed unchanged.
            Module1.getFirmwareFileVersion(this.adapter(), fileName, out info.name, out info.date, out info.protocolVersion, out info.majorVersion, out info.minorVersion, out info.checksum);
            return info;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool updateFirmware(string fileName, [MarshalAs(UnmanagedType.U1)] bool force)
        {
            // Both the force flag and the result travel as single bytes, matching the native
            // one-byte bool.
            return Module1.updateFirmware(this.adapter(), fileName, force);
        }

        // motion
        public unsafe void moveRackToPosition(uint rack, uint beaker, uint direction, [MarshalAs(UnmanagedType.U1)] bool notify)
        {
            Module1.moveRackToPosition(this.adapter(), rack, beaker, direction, notify);
        }

        public unsafe void moveLiftToPosition(uint tower, uint position, uint dmm) { Module1.moveLiftToPosition(this.adapter(), tower, position, dmm); }
        /// <summary>
        /// The signed position is passed unchanged to the native absolute move for the given motor.
        /// </summary>
        public unsafe void gotoTestPosition(uint motorId, int position) { Module1.gotoAbsPosition(this.adapter(), motorId, position); }
        /// <summary>
        /// Nothing is returned here, so a position must be read through another member, such as
        /// getReceivedAbsPosition.
        /// </summary>
        public unsafe void getAbsPosition(uint motorId) { Module1.getAbsPosition(this.adapter(), motorId); }
        public unsafe int getMotorAdjustment(uint motorId) { return Module1.getMotorAdjustment(this.adapter(), motorId); }
        public unsafe void saveMotorAdjustment(uint motorId, int value) { Module1.saveMotorAdjustment(this.adapter(), motorId, value); }
        public unsafe void setMaxLiftSpeed(uint tower, uint speed) { Module1.setMaxLiftSpeed(this.adapter(), tower, speed); }
        public unsafe void setBeakerHeight(uint arm, uint height) { Module1.setBeakerHeight(this.adapter(), arm, height); }

        public unsafe ModernTimesTowerTypeInfo getTowerType(uint tower)
        {
            ModernTimesTowerTypeInfo info = new ModernTimesTowerTypeInfo();
            // The tower index selects which tower the three fields describe, and availability
            // arrives as a managed bool.
            Module1.getTowerType(this.adapter(), tower, out info.m_bTowerAvailable, out info.m_towerType, out info.m_towerOrientation);
            return info;
        }

        public unsafe void setTowerType(uint tower, ModernTimesTowerTypeInfo info)
        {
            // The three fields are read from info at call time, so later changes to the object
            // have no effect on what was sent.
            Module1.setTowerType(this.adapter(), tower, info.m_bTowerAvailable, info.m_towerType, info.m_towerOrientation);
        }

        public unsafe ModernTimesRackType getRackType()
        {
            ModernTimesRackType type = new ModernTimesRackType();
            // m_uid arrives as a managed string, and the three integer fields are filled alongside
            // it.
            Module1.getRackType(this.adapter(), out type.m_uid, out type.m_type, out type.m_family, out type.m_valid);
            return type;
        }

        public unsafe void setRackType(int type) { Module1.setRackType(this.adapter(), type); }

        public unsafe ModernTimesRackInfo getRackInfo(uint mode)
        {
            ModernTimesRackInfo info = new ModernTimesRackInfo();
            // The mode argument is passed through, and all eight counts, sizes and the status
            // field come back in one call.
            Module1.getRackInfo(this.adapter(), mode, out info.m_numberOfBeakers, out info.m_numberOfReachableBeakers, out info.m_numberOfRows,
                out info.m_nNumberOfBeakersForRFID, out info.m_nNumberOfBeakersForBarcode, out info.m_beakerHeight, out info.m_beakerVolume, out info.m_eRackDataStatus);
            return info;
        }

        public unsafe uint getRackPresent() { return Module1.getRackPresent(this.adapter()); }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool getBeakerPresent(uint tower) { return Module1.getBeakerPresent(this.adapter(), tower); }

        // channels: pumps, stirrers, valves, sensors and their one-wire memories
        public unsafe void setChannelState(uint channel, [MarshalAs(UnmanagedType.U1)] bool on) { Module1.setChannelState(this.adapter(), channel, on); }
        public unsafe void setChannelSpeed(uint channel, uint speed, uint direction) { Module1.setChannelSpeed(this.adapter(), channel, speed, direction); }
        public unsafe uint getChannelPresent(uint channel) { return Module1.getChannelPresent(this.adapter(), channel); }
        public unsafe uint getChannelOneWireType(uint channel) { return Module1.getChannelOneWireType(this.adapter(), channel); }
        public unsafe void setChannelOneWireType(uint channel, uint type, uint code) { Module1.setChannelOneWireType(this.adapter(), channel, type, code); }
        public unsafe string getChannelOneWireUid(uint channel) { return Module1.getChannelOneWireUid(this.adapter(), channel); }

        public unsafe List<byte> readChannelOneWireData(uint channel, uint address, uint length)
        {
            // The native array is copied into a new list, so the caller may modify the result
            // freely.
            return new List<byte>(Module1.readChannelOneWireData(this.adapter(), channel, address, length));
        }

        public unsafe void writeChannelOneWireData(uint channel, uint address, List<byte> data)
        {
            // ToArray takes a snapshot of the list, and the address selects where in the channel's
            // memory the bytes are written.
            Module1.writeChannelOneWireData(this.adapter(), channel, address, data.ToArray());
        }

        public unsafe int getSensorValueTest(uint sensor) { return Module1.getSensorValueTest(this.adapter(), sensor); }
        public unsafe void setSensorValueTest(uint sensor, int value) { Module1.setSensorValueTest(this.adapter(), sensor, value); }

        public unsafe void getOptions(ModernTimesOptions options)
        {
            // Unlike the other getters, this fills the object the caller passes in, overwriting
            // all eight fields, so options must not be null.
            Module1.getOptions(this.adapter(), out options.m_availableOptions, out options.m_boardInSlot0, out options.m_boardInSlot1,
                out options.m_boardRevisionInSlot0, out options.m_boardRevisionInSlot1, out options.m_nofPumps, out options.m_nofStirrers, out options.m_nofCoverUps);
        }

        // RFID and RS232 readers
        public unsafe List<byte> readRfidDirect(uint reader, uint address, uint length)
        {
            // As with the channel memory read, the bytes are copied into a fresh list for the
            // caller.
            return new List<byte>(Module1.readRfidDirect(this.adapter(), reader, address, length));
        }

        public unsafe void writeRfidDirect(uint reader, uint address, List<byte> data)
        {
            // The list is converted with ToArray before the native write, so later list changes do
            // not affect what is written.
            Module1.writeRfidDirect(this.adapter(), reader, address, data.ToArray());
        }

        public unsafe string getRfidInventoryDirect(uint reader) { return Module1.getRfidInventoryDirect(this.adapter(), reader); }
        /// <summary>
        /// One byte is exchanged per call on the numbered port.
        /// </summary>
        public unsafe byte readRS232Direct(uint port) { return Module1.readRS232Direct(this.adapter(), port); }
        public unsafe void writeRS232Direct(uint port, byte value) { Module1.writeRS232Direct(this.adapter(), port, value); }

        // KF oven and gas flow
        public unsafe float getTemperature() { return Module1.getTemperature(this.adapter()); }
        /// <summary>
        /// The target and slope are sent together in one native call.
        /// </summary>
        public unsafe void setTargetTemperatureAndSlope(float target, float slope) { Module1.setTargetTemperatureAndSlope(this.adapter(), target, slope); }
        public unsafe void stopOven() { Module1.stopOven(this.adapter()); }
        public unsafe uint getOvenState() { return Module1.getOvenState(this.adapter()); }
        public unsafe int getOvenTestCommand(uint command) { return Module1.getOvenTestCommand(this.adapter(), command); }
        public unsafe void setOvenTestCommand(uint command, uint value) { Module1.setOvenTestCommand(this.adapter(), command, value); }

        public unsafe ModernTimesGasFlow getGasFlow()
        {
            ModernTimesGasFlow flow = new ModernTimesGasFlow();
            // The three float readings come from a single native call, so they describe the same
            // moment.
            Module1.getGasFlow(this.adapter(), out flow.flowAverage, out flow.flowRaw, out flow.pwm);
            return flow;
        }
    }
}
