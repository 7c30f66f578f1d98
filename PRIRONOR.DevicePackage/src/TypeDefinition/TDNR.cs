/*
 * Parses and holds a type number given in one of three text forms: a single eight-digit number,
 * five dot-separated numbers (Nortys form), or a code with a letter prefix (Taurus form). SetTDNR
 * clears all fields, splits the text on dots, counts the numeric parts, and uses that count to
 * choose the form. It then fills the matching fields and sets KindOfTDNR and BalFamOfTDNR. GetTDNR
 * turns the Eight and Nortys forms back into text, based on KindOfTDNR. Static helpers test a
 * Taurus prefix or rewrite the leading digits of a fragment, without touching any instance.
 */
using System;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.DevicePackage.TypeDefinition
{
	public class TDNR
	{
        public long TDNR8
        {
            get
            {
                return tdnr8;
            }
            set
            {
                tdnr8 = value;
            }
        }
        /// <summary>
        /// Read-only; code in this class only sets it to zero or copies it from another instance.
        /// </summary>
        public long EisbergEichcode
        {
            get
            {
                return eisbergEichCode;
            }
        }
        public long Hardware
        {
            get
            {
                return hardware;
            }
            set
            {
                hardware = value;
            }
        }
        public long Cell
        {
            get
            {
                return cell;
            }
            set
            {
                cell = value;
            }
        }
        public long Quality
        {
            get
            {
                return quality;
            }
            set
            {
                quality = value;
            }
        }
        public long Assortiment
        {
            get
            {
                return assortiment;
            }
            set
            {
                assortiment = value;
            }
        }
        public long Customer
        {
            get
            {
                return customer;
            }
            set
            {
                customer = value;
            }
        }
        /// <summary>
        /// Set by SetTDNR and used by GetTDNR to choose the output format.
        /// </summary>
        public TDNRKind KindOfTDNR { get; set; }
        public Platforms BalFamOfTDNR { get; set; }

        public string TaurusType
        {
            get
            {
                return taurusType;
            }
            set
            {
                taurusType = value;
            }
        }

        /// <summary>
        /// Produces the same state as Reset.
        /// </summary>
        public TDNR() 
        {
            tdnr8 = 0;
            eisbergEichCode = 0;
            hardware = 0;
            cell = 0;
            quality = 0;
            assortiment = 0;
            customer = 0;
            KindOfTDNR = TDNRKind.Invalid;
            BalFamOfTDNR = Platforms.Unknown;
            taurusType = string.Empty;
        }

        /// <summary>
        /// The result of SetTDNR is discarded, so callers must check KindOfTDNR to know whether the
        /// text was accepted.
        /// </summary>
        public TDNR(string lpszNr) 
        {
            tdnr8 = 0;
	        eisbergEichCode = 0; 
	        hardware = 0; 
	        cell = 0; 
	        quality = 0; 
	        assortiment = 0; 
	        customer = 0; 
	        KindOfTDNR = TDNRKind.Invalid; 
	        BalFamOfTDNR = Platforms.Unknown; 
	        taurusType = string.Empty;
	        SetTDNR(lpszNr);
        }

        const int MaxDataLength = 50;		//Many data objects are stored as strings. So save money while defining max. value

        private long tdnr8;			        //8-digits cell 
        private long eisbergEichCode;       //Code that is added to the beginning of a TDNR in case of eisberg cells
        private long hardware;		        //Nortys format
        private long cell;			        //Nortys format
        private long quality;		        //Nortys format
        private long assortiment;	        //Nortys format
        private long customer;		        //Nortys format
        private string taurusType;          //Nortys format

        /// <summary>
        /// Copies every field, including the read-only Eisberg code, and returns this so calls can
        /// be chained.
        /// </summary>
        public TDNR Copy(TDNR right)
        {
            this.KindOfTDNR = right.KindOfTDNR;
            this.BalFamOfTDNR = right.BalFamOfTDNR;
            this.assortiment = right.assortiment;
            this.cell = right.cell;
            this.customer = right.customer;
            this.hardware = right.hardware;
            this.quality = right.quality;
            this.tdnr8 = right.tdnr8;
            this.eisbergEichCode = right.eisbergEichCode;
            this.taurusType = right.taurusType;
            return this;
        }

        public bool SetTDNR(string lpszTDNR)
        {
            // Reset comes first, so a rejected string leaves Invalid, Unknown and all-zero fields
            // rather than values from an earlier parse.
            Reset();
            // n counts the dot-separated parts that parse as int. If a dotted string has any part
            // that does not, n is set to -1 and the string is rejected.
            int n = 0;								//Number of used fragments (divided by .)

            if (lpszTDNR.Length == 0)
                return false;

            // Example: "1.123.123.123.123" gives five parts, while "AT110057229" gives one part
            // that is not numeric, so n stays 0.
            string[] subString = lpszTDNR.Split('.');
            int pos = 0;

            foreach (string s in subString)
            {
                // int.TryParse accepts a leading sign and surrounding spaces, and each part must
                // fit in the int range. A single part that fails, such as "12345678901", leaves n
                // at 0 and is then checked as a Taurus code. An empty part, as in "1..2", fails
                // and makes n -1.
                if (int.TryParse(s, out pos))
                {
                    n++;
                }
                else if (subString.Length > 1)
                {
                    n = -1;
                    break;
                }
            }

            try
            {
                // When n is greater than five, the switch ignores the extra parts and n later
                // reaches the default branch.
                for (int i = 0; i < n; i++)
                {
                    switch (i)
                    {
                        case 0: hardware = long.Parse(subString[i]); break;
                        case 1: cell = long.Parse(subString[i]); break;
                        case 2: quality = long.Parse(subString[i]); break;
                        case 3: assortiment = long.Parse(subString[i]); break;
                        case 4: customer = long.Parse(subString[i]); break;
                    }
                }
            }
            catch
            {
                // Any parse exception sends the string to the default branch, where it is
                // rejected.
                n = -1;
            }

	        switch(n)
	        {
		        // A lettered code only passes if every character after the first two is a digit or
		        // a space. For "PRIRONOR" prefixes the checked letters therefore fail.
		        case 0:									//Case TDNR = AT110057229
                // The character check starts at index 2 for all three prefixes. Examples:
                // "AT110057229" and "UT 12" are accepted, and "AT" alone is accepted too, because
                // the loop does not run.
                if (lpszTDNR.StartsWith("AT") ||
                    lpszTDNR.StartsWith("PRIRONOR") ||
                    lpszTDNR.StartsWith("UT"))
                {
                    int nLength = lpszTDNR.Length;
                    bool bOk = true;
                    for (int i = 2; i < nLength; i++)
                    {
                        if (!(char.IsDigit(lpszTDNR[i]) || lpszTDNR[i] == ' '))
                            bOk = false;
                    }

                    if (bOk)
                    {
                        taurusType = lpszTDNR;
                        KindOfTDNR = TDNRKind.Taurus;
                        BalFamOfTDNR = Platforms.Taurus;
                        return true;
                    }
                }
                
                KindOfTDNR = TDNRKind.Invalid;
                BalFamOfTDNR = Platforms.Unknown;
                return false;
		        case 1:									//Case TDNR = 10001330 in eight format
						// The loop stored the single numeric part in hardware, so it is moved into
						// tdnr8 here.
						tdnr8 = hardware;						//Exchange read value "hardware" and l_TDNR8
						hardware = 0;
						// Examples: 10001330 passes, 9999999 fails, and "01234567" parses to
						// 1234567 and fails.
						if(tdnr8 < 10000000 || tdnr8 > 99999999)		//If tdnr8 has not exactly eight digits then error
						{
							KindOfTDNR = TDNRKind.Invalid;
							BalFamOfTDNR = Platforms.Unknown;
							return false;
						}
						KindOfTDNR = TDNRKind.Eight;
						// Values 10000000 to 19999999 map to Eisberg, and 20000000 to 99999999 map
						// to Vulkan; for example, 10001330 gives Eisberg.
						if(tdnr8 < 20000000)
	                    {
							BalFamOfTDNR = Platforms.Eisberg;
                        }
                        else
                        {
                            BalFamOfTDNR = Platforms.Vulkan;
                        }
						return true;
		        case 5:									//Case TDNR = 1.123.123.123.123 in nortys format
						if(hardware < 0 || cell < 0 || quality < 0 || assortiment < 0 || customer < 0)
						{
							KindOfTDNR = TDNRKind.Invalid;
							return false;
						}
						KindOfTDNR = TDNRKind.Nortys;
						BalFamOfTDNR = Platforms.Tigris;
						return true;
		        // Reached for n of -1, 2, 3, 4 or more than 5. The fields filled by the loop keep
		        // their values.
		        default:
						KindOfTDNR = TDNRKind.Invalid;
						BalFamOfTDNR = Platforms.Tigris;
						return false;
	        }
        }

        /// <summary>
        /// Get TDNR in eight format or in Nortys format
        /// </summary>
        /// <returns>Valid TDNR or string.empty</returns>
        public string GetTDNR()
        {
            string CurrentTDNR = string.Empty;

	        // For the Taurus kind, the switch falls through to the final empty return; the code is
	        // available only through TaurusType.
	        switch(KindOfTDNR)
	        {
		        case TDNRKind.Invalid:
			        return string.Empty;
		        case TDNRKind.Eight:
					CurrentTDNR = string.Format("{0}", tdnr8);
                    if (CurrentTDNR.Length > MaxDataLength)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return CurrentTDNR;
                    }
		        case TDNRKind.Nortys:
					// Numbers are printed without leading zeros, so "1.012.3.4.5" comes back as
					// "1.12.3.4.5".
					CurrentTDNR = string.Format("{0}.{1}.{2}.{3}.{4}", hardware, cell, quality, assortiment, customer);
					return CurrentTDNR;
	        }
	        return string.Empty;
        }

        /// <summary>
        /// Returns true only when GetTDNR yields text, which means the kind is Eight or Nortys.
        /// </summary>
        public bool IsTDNRAvailable(string tdnr)
        {
	        string sFull = this.GetTDNR();
            if (sFull.Length > 0)
            {
                tdnr = sFull;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void SeparateEisbergEichcode()
        {
        }

        public void RemoveDashAddOnsOnTheFly(string tdnrFragment)
        {
            int indexOfDash = tdnrFragment.IndexOf('-');
            if (indexOfDash >= 0)
            {
                tdnrFragment = tdnrFragment.Remove(indexOfDash);
            }
        }

        /// <summary>
        /// Applies the same prefix and character test as SetTDNR without changing any state. A null
        /// fragment is formatted as an empty string and returns false.
        /// </summary>
        public static bool CheckTaurusTDNROnTheFly(string tdnrFragment)
        {
            string m_sTDNR = string.Format("{0}", tdnrFragment);
            if (m_sTDNR.StartsWith("AT") ||
                m_sTDNR.StartsWith("PRIRONOR") ||
                m_sTDNR.StartsWith("UT"))
            {
                int nLength = m_sTDNR.Length;
                bool bOk = true;
                for (int i = 2; i < nLength; i++)
                {
                    if (!(char.IsDigit(m_sTDNR[i]) || m_sTDNR[i] == ' '))
                        bOk = false;
                }
                if (bOk)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A fragment that starts with '1' followed by '1' or '2' gets '1' as its second character
        /// and '0' as its third, if it has one. Example: "12345678" becomes "11345678" and then
        /// "11045678", and "12" becomes "11". Fragments that do not start with "11" or "12", or are
        /// shorter than two characters, stay unchanged.
        /// </summary>
        static public void RemoveEisbergEichcode(ref string tdnrFragment)
        {
            string stemp = tdnrFragment;
            bool bIsValid = false;
            if (stemp.Length >= 2 && stemp[0] == '1')
            {
                switch (stemp[1])
                {
                    case '1':
                        bIsValid = true;
                        break;
                    case '2':
                        bIsValid = true;
                        stemp = stemp.Remove(1, 1);
                        stemp = stemp.Insert(1, "1");
                        break;
                    default:
                        return;
                }
                if (stemp.Length >= 3)
                {
                    if (bIsValid)
                    {
                        stemp = stemp.Remove(2, 1);
                        stemp = stemp.Insert(2, "0");
                    }
                }
                tdnrFragment = stemp;
            }
        }

        /// <summary>
        /// Restores the defaults set by the parameterless constructor.
        /// </summary>
        public void Reset()
        {
            KindOfTDNR = TDNRKind.Invalid;
            BalFamOfTDNR = Platforms.Unknown;
            taurusType = string.Empty;
            tdnr8 = 0;
            eisbergEichCode = 0;
            hardware = 0;
            cell = 0;
            quality = 0;
            assortiment = 0;
            customer = 0;
        }

	};
}
