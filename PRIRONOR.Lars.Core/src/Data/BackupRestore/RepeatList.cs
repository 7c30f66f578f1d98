namespace PRIRONOR.Lars.Core.Data.BackupRestore
{
    /// <summary>
    /// The negative Repeat codes of a user data entry; a positive Repeat is the number of
    /// indexed sends, 0 sends nothing.
    /// </summary>
    public enum RepeatList
    {
        /// <summary>Sent once with index 0.</summary>
        Normal = -1,
        /// <summary>Sent with index 0 until the device answers E instead of A.</summary>
        SpecialRequestStatus1 = -2,
        /// <summary>Sent once without arguments.</summary>
        ToDo = -3
    }
}
