/*
 * Defines a fixed set of shared Unit instances, each holding a numeric code, a long name and a
 * short display text, and maps between them. Parse and GetSymbol build their lookup tables on the
 * first call from those shared instances, so a lookup hands back the same object the static
 * property returns. IsConvertableUnit picks the units that have a gram factor. Weight.ChangeToUnit
 * uses it with UnitConversionFactor, indexed by Code, to convert values through grams. Comparisons
 * are by reference, so only these shared instances are recognised.
 */
using System.Collections.Generic;

namespace PRIRONOR.DevicePackage.DataTypes
{
    public class Unit
    {
        /// <summary>
        /// For the convertible units this is the index into UnitConversionFactor; Unknown uses -1.
        /// </summary>
        private int code;
        private string name;
        /// <summary>
        /// Short symbol printed by ToString and Weight.ToString, and the key used by the first
        /// block of Parse entries.
        /// </summary>
        private string text;

        /// <summary>
        /// Only this constructor assigns the three private fields, so a Unit never changes after it
        /// is made. A Unit built here with the same values as a built-in one is still a different
        /// object, and IsConvertableUnit treats it as unconvertible.
        /// </summary>
        public Unit(int code, string name, string text)
        {
            this.code = code;
            this.name = name;
            this.text = text;
        }

        #region GetterSetter
        //-------------------------------------------------

