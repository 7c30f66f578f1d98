namespace PRIRONOR.DevicePackage.DataTypes
{
    /// <summary>
    /// A class used to express one of the UnitSelectors.
    /// Consists of two variables named EnabledUnits and FactorySetting
    /// </summary>
    public class SelectableUnits
    {
        /// <summary>
        /// Both values are plain ints with no validation or conversion here; their meaning is
        /// defined by the code that reads and writes them.
        /// </summary>
        int enabledUnits;
        int factorySetting;

        /// <summary>
        /// Gets or sets the enabled units.
        /// </summary>
        /// <value>The enabled units.</value>
        public int EnabledUnits
        {
            get { return enabledUnits; }
            set { enabledUnits = value; }
        }
        /// <summary>
        /// Gets or sets the factory setting.
        /// </summary>
        /// <value>The factory setting.</value>
        public int FactorySetting
        {
            get { return factorySetting; }
            set { factorySetting = value; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectableUnits"/> class.
        /// </summary>
        public SelectableUnits() { }
    }
}
