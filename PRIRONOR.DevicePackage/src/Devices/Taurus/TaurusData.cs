/*
 * Holds the data read from a Taurus balance and checks each value before passing it to the base
 * data block. Setting SoftwareVersion triggers AnalyzeSWVersion, which derives the cassette type
 * from the version prefix and the generation and index from its numbers. From these it decides
 * whether a sticker and an INR apply. SetData for serial numbers then uses that INR decision to
 * keep or shorten a long value, so the version must be set before the serial number. GetData reads
 * entries back, aliasing SNR to SNRBalance and showing the sticker entry as marker text while the
 * sticker object itself stays in the Sticker property.
 */
using System;
using System.Collections.Generic;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.TypeDefinition;

namespace PRIRONOR.DevicePackage.Devices.Taurus
{
    public class TaurusData : DeviceDataBlock
    {
        /// <summary>
        /// Major and minor numbers parsed from SoftwareVersion. Both are reset to 0 at the start of
        /// every analysis.
        /// </summary>
        private int swGeneration = 0;
        private int swIndex = 0;
        private bool inrAvailable;
        private bool stickerAvailable;

        /// <summary>
        /// True after a version with the SER prefix has been analysed. It changes only when a known
        /// prefix is found.
        /// </summary>
        public bool StickerAvailable
        {
            get { return (stickerAvailable); }
        }

        // Set according to the status of the TaurusData object.
        public bool INRAvailable
        {
            get { return (inrAvailable); }
        }

        /// <summary>
        /// Created in the constructor and returned by GetSticker. The Sticker_TAU data entry shows
        /// marker text in its place.
        /// </summary>
        public TaurusSticker Sticker { get; set; }
        // E.g. Cassette_STD. Centrally stored on device suite level.
        public CassetteType ActiveCassette { get; set; }

        public TD TypeDefinition { get; set; }

        private DataID[] dataID = new DataID[] { 
          DataID.TypeBalance,
          DataID.SoftwareVersion,
          DataID.INR,
          DataID.TDNR,
          DataID.SNRBalance,
          DataID.ModStdCalWeight,
          DataID.Sticker_TAU,
          DataID.InquirePowerUpTime,
          DataID.ProductionDate
        };

        public TaurusData()
        {
            DataBlock = new Dictionary<DataID, DataItem>();
            foreach (DataID id in dataID) DataBlock.Add(id, new DataItem(id));

            // The sticker object exists before the Sticker_TAU entry is written. That entry
            // receives a DataItem wrapping it as its value.
            Sticker = new TaurusSticker();
            SetData(DataID.Sticker_TAU, new DataItem(DataID.Sticker_TAU, Sticker));
        }

        /// <summary>
        /// Only Sticker_TAU has a sticker; every other type returns null.
        /// </summary>
        public Sticker GetSticker(StickerType value)
        {
            switch (value)
            {
                case StickerType.Sticker_TAU: return Sticker;
                default: return null;
            }
        }

        /// <summary>
        /// Parses the run of digits at the start of s. For example, "23-xx" gives 23, and "xx" or
        /// "" gives 0.
        /// </summary>
        private static int LeadingNumber(string s)
        {
            int n = 0;
            while (n < s.Length && Char.IsDigit(s[n])) n++;
            return (n > 0) ? Int32.Parse(s.Substring(0, n)) : 0;
        }

