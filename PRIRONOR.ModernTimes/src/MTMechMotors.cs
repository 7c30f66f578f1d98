namespace PRIRONOR.ModernTimes
{
    /// <summary>
    /// Motors whose adjustment values the rack and arm adjustment reads, by their motor numbers
    /// (0 rack, 1 tower A arm, 3 tower B arm).
    /// </summary>
    public enum MTMechMotors
    {
        RACK_CW = 0,
        ARM_A_OUT = 1,
        ARM_B_OUT = 3
    }
}
