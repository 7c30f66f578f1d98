/*
 * Decodes a serial number string into production site, year and week text, each left as "Unknown"
 * when the format does not supply it. The constructor stores the string and decodes it at once.
 * DecodeSerialNumber can be called again and recomputes all three values from the stored string. A
 * first letter from A to K selects a letter-and-digit year code with no site; any other start is
 * read as a two-digit site prefix followed by year and week digits. Any exception during decoding,
 * a null string included, reaches the caller of the constructor as a plain Exception.
 */
using System;

namespace PRIRONOR.DevicePackage.DataTypes
{
    public class DecodedSerialNumber
    {
        /// <summary>
        /// These hold the results of decoding and are read through the properties. serialNumber has
        /// no getter and is read only by DecodeSerialNumber.
        /// </summary>
        private string productionSite;
        private string productionYear;
        private string productionWeek;
        private string serialNumber;

        #region PublicProperties
        /// <summary>
        /// Gets the production site.
        /// </summary>
        /// <value>The production site.</value>
        public string ProductionSite
        {
            get
            {
                return productionSite;
            }
        }

        /// <summary>
        /// Gets the year of production.
        /// </summary>
        /// <value>The production year.</value>
        public string ProductionYear
        {
            get
            {
                return productionYear;
            }
        }

        /// <summary>
        /// Gets the week of production.
        /// </summary>
        /// <value>The production week.</value>
        public string ProductionWeek
        {
            get
            {
                return productionWeek;
            }
        } 
        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DecodedSerialNumber"/> class.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        public DecodedSerialNumber(string serialNumber)
        {
            try
            {
                this.serialNumber = serialNumber;
                DecodeSerialNumber();
            }
            catch (Exception)
            {
                // Every failure surfaces as a new Exception with no message or inner exception: a
                // null string, a string too short for the branch taken, or a non-digit where a
                // digit is parsed.
                throw new Exception();
            }
        } 
        #endregion

        #region PublicMethods

        /// <summary>
        /// Decodes the serial number.
        /// </summary>
        public void DecodeSerialNumber()
        {
            // evaluate serial number

            productionSite = "Unknown";
            productionYear = "Unknown";
            productionWeek = "Unknown";

            // A one-character string keeps all three values "Unknown", while a null string throws
            // here.
            if (serialNumber.Length > 1)
            {
                // In the letter form the letter gives the decade and the second character gives
                // the year. For example, "B712" gives (66 - 65) * 10 = 10, plus 7, plus 2000 =
                // 2017, with week "12", and the site stays "Unknown". This branch reads four
                // characters, so a two- or three-character string throws, as does a non-digit
                // second character.
                if (serialNumber[0] >= 'A' && serialNumber[0] <= 'K')
                {
                    int firstValue = (serialNumber[0] - 65) * 10;
                    int secondValue = Convert.ToInt32(serialNumber.Substring(1, 1));
                    int year = 2000 + firstValue + secondValue;
                    string week = serialNumber.Substring(2, 2);
                    productionYear = Convert.ToString(year);
                    productionWeek = week;
                }
                else
                {
                    // In the numeric form the first two characters pick the site. An unmatched
                    // pair such as "99" gives an "Unknown" site and, later, an "Unknown" year.
                    string id = serialNumber.Substring(0, 2);
                    if (id == "11")
                        productionSite = "WelreDor";
                    else if (id == "42")
                        productionSite = "MTLC";
                    else if (id == "12")
                        productionSite = "MTCS";
                    else if (id == "21")
                        productionSite = "MTSI";
                    else
                        productionSite = "Unknown";
                    // The site name is kept from before any Cell suffix, so the year switch below
                    // still matches.
                    string siteWithoutCell = productionSite;
                    // The year digits sit at positions 2 and 3, so a string of two or three
                    // characters gets a site but keeps year and week "Unknown".
                    if (serialNumber.Length > 3)
                    {
                        try
                        {
                            // Non-digit characters at positions 2 and 3 throw FormatException,
                            // which leaves the method through the rethrow below.
                            int yearDigits = Convert.ToInt32(serialNumber.Substring(2, 2));
                            string cellMarker = serialNumber.Substring(2, 1);
                            int yearCode = 0, yearForPrefixes11And42 = 0, yearForPrefix12 = 0;
                            // A 7 at position 2 marks a Cell unit, and 50 is taken off the digits
                            // before the year is built. For example, "1175" gives yearCode 25,
                            // site "WelreDor Cell" and year 1979 + 25 = 2004. The range tests
                            // below still use the raw digits.
                            if ((cellMarker == "7"))
                            {
                                yearCode = yearDigits - 50;
                                productionSite = productionSite + " Cell";
                            }
                            else
                            {
                                yearCode = yearDigits;
                            }
                            // Prefixes 11 and 42 map 23 to 2009, add 1981 below 24, and add 1979
                            // otherwise. For example, 10 gives 1991 and 30 gives 2009.
                            if (yearDigits == 23)
                            {
                                yearForPrefixes11And42 = 2009;
                            }
                            else if (yearDigits < 24)
                            {
                                yearForPrefixes11And42 = 1981 + yearCode;
                            }
                            else
                            {
                                yearForPrefixes11And42 = 1979 + yearCode;
                            }
                            // Prefix 12 adds 2000 below 4 and 1979 otherwise. For example, 03 gives
                            // 2003 and 25 gives 2004.
                            if (yearDigits < 4)
                            {
                                yearForPrefix12 = 2000 + yearCode;
                            }
                            else
                            {
                                yearForPrefix12 = 1979 + yearCode;
                            }

                            // Each prefix takes its year from above, and prefix 21 always adds
                            // 1981. Unknown prefixes still parse the digits above and can throw.
                            switch (siteWithoutCell)
                            {
                                case "WelreDor":
                                    productionYear = Convert.ToString(yearForPrefixes11And42);
                                    break;
                                case "MTLC":
                                    productionYear = Convert.ToString(yearForPrefixes11And42);
                                    break;
                                case "MTCS":
                                    productionYear = Convert.ToString(yearForPrefix12);
                                    break;
                                case "MTSI":
                                    // MTSI ignores both range rules, so digits 30 give 2011 where
                                    // prefix 11 would give 2009.
                                    productionYear = Convert.ToString(1981 + yearCode);
                                    break;
                                default:
                                    productionYear = "Unknown";
                                    break;

                            }

                            // The week is copied from positions 4 and 5 as text, with no parsing
                            // or range check; shorter strings keep the week "Unknown".
                            if (serialNumber.Length > 5)
                            {
                                string weeknum = serialNumber.Substring(4, 2);
                                productionWeek = weeknum;
                            }
                        }
                        catch (Exception ex)
                        {

                            throw ex;
                        }

                    }
                }
            }
        } 
        #endregion


    }
}