        /// <summary>
        /// Analyze the type definition and decide
        /// how to handle sticker and INR.
        /// </summary>
        private bool AnalyzeSWVersion()
        {
            string tmpStr = string.Empty;
            string swVersion = string.Empty;

            // State is reset first, so a version that fails to parse leaves no cassette,
            // generation 0 and no INR.
            ActiveCassette = CassetteType.Cassette_Nil;
            swGeneration = 0;
            swIndex = 0;
            inrAvailable = false;

            DataItem dataItem = GetData(DataID.SoftwareVersion);
            if (dataItem != null) swVersion = (string)dataItem.Data;
            switch (dataItem.Status)
            {
                case DataItemState.Present:
                    // The three prefixes exclude each other, so at most one of these assignments
                    // runs. Any other prefix, or a version shorter than three characters, returns
                    // false.
                    if (swVersion.StartsWith("STD"))
                        ActiveCassette = CassetteType.Cassette_STD;
                    if (swVersion.StartsWith("SER"))
                        ActiveCassette = CassetteType.Cassette_SER;
                    if (swVersion.StartsWith("SET")) // Cassette.SET was not used until NL20
                        ActiveCassette = CassetteType.Cassette_SET;
                    if (ActiveCassette == CassetteType.Cassette_Nil)
                        return (false);

                    if (ActiveCassette == CassetteType.Cassette_SER)
                        stickerAvailable = true;
                    else
                        stickerAvailable = false;

                    // Take out prefix such as STD, SER ...
                    tmpStr = swVersion.Substring(3);
                    // Skip spaces.
                    int index = 0;
                    // Substring(3) cannot fail here because a three-letter prefix matched. This
                    // loop then skips everything before the first digit.
                    for (; (index < tmpStr.Length) && (!Char.IsDigit(tmpStr[index])); index++) ;
                    // Remove additional information which might be there
                    // E.g. Balance Type definition: STD 2.0
                    //      Balance Type definition: TAULC-500i-xxx STD 1.1-xx 4711
                    string si = tmpStr.Substring(index);
                    // A dot must follow at least one digit; otherwise the method returns false,
                    // though ActiveCassette and stickerAvailable keep their new values. Example:
                    // "STD 1.23-xx" gives si "1.23-xx", parts "1" and "23-xx", so generation 1 and
                    // index 23.
                    index = si.IndexOf('.');
                    if (index > 0)
                    {
                        string[] sV = si.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                        // Only the leading digits count, so "1.23-xx" reads as generation 1, index 23.
                        swGeneration = LeadingNumber(sV[0]);
                        if (sV.Length > 1)
                        {
                            swIndex = LeadingNumber(sV[1]);
                        }
                        else return false;
                    }
                    else return false;

                    // Only STD has an INR rule. SER and SET return true with inrAvailable left
                    // false.
                    if (ActiveCassette != CassetteType.Cassette_STD)    // proceed for Cassette.SER and Cassette.SET
                        return (true);

                    if (swGeneration <= 0) return (true);   // No INR available on illegal or unknown balance type.

                    // STD has INR from version 1.23 onward: "STD 1.22" has none, while "STD 1.23"
                    // and "STD 2.0" have it.
                    if (swGeneration == 1 && swIndex < 23)
                        return (true);

                    inrAvailable = true;
                    return (true);
                case DataItemState.Absent:
                    return (false);
                default:
                    return (false);
            }
        }

        /// <summary>
        /// SNR reads the SNRBalance entry. Any id without a case here, including InquirePowerUpTime
        /// and ProductionDate, gets a NotAvailable item instead of its stored entry.
        /// </summary>
        public override DataItem GetData(DataID id)
        {
            if (id == DataID.SNR) id = DataID.SNRBalance;  // Translate SNRBalance because the SICS command is different.

            switch (id)
            {
                case DataID.TDNR:
                case DataID.TypeBalance:
                case DataID.INR:
                case DataID.SNRBalance:
                    return (base.GetData(id));

                case DataID.SoftwareVersion:
                case DataID.ModStdCalWeight:
                    return (base.GetData(id));

                case DataID.Sticker_TAU:
                    DataItem dataItem = base.GetData(id);
                    // If the base returns no item, a Present marker item is built. A Present item
                    // has its Data replaced by the marker text, and other states pass through
                    // unchanged.
                    if (dataItem == null)
                        dataItem = new DataItem(id, "Look in Pointer: Sticker", DataItemState.Present);
                    else if (dataItem.Status == DataItemState.Present) dataItem.Data = "Look in Pointer: Sticker";
                    return (dataItem);

                default:
                    return (new DataItem(id, null, DataItemState.NotAvailable));
            }
        }

