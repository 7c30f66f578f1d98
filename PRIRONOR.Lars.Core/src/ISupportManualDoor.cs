namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Interface for devices whose draft shield position can be set.
    /// </summary>
    public interface ISupportManualDoor
    {
        /// <summary>
        /// Opens or closes the draft shield.
        /// </summary>
        /// <param name="open">True to open, false to close</param>
        /// <returns>True if the operation succeeded</returns>
        bool SetPositionOfDraftShield(bool open);

        /// <summary>
        /// Opens or closes the draft shield, optionally manually.
        /// </summary>
        /// <param name="open">True to open, false to close</param>
        /// <param name="manual">True for manual operation</param>
        /// <returns>True if the operation succeeded</returns>
        bool SetPositionOfDraftShield(bool open, bool manual);

        /// <summary>
        /// Opens or closes the draft shield to a given position.
        /// </summary>
        /// <param name="open">True to open, false to close</param>
        /// <param name="position">Target position</param>
        /// <returns>True if the operation succeeded</returns>
        bool SetPositionOfDraftShield(bool open, int position);
    }
}
