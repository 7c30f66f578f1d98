using System;
using System.Linq;

namespace PRIRONOR.DevicePackage.IO
{
    /// <summary>
    /// Singleton wrapper for serial interface params. Additional methods for params managment.
    /// </summary>
    public class InterfaceParamsManager
    {
        /// <summary>
        /// The presets are created once in the constructor and never replaced. The getters hand out
        /// these same instances, so a caller that changes a returned preset changes it for every
        /// later user of the singleton.
        /// </summary>
        private SerialInterfaceParams serviceIParams = null;
        private SerialInterfaceParams serviceIIParams = null;
        private SerialInterfaceParams flashParams = null;
        private SerialInterfaceParams customParams = null;
        private SerialInterfaceParams pHMeterParams = null;
        private SerialInterfaceParams printerParams = null;
        private SerialInterfaceParams tgaUserParams = null;
        private SerialInterfaceParams tgaServiceParams = null;

        /// <summary>
        /// Holds the last preset chosen by GetNextParamsSet or GetParamsSet. It is null until the
        /// first choice, and its Mode decides the next step of the smart-mode cycle.
        /// </summary>
        private SerialInterfaceParams activeParamPointer = null;
        /// <summary>
        /// Only read back by the getter; the setter also pushes the value into each preset's
        /// PortName.
        /// </summary>
        private string serialCOMPort;

        private static InterfaceParamsManager instance = null;
        /// <summary>
        /// Lock object for the second check in Instance, so two threads that both see null still
        /// create just one manager.
        /// </summary>
        private static object syncLock = new Object();

        /// <summary>
        /// Created in the constructor and never replaced. The ActiveParams setter copies field
        /// values into it, so a reference obtained from the getter keeps seeing later changes.
        /// </summary>
        private SerialInterfaceParams activeParams;

        //siparams
        public SerialInterfaceParams ServiceIParams { get { return serviceIParams; } }

        public SerialInterfaceParams ServiceIIParams { get { return serviceIIParams; } }

        public SerialInterfaceParams FlashParams { get { return flashParams; } }

        public SerialInterfaceParams CustomParams { get { return customParams; } }
        public SerialInterfaceParams PHMeterParams { get { return pHMeterParams; } }
        public SerialInterfaceParams PrinterParams { get { return printerParams; } }
        public SerialInterfaceParams TgaUserParams { get { return tgaUserParams; } }
        public SerialInterfaceParams TgaServiceParams { get { return tgaServiceParams; } }

        /// <summary>
        /// Instance singleton wrapper
        /// </summary>
        public static InterfaceParamsManager Instance
        {
            get
            {
                // The first check skips taking the lock once the instance exists.
                if (instance == null)
                {
                    lock (syncLock)
                    {
                        // Checked again inside the lock, because another thread may have created
                        // the instance while this one waited.
                        if (instance == null)
                        {
                            instance = new InterfaceParamsManager();
                        }
                    }
                }
                return instance;
            }
        }

