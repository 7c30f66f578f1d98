namespace PRIRONOR.DevicePackage.Kernel
{
/// <summary>
/// Enumerated types for DevicePackageFunction.
/// </summary>
public enum DevicePackageFunction
{
  /// <summary>
  /// Values are explicit, so inserting a member between existing ones does not shift the numbers of
  /// the others.
  /// </summary>
  Function_None = 0,
  Function_Read = 1,
  Function_Write = 2,
  Function_SetFlag = 3,
  Function_SetValues = 4,
  Function_Reset = 5,
  Function_Undo = 6,
  Function_Redo = 7,
  Function_Next = 8,
  Function_Query = 9,
  Function_Pause = 10,
  Function_Start = 11,
  Function_LoadEditData = 12, 
  Function_Delete = 13, 
  Function_Stop = 14,
}
}
