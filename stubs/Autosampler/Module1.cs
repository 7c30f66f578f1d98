// Stand-in for the native half of the autosampler adapter library (the C++ USB-CDC connection and
// autosampler adapter objects that DeviceAdapter.CDeviceAdapter reaches through Module1). That
// library can't be had and can't load under Mono, so this managed Module1 simulates one autosampler:
// it keeps the device's state (motor and lift positions, rack, towers, channels and their one-wire
// memories, sensors, RFID and RS232 readers, oven, gas flow, identity and service dates), answers the
// adapter's calls from it, and sends the replies and completion messages the device would send.
// The autosampler sits on the COM port named by the appSettings key "AutosamplerComPort".
// What a user does at the autosampler is typed on the console the program was started from:
// "rack off" / "rack on" takes the rack (full of beakers) off and puts it back (a test sets
// Module1.RackPresent); "smartsens A" / "smartsens B" triggers the SmartSens sensor of a tower.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

public static unsafe class Module1
{
    /// <summary>COM port the simulated autosampler is plugged into; null: none.</summary>
    public static string ComPort = ConfigurationManager.AppSettings["AutosamplerComPort"];

    /// <summary>Whether the rack sits on the autosampler; the user takes it off and puts it back.</summary>
    public static volatile bool RackPresent = true;

