/*
 * Holds one min-weigh setting set for a weighing method and builds it from defaults, a copy, or a
 * device response. The response constructor picks one of four fixed field layouts by the text of
 * the first item and reads the values by position. Properties backed by private fields route
 * writes through the base class's SetPropertyValue with their own name, while the decimal amounts
 * are plain auto-properties. The three conversion methods turn the stored amounts into grams
 * through Unit.UnitConversionFactor. GetNumberOfDecimals records how many decimals the device text
 * carried.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core.Tests.MinWeigh;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Represents the model class for Min Weigh.
    /// </summary>
    public class MinWeighData : PropertyChangedNotification 
    {
        /// <summary>
        /// Backing fields for the properties that go through SetPropertyValue; the constructors
        /// mostly write these fields directly, bypassing that call.
        /// </summary>
        private int toleranceProfileID;
        private int index;
        private MinWeighType type;
        private string certificateID;
        private Unit tareUnit;
        private Unit minWeighUnit;
        /// <summary>
        /// Unit of SmallestNetWeight; in the XM1075 layout the same parsed unit is also given to
        /// MinWeighUnit.
        /// </summary>
        private Unit smallestnetweightUnit;
        private string methodName;
        private int methodNumber;
        /// <summary>
        /// Count of digits after the decimal point in the weight text the device sent; only the
        /// constructors set it, because NumberOfDecimals has no setter.
        /// </summary>
        private int numberOfDecimals;

        /// <summary>
        /// Parameterless Constructor.
        /// </summary>
        public MinWeighData() 
        {
            // These are the same values the response layouts write for fields they do not carry:
            // zero for every number, empty strings and gram for every unit.
            toleranceProfileID = 0;
            index = 0;
            type = MinWeighType.StaticWithPelnoTroCertificate;
            certificateID = string.Empty;
            this.Accuracy = 0;
            this.SafetyFactor = 0;
            this.ExpansionFactor = 0;
            this.TareValue = 0;
            tareUnit = Unit.Gram;
            this.SmallestNetWeight = 0;
            smallestnetweightUnit = Unit.Gram;
            this.MinWeighValue = 0;
            minWeighUnit = Unit.Gram;
            methodName = string.Empty;
            methodNumber = 0;
            numberOfDecimals = 0;
        }

        /// <summary>
        /// Creates the object from a list of response.
        /// </summary>
        /// <param name="items">The list.</param>
        public MinWeighData(ResponseItems items)
        {

            // Item 0 names the response and values begin at item 2, with item 1 never read here.
            // An unrecognized name matches no case, so the fields stay at their type defaults
            // rather than the values of the parameterless constructor.
            switch (items[0].Item)
            {
                case "XM1075":
                    // int.Parse throws FormatException or OverflowException on text that is not a
                    // whole number in range, so a malformed response aborts construction.
                    ToleranceProfileID = int.Parse(items[2].Item);
                    Index = int.Parse(items[3].Item);
                    Type = (MinWeighType)int.Parse(items[4].Item);
                    // The certificate arrives in double quotes, which are stripped from both ends.
                    CertificateID = items[5].Item.Trim('"');
                    // Decimals are parsed with Utilities.NumberFormat, so the separator expected
                    // is the one in that format, not the one in the current culture.
                    Accuracy = decimal.Parse(items[6].Item, Utilities.NumberFormat);
                    SafetyFactor = decimal.Parse(items[7].Item, Utilities.NumberFormat);
                    ExpansionFactor = decimal.Parse(items[8].Item, Utilities.NumberFormat);
                    TareValue = decimal.Parse(items[9].Item, Utilities.NumberFormat);
                    // The unit arrives as a numeric code. The number is cast to UnitCode, the enum
                    // member's name is mapped to a symbol by Unit.GetSymbol, and Unit.Parse turns
                    // that symbol into a Unit. A number with no named UnitCode member gives its
                    // digits from ToString.
                    string unitString = ((UnitCode)int.Parse(items[10].Item)).ToString();
                    Unit unitSI = Unit.Parse(Unit.GetSymbol(unitString));
                    TareUnit = unitSI;
                    SmallestNetWeight = decimal.Parse(items[11].Item, Utilities.NumberFormat);
                    unitString = ((UnitCode)int.Parse(items[12].Item)).ToString();
                    unitSI = Unit.Parse(Unit.GetSymbol(unitString));
                    this.smallestnetweightUnit = unitSI;
                    // This layout carries no min-weigh value, so the value starts at zero while
                    // taking the unit of the smallest net weight.
                    this.MinWeighValue = 0;
                    MinWeighUnit = unitSI;
                    this.methodName = string.Empty;
                    // The method number is taken from the tolerance profile ID.
                    this.methodNumber = ToleranceProfileID;
                    // Decimals are counted on the raw text, so trailing zeros count: "0.0200"
                    // gives 4.
                    numberOfDecimals = GetNumberOfDecimals(items[11].Item);
                    break;
                case "XM1004":
                    toleranceProfileID = 0;
                    index = 0;
                    type = MinWeighType.StaticWithPelnoTroCertificate;
                    certificateID = string.Empty;
                    this.Accuracy = 0;
                    this.SafetyFactor = 0;
                    this.ExpansionFactor = 0;
                    this.TareValue = 0;
                    tareUnit = Unit.Gram;
                    this.SmallestNetWeight = 0;
                    smallestnetweightUnit = Unit.Gram;
                    this.MinWeighValue = 0;
                    this.minWeighUnit = Unit.Gram;
                    // This layout carries only the method: item 2 is its number and item 3 its
                    // name, stored as received. Every min-weigh value keeps its default.
                    this.methodName = items[3].Item;
                    this.methodNumber = int.Parse(items[2].Item);
                    numberOfDecimals = 0;
                    break;
                case "XM1005":
                    toleranceProfileID = 0;
                    // The received position is shifted up by one, so a received 0 becomes Index 1.
                    index = int.Parse(items[3].Item) + 1;
                    type = MinWeighType.StaticWithPelnoTroCertificate;
                    certificateID = string.Empty;
                    this.Accuracy = 0;
                    this.SafetyFactor = 0;
                    this.ExpansionFactor = 0;
                    this.TareValue = 0;
                    tareUnit = Unit.Gram;
                    // The smallest net weight is item 5 and is always taken as grams in this
                    // layout.
                    this.SmallestNetWeight = decimal.Parse(items[5].Item, Utilities.NumberFormat);
                    smallestnetweightUnit = Unit.Gram;
                    this.MinWeighValue = 0;
                    this.minWeighUnit = Unit.Gram;
                    this.methodName = string.Empty;
                    this.methodNumber = int.Parse(items[2].Item);
                    numberOfDecimals = GetNumberOfDecimals(items[5].Item);
                    break;
                // This layout has no method field: the index comes from item 2 and the weight from
                // item 4, and the method number is fixed at 1.
                case "XP0349":
                    toleranceProfileID = 0;
                    index = int.Parse(items[2].Item) + 1;
                    type = MinWeighType.StaticWithPelnoTroCertificate;
                    certificateID = string.Empty;
                    this.Accuracy = 0;
                    this.SafetyFactor = 0;
                    this.ExpansionFactor = 0;
                    this.TareValue = 0;
                    tareUnit = Unit.Gram;
                    this.SmallestNetWeight = decimal.Parse(items[4].Item, Utilities.NumberFormat);
                    smallestnetweightUnit = Unit.Gram;
                    this.MinWeighValue = 0;
                    this.minWeighUnit = Unit.Gram;
                    this.methodName = string.Empty;
                    this.methodNumber = 1;
                    numberOfDecimals = GetNumberOfDecimals(items[4].Item);
                    break;
            }
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="inMinWeighData">The min weigh data.</param>
        public MinWeighData(MinWeighData inMinWeighData)
        {
            // Copies every value field by field. The backing fields are written directly, so
            // SetPropertyValue is not run for them.
            this.toleranceProfileID = inMinWeighData.ToleranceProfileID;
            this.index = inMinWeighData.Index;
            this.type = inMinWeighData.Type;
            this.certificateID = inMinWeighData.CertificateID;
            this.Accuracy = inMinWeighData.Accuracy;
            this.SafetyFactor = inMinWeighData.SafetyFactor;
            this.ExpansionFactor = inMinWeighData.ExpansionFactor;
            this.TareValue = inMinWeighData.TareValue;
            this.tareUnit = inMinWeighData.TareUnit;
            this.SmallestNetWeight = inMinWeighData.SmallestNetWeight;
            this.smallestnetweightUnit = inMinWeighData.SmallestNetWeightUnit;
            this.MinWeighValue = inMinWeighData.MinWeighValue;
            this.minWeighUnit = inMinWeighData.MinWeighUnit;
            this.methodName = inMinWeighData.methodName;
            this.methodNumber = inMinWeighData.methodNumber;
            this.numberOfDecimals = inMinWeighData.numberOfDecimals;
        }

        /// <summary>
        /// ToleranceProfileID through CertificateID store their values through SetPropertyValue,
        /// passing the property name and the backing field by reference.
        /// </summary>
        public int ToleranceProfileID
        {
            get { return toleranceProfileID; }
            set { SetPropertyValue("ToleranceProfileID", ref toleranceProfileID, value); }
        }
        public int Index
        {
            get { return index; }
            set { SetPropertyValue("Index", ref index, value); }
        }
        public MinWeighType Type
        {
            get { return type; }
            set { SetPropertyValue("Type", ref type, value); }
        }
        public string CertificateID
        {
            get { return certificateID; }
            set { SetPropertyValue("CertificateID", ref certificateID, value); }
        }
        
        /// <summary>
        /// These four decimals are auto-properties and do not go through SetPropertyValue.
        /// </summary>
        public decimal Accuracy { get; set; }
        public decimal SafetyFactor { get; set; }
        public decimal ExpansionFactor { get; set; }
        public decimal TareValue { get; set; }
        public Unit TareUnit
        {
            get { return tareUnit; }
            set { SetPropertyValue("TareUnit", ref tareUnit, value); }
        }
        public decimal MinWeighValue { get; set; }

        public Unit MinWeighUnit
        {
            get { return minWeighUnit; }
            set { SetPropertyValue("MinWeighUnit", ref minWeighUnit, value); }
        }

        public decimal SmallestNetWeight { get; set; }
        public Unit SmallestNetWeightUnit
        {
            get { return smallestnetweightUnit; }
            set { SetPropertyValue("SmallestNetWeightUnit", ref smallestnetweightUnit, value); }
        }
        public string MethodName
        {
            get { return methodName; }
            set { SetPropertyValue("MethodName", ref methodName, value); }
        }
        public int MethodNumber
        {
            get { return methodNumber; }
            set { SetPropertyValue("MethodNumber", ref methodNumber, value); }
        }
       
        /// <summary>
        /// Read-only; only the constructors set it, from the text of the smallest net weight.
        /// </summary>
        public int NumberOfDecimals
        {
            get { return numberOfDecimals; }
        }

        /// <summary>
        /// Gets the Min weigh value in base unit.
        /// </summary>
        /// <returns></returns>
        public decimal GetMinWeighValueInGram()
        {
            // Divides by the conversion factor of the unit, looked up by its code in
            // Unit.UnitConversionFactor. A factor of 1000 turns 500 into 0.5, and a zero factor
            // throws DivideByZeroException.
            return MinWeighValue / Convert.ToDecimal(Unit.UnitConversionFactor[minWeighUnit.Code]);
        }

        /// <summary>
        /// Gets the tare value in base unit.
        /// </summary>
        /// <returns></returns>
        public decimal GetTareValueInGram()
        {
            // Same conversion as for the min-weigh value, using the tare unit.
            return TareValue / Convert.ToDecimal(Unit.UnitConversionFactor[tareUnit.Code]);
        }

        /// <summary>
        /// Gets the smallest net weight in base unit.
        /// </summary>
        /// <returns></returns>
        public decimal GetSmallestNetWeightInGram()
        {
            // Same conversion, using the unit of the smallest net weight.
            return SmallestNetWeight / Convert.ToDecimal(Unit.UnitConversionFactor[smallestnetweightUnit.Code]);
        }

        /// <summary>
        /// Gets the Number Of Decimals
        /// </summary>
        /// <param name="inValue">The value.</param>
        /// <returns></returns>
        private int GetNumberOfDecimals(string inValue)
        {
            // Counts every character after the first '.': "12.345" gives 3, while "12" and "12."
            // give 0. A comma separator is not recognized and gives 0, and a null string throws
            // NullReferenceException.
            int index = inValue.IndexOf('.');
            if (index == -1)
                return 0;

            return inValue.Substring(index + 1).Length;
        }
    }
}
