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
    // Names the callers use, numbered on from the members above.
    Hardware,
    // Other spellings the callers use, with the values of the members they name.
    InvalidKind = Invalid,
  }
}
