/*
 * Underload setting status, with None at 0 and HBErrorMessage at 1.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum SetUnderloadStatus
    {
        None = 0,
        HBErrorMessage = 1
    }
}
