/*
 * Gives fixed names to existing DataID members for the weighing-settings get and set commands and
 * the selectable-option items; being const, each name equals its DataID value at compile time and
 * can be used as a switch case.
 */
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// The data block items that hold the weighing settings commands and the selectable settings.
    /// </summary>
    public static class SmartDataID
    {
        public const DataID WEIGHING_SETTINGS_GETTING_COMMAND = DataID.ServiceWeighingSettingsGetCommand;
        public const DataID WEIGHING_SETTINGS_EDITING_COMMAND = DataID.ServiceWeighingSettingsSetCommand;
        public const DataID SELECTABLE_WEIGHING_MODE = DataID.WeighingModesSelectable;
        public const DataID SELECTABLE_ENVIRONMENT = DataID.EnvironmentConditionsSelectable;
        public const DataID SELECTABLE_VALUE_RELEASE = DataID.ValueReleaseSelectable;
        /// <summary>
        /// Aliases the auto-zero function settings item, whatever the constant's name suggests.
        /// </summary>
        public const DataID SELECTABLE_AUTO_RELEASE = DataID.AutoZeroFunctionSettingsSelectable;
        public const DataID SELECTABLE_READABILITY = DataID.ReadabilitySelectable;
        public const DataID SELECTABLE_UNITS = DataID.SelectableUnits1;
    }
}
