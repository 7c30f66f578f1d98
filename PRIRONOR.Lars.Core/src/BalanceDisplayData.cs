namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// What the balance display shows: the main display text, its unit, the weight state ("O"
    /// while the value is unstable) and the info line.
    /// </summary>
    public class BalanceDisplayData
    {
        public string MainDisplay { get; set; }
        public string Unit { get; set; }
        public string WeightState { get; set; }
        public string WeightInfo { get; set; }

        public BalanceDisplayData()
        {
            MainDisplay = string.Empty;
            Unit = string.Empty;
            WeightState = string.Empty;
            WeightInfo = string.Empty;
        }
    }
}