        private InterfaceParamsManager()
        {
            activeParamPointer = null;
            // The active object starts with whatever defaults SerialInterfaceParams gives it, not
            // with any preset's values.
            activeParams = new SerialInterfaceParams();

            // Each preset is fixed here by baud rate, data bits, parity, stop bits, handshake, DTR
            // and the Mode that GetNextParamsSet switches on. PortName is not set here;
            // SerialCOMPort assigns it later.
            serviceIParams = new SerialInterfaceParams();
            //service mode I
            serviceIParams.BaudRate = 2400;
            serviceIParams.DataBits = 7;
            serviceIParams.Parity = System.IO.Ports.Parity.Even;
            serviceIParams.StopBits = System.IO.Ports.StopBits.One;
            serviceIParams.HandShake = System.IO.Ports.Handshake.None;
            serviceIParams.Mode = InterfaceParamsMode.SerialInterfaceServiceI;
            serviceIParams.DtrEnable = true;

            //service mode II
            serviceIIParams = new SerialInterfaceParams();
            serviceIIParams.BaudRate = 9600;
            serviceIIParams.DataBits = 8;
            serviceIIParams.Parity = System.IO.Ports.Parity.None;
            serviceIIParams.StopBits = System.IO.Ports.StopBits.One;
            serviceIIParams.HandShake = System.IO.Ports.Handshake.XOnXOff;
            serviceIIParams.Mode = InterfaceParamsMode.SerialInterfaceServiceII;
            serviceIIParams.DtrEnable = false;

            //flash mode
            flashParams = new SerialInterfaceParams();
            flashParams.BaudRate = 57600;
            flashParams.DataBits = 8;
            flashParams.Parity = System.IO.Ports.Parity.None;
            flashParams.StopBits = System.IO.Ports.StopBits.Two;
            flashParams.HandShake = System.IO.Ports.Handshake.RequestToSend;
            flashParams.Mode = InterfaceParamsMode.SerialInterfaceFlash;
            flashParams.DtrEnable = false;

            //ph meter
            pHMeterParams = new SerialInterfaceParams();
            pHMeterParams.BaudRate = 1200;
            pHMeterParams.DataBits = 8;
            pHMeterParams.Parity = System.IO.Ports.Parity.None;
            pHMeterParams.StopBits = System.IO.Ports.StopBits.One;
            pHMeterParams.HandShake = System.IO.Ports.Handshake.XOnXOff;
            pHMeterParams.Mode = InterfaceParamsMode.SerialInterfacePHMeter;
            pHMeterParams.DtrEnable = false;

            //printer
            printerParams = new SerialInterfaceParams();
            printerParams.BaudRate = 1200;
            printerParams.DataBits = 8;
            printerParams.Parity = System.IO.Ports.Parity.None;
            printerParams.StopBits = System.IO.Ports.StopBits.One;
            printerParams.HandShake = System.IO.Ports.Handshake.XOnXOff;
            printerParams.Mode = InterfaceParamsMode.SerialInterfacePrinter;
            printerParams.DtrEnable = false;

            //service TGA - user mode
            tgaUserParams = new SerialInterfaceParams();
            tgaUserParams.BaudRate = 9600;
            tgaUserParams.DataBits = 8;
            tgaUserParams.Parity = System.IO.Ports.Parity.None;
            tgaUserParams.StopBits = System.IO.Ports.StopBits.One;
            tgaUserParams.HandShake = System.IO.Ports.Handshake.None;
            tgaUserParams.Mode = InterfaceParamsMode.SerialInterfaceTGAService;
            tgaUserParams.DtrEnable = false;

            //service TGA - service mode
            tgaServiceParams = new SerialInterfaceParams();
            tgaServiceParams.BaudRate = 19200;
            tgaServiceParams.DataBits = 7;
            tgaServiceParams.Parity = System.IO.Ports.Parity.Even;
            tgaServiceParams.StopBits = System.IO.Ports.StopBits.One;
            tgaServiceParams.HandShake = System.IO.Ports.Handshake.None;
            tgaServiceParams.Mode = InterfaceParamsMode.SerialInterfaceTGAUser;
            tgaServiceParams.DtrEnable = false;

            //custom mode
            customParams = new SerialInterfaceParams();
        }

