namespace PRIRONOR.DevicePackage.Task
{
  public enum IdentifyDeviceState
  {
    /// <summary>
    /// The two negative states come before InitialState at 0. CheckForTigrisOrLotus is implicitly
    /// 1. The last two members are implicitly 17 and 18, following CancelConnection at 16.
    /// </summary>
    TryUSB = -2,
    SetNextParams = -1,
    InitialState = 0,
    CheckForTigrisOrLotus, 
    CheckForWeighingModule = 2,
    TryXMCommand = 3,
    GetLastServiceDate = 4,
    GetTypeDataDesignation = 5,
    TryVulkan = 6,
    VulkanServiceMode = 7,
    TryGobi = 8,
    TryGobiBoost = 9,
    TryEisberg = 10,
    TryTaurus = 11,
    TryGenericSICS = 12,
    GetServiceModeStatus = 13,
    SwitchServiceMode = 14,
    GetBalanceType = 15,
    CancelConnection = 16,
    CheckServiceSessionContol,
    RequestServiceSessionConnection,
    // Names the callers use, numbered on from the members above.
    MODEL_M,
    MODEL_AT,
    MODEL_RGB,
    MODEL_IQ,
    MODEL_XP,
    MODEL_NOTFOUND,
    RETRYING,
    // Other spellings the callers use, with the values of the members they name.
    USBMODE = TryUSB,
    IDLE = InitialState,
  }
}