        /// <summary>
        /// Each handled id validates the value, records an error code on a DataItem and passes it
        /// to the base SetData, returning the base result. Ids without a case return null and store
        /// nothing.
        /// </summary>
        public override DataItem SetData(DataID id, object value)
        {
            DataItem dataItem = null;
            DevicePackageError ret = DevicePackageError.Err_None;
            string valueStr = string.Empty;

            switch (id)
            {
                // A rejected type is still stored, as a NotAvailable item with null Data and
                // Err_TDNR_Format.
                case DataID.TypeBalance:
                    dataItem = new DataItem(id, null, DataItemState.NotAvailable);
                    valueStr = (string)value;

                    // The type must start with AT, UT or PRIRONOR, then a digit at position 2 and
                    // only digits or spaces after it. For example, "AT2 5" passes. With PRIRONOR
                    // position 2 is a letter, so that prefix always fails the digit check.
                    if (!valueStr.StartsWith("AT") && !valueStr.StartsWith("PRIRONOR") && !valueStr.StartsWith("UT"))
                    {
                        dataItem.Error = DevicePackageError.Err_TDNR_Format;
                        return (base.SetData(id, dataItem));
                    }
                    if (!Char.IsDigit(valueStr[2]))
                    {
                        dataItem.Error = DevicePackageError.Err_TDNR_Format;
                        return (base.SetData(id, dataItem));
                    }
                    for (int i = 3; i < valueStr.Length; i++)
                    {
                        if (!Char.IsDigit(valueStr[i]) && valueStr[i] != ' ')
                        {
                            dataItem.Error = DevicePackageError.Err_TDNR_Format;
                            return (base.SetData(id, dataItem));
                        }
                    }

                    dataItem.Data = valueStr;
                    dataItem.Status = DataItemState.Present;

                    return (base.SetData(id, dataItem));

                case DataID.SoftwareVersion:
                    // The version is stored first because AnalyzeSWVersion reads it back through
                    // GetData. Its result is discarded; callers read INRAvailable,
                    // StickerAvailable and ActiveCassette instead.
                    dataItem = base.SetData(id, value);
                    AnalyzeSWVersion();
                    return (dataItem);
                case DataID.ModStdCalWeight:
                    dataItem = new DataItem(id, value);
                    // The value must be a boxed double. The item is stored either way, with
                    // Err_Cal_WeightRange at or below 0.09, so 0.1 passes and 0.09 fails.
                    if ((double)value > 0.09)
                    {
                        dataItem.Error = DevicePackageError.Err_None;
                    }
                    else dataItem.Error = DevicePackageError.Err_Cal_WeightRange;
                    return (base.SetData(id, dataItem));
                case DataID.TDNR:
                    return (base.SetData(id, value));
                case DataID.Sticker_TAU:
                    return (base.SetData(id, value));
                case DataID.SNR:
                case DataID.SNRBalance:
                    ret = DeviceDataBlock.CheckSNRINRTaurusEisberg((string)value);

                    dataItem = new DataItem(DataID.SNRBalance, value);
                    // A switch matches by value, so this default, though placed before
                    // Err_INR_TooLong, catches only codes other than Err_None and Err_INR_TooLong.
                    switch (ret)
                    {

                        case DevicePackageError.Err_None:
                            dataItem.Error = DevicePackageError.Err_None;
                            break;

                        default:
                            dataItem.Error = DevicePackageError.Err_INR_Cdddddd; // Invalid Format
                            break;
                        case DevicePackageError.Err_INR_TooLong:
                            // A too-long value is kept whole when the current software version
                            // allows INR. Otherwise its first four characters are replaced by "A",
                            // so "ABCD123456" becomes "A123456" and is flagged Err_SNR_Trunc2Six.
                            if (inrAvailable)
                                dataItem.Error = DevicePackageError.Err_None;
                            else
                            {
                                valueStr = "A";
                                valueStr += ((string)dataItem.Data).Substring(4);
                                dataItem.Data = valueStr;
                                dataItem.Error = DevicePackageError.Err_SNR_Trunc2Six;
                            }
                            break;

                    }
                    // The item is stored under SNRBalance, with the error and any truncated value
                    // set above.
                    return (base.SetData(DataID.SNRBalance, dataItem));
                case DataID.INR:
                    // INR uses the same check but has no shortening path. Any result other than
                    // Err_None, too long included, becomes Err_INR_Cdddddd, and the item is stored
                    // either way.
                    ret = DeviceDataBlock.CheckSNRINRTaurusEisberg((string)value);

                    dataItem = new DataItem(id, value);
                    switch (ret)
                    {
                        case DevicePackageError.Err_None:
                            dataItem.Error = DevicePackageError.Err_None;
                            break;
                        default:
                            dataItem.Error = DevicePackageError.Err_INR_Cdddddd;
                            break;
                    }
                    return (base.SetData(id, dataItem));
            }

            return (null);
        }
    }
}