        /// <summary>
        /// Parameter set that service use to provide data exchange
        /// </summary>
        public SerialInterfaceParams ActiveParams
        {
            // Returns the live object, not a snapshot.
            get { return activeParams; }
            set {
                // A null value throws a plain Exception rather than clearing the active
                // parameters.
                if (value == null) {
                    throw new Exception();
                }
                // Fields are copied one by one into the existing object instead of replacing it,
                // which keeps references held elsewhere pointing at current values. Any field not
                // listed here is not carried over.
                activeParams.BaudRate = value.BaudRate;
                activeParams.DataBits = value.DataBits;
                activeParams.DtrEnable = value.DtrEnable;
                activeParams.HandShake = value.HandShake;
                activeParams.LineTerminator = value.LineTerminator;
                activeParams.Parity = value.Parity;
                activeParams.PortName = value.PortName;
                activeParams.StopBits = value.StopBits;

                // The Ethernet fields are copied as well, so the same active object can describe a
                // network link.
                activeParams.EthernetIPAddress = value.EthernetIPAddress;
                activeParams.EthernetPort = value.EthernetPort;
                activeParams.EthernetSourceIP = value.EthernetSourceIP;
                activeParams.EthernetEndOfLine = value.EthernetEndOfLine;

                activeParams.SerialInterfaceMode = value.SerialInterfaceMode;
                //if parameter set is smart no-care for preset used by other connection
                if (!SmartMode) activeParams.Mode = value.Mode;

                // Mode here is either the one just copied or, in smart mode, the one left from
                // before. Only when it is Custom do the serial fields flow back into customParams,
                // so a later GetParamsSet(SerialInterfaceCustom) returns the last custom settings.
                // The Ethernet fields and Mode are not copied back.
                if (activeParams.Mode == InterfaceParamsMode.SerialInterfaceCustom)
                {
                    customParams.BaudRate = activeParams.BaudRate;
                    customParams.DataBits = activeParams.DataBits;
                    customParams.DtrEnable = activeParams.DtrEnable;
                    customParams.HandShake = activeParams.HandShake;
                    customParams.LineTerminator = activeParams.LineTerminator;
                    customParams.Parity = activeParams.Parity;
                    customParams.PortName = activeParams.PortName;
                    customParams.StopBits = activeParams.StopBits;
                }
            }
        }

        /// <summary>
        /// Serial (COM) interface port name
        /// </summary>
        public string SerialCOMPort
        {
            get { return serialCOMPort; }
            set { 
                serialCOMPort = value;
                // Every preset receives the port name, but activeParams does not. It only gets the
                // new port when a preset is next assigned through ActiveParams.
                customParams.PortName = serialCOMPort;
                flashParams.PortName = serialCOMPort;
                serviceIParams.PortName = serialCOMPort;
                serviceIIParams.PortName = serialCOMPort;
                pHMeterParams.PortName = serialCOMPort;
                printerParams.PortName = serialCOMPort;
                tgaUserParams.PortName = serialCOMPort;
                tgaServiceParams.PortName = serialCOMPort;
            }
        }
        /// <summary>
        /// Is smart mode active
        /// </summary>
        public bool SmartMode { get; set; }
        /// <summary>
        /// Obtain next parameter set
        /// </summary>
        /// <returns>Next in row of parameter sets</returns>
        public SerialInterfaceParams GetNextParamsSet()
        {
            // Outside smart mode nothing moves: the current pointer, which may be null, is
            // returned unchanged and activeParams is not touched.
            if (SmartMode)
            {
                if (activeParamPointer == null)
                {
                    // The first call in smart mode starts the cycle at the service II preset.
                    activeParamPointer = serviceIIParams;
                }
                else
                {
             
                    // The step follows the current preset's Mode. Starting from service II, the
                    // order is tgaUserParams (Mode TGAService), tgaServiceParams (Mode TGAUser),
                    // flash, pH meter, service I, then back to service II, a cycle of six. Custom
                    // leads into pH meter and printer into service I, so both join the cycle. A
                    // Mode not listed here leaves the pointer where it is.
                    switch (activeParamPointer.Mode)
                    {
                        case InterfaceParamsMode.SerialInterfaceServiceI:
                            activeParamPointer = serviceIIParams;
                            break;

                        case InterfaceParamsMode.SerialInterfaceServiceII:
                            activeParamPointer = tgaUserParams;
                            break;

                        case InterfaceParamsMode.SerialInterfaceTGAService:
                            activeParamPointer = tgaServiceParams;
                            break;

                        case InterfaceParamsMode.SerialInterfaceTGAUser:
                            activeParamPointer = flashParams;
                            break;

                        case InterfaceParamsMode.SerialInterfaceFlash:
                            activeParamPointer = pHMeterParams;
                            break;

                        case InterfaceParamsMode.SerialInterfacePHMeter:
                            activeParamPointer = serviceIParams;
                            break;

                        case InterfaceParamsMode.SerialInterfaceCustom:
                            activeParamPointer = pHMeterParams;
                            break;

                        case InterfaceParamsMode.SerialInterfacePrinter:
                            activeParamPointer = serviceIParams;
                            break;

                    }
                }
                // The chosen preset is copied into activeParams. Because SmartMode is true here,
                // the setter leaves activeParams.Mode unchanged.
                ActiveParams = activeParamPointer;
            }
            return activeParamPointer;
        }