    static Module1()
    {
        new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                if (line.Trim() == "rack off") RackPresent = false;
                else if (line.Trim() == "rack on") RackPresent = true;
                else if (line.Trim().StartsWith("smartsens ")) TriggerSmartSens(line.Trim().EndsWith("B") ? 1u : 0u);
            }
        }) { IsBackground = true }.Start();
    }

    private static readonly Dictionary<IntPtr, Autosampler> objects = new Dictionary<IntPtr, Autosampler>();

    /// <summary>The user touches the SmartSens sensor of a tower (0 A, 1 B): each connected autosampler reports it.</summary>
    public static void TriggerSmartSens(uint tower)
    {
        lock (objects)
            foreach (Autosampler s in objects.Values.Distinct().Where(a => a.connected))
                s.Reply(500, 20, tower);
    }

    private static Autosampler sim(void* nativeObject)
    {
        lock (objects)
        {
            return objects[(IntPtr) nativeObject];
        }
    }

    // memory and construction of the connection (qj) and the adapter bound to it (qi)
    public static void* @new(long size) { return (void*) Marshal.AllocHGlobal((IntPtr) size); }

    public static void delete(void* nativeObject)
    {
        if (nativeObject == null) return;
        lock (objects) objects.Remove((IntPtr) nativeObject);
        Marshal.FreeHGlobal((IntPtr) nativeObject);
    }

    public static T* qj<T>(T* connection) where T : unmanaged
    {
        lock (objects) objects[(IntPtr) connection] = new Autosampler();
        return connection;
    }

    public static T* qi<T, C>(T* adapter, C* connection) where T : unmanaged where C : unmanaged
    {
        lock (objects) objects[(IntPtr) adapter] = objects[(IntPtr) connection];
        return adapter;
    }

    public static void hm(void* destination, void* source) { Buffer.MemoryCopy(source, destination, 0x28, 0x28); }
    public static void hx(void* buffer, bool initialize, ulong size) { for (int i = 0; i < 0x20; i++) ((byte*) buffer)[i] = 0; }

    // connection
    public static List<string> getComPorts(void* connection)
    {
        return string.IsNullOrEmpty(ComPort) ? new List<string>() : new List<string> { ComPort };
    }

    public static bool initializeConnection(void* connection, string portName)
    {
        Autosampler s = sim(connection);
        string port = portName.StartsWith(@"\\.\") ? portName.Substring(4) : portName;
        lock (s)
        {
            s.connected = !string.IsNullOrEmpty(ComPort) && string.Equals(port, ComPort, StringComparison.OrdinalIgnoreCase);
            Monitor.PulseAll(s);
        }
        return s.connected;
    }

    public static void uninitializeConnection(void* connection)
    {
        Autosampler s = sim(connection);
        lock (s)
        {
            s.connected = false;
            s.outbox.Clear();
            Monitor.PulseAll(s);
        }
    }

    public static bool qh(void* connection) { return sim(connection).connected; }
    public static bool qg(void* connection) { return true; }

    /// <summary>Waits for the next message the device sends; returns the EDeviceAdapterReceiveResult value.</summary>
    public static int receive(void* connection, out uint cmd, out uint[] parameters)
    {
        Autosampler s = sim(connection);
        cmd = 0;
        parameters = null;
        lock (s)
        {
            while (s.connected)
            {
                if (s.outbox.Count > 0 && s.outbox[0].due <= DateTime.UtcNow)
                {
                    cmd = s.outbox[0].cmd;
                    parameters = s.outbox[0].parameters;
                    s.outbox.RemoveAt(0);
                    return 1; // eSuccessfullReceived
                }
                Monitor.Wait(s, s.outbox.Count > 0 ? TimeSpan.FromMilliseconds(Math.Max(1, (s.outbox[0].due - DateTime.UtcNow).TotalMilliseconds)) : TimeSpan.FromMilliseconds(100));
            }
            Monitor.Wait(s, 100);
            return 4; // eDisconnected
        }
    }

    public static void sendLifeSign(void* adapter, uint counter) { sim(adapter).lifeSign = counter; }
    public static void reboot(void* adapter) { resetDevice(adapter); }

    public static void resetDevice(void* adapter)
    {
        Autosampler s = sim(adapter);
        lock (s)
        {
            s.Reset();
            s.Reply(7, 50);
            s.Reply(8, 200);
        }
    }

    public static void stopAll(void* adapter)
    {
        Autosampler s = sim(adapter);
        lock (s)
        {
            foreach (uint channel in s.channelOn.Keys.ToList()) s.channelOn[channel] = false;
            s.Reply(296);
            s.Reply(469, 50);
        }
    }

    public static uint getState(void* adapter) { return sim(adapter).state; }

    public static void getLastError(void* adapter, out int source, out int reason, out int details)
    {
        Autosampler s = sim(adapter);
        source = s.errorSource; reason = s.errorReason; details = s.errorDetails;
    }

    // 0x18c: motor test command (motor, subcommand, parameters); 0x18e: simulated sensor value
    public static void pt(void* connection, int command, params uint[] parameters)
    {
        Autosampler s = sim(connection);
        lock (s)
        {
            if (command == 0x18e)
            {
                s.sensors[parameters[0]] = (int) parameters[1];
            }
            else if (parameters.Length >= 3 && parameters[1] == 1)
            {
                s.motorParameters[parameters[0] * 100 + parameters[2]] = parameters.Length > 3 ? parameters[3] : 0;
            }
            s.Reply((uint) command, 20, parameters);
        }
    }

    // identity
    public static string getInstrumentType(void* adapter) { return sim(adapter).instrumentType; }
    public static string getUniqueDeviceId(void* adapter) { return sim(adapter).deviceId; }
    public static string getSerialNumber(void* adapter) { return sim(adapter).serialNumber; }
    public static void setSerialNumber(void* adapter, string serialNumber) { sim(adapter).serialNumber = serialNumber; sim(adapter).Reply(401, 20); }
    public static uint getTitrationHead(void* adapter) { return sim(adapter).titrationHead; }

    public static void getSoftwareVersion(void* adapter, uint* main, uint* sub, uint* bugfix, uint* variant)
    {
        *main = 1; *sub = 10; *bugfix = 2; *variant = 0;
    }

    public static void getHWRevision(void* adapter, uint* major, uint* minor) { *major = sim(adapter).hwMajor; *minor = sim(adapter).hwMinor; }
    public static void setHWRevision(void* adapter, uint major, uint minor) { sim(adapter).hwMajor = major; sim(adapter).hwMinor = minor; }

    public static void getDeviceType(void* adapter, uint* platform, uint* size, uint* type)
    {
        Autosampler s = sim(adapter);
        *platform = s.platform; *size = s.size; *type = s.type;
    }

    public static void setDeviceType(void* adapter, uint platform, uint type) { sim(adapter).platform = platform; sim(adapter).type = type; }

    public static void getProductionInfo(void* adapter, int* site, int* year, int* week)
    {
        Autosampler s = sim(adapter);
        *site = s.productionSite; *year = s.productionYear; *week = s.productionWeek;
    }

    public static void setProductionInfo(void* adapter, int site, int year, int week)
    {
        Autosampler s = sim(adapter);
        s.productionSite = site; s.productionYear = year; s.productionWeek = week;
    }

    public static void getServiceDate(void* adapter, int* next, uint* date) { *date = sim(adapter).serviceDates[*next != 0 ? 1 : 0]; }
    public static void setServiceDate(void* adapter, int next, uint date) { sim(adapter).serviceDates[next != 0 ? 1 : 0] = date; }

    public static void getFirmwareFileVersion(void* adapter, string fileName, out string name, out string date, out uint protocolVersion, out uint majorVersion, out uint minorVersion, out uint checksum)
    {
        byte[] image = System.IO.File.ReadAllBytes(fileName);
        name = System.IO.Path.GetFileNameWithoutExtension(fileName);
        date = System.IO.File.GetLastWriteTime(fileName).ToString("MMM dd yyyy");
        protocolVersion = 1; majorVersion = 1; minorVersion = 10;
        checksum = (uint) image.Sum(b => (long) b);
    }

    public static bool updateFirmware(void* adapter, string fileName, bool force) { return System.IO.File.Exists(fileName); }

    public static uint nc(void* adapter) { return 0; }   // update state: idle
    public static uint nb(void* adapter) { return 100; } // update percent

    // motion
    public static void moveRackToPosition(void* adapter, uint rack, uint beaker, uint direction, bool notify)
    {
        Autosampler s = sim(adapter);
        lock (s)
        {
            s.beaker = beaker;
            s.Reply(289, 20, rack, beaker, direction, notify ? 1u : 0u);
            s.Reply(464, 150, rack, beaker);
        }
    }

    public static void moveLiftToPosition(void* adapter, uint tower, uint position, uint dmm)
    {
        Autosampler s = sim(adapter);
        lock (s)
        {
            s.liftPosition[tower] = position;
            s.liftHomed[tower] = false;
            if (position == 6) s.position[tower * 2 + 2] = 0;                                     // lift up: Z axis at its home
            else if (position == 18) s.position[tower * 2 + 2] = Autosampler.BeakerRimSteps(s.beakerHeight); // lift down onto the beaker
            if (position == 0) s.liftDmm[tower] = (int) dmm;
            s.Reply(293, 20, tower, position, dmm);
            s.Reply(466, 150, tower, position, (uint) s.liftDmm[tower]);
        }
    }

    public static void gotoAbsPosition(void* adapter, uint motor, int position)
    {
        Autosampler s = sim(adapter);
        lock (s)
        {
            s.Reply(394, 20, motor, (uint) position);
            s.Move(motor, position);
            s.Reply(470, 150, motor, (uint) position);
        }
    }

    public static void getAbsPosition(void* adapter, uint motor)
    {
        Autosampler s = sim(adapter);
        lock (s)
        {
            s.reportedPosition[motor] = s.position[motor];
            s.Reply(395, 20, motor, (uint) s.position[motor]);
        }
    }

    public static int na(void* adapter, uint motor) { return sim(adapter).reportedPosition[motor]; }
    public static int my(void* adapter, uint tower) { return (int) sim(adapter).liftPosition[tower]; }
    public static int mx(void* adapter, uint tower) { return sim(adapter).liftDmm[tower]; }
    public static bool mv(void* adapter) { return false; }
    public static bool mu(void* adapter) { return false; }

    public static int getMotorAdjustment(void* adapter, uint motor)
    {
        Autosampler s = sim(adapter);
        return s.adjustments.TryGetValue(motor, out int value) ? value : 0;
    }

    public static void saveMotorAdjustment(void* adapter, uint motor, int value) { sim(adapter).adjustments[motor] = value; sim(adapter).Reply(402, 20, motor, (uint) value); }
    public static void setMaxLiftSpeed(void* adapter, uint tower, uint speed) { sim(adapter).Reply(297, 20, tower, speed); }
    public static void setBeakerHeight(void* adapter, uint arm, uint height) { sim(adapter).beakerHeight = height; sim(adapter).Reply(258, 20, arm, height); }

    public static void getTowerType(void* adapter, uint tower, out bool available, out int type, out int orientation)
    {
        Autosampler s = sim(adapter);
        available = s.towers[tower, 0] != 0; type = s.towers[tower, 1]; orientation = s.towers[tower, 2];
    }

    public static void setTowerType(void* adapter, uint tower, bool available, int type, int orientation)
    {
        Autosampler s = sim(adapter);
        s.towers[tower, 0] = available ? 1 : 0; s.towers[tower, 1] = type; s.towers[tower, 2] = orientation;
        s.Reply(406, 20, tower);
    }

    public static void getRackType(void* adapter, out string uid, out int type, out int family, out int valid)
    {
        Autosampler s = sim(adapter);
        uid = s.rackUid; type = s.rackType; family = 0; valid = RackPresent ? 1 : 0;
    }

    public static void setRackType(void* adapter, int type) { sim(adapter).rackType = type; sim(adapter).Reply(405, 20, (uint) type); }

    public static void getRackInfo(void* adapter, uint mode, out int beakers, out int reachable, out int rows, out int rfid, out int barcode, out uint height, out uint volume, out int status)
    {
        Autosampler s = sim(adapter);
        beakers = RackPresent ? 12 : 0; reachable = beakers; rows = 1; rfid = 0; barcode = 0;
        height = s.beakerHeight; volume = 100; status = RackPresent ? 1 : 0;
    }

    public static uint getRackPresent(void* adapter) { return RackPresent ? 1u : 0u; }
    public static bool getBeakerPresent(void* adapter, uint tower) { return RackPresent; }

    // channels
    public static void setChannelState(void* adapter, uint channel, bool on)
    {
        Autosampler s = sim(adapter);
        s.channelOn[channel] = on;
        s.Reply(320, 20, channel, on ? 2u : 1u);
    }

    public static void setChannelSpeed(void* adapter, uint channel, uint speed, uint direction)
    {
        Autosampler s = sim(adapter);
        s.channelSpeed[channel] = speed;
        s.Reply(322, 20, channel, speed, direction);
    }

    public static uint getChannelPresent(void* adapter, uint channel) { return sim(adapter).oneWireType.ContainsKey(channel) ? 1u : 0u; }

    public static uint getChannelOneWireType(void* adapter, uint channel)
    {
        return sim(adapter).oneWireType.TryGetValue(channel, out uint type) ? type : 256u;
    }

    public static void setChannelOneWireType(void* adapter, uint channel, uint type, uint code) { sim(adapter).oneWireType[channel] = type; }
    public static string getChannelOneWireUid(void* adapter, uint channel) { return "28" + channel.ToString("X2") + "0000A1B2C3D4"; }

    public static byte[] readChannelOneWireData(void* adapter, uint channel, uint address, uint length)
    {
        return sim(adapter).Memory("ow" + channel).Skip((int) address).Take((int) length).ToArray();
    }

    public static void writeChannelOneWireData(void* adapter, uint channel, uint address, byte[] data)
    {
        data.CopyTo(sim(adapter).Memory("ow" + channel), (int) address);
    }

    public static int getSensorValueTest(void* adapter, uint sensor) { return sim(adapter).Sensor(sensor); }
    public static void setSensorValueTest(void* adapter, uint sensor, int value) { sim(adapter).sensors[sensor] = value; }

    public static void getOptions(void* adapter, out int available, out int slot0, out int slot1, out int revision0, out int revision1, out int pumps, out int stirrers, out int coverUps)
    {
        Autosampler s = sim(adapter);
        available = 1 | 2 | 4 | 8; slot0 = 1; slot1 = 2; revision0 = 2; revision1 = 1;
        pumps = s.oneWireType.Keys.Count(c => c >= 1 && c <= 12); // channels: a and b of each pump
        stirrers = s.oneWireType.Keys.Count(c => c >= 16 && c <= 21);
        coverUps = s.oneWireType.Keys.Count(c => c >= 32 && c <= 36);
    }

    /// <summary>USB port test per drive letter: two test sticks answer OK (0) on E and F, other letters are unused (1).</summary>
    public static int lk(void* adapter, sbyte port) { return port == 'E' || port == 'F' ? 0 : 1; }

    // RFID and RS232 readers
    public static byte[] readRfidDirect(void* adapter, uint reader, uint address, uint length)
    {
        return sim(adapter).Memory("rfid" + reader).Skip((int) address).Take((int) length).ToArray();
    }

    public static void writeRfidDirect(void* adapter, uint reader, uint address, byte[] data) { data.CopyTo(sim(adapter).Memory("rfid" + reader), (int) address); }
    public static string getRfidInventoryDirect(void* adapter, uint reader) { return "E00401" + reader.ToString("X2") + "00C0FFEE"; }
    public static int mn(void* adapter) { return 5; }

    /// <summary>The barcode reader ports are looped back: a byte written is read back in order.</summary>
    public static byte readRS232Direct(void* adapter, uint port)
    {
        Queue<byte> loop = sim(adapter).Loop(port);
        return loop.Count > 0 ? loop.Dequeue() : (byte) 0;
    }

    public static void writeRS232Direct(void* adapter, uint port, byte value) { sim(adapter).Loop(port).Enqueue(value); }

    // KF oven and gas flow
    public static float getTemperature(void* adapter) { return sim(adapter).OvenTemperature(); }

    public static void setTargetTemperatureAndSlope(void* adapter, float target, float slope)
    {
        Autosampler s = sim(adapter);
        lock (s)
        {
            s.ovenStart = s.OvenTemperature(); s.ovenStartTime = DateTime.UtcNow; s.ovenTarget = target; s.ovenSlope = slope; s.ovenState = 2;
            s.Reply(418, 20, (uint) (target * 10), (uint) (slope * 10));
            s.Reply(503, 50 + (int) (Math.Abs(target - s.ovenStart) / Math.Max(slope, 0.1f) * 60), (uint) (target * 10));
        }
    }

    public static void stopOven(void* adapter)
    {
        Autosampler s = sim(adapter);
        s.ovenStart = s.OvenTemperature(); s.ovenStartTime = DateTime.UtcNow; s.ovenTarget = 25; s.ovenState = 1;
        s.Reply(420, 20);
    }

    public static uint getOvenState(void* adapter) { return sim(adapter).ovenState; }

    public static int getOvenTestCommand(void* adapter, uint command) { return (int) (sim(adapter).OvenTemperature() * 1000); }

    public static void setOvenTestCommand(void* adapter, uint command, uint value)
    {
        Autosampler s = sim(adapter);
        s.ovenTest[command] = value;
        s.Reply(399, 20, command, 0);
    }

    /// <summary>The gas flow (mL/min) that the pumps on the KF air-pump channels (one-wire type 6) drive at their set speed (tenths of mL/min).</summary>
    public static void getGasFlow(void* adapter, out float average, out float raw, out float pwm)
    {
        Autosampler s = sim(adapter);
        uint speed;
        average = raw = s.channelOn.Where(c => c.Value && s.oneWireType.TryGetValue(c.Key, out uint type) && type == 6)
            .Sum(c => s.channelSpeed.TryGetValue(c.Key, out speed) ? speed / 10f : 0f);
        pwm = Math.Min(1f, average / 150f);
    }

    /// <summary>The state of one simulated autosampler.</summary>
    private class Autosampler
    {
        public bool connected;
        public uint state = 3, lifeSign;
        public int errorSource, errorReason, errorDetails;
        public string instrumentType = "InMotion Pro", deviceId = "0012A3B4C5D6", serialNumber = "B712345678", rackUid = "0000000000000000";
        public uint platform = 1, size = 1, type = 3, hwMajor = 2, hwMinor = 1, titrationHead = 1, beaker, beakerHeight = 1000, ovenState = 1;
        public int productionSite = 1, productionYear = 2017, productionWeek = 44, rackType = 1;
        public uint[] serviceDates = { 15012024, 15012025 }; // DDMMYYYY: last, next
        public int[] position = new int[5], reportedPosition = new int[5], liftDmm = new int[2];
        public uint[] liftPosition = new uint[2];
        public bool[] liftHomed = { true, true };
        public int[,] towers = { { 1, 2, 0 }, { 1, 2, 1 } };
        public float ovenStart = 25, ovenTarget = 25, ovenSlope = 1;
        public DateTime ovenStartTime = DateTime.UtcNow;
        public Dictionary<uint, int> sensors = new Dictionary<uint, int>(), adjustments = new Dictionary<uint, int>();
        public Dictionary<uint, uint> motorParameters = new Dictionary<uint, uint>(), channelSpeed = new Dictionary<uint, uint>(), ovenTest = new Dictionary<uint, uint>();
        public Dictionary<uint, bool> channelOn = new Dictionary<uint, bool>();
        public Dictionary<uint, uint> oneWireType = new Dictionary<uint, uint>
        {
            { 1, 2 }, { 2, 2 }, { 16, 1 }, { 17, 1 }, { 22, 256 }, { 23, 256 }, { 24, 256 }, { 25, 256 }, { 26, 256 }, { 27, 256 }, { 32, 256 },
            { 40, 256 }, { 41, 256 }, { 42, 256 }, { 43, 256 },
            { 65, 256 }, { 158, 6 }, { 160, 5 }, // KF parts: heating tube, air pump (gas flow), stop valve
        };
        private readonly Dictionary<string, byte[]> memories = new Dictionary<string, byte[]>();
        private readonly Dictionary<uint, Queue<byte>> loops = new Dictionary<uint, Queue<byte>>();
        public readonly List<(uint cmd, uint[] parameters, DateTime due)> outbox = new List<(uint, uint[], DateTime)>();

        /// <summary>Sensor 4 is the rack's home light barrier: the home flag covers the first 300 steps of a turn and darkens it there. Sensors 0/1 and 6/8 are the lift and rotation sensors of towers A/B, 5/7 the arms' home sensors, 91-112 the channels' voltages. Values set by a test command stand until reset.</summary>
        public int Sensor(uint sensor)
        {
            if (sensors.TryGetValue(sensor, out int value)) return value;
            if (sensor == 4) return ((position[0] % 12040) + 12040) % 12040 < 300 ? 0 : 1;
            if (sensor == 0 || sensor == 1) return liftHomed[sensor] || liftPosition[sensor] == 17 ? 1 : 0; // lift at its upper end (home or machine-part position)
            if (sensor == 6 || sensor == 8) return liftHomed[sensor == 6 ? 0 : 1] ? 0 : 1;                   // tower turned out of its home rotation
            if (sensor == 5 || sensor == 7) return position[sensor == 5 ? 1 : 3] > 0 ? 1 : 0;               // arm swung out of its home position
            if (sensor >= 91 && sensor <= 112) return Voltage(sensor);
            if (sensor == 13) return 24000; // supply voltage, mV
            if (sensor == 14) return 350;   // supply current, mA
            return sensor >= 28 && sensor <= 37 ? 1 : 0; // motor drivers and port expanders answer
        }

        /// <summary>
        /// What the voltage sensor (ADC, mV) of a channel reads. A pump's a channel drives the pump
        /// up to 23 V with its speed; its b channel has no speed control; a pump a channel typed as
        /// a speed-regulated pump (SPR, type 2) is read on the b sensor. A stirrer runs up to 18.4 V
        /// with its speed. A cover-up reads 12 V with its lift magnet and 23.5 V with its
        /// electromagnet switched on (sensors 58.. and 54..).
        /// </summary>
        private int Voltage(uint sensor)
        {
            if (sensor >= 109)
            {
                uint coverUp = sensor - 109;
                return Set(58 + coverUp) ? 12000 : Set(54 + coverUp) ? 23500 : 0;
            }
            if (sensor >= 103)
                return On(16 + sensor - 103) ? (int) (184 * Speed(16 + sensor - 103)) : 0;
            uint channel = sensor - 90;
            if (channel % 2 == 1)
                return On(channel) && !Spr(channel) ? (int) (4800 + 182 * Speed(channel)) : 0;
            if (On(channel)) return 23000;
            return On(channel - 1) && Spr(channel - 1) ? (int) (1446 + 71.5 * Speed(channel - 1)) : 0;
        }

        private bool Set(uint sensor) { return sensors.TryGetValue(sensor, out int value) && value != 0; }
        private bool On(uint channel) { return channelOn.TryGetValue(channel, out bool on) && on; }
        private uint Speed(uint channel) { return channelSpeed.TryGetValue(channel, out uint speed) ? speed : 100; }
        private bool Spr(uint channel) { return oneWireType.TryGetValue(channel, out uint type) && type == 2; }

        public void Move(uint motor, int target) { position[motor] = target; }

        /// <summary>Where a reset parks the rack (steps past the home flag) and the arms (steps out): at beaker one and row one of the rack.</summary>
        public const int RackAtBeakerOne = 178, ArmAtRowOne = 2000;

        /// <summary>Z steps (20 per 3 dmm, counted down from the lift's home, 201 mm above the rack floor) at which a lowered lift stops, 6 mm over the rim of a beaker of the given height (dmm).</summary>
        public static int BeakerRimSteps(uint beakerHeight) { return (int) Math.Round((2010 - (int) beakerHeight - 60) * 20 / 3.0); }

        public void Reset()
        {
            position = new[] { RackAtBeakerOne, ArmAtRowOne, 0, ArmAtRowOne, 0 };
            liftPosition = new uint[2];
            liftDmm = new int[2];
            liftHomed = new[] { true, true };
            state = 3;
        }

        public float OvenTemperature()
        {
            float elapsed = (float) (DateTime.UtcNow - ovenStartTime).TotalMinutes;
            float step = Math.Min(Math.Abs(ovenTarget - ovenStart), elapsed * Math.Max(ovenSlope, 0.1f) * 60);
            return ovenStart + Math.Sign(ovenTarget - ovenStart) * step;
        }

        public byte[] Memory(string name)
        {
            if (!memories.TryGetValue(name, out byte[] memory)) memories[name] = memory = new byte[256];
            return memory;
        }

        public Queue<byte> Loop(uint port)
        {
            if (!loops.TryGetValue(port, out Queue<byte> loop)) loops[port] = loop = new Queue<byte>();
            return loop;
        }

        /// <summary>Queues a message from the device, due after the delay and after the messages before it.</summary>
        public void Reply(uint cmd, int delayMs = 20, params uint[] parameters)
        {
            lock (this)
            {
                DateTime due = DateTime.UtcNow.AddMilliseconds(delayMs);
                if (outbox.Count > 0 && outbox[outbox.Count - 1].due.AddMilliseconds(20) > due) due = outbox[outbox.Count - 1].due.AddMilliseconds(20);
                outbox.Add((cmd, parameters, due));
                Monitor.PulseAll(this);
            }
        }
    }
}
