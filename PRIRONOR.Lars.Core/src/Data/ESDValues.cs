namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// ESD algorithm modes: 1 standard, 2 robust.
    /// </summary>
    public enum ESDValues
    {
        ESDSTD = 1,
        ESDROB = 2
    }
}
