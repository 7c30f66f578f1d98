/// <summary>
/// Two plain value structs with no behavior of their own carry gas flow readings and oven control
/// readings.
/// </summary>
public struct SModernTimes_GasFlowInformation
{
    public float flowAverage;
    public float flowRaw;
    public float pwm;
}

public struct SModernTimes_OvenControlInformation
{
    public int state;
    public float temp;
    public float averageTemp;
    public float nextPWM;
    public float ohm;
    public float target;
    public float averagePwm;
}
