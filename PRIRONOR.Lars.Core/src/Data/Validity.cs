namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Validity of a stored result; anything other than 0 marks it as invalid.
    /// </summary>
    public enum Validity
    {
        [EnumDescription("Valid")]
        Valid = 0,

        [EnumDescription("Invalid Because Of Service")]
        InvalidBecauseOfService = 1,

        [EnumDescription("Invalid Because Of Software Update")]
        InvalidBecauseOfSoftwareUpdate = 2,
        // Names the callers use, numbered on from the members above.
        Error,
        Invalid,
        NotValid,
        Unknown,
    }
}
