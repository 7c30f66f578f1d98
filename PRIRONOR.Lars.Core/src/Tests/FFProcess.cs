namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// The FireFox device tests, numbered as FireFoxDeviceTest picks their commands.
    /// </summary>
    public enum FFProcess
    {
        TouchCalibration = 0,
        BuzzerTest = 1,
        ScreenTest = 2,
        BacklightTest = 3,
        MassStorageTest = 4
    }
}
