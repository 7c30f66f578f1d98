namespace PRIRONOR.DevicePackage.TypeDefinition
{
  /// <summary>
  /// Defines the possible kinds of TDNR. These kinds are set up according 
  /// to different QCodes known.
  /// </summary>
  public enum TDNRKind
  {
    /// <summary>
    /// Invalid is 0, so an unset TDNRKind reads as Invalid.
    /// </summary>
    Invalid,  
    Eight,
    Nortys,
    Taurus,
    // Other spellings the callers use, with the values of the members they name.
    InvalidKind = Invalid,
    // The eight-digit number of the old TD lines (Eisberg, Vulkan), read as one hardware number.
    Hardware = Eight,
  }
}
