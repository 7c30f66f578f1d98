namespace DeviceAdapter
{
    /// <summary>Motor axes, numbered as the motors the device is sent (see motors).</summary>
    public enum EModernTimes_Axis
    {
        eModernTimesAxis_rack = 0,
        eModernTimesAxis_towerA_arm = 1,
        eModernTimesAxis_towerA_z = 2,
        eModernTimesAxis_towerB_arm = 3,
        eModernTimesAxis_towerB_z = 4,
        eModernTimesAxis_KF_rotation = 200
    };

    public enum EModernTimes_Motors
    {
        eModernTimesMotor_rack = 0,
        eModernTimesMotor_towerA_arm = 1,
        eModernTimesMotor_towerA_z = 2,
        eModernTimesMotor_towerB_arm = 3,
        eModernTimesMotor_towerB_z = 4,
        eModernTimesMotor_KF_rotation = 200
    };

    /// <summary>Motor parameters set with EModernTimes_MotorTestCommands.SetParameter.</summary>
    public enum EModernTimes_MotorTest
    {
        eModernTimesMotorTest_setSpeedAndEnable = 1
    };

    public enum EModernTimes_SensorTest
    {
        eModernTimesSensorTest_rackHomeIn = EModernTimes_SensorStateTest.HomeSensorX
    };

    public enum EModernTimes_BitValue
    {
        eModernTimesBitValue_0 = 0,
        eModernTimesBitValue_1 = 1
    };

    public enum EModernTimes_ArmId
    {
        eModernTimesArmId_A = 0,
        eModernTimesArmId_B = 1
    };

    public enum EModernTimes_TowerId
    {
        eModernTimesTowerIdB = 1
    };

    public enum EModernTimes_RackMode
    {
        ModernTimesRackMode_Current = 0
    };

    /// <summary>Replies that confirm a channel command carry the command's message id.</summary>
    public enum EModernTimes_ErrorCode
    {
        eModernTimes_ErrorChannelStateSet = EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelState,
        eModernTimes_ErrorChannelSpeedSet = EModernTimes_MsgIdCode.eModernTimes_MsgIdSetChannelSpeed
    };

    /// <summary>One-wire types of the KF gas-flow channels.</summary>
    public enum EModernTimes_SensorType
    {
        eModernTimes_StopValve = EModernTimes_ChannelType.eModernTimes_ChannelTypeKF_StopValve,
        eModernTimes_Pump = EModernTimes_ChannelType.eModernTimes_ChannelTypeKF_AirPump
    };

    /// <summary>Channels and sensors of the test equipment, numbered after the sensor tests.</summary>
    public enum EModernTimes_TestChannel
    {
        eModernTimes_RackPosSensor = EModernTimes_SensorStateTest.CoverUp_ADDET_Config_EN + 1,
        eModernTimes_LiftHomeSensor,
        eModernTimes_BarcodeSensor,
        eModernTimes_LedVoltage,
        eModernTimes_LedCurrent,
        eModernTimes_LedConstantCurrent,
        eModernTimes_GenIntAdcMux1,
        eModernTimes_Gas2FlowSpeed,
        eModernTimes_Gas3FlowSpeed,
        eModernTimes_GasFlow1Percent,
        eModernTimes_GasFlow2Percent
    };

    public enum USBPortTestErrorCodes
    {
        USB_PORT_TEST_OK = 0,
        USB_PORT_TEST_NOT_USED = 1
    };
}

namespace inMotionService
{
    /// <summary>Adjustment values kept in the device under motor ids (see motors).</summary>
    public enum EInMotionMotorId
    {
        eInMotionMotorId_GasAdjGain = 201,
        eInMotionMotorId_GasAdjOfs = 202
    };
}
