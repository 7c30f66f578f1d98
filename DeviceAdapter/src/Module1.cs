/*
 * Wraps two natively allocated objects in the disposable managed class CDeviceAdapter, and
 * declares plain managed data classes and fixed-size native struct layouts alongside it. The
 * constructor allocates the connection object first and then passes its pointer into the adapter's
 * setup, so the two pointer fields are the state every method shares. Most query and command
 * methods first test the adapter pointer and throw CDeviceAdapterException when it is null, then
 * forward to a Module1 helper. Both Dispose(true) and ReleaseResources end in terminate(). The
 * struct declarations fix only byte sizes, which the constructor's allocation sizes match.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace DeviceAdapter
{
    /// <summary>
    /// Has two constructors: one builds the message from a native byte string, and the
    /// parameterless one supplies a fixed message that every null-pointer guard in CDeviceAdapter
    /// throws.
    /// </summary>
    public class CDeviceAdapterException : Exception
    {
        /// <summary>
        /// The pointer must address a zero-terminated byte sequence, because the string is built by
        /// reading bytes up to the first zero byte before the base constructor stores it as
        /// Message.
        /// </summary>
        public unsafe CDeviceAdapterException(sbyte* pMessage) : base(new string(pMessage))
        {
        }

        public CDeviceAdapterException() : base("Not Connected to Autosampler")
        {
        }

        /// <summary>
        /// This is an ordinary public method, not a destructor, so it runs only when called. It
        /// prints Message, and the Dispose branch is reached only when a derived type implements
        /// IDisposable, since neither Exception nor this class does.
        /// </summary>
        public void finalize()
        {
            Console.WriteLine(Message);
            IDisposable disposable = this as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>
    /// The first five members take the implicit values 0 to 4 in order: nothing received 0,
    /// received 1, connection lost 2, framing error 3, disconnected 4.
    /// </summary>
    public enum EDeviceAdapterReceiveResult
    {
        eNothingReceived,
        eSuccessfullReceived,
        eConnectionLost,
        eFramingError,
        eDisconnected,
        /// <summary>
        /// These three aliases reuse existing values. For example, FramingError equals
        /// eFramingError (3), so both names compare equal, and a switch cannot list them as
        /// separate cases.
        /// </summary>
        EDeviceAdapterReceiveResult_NoMessageReceived = eNothingReceived,
        EDeviceAdapterReceiveResult_MessageReceived = eSuccessfullReceived,
        EDeviceAdapterReceiveResult_FramingError = eFramingError
    }

    public partial class CDeviceAdapter : IDisposable
    {
        /// <summary>
        /// Assigned once, at the end of the constructor. It stays null if the allocation returned
        /// null, and the guarded methods test this pointer.
        /// </summary>
        protected unsafe CAutosamplerAdapter* m_pSampleChangerAdapter;
        /// <summary>
        /// The constructor hands this pointer to the adapter's setup call, so it must be assigned
        /// before the adapter is created.
        /// </summary>
        protected unsafe CUsbCdcConnection* m_pUsbCdcConnection;
        /// <summary>
        /// Set to false in the constructor. isConnected asks the connection object instead of
        /// reading this field.
        /// </summary>
        protected bool m_bConnected;
        /// <summary>
        /// The constructor does not assign this list, so it is null right after construction.
        /// </summary>
        protected List<string> m_availablePortsList;

        /// <summary>
        /// Order matters here: the connection is allocated and stored first, and then the adapter
        /// is built from it. Each allocation has its own try/finally, so a throw frees only the
        /// block whose setup failed.
        /// </summary>
        public unsafe CDeviceAdapter()
        {
            this.m_bConnected = false;
            CAutosamplerAdapter* adapterPointer = null;
            // 0x248 equals the declared Size of CUsbCdcConnection, so the allocated block holds
            // exactly one such struct.
            CUsbCdcConnection* connectionPointer = (CUsbCdcConnection*) Module1.@new(0x248L);
            bool constructed = false;
            try
            {
                if (connectionPointer != null)
                {
                    // The call's return value replaces the pointer, so whatever it returns is what
                    // the field ends up holding.
                    connectionPointer = Module1.qj(connectionPointer);
                }
                else
                {
                    connectionPointer = null;
                }
                // constructed is set only after the call returns normally. A throw leaves it false,
                // and the finally block then frees the allocation.
                constructed = true;
            }
            finally
            {
                // Runs only when the setup call threw, which frees the block before the exception
                // leaves the constructor.
                if (!constructed)
                {
                    Module1.delete(connectionPointer);
                }
            }
            this.m_pUsbCdcConnection = connectionPointer;
            // 0x5f8 matches the Size of CAutosamplerAdapter. The flag is reset next so that this
            // block's finally judges only the second setup call.
            adapterPointer = (CAutosamplerAdapter*) Module1.@new(0x5f8L);
            constructed = false;
            try
            {
                if (adapterPointer != null)
                {
                    // The adapter setup receives the already stored connection pointer, which is
                    // why the connection is created first.
                    adapterPointer = Module1.qi(adapterPointer, this.m_pUsbCdcConnection);
                }
                else
                {
                    adapterPointer = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(adapterPointer);
                }
            }
            this.m_pSampleChangerAdapter = adapterPointer;
        }

        /// <summary>
        /// Does the same cleanup as Dispose(true) by calling terminate, but it does not suppress
        /// finalization.
        /// </summary>
        private void ReleaseResources()
        {
            this.terminate();
        }

        /// <summary>
        /// U1 marshals the bool as a single byte for native callers; the same attribute appears on
        /// the other bool-returning methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isConnected()
        {
            // Reads the state from the connection object, not from m_bConnected.
            return Module1.qh(this.m_pUsbCdcConnection);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isConnectedToSimulation()
        {
            return Module1.qg(this.m_pUsbCdcConnection);
        }

        /// <summary>
        /// Each getter in this group follows one pattern: throw the parameterless
        /// CDeviceAdapterException when the adapter pointer is null, otherwise return the helper's
        /// value unchanged.
        /// </summary>
        public unsafe int getRfidRSSI()
        {
            if (this.m_pSampleChangerAdapter == null)
            {
                throw new CDeviceAdapterException();
            }
            return Module1.mn(this.m_pSampleChangerAdapter);
        }

        public unsafe uint getUpdateState()
        {
            if (this.m_pSampleChangerAdapter == null)
            {
                throw new CDeviceAdapterException();
            }
            return Module1.nc(this.m_pSampleChangerAdapter);
        }

        public unsafe uint getUpdatePercent()
        {
            if (this.m_pSampleChangerAdapter == null)
            {
                throw new CDeviceAdapterException();
            }
            return Module1.nb(this.m_pSampleChangerAdapter);
        }

        /// <summary>
        /// The guard tests the adapter pointer, but the command goes through the connection
        /// pointer, with command value 0x18c followed by the motor id and three parameters.
        /// </summary>
        public unsafe void sendMotorTestCommand(uint motorId, uint param1, uint param2, uint param3)
        {
            if (this.m_pSampleChangerAdapter == null)
            {
                throw new CDeviceAdapterException();
            }
            Module1.pt(this.m_pUsbCdcConnection, 0x18c, motorId, param1, param2, param3);
        }

        /// <summary>
        /// Sends the same command value 0x18c as the four-argument overload, with one parameter
        /// fewer.
        /// </summary>
        public unsafe void sendMotorTestCommand(uint motorId, uint param1, uint param2)
        {
            if (this.m_pSampleChangerAdapter == null)
            {
                throw new CDeviceAdapterException();
            }
            Module1.pt(this.m_pUsbCdcConnection, 0x18c, motorId, param1, param2);
        }

        /// <summary>
        /// Uses the connection pointer with command value 0x18e, followed by the sensor id and the
        /// simulated value.
        /// </summary>
        public unsafe void sendSimulateTestCommand(uint sensorId, uint simValue)
        {
            if (this.m_pSampleChangerAdapter == null)
            {
                throw new CDeviceAdapterException();
            }
            Module1.pt(this.m_pUsbCdcConnection, 0x18e, sensorId, simValue);
        }

        /// <summary>
        /// motorId is passed to the helper without any range check.
        /// </summary>
        public unsafe int getReceivedAbsPosition(uint motorId)
        {
            if (this.m_pSampleChangerAdapter == null)
            {
                throw new CDeviceAdapterException();
            }
            return Module1.na(this.m_pSampleChangerAdapter, motorId);
        }

        public unsafe int getReceivedRelLiftPosition(uint towerId)
        {
            if (this.m_pSampleChangerAdapter == null)
            {
                throw new CDeviceAdapterException();
            }
            return Module1.my(this.m_pSampleChangerAdapter, towerId);
        }

        public unsafe int getReceivedAbsLiftPosition(uint towerId)
        {
            if (this.m_pSampleChangerAdapter == null)
            {
                throw new CDeviceAdapterException();
            }
            return Module1.mx(this.m_pSampleChangerAdapter, towerId);
        }

        /// <summary>
        /// A null adapter yields false instead of throwing, so polling callers just see no update.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool getAndResetReceivedUpdateXYZValuesFlag()
        {
            if (this.m_pSampleChangerAdapter == null)
            {
                return false;
            }
            return Module1.mv(this.m_pSampleChangerAdapter);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool getAndResetReceivedUpdateSampleDataFlag()
        {
            if (this.m_pSampleChangerAdapter == null)
            {
                return false;
            }
            return Module1.mu(this.m_pSampleChangerAdapter);
        }

        /// <summary>
        /// 0xe8 is 232. Build, major (0), minor (100) and protocol (1) are separate constants, and
        /// no method combines them.
        /// </summary>
        public int getDeviceAdapterBuildVersionNumber()
        {
            return 0xe8;
        }

        public int getDeviceAdapterMajorVersion()
        {
            return 0;
        }

        public int getDeviceAdapterMinorVersion()
        {
            return 100;
        }

        public int getDeviceAdapterProtocolVersion()
        {
            return 1;
        }

        public string getDeviceAdapterBuildDate()
        {
            return "Oct 30 2017";
        }

        /// <summary>
        /// port + 0xbf cast to byte equals port minus 65 modulo 256, so only 65 through 90 (ASCII
        /// 'A' to 'Z') pass. For example, 65 gives 0 and passes, 90 gives 25 and passes, 91 gives
        /// 26 and fails, and 64 gives 255 and fails.
        /// </summary>
        public unsafe int testUSBPorts(sbyte port)
        {
            if (((byte) (port + 0xbf)) <= 0x19)
            {
                // Rejected letters get -1 without any native call. Accepted ones return the
                // helper's value as is.
                return Module1.lk(this.m_pSampleChangerAdapter, port);
            }
            return -1;
        }

        /// <summary>
        /// With disposing false, nothing runs, so native cleanup happens only through Dispose() or
        /// ReleaseResources.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.terminate();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Called after cleanup so the runtime skips finalizing an object that has already been
            // disposed.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// After construction, paramsList is an empty, non-null list, cmd and length are zero, and
    /// pParmsLogMessage is null.
    /// </summary>
    public class ModernTimesMessage
    {
        public uint cmd;
        public uint length;
        public List<uint> paramsList;
        public string pParmsLogMessage;

        public ModernTimesMessage()
        {
            this.paramsList = new List<uint>();
        }
    }

    /// <summary>
    /// Both lists start empty and non-null. Nothing in the class keeps their lengths equal; pairing
    /// by index depends on how callers fill them.
    /// </summary>
    public class SUSBTestResult
    {
        public List<byte> portList;
        public List<bool> resultList;

        public SUSBTestResult()
        {
            this.portList = new List<byte>();
            this.resultList = new List<bool>();
        }
    }

    /// <summary>
    /// Each state is held as a raw int rather than an enum, so any value is accepted and a new
    /// object reads 0 everywhere.
    /// </summary>
    public class ModernTimesState
    {
        public int m_eMainState;
        public int m_eRackState;
        public int m_eTowerStateA;
        public int m_eTowerStateB;
        public int m_eXYZControlLogic;
    }

    /// <summary>
    /// All eight fields are 4-byte ints and default to 0.
    /// </summary>
    public class ModernTimesOptions
    {
        public int m_availableOptions;
        public int m_boardInSlot0;
        public int m_boardInSlot1;
        public int m_boardRevisionInSlot0;
        public int m_boardRevisionInSlot1;
        public int m_nofPumps;
        public int m_nofStirrers;
        public int m_nofCoverUps;
    }

    public class ModernTimesTowerTypeInfo
    {
        public bool m_bTowerAvailable;
        public int m_towerType;
        public int m_towerOrientation;
    }

    /// <summary>
    /// m_uid is null until set, and the three ints default to 0.
    /// </summary>
    public class ModernTimesRackType
    {
        public string m_uid;
        public int m_type;
        public int m_family;
        public int m_valid;
    }

    public class ModernTimesRackInfo
    {
        public int m_numberOfBeakers;
        public int m_numberOfReachableBeakers;
        public int m_numberOfRows;
        public int m_nNumberOfBeakersForRFID;
        public int m_nNumberOfBeakersForBarcode;
        public uint m_beakerHeight;
        public uint m_beakerVolume;
        public int m_eRackDataStatus;
    }

    /// <summary>
    /// Each position has its own validity flag. Both flags default to false, so a new object
    /// reports neither position as valid.
    /// </summary>
    public class RackBeakerPosition
    {
        public int m_realBeakerPos;
        public bool m_realBeakerPosValid;
        public int m_theoreticalCurrentBeakerPos;
        public bool m_theoreticalCurrentBeakerPosValid;
    }

    public class ModernTimesRackConfig
    {
        public bool m_specialBeaker1;
        public bool m_specialBeaker2;
        public bool m_specialBeaker3;
        public bool m_specialBeaker4;
        public bool m_conditioningBeaker;
        public bool m_rinseBeaker;
        public int m_eRackDataStatus;
    }

    /// <summary>
    /// The six string fields stay null until assigned, while m_layout, m_checksum and m_result
    /// default to 0.
    /// </summary>
    public class ModernTimesRfidSampleData
    {
        public string m_Id1;
        public string m_Id2;
        public string m_deviceType;
        public string m_weight;
        public string m_factor;
        public string m_density;
        public uint m_layout;
        public uint m_checksum;
        public int m_result;
    }

    public class ModernTimesFatalError
    {
        public int m_source;
        public int m_reason;
        public int m_details;
    }

    /// <summary>
    /// name and date default to null, and the four version and checksum numbers default to 0.
    /// </summary>
    public class FirmwareInformation
    {
        public string name;
        public string date;
        public uint protocolVersion;
        public uint majorVersion;
        public uint minorVersion;
        public uint checksum;
    }

    /// <summary>
    /// All three values are float and start at 0.
    /// </summary>
    public class ModernTimesGasFlow
    {
        public float flowAverage;
        public float flowRaw;
        public float pwm;
    }
}

/// <summary>
/// Each struct below fixes only a byte count: Size sets the total (here 0x30, 48 bytes), and the
/// single private field just starts the layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x30), NativeCppClass, UnsafeValueType]
internal struct CError
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass, UnsafeValueType]
internal struct CDecFloat
{
    private int data;
    /// <summary>
    /// The body is empty, so calling it leaves the pointed-to memory as it was.
    /// </summary>
    [SpecialName]
    public static unsafe void Initialize(CDecFloat* value)
    {
    }
}

[StructLayout(LayoutKind.Sequential, Size=0x70), NativeCppClass, UnsafeValueType]
internal struct CModernTimesRfidSampleData
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size=0x28), UnsafeValueType, NativeCppClass]
internal struct CStringEx
{
    private long data;
    /// <summary>
    /// Forwards to the helper with the destination pointer first and the source pointer second.
    /// </summary>
    [SpecialName]
    public static unsafe void CopyFrom(CStringEx* destination, CStringEx* source)
    {
        Module1.hm(destination, source);
    }
}

/// <summary>
/// Public because public CDeviceAdapter declares a protected pointer field of this type. 0x248
/// bytes is what the constructor allocates.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x248), NativeCppClass, UnsafeValueType]
public struct CUsbCdcConnection
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x5f8), UnsafeValueType]
public struct CAutosamplerAdapter
{
    private long data;
    /// <summary>
    /// 20 bytes is five 4-byte ints, the same count as the int fields of ModernTimesState.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=20), CLSCompliant(false), NativeCppClass]
    public struct SModernTimesState
    {
        private int data;
    }

    [NativeCppClass, CLSCompliant(false), StructLayout(LayoutKind.Sequential, Size=0x10)]
    public struct SModernTimesSWVersion
    {
        private int data;
    }

    /// <summary>
    /// 0x20 is 32 bytes, which equals the eight int fields of ModernTimesOptions.
    /// </summary>
    [CLSCompliant(false), StructLayout(LayoutKind.Sequential, Size=0x20), NativeCppClass]
    public struct SModernTimesOptions
    {
        private int data;
    }

    [CLSCompliant(false), StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
    public struct SModernTimesHWRevision
    {
        private int data;
    }

    [StructLayout(LayoutKind.Sequential, Size=12), NativeCppClass, CLSCompliant(false)]
    public struct SModernTimesTowerTypeInfo
    {
        private int data;
    }

    [StructLayout(LayoutKind.Sequential, Size=0x38), CLSCompliant(false), UnsafeValueType, NativeCppClass]
    public struct SModernTimesRackType
    {
        private long data;
    }

    /// <summary>
    /// 32 bytes equals the eight 4-byte int and uint fields of ModernTimesRackInfo.
    /// </summary>
    [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x20)]
    public struct SModernTimesRackInfo
    {
        private int data;
    }

    [StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass, CLSCompliant(false)]
    public struct SRackBeakerPosition
    {
        private int data;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=12), CLSCompliant(false)]
    public struct SModernTimesRackConfig
    {
        private int data;
    }

    /// <summary>
    /// 12 bytes equals the three int fields of ModernTimesFatalError.
    /// </summary>
    [CLSCompliant(false), StructLayout(LayoutKind.Sequential, Size=12), NativeCppClass]
    public struct SModernTimesFatalError
    {
        private int data;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), CLSCompliant(false)]
    public struct SModernTimesRejectionError
    {
        private int data;
    }

    /// <summary>
    /// 60 bytes, marked UnsafeValueType like the other structs that carry buffers.
    /// </summary>
    [UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=60), CLSCompliant(false)]
    public struct SFirmwareInformation
    {
        private int data;
    }
}

[StructLayout(LayoutKind.Sequential, Size=40), UnsafeValueType, NativeCppClass]
internal struct CStringExA
{
    private long data;
}

[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass]
internal struct CUtilLogger
{
    private long data;
}

namespace std
{
    /// <summary>
    /// These std structs are 8 bytes each, one pointer-sized word.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
    internal struct _Generic_error_category
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
    internal struct _Iostream_error_category
    {
        private long data;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ErrorCategory
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
    internal struct _System_error_category
    {
        private long data;
    }

    [UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=0x20), NativeCppClass]
    internal struct StringBuffer
    {
        private long data;
        /// <summary>
        /// Forwards to the helper with fixed arguments true and 0.
        /// </summary>
        [SpecialName]
        public static unsafe void InitializeBuffer(StringBuffer* buffer)
        {
            Module1.hx(buffer, true, 0UL);
        }
    }
}

/// <summary>
/// HKEY__ and HWND__ are 4 bytes each, and each holds a single int field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass]
internal struct HKEY__
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass]
internal struct HWND__
{
    private int data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
internal struct ICLRRuntimeHost
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
internal struct ICorRuntimeHost
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
internal struct IUnknown
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x10)]
internal struct _EXCEPTION_POINTERS
{
    private long data;
}

[NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=0x10)]
internal struct _GUID
{
    private int data;
}

namespace b
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct LanguageSupport
    {
        private long data;
    }
}

[StructLayout(LayoutKind.Sequential, Size=0x20), NativeCppClass, UnsafeValueType]
internal struct _SP_DEVICE_INTERFACE_DATA
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=0x20), UnsafeValueType, NativeCppClass]
internal struct _SP_DEVINFO_DATA
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass, UnsafeValueType]
internal struct __s_GUID
{
    private int data;
}

/// <summary>
/// The RTTI descriptor layouts differ only in declared size: 0x24, 20, 0x24 and 0x1c bytes.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x24), UnsafeValueType]
internal struct _s__RTTIBaseClassDescriptor2
{
    private int data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=20)]
internal struct _s__RTTIClassHierarchyDescriptor
{
    private int data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x24)]
internal struct _s__RTTICompleteObjectLocator2
{
    private int data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x1c)]
internal struct _s__ThrowInfo
{
    private int data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
internal struct ThreadHandle
{
    private long data;
}

/// <summary>
/// 0xa4 is 164 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0xa4), UnsafeValueType, NativeCppClass]
internal struct tagPortInfoData
{
    private int data;
}

[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass]
internal struct CUsbCdcPortInfo
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=12)]
internal struct ScanResult
{
    private int data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=20)]
internal struct FlagSet
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size=0x1c), NativeCppClass]
internal struct RegistryValue
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size=0x24), NativeCppClass]
internal struct DeviceRecord
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size=0x2c), NativeCppClass]
internal struct PortDescriptor
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size=0x20), NativeCppClass, UnsafeValueType]
internal struct ResultBuffer
{
    private long data;
}

/// <summary>
/// Sizes from here on, such as 0x21 (33 bytes), are not multiples of 8, even though each struct's
/// only field is an 8-byte long.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x21), NativeCppClass, UnsafeValueType]
internal struct ThreadContext
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=0x29), UnsafeValueType, NativeCppClass]
internal struct ExceptionFrame
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x2b), UnsafeValueType]
internal struct ChannelState
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x31), UnsafeValueType]
internal struct CommandQueue
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=50), NativeCppClass, UnsafeValueType]
internal struct StreamState
{
    private long data;
}

[UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x33)]
internal struct RequestBlock
{
    private long data;
}

[UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x41)]
internal struct TimerState
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=0x42), UnsafeValueType, NativeCppClass]
internal struct PacketBuffer
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x52), UnsafeValueType]
internal struct ConnectionInfo
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=0x55), UnsafeValueType, NativeCppClass]
internal struct ErrorRecord
{
    private long data;
}

[NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=0x60)]
internal struct ProcessInfo
{
    private long data;
}

[UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x62)]
internal struct SessionState
{
    /// <summary>
    /// 0x62 is 98 bytes.
    /// </summary>
    private long data;
}