        /// <summary>
        /// The last take parameter set (use if SmartMode is true)
        /// </summary>
        /// <returns>Required from this point parameter set.</returns>
        public SerialInterfaceParams GetActiveParams()
        {
            // Returns the chosen preset itself, not the activeParams copy; until GetNextParamsSet
            // or GetParamsSet has picked a set, and on the Ethernet link (a preset holds no
            // address; Switch Mode picks the TGA sets to compare them), the active params.
            return activeParamPointer == null || activeParams.SerialInterfaceMode == SerialInterfaceMode.EthernetPort ? activeParams : activeParamPointer;
        }

        /// <summary>
        /// Switch to required parameter set (turn off SmartMode is applied always)
        /// </summary>
        /// <param name="id">Requested  parameter set identifier.</param>
        /// <returns>Requested parameter set.</returns>
        public SerialInterfaceParams GetParamsSet(InterfaceParamsMode id)
        {
            // Each listed id moves the pointer to its preset and turns smart mode off. Unlike
            // GetNextParamsSet, this method does not update activeParams.
            switch (id)
            {
                case InterfaceParamsMode.SerialInterfaceFlash:
                    activeParamPointer = flashParams;
                    SmartMode = false;
                    break;

                case InterfaceParamsMode.SerialInterfaceServiceI:
                    activeParamPointer = serviceIParams;
                    SmartMode = false;
                    break;

                case InterfaceParamsMode.SerialInterfaceServiceII:
                    activeParamPointer = serviceIIParams;
                    SmartMode = false;
                    break;

                case InterfaceParamsMode.SerialInterfaceCustom:
                    // Writing the id into Mode gives the custom preset the Custom value that the
                    // ActiveParams setter tests for. If the custom preset is active when smart
                    // mode resumes, GetNextParamsSet then steps from it to the pH meter preset.
                    customParams.Mode = id;
                    activeParamPointer = customParams;
                    SmartMode = false;
                    break;

                case InterfaceParamsMode.SerialInterfaceTGAService:
                    // Requesting SerialInterfaceTGAService selects tgaUserParams, and
                    // SerialInterfaceTGAUser selects tgaServiceParams. Each matches the Mode that
                    // preset already got in the constructor.
                    tgaUserParams.Mode = id;
                    activeParamPointer = tgaUserParams;
                    SmartMode = false;
                    break;

                case InterfaceParamsMode.SerialInterfaceTGAUser:
                    tgaServiceParams.Mode = id;
                    activeParamPointer = tgaServiceParams;
                    SmartMode = false;
                    break;

                case InterfaceParamsMode.SerialInterfacePHMeter:
                    pHMeterParams.Mode = id;
                    activeParamPointer = pHMeterParams;
                    SmartMode = false;
                    break;

                case InterfaceParamsMode.SerialInterfacePrinter:
                    printerParams.Mode = id;
                    activeParamPointer = printerParams;
                    SmartMode = false;
                    break;

                // Smart mode keeps any current preset, so GetNextParamsSet continues the cycle
                // from it. With no preset chosen yet, it starts at service II, like the first
                // GetNextParamsSet call.
                case InterfaceParamsMode.SerialInterfaceSmartMode:
                    if (activeParamPointer == null)
                    {
                        activeParamPointer = serviceIIParams;
                    }
                    SmartMode = true;
                    break;
            }
            // An id not handled above leaves the pointer as it was. If nothing has been chosen
            // yet, this throws an ArgumentException; otherwise the earlier preset is returned.
            if (activeParamPointer != null)
            {
                return activeParamPointer;
            }
            else {
                throw new ArgumentException();
            }
        }
    }
}
