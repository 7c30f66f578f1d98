/*
 * Turns enum values into ComboBoxItem arrays for list controls, labelling each value with its
 * EnumDescription text and filtering out values the current device does not offer.
 * GetComboBoxItemsForEnum takes the values from GetEnumValues, keeps those that IsEnumSelectable
 * accepts and labels them with GetDescription. For weighing mode, environment, value release,
 * autozero and readability, selectability is read from the device's data block on every call; any
 * other enum type is shown in full.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Provide extension methods of Enum values. Usefull for binding
    /// enum items to controls, and display the friendly text of the value.
    /// </summary>
    static public class EnumExtensions
    {
        /// <summary>
        /// Extension method that will retrieve the description of an enum value
        /// defined by the EnumDescription custom attribute.
        /// </summary>
        public static string GetDescription(this Enum enumeration)
        {
            // Any failure, such as a value with no member of that name or a member without the
            // attribute, falls back to ToString. Example: an undefined value 7 has ToString "7",
            // GetMember finds nothing, so "7" is returned.
            try
            {
                MemberInfo[] enumInfo = enumeration.GetType().GetMember(enumeration.ToString());
                object[] attributes = enumInfo[0].GetCustomAttributes(typeof(EnumDescription), false);
                return ((EnumDescription)attributes[0]).Description;
            }
            catch
            {
                return enumeration.ToString();
            }
        }

        /// <summary>
        /// A type that is not an enum yields an empty array, as does an enum whose values are all
        /// rejected. Items keep the order that GetEnumValues returns.
        /// </summary>
        public static ComboBoxItem[] GetComboBoxItemsForEnum(this Type theEnum)
        {
            List<ComboBoxItem> enumItems = new List<ComboBoxItem>();
            if (theEnum.IsEnum)
            {
                foreach (Enum value in GetEnumValues(theEnum))
                {
                    if (IsEnumSelectable(value))
                    {
                        ComboBoxItem item = new ComboBoxItem(value, value.GetDescription());
                        enumItems.Add(item);
                    }
                }
            }
            return enumItems.ToArray();
        }

        private static bool IsEnumSelectable(Enum theEnum)
        {
            DataItem dataitem = null;
            bool enableItem = false;
            int availableFeatures = 0;
            int featureSelector = 0;
            // Each device-backed branch reads its Selectable data item and, only when it has data,
            // sets a one-bit mask from the value's number. The shared check below then requires
            // that bit in the device's feature word.
            if (theEnum.GetType() == typeof(WeighingMode))
            {
                dataitem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.WeighingModesSelectable);
                if (dataitem.Data != null)
                {
                    featureSelector = 1 << (int)(WeighingMode)theEnum;
                }
            }
            else if (theEnum.GetType() == typeof(WeighingEnvironment))
            {
                dataitem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.EnvironmentConditionsSelectable);
                if (dataitem.Data != null)
                {
                    featureSelector = 1 << (int)(WeighingEnvironment)theEnum;
                }
            }
            else if (theEnum.GetType() == typeof(ValueRelease))
            {
                dataitem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ValueReleaseSelectable);
                if (dataitem.Data != null)
                {
                    featureSelector = 1 << (int)(ValueRelease)theEnum;
                }
            }
            else if (theEnum.GetType() == typeof(AutoZero))
            {
                dataitem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.AutoZeroFunctionSettingsSelectable);
                if (dataitem.Data != null)
                {
                    string[] autozeroSettings = dataitem.Data as string[];
                    // Field 4 of the autozero data is parsed as an interval maximum. Above 1,
                    // every listed value is selectable; otherwise only the value whose number
                    // equals it. Example: a maximum of 0 enables only the AutoZero member numbered
                    // 0.
                    int autozeroIntervallMax = Int32.Parse(autozeroSettings[4]);
                    if (autozeroIntervallMax > 1 || autozeroIntervallMax == (int)(AutoZero)theEnum)
                    {
                        enableItem = true;
                    }
                    else
                    {
                        enableItem = false;
                    }
                }
                // Returns here, so autozero never reaches the feature-word check; with no data it
                // is not selectable.
                return enableItem;
            }
            else if (theEnum.GetType() == typeof(Readability))
            {
                dataitem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ReadabilitySelectable);
                if (dataitem.Data != null)
                {
                    featureSelector = 1 << (int)(Readability)theEnum;
                }
            }
            else
            {
                // Enum types with no device data behind them are always selectable.
                enableItem = true;
                return enableItem;
            }

            // When the device returned no data for the type, readSettings is null and the item
            // is not selectable.
            string[] readSettings = dataitem.Data as string[];
            if (readSettings == null)
            {
                return enableItem;
            }
            // Field 2 is read as a bitmask of available features, and OR-ing in the selector
            // leaves it unchanged only when that bit is already set. Example: features 5 (binary
            // 101) accept value 2 (mask 4) but reject value 1 (mask 2), since 5 | 2 = 7.
            availableFeatures = Int32.Parse(readSettings[2]);
            if ((availableFeatures | featureSelector) == availableFeatures)
            {
                enableItem = true;
            }

            return enableItem;
        }

        private static Array GetEnumValues(Type enumType)
        {
            // AutoZero and Readability get a fixed list in a fixed order, so only those members
            // are offered and in that sequence. Other enums use every declared value from
            // Enum.GetValues.
            if (enumType == typeof(AutoZero))
            {
                return new Enum[] {AutoZero.On, AutoZero.Off};
            }
            else if (enumType == typeof(Readability))
            {
                return new Enum[] {Readability.d1, Readability.d2, Readability.d5, Readability.d10, Readability.d100, Readability.d1000};
            }
            return Enum.GetValues(enumType);
        }
    }


    /// <summary>
    /// Enum descrption attribute. To decorate the Enum items with a friendly name
    /// to be displayed to the user.
    /// </summary>
    public class EnumDescription : Attribute
    {
        /// <summary>
        /// Instance field
        /// </summary>
        private string description;

        /// <summary>
        /// Read only access to the description field.
        /// </summary>
        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Constructror sets the description property
        /// </summary>
        public EnumDescription(string inDescription)
        {
            // Stored once with no setter, so the label cannot change after the attribute is
            // created.
            description = inDescription;
        }
    }
}
