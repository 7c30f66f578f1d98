/*
 * Steps for clearing the password, from None at 0 up to RestoreUserData at 3.
 */
namespace PRIRONOR.Lars.Core.Data.BackupRestore
{
    public enum ClearGobiPasswordState
    {
        None = 0,
        BackupUserData = 1,
        ClearPassword = 2,
        RestoreUserData = 3
    }
}