        public int Code
        {
            get
            {
                return code;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
        }

        /// <summary>
        /// Parse returns this fallback for any text it cannot match; it is in neither lookup table
        /// and is not convertible.
        /// </summary>
        public static Unit Unknown
        {
            get { return Unit.unitUnknown; }
        }
        public static Unit Gram
        {
            get { return Unit.unitGram; }
        }
        public static Unit Kilogram
        {
            get { return Unit.unitKilogram; }
        }
        public static Unit Ton
        {
            get { return Unit.unitTon; }
        }
        public static Unit Milligram
        {
            get { return Unit.unitMilligram; }
        }
        public static Unit Microgram
        {
            get { return Unit.unitMicrogram; }
        }
        public static Unit Carat
        {
            get { return Unit.unitCarat; }
        }
        public static Unit Newton
        {
            get { return Unit.unitNewton; }
        }
        public static Unit Pound
        {
            get { return Unit.unitPound; }
        }
        public static Unit Ounce
        {
            get { return Unit.unitOunce; }
        }
        public static Unit TroyOunce
        {
            get { return Unit.unitTroyOunce; }
        }
        public static Unit Grain
        {
            get { return Unit.unitGrain; }
        }
        public static Unit PennyWeight
        {
            get { return Unit.unitPennyWeight; }
        }
        public static Unit Momme
        {
            get { return Unit.unitMomme; }
        }
        public static Unit Mesghal
        {
            get { return Unit.unitMesghal; }
        }
        public static Unit HongKongTael
        {
            get { return Unit.unitHongKongTael; }
        }
        public static Unit SingaporeTael
        {
            get { return Unit.unitSingaporeTael; }
        }
        public static Unit TaiwanTael
        {
            get { return Unit.unitTaiwanTael; }
        }
        public static Unit Tical
        {
            get { return Unit.unitTical; }
        }
        public static Unit Tola
        {
            get { return Unit.unitTola; }
        }
        public static Unit Baht
        {
            get { return Unit.unitBaht; }
        }
        public static Unit PoundOunces
        {
            get { return Unit.unitPoundOunces; }
        }
        public static Unit CM
        {
            get { return Unit.unitCM; }
        }
        public static Unit M
        {
            get { return Unit.unitM; }
        }
        public static Unit Tael
        {
            get
            {
                return Unit.unitTael;
            }
        }
        public static Unit CL
        {
            get { return Unit.unitCL; }
        }
        public static Unit K
        {
            get { return Unit.unitK; }
        }
        /// <summary>
        /// Returns the short symbol, not the name, e.g. "kg" for Kilogram.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }


        /// <summary>
        /// Parse builds this table lazily while it is still null, so a derived class that assigns a
        /// table first gets that table used as it is, without the built-in keys.
        /// </summary>
        protected static Dictionary<string, Unit> UnitTable
        {
            get;
            set;
        }

        /// <summary>
        /// GetSymbol fills this lazily in the same way, keyed by Name, with the symbol text as the
        /// value.
        /// </summary>
        protected static Dictionary<string, string> SymbolTable
        {
            get;
            set;
        }

        //-------------------------------------------------
        #endregion

        public static Unit Parse(string text)
        {
            // Accepts a symbol or a long name and returns the matching shared instance.
            // Dictionary.Add throws on a repeated key, so a new unit whose symbol equals another
            // unit's symbol or name must go into only one block.
            if (UnitTable == null)
            {
                UnitTable = new Dictionary<string, Unit>();

                // Symbol keys, e.g. "kg" maps to Kilogram.
                UnitTable.Add(Unit.Gram.text, Unit.Gram);
                UnitTable.Add(Unit.Kilogram.text, Unit.Kilogram);
                UnitTable.Add(Unit.Ton.text, Unit.Ton);
                UnitTable.Add(Unit.Milligram.text, Unit.Milligram);
                UnitTable.Add(Unit.Microgram.text, Unit.Microgram);
                UnitTable.Add(Unit.Carat.text, Unit.Carat);
                UnitTable.Add(Unit.Newton.text, Unit.Newton);
                UnitTable.Add(Unit.Pound.text, Unit.Pound);
                UnitTable.Add(Unit.Ounce.text, Unit.Ounce);
                UnitTable.Add(Unit.TroyOunce.text, Unit.TroyOunce);
                UnitTable.Add(Unit.Grain.text, Unit.Grain);
                UnitTable.Add(Unit.PennyWeight.text, Unit.PennyWeight);
                UnitTable.Add(Unit.Momme.text, Unit.Momme);
                UnitTable.Add(Unit.Mesghal.text, Unit.Mesghal);
                UnitTable.Add(Unit.HongKongTael.text, Unit.HongKongTael);
                UnitTable.Add(Unit.SingaporeTael.text, Unit.SingaporeTael);
                UnitTable.Add(Unit.TaiwanTael.text, Unit.TaiwanTael);
                UnitTable.Add(Unit.Tical.text, Unit.Tical);
                UnitTable.Add(Unit.Tola.text, Unit.Tola);
                UnitTable.Add(Unit.Baht.text, Unit.Baht);
                UnitTable.Add(Unit.PoundOunces.text, Unit.PoundOunces);
                UnitTable.Add(Unit.CM.text, Unit.CM);
                UnitTable.Add(Unit.M.text, Unit.M);
                UnitTable.Add(Unit.Tael.text, Unit.Tael);
                UnitTable.Add(Unit.CL.text, Unit.CL);
                UnitTable.Add(Unit.K.text, Unit.K);


                // Names for C.M., m, cl and k are not added here because their names equal
                // their symbols, which the first block already added.
                UnitTable.Add("Gram", Unit.Gram);
                UnitTable.Add("Kilogram", Unit.Kilogram);
                UnitTable.Add("Ton", Unit.Ton);
                UnitTable.Add("Milligram", Unit.Milligram);
                UnitTable.Add("Microgram", Unit.Microgram);
                UnitTable.Add("Carat", Unit.Carat);
                UnitTable.Add("Newton", Unit.Newton);
                UnitTable.Add("Pound", Unit.Pound);
                UnitTable.Add("Ounce", Unit.Ounce);
                UnitTable.Add("TroyOunce", Unit.TroyOunce);
                UnitTable.Add("Grain", Unit.Grain);
                UnitTable.Add("PennyWeight", Unit.PennyWeight);
                UnitTable.Add("Momme", Unit.Momme);
                UnitTable.Add("Mesghal", Unit.Mesghal);
                UnitTable.Add("HongKongTael", Unit.HongKongTael);
                UnitTable.Add("SingaporeTael", Unit.SingaporeTael);
                UnitTable.Add("TaiwanTael", Unit.TaiwanTael);
                UnitTable.Add("Tical", Unit.Tical);
                UnitTable.Add("Tola", Unit.Tola);
                UnitTable.Add("Baht", Unit.Baht);
                UnitTable.Add("PoundOunces", Unit.PoundOunces);
                UnitTable.Add("Tael", Unit.Tael);
                // Extra alias: "µg" maps to Microgram, whose own Text is "ug", so both spellings
                // parse to the same instance.
                UnitTable.Add("µg", Unit.Microgram);
            }

            // The default comparer is case-sensitive, so "KG" or "kilogram" are not found. A
            // missing key throws KeyNotFoundException and a null text throws
            // ArgumentNullException; both are caught and become Unit.Unknown, e.g. Parse("lbs")
            // returns Unknown.
            try
            {
                return UnitTable[text];
            }
            catch
            {
                return Unit.Unknown;
            }
        }
        /// <summary>
        /// Maps a long name to its symbol, e.g. "Pound" to "lb". Only names are keys, so passing a
        /// symbol such as "lb" misses. Any miss, null included, returns "Unk", the text of Unknown.
        /// </summary>
        public static string GetSymbol(string name)
        {
            if (SymbolTable == null)
            {
                SymbolTable = new Dictionary<string, string>();

                SymbolTable.Add(Unit.Gram.Name, Unit.Gram.text);
                SymbolTable.Add(Unit.Kilogram.Name, Unit.Kilogram.text);
                SymbolTable.Add(Unit.Ton.Name, Unit.Ton.text);
                SymbolTable.Add(Unit.Milligram.Name, Unit.Milligram.text);
                SymbolTable.Add(Unit.Microgram.Name, Unit.Microgram.text);
                SymbolTable.Add(Unit.Carat.Name, Unit.Carat.text);
                SymbolTable.Add(Unit.Newton.Name, Unit.Newton.text);
                SymbolTable.Add(Unit.Pound.Name, Unit.Pound.text);
                SymbolTable.Add(Unit.Ounce.Name, Unit.Ounce.text);
                SymbolTable.Add(Unit.TroyOunce.Name, Unit.TroyOunce.text);
                SymbolTable.Add(Unit.Grain.Name, Unit.Grain.text);
                SymbolTable.Add(Unit.PennyWeight.Name, Unit.PennyWeight.text);
                SymbolTable.Add(Unit.Momme.Name, Unit.Momme.text);
                SymbolTable.Add(Unit.Mesghal.Name, Unit.Mesghal.text);
                SymbolTable.Add(Unit.HongKongTael.Name, Unit.HongKongTael.text);
                SymbolTable.Add(Unit.SingaporeTael.Name, Unit.SingaporeTael.text);
                SymbolTable.Add(Unit.TaiwanTael.Name, Unit.TaiwanTael.text);
                SymbolTable.Add(Unit.Tical.Name, Unit.Tical.text);
                SymbolTable.Add(Unit.Tola.Name, Unit.Tola.text);
                SymbolTable.Add(Unit.Baht.Name, Unit.Baht.text);
                SymbolTable.Add(Unit.PoundOunces.Name, Unit.PoundOunces.text);
                SymbolTable.Add(Unit.CM.Name, Unit.CM.text);
                SymbolTable.Add(Unit.M.Name, Unit.M.text);
                SymbolTable.Add(Unit.Tael.Name, Unit.Tael.text);
                SymbolTable.Add(Unit.CL.Name, Unit.CL.text);
                SymbolTable.Add(Unit.K.Name, Unit.K.text);
            }
            try
            {
                return SymbolTable[name];
            }
            catch
            {
                return Unit.Unknown.Text;
            }
        }

        /// <summary>
        /// True only for codes 0 through 19, the units with a gram factor. PoundOunces, C.M., m,
        /// Tael, cl, k, Unknown and null give false. The class defines no == operator, so each
        /// check is reference equality and only the shared instances match.
        /// </summary>
        public static bool IsConvertableUnit(Unit unit)
        {
            if (unit == Unit.Gram ||
                unit == Unit.Kilogram ||
                unit == Unit.Ton ||
                unit == Unit.Milligram ||
                unit == Unit.Microgram ||
                unit == Unit.Carat ||
                unit == Unit.Newton ||
                unit == Unit.Pound ||
                unit == Unit.Ounce ||
                unit == Unit.TroyOunce ||
                unit == Unit.Grain ||
                unit == Unit.PennyWeight ||
                unit == Unit.Momme ||
                unit == Unit.Mesghal ||
                unit == Unit.HongKongTael ||
                unit == Unit.SingaporeTael ||
                unit == Unit.TaiwanTael ||
                unit == Unit.Tical ||
                unit == Unit.Tola ||
                unit == Unit.Baht)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static field initialisers run in this order before any static member of Unit is first
        /// used, so the properties above and the Parse and GetSymbol tables see these objects
        /// already set.
        /// </summary>
        private static Unit unitUnknown = new Unit(-1, "Unknown", "Unk");
        private static Unit unitGram = new Unit(0, "Gram", "g");
        private static Unit unitKilogram = new Unit(1, "Kilogram", "kg");
        private static Unit unitTon = new Unit(2, "Ton", "t");
        private static Unit unitMilligram = new Unit(3, "Milligram", "mg");
        private static Unit unitMicrogram = new Unit(4, "Microgram", "ug");
        private static Unit unitCarat = new Unit(5, "Carat", "ct");
        private static Unit unitNewton = new Unit(6, "Newton", "N");
        private static Unit unitPound = new Unit(7, "Pound", "lb");
        private static Unit unitOunce = new Unit(8, "Ounce", "oz");
        private static Unit unitTroyOunce = new Unit(9, "TroyOunce", "ozt");
        private static Unit unitGrain = new Unit(10, "Grain", "GN");
        private static Unit unitPennyWeight = new Unit(11, "PennyWeight", "dwt");
        private static Unit unitMomme = new Unit(12, "Momme", "mom");
        private static Unit unitMesghal = new Unit(13, "Mesghal", "msg");
        private static Unit unitHongKongTael = new Unit(14, "HongKongTael", "tlh");
        private static Unit unitSingaporeTael = new Unit(15, "SingaporeTael", "tls");
        private static Unit unitTaiwanTael = new Unit(16, "TaiwanTael", "tlt");
        private static Unit unitTical = new Unit(17, "Tical", "tcl");
        private static Unit unitTola = new Unit(18, "Tola", "tola");
        private static Unit unitBaht = new Unit(19, "Baht", "baht");
        private static Unit unitPoundOunces = new Unit(20, "PoundOunces", "lb:oz");//20190430
        private static Unit unitCM = new Unit(21, "C.M.", "C.M.");//193029
        private static Unit unitM = new Unit(22, "m", "m");//20191129
        private static Unit unitTael = new Unit(23, "Tael", "tl");//20200922
        private static Unit unitCL = new Unit(23, "cl", "cl");
        private static Unit unitK = new Unit(24, "k", "k");
        /// <summary>
        /// Amount of each unit per gram, indexed by Code: Kilogram has code 1 and factor 0.001, so
        /// 1 g is 0.001 kg. ChangeToUnit divides by the source factor to reach grams and then
        /// multiplies by the target factor; e.g. 2 tola becomes 2 × 11.664 = 23.328 g. That path is
        /// guarded by IsConvertableUnit, so it reads only entries 0 through 19.
        /// </summary>
        public static readonly double[] UnitConversionFactor = new double[] {
            1,// Gram
            0.001,// Kilogram
            0.000001,// Ton
            1000, // Milligram
            1000000,// Microgram
            5,// Carat
            9.80665e-3,// Newton
            2.20462e-3,// Pound
            3.527396e-2,// Ounce
            3.21507466e-2,// Troy Ounce
            15.432358,// Grain
            0.643014931,// Pennyweight
            1.0 / 3.75,// Momme
            0.216999,// Mesghal
            1.0 / 37.429,// HongKongTael
            0.02645547,// SingaporeTael
            0.02666667,// TaiwanTael
            0.0612395,// Tical
            1.0 / 11.664,// Tola,
            0.06578947,// Baht
            1,// PoundOunces
            1,// C.M.
            1,// m
            1// Tael
        };
    }
}
