/*
 * Reads TD data from a TDNR master file and builds a TD object for one TDNR. GetTD picks a path by
 * platform. For Eisberg and Vulkan, SeekToOldTD first finds the "TD" header line whose hardware
 * TDNR matches, then a Fill method copies what follows. For Tigris, FillTigris walks five named
 * blocks and uses ExtractXP to copy their weigh lines. CheckFileVersion validates the master
 * file's first line, plaintext or encrypted, through the reader that OpenTDNRMasterFile caches in
 * fileStream and tdnrMasterFileName. Both methods share that reader, so it stays open between
 * calls for the same file name.
 */
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.TypeDefinition;
using PRIRONOR.Lars.Core.DSMTools;
using System;
using System.IO;
using System.Text;

namespace PRIRONOR.Lars.Core.Data.TDNRUtils
{
    public class TDNRFileUtils
    {
        /// <summary>
        /// Holds the fields parsed from the master file's header line by CheckFileVersion. Strings
        /// start empty and the date starts at zero until filled in.
        /// </summary>
        public class TDFileHeader
        {
            private string contentVersion;
            private string fileStatus;
            private string technicalVersion;
            private int day;
            private int month;
            private int year;

            public TDFileHeader()
            {
                contentVersion = string.Empty;
                fileStatus = string.Empty;
                technicalVersion = string.Empty;
                day = 0;
                month = 0;
                year = 0;
            }

            public string ContentVersion
            {
                get { return contentVersion; }
                set { contentVersion = value; }
            }
            public string FileStatus
            {
                get { return fileStatus; }
                set { fileStatus = value; }
            }
            public string TechnicalVersion
            {
                get { return technicalVersion; }
                set { technicalVersion = value; }
            }

            /// <summary>
            /// The date has no public getters, so after parsing it is only reachable inside this
            /// class.
            /// </summary>
            public void SetDate(int year, int month, int day)
            {
                this.year = year;
                this.month = month;
                this.day = day;
            }
        }

        /// <summary>
        /// Holds the TD from the most recent GetTD call; each call replaces it with a new object
        /// and a new MemoryStream.
        /// </summary>
        private TD mTD;
        private string tdnrMasterFileName = string.Empty;
        /// <summary>
        /// Reader cached by OpenTDNRMasterFile and reused while the same file name is requested;
        /// CheckFileVersion closes and clears it on an empty file.
        /// </summary>
        private StreamReader fileStream;

        public TDNRFileUtils()
        {
            mTD = null;
        }

        /// <summary>
        /// Returns null for an invalid TDNR kind, an unknown platform or a TD that cannot be read;
        /// otherwise the returned TD's stream is rewound to position 0 so callers read it from the start.
        /// </summary>
        public TD GetTD(Stream inFile, TDNR tdnr)
        {
            if (tdnr.KindOfTDNR == TDNRKind.InvalidKind)
            {
                return null;
            }

            if (mTD != null)
            {
                mTD = null;
            }
            mTD = new TD();
            mTD.Stream = new MemoryStream(); 

            // Eisberg and Vulkan must first locate their TD line, because their Fill methods read
            // from the current position. FillTigris rewinds the input itself and searches its
            // blocks.
            switch (tdnr.BalFamOfTDNR)
            {
                case Platforms.Eisberg:
                    if (!SeekToOldTD(inFile, tdnr) || !FillEisberg(inFile, mTD.Stream))
                    {
                        return null;
                    }
                    break;
                case Platforms.Vulkan:
                    if (!SeekToOldTD(inFile, tdnr) || !FillVulkan(inFile, mTD.Stream))
                    {
                        return null;
                    }
                    break;
                case Platforms.Tigris:
                    if (!FillTigris(inFile, mTD.Stream, tdnr))
                    {
                        return null;
                    }
                    break;
                default:
                    return null;
            }

            mTD.TDNR = tdnr;
            mTD.Stream.Seek(0, SeekOrigin.Begin);

            return mTD;
        }

        /// <summary>
        /// Expects a first line of seven space-separated fields: the "MFMT" tag, a quoted content
        /// version, day, month and year, a quoted file status and a quoted technical version. On
        /// success the reader is left rewound to the start.
        /// </summary>
        public DevicePackageError CheckFileVersion(string fileName, ref TDFileHeader header)
        {
            StreamReader sr = OpenTDNRMasterFile(fileName);
            if (sr == null)
            {
                return DevicePackageError.TDNRFILE_UNKNOWN_VERSION;
            }

            if (sr.EndOfStream)
            {
                sr.Close();
                fileStream = null;
                return DevicePackageError.TDNRFILE_UNKNOWN_VERSION;
            }

            // Only the first line is checked. When the cached reader is a decrypted MemoryStream,
            // this line is already plaintext.
            string line = sr.ReadLine();

            // Plaintext + Ciphertext
            if (line.Length <= 4)
            {
                return DevicePackageError.TDNRFILE_UNKNOWN_VERSION;
            }
            // Indexing the first four characters is safe only because of the length check above. A
            // line without the tag is treated as ciphertext, and a failed decryption reports an
            // unknown version.
            if ((line[0] == 'M') && (line[1] == 'F') && (line[2] == 'M') && (line[3] == 'T'))
            {
                // OK, plaintext
            }
            else
            {
                // Not plaintext, so try ciphertext...
                try
                {
                    line = DSMInfo.DecryptString(line);
                }
                catch (Exception)
                {
                    return DevicePackageError.TDNRFILE_UNKNOWN_VERSION;
                }
            }

            string[] parts = line.Split(new char[] { ' ' });
            if (parts.Length != 7)
            {
                return DevicePackageError.TDNRFILE_UNKNOWN_VERSION;
            }

            if (parts.Length > 0)
            {
                if ((parts[0].Length < 4) || (parts[0].Substring(0, 4) != "MFMT"))
                {
                    return DevicePackageError.TDNRFILE_UNKNOWN_VERSION;
                }
            }
            if (parts.Length > 1)
            {
                // Removes the first and last character of the field, e.g. "\"A12\"" becomes "A12";
                // a field shorter than two characters returns an unknown version.
                if (parts[1].Length < 2)
                {
                    return DevicePackageError.TDNRFILE_UNKNOWN_VERSION;
                }
                header.ContentVersion = (parts[1]).Substring(1, parts[1].Length - 2);
            }
            if (parts.Length > 4)
            {
                try
                {
                    // Fields 2, 3 and 4 are day, month and year, passed to SetDate in year, month,
                    // day order. If any of them fails Int16.Parse, all three are set to zero
                    // instead of failing the header check.
                    header.SetDate(Int16.Parse(parts[4]), Int16.Parse(parts[3]), Int16.Parse(parts[2]));
                }
                catch
                {
                    header.SetDate(0, 0, 0);
                }
            }
            if (parts.Length > 5)
            {
                header.FileStatus = (parts[5]).Substring(1, parts[5].Length - 2);
            }
            if (parts.Length > 6)
            {
                header.TechnicalVersion = (parts[6].Substring(1, parts[6].Length - 2));
                // Only technical versions V1, V2 and V3 are accepted. Any other value gives a
                // distinct mismatch error, while the fields parsed before it stay set in header.
                if ((header.TechnicalVersion != "V1") && (header.TechnicalVersion != "V2") && (header.TechnicalVersion != "V3"))
                {
                    return DevicePackageError.TDNRFILE_TECHNICAL_VERSION_MISMATCH;
                }
            }
            // Discarding the buffered data after the seek is needed so the next ReadLine on this
            // cached reader starts again at the header, not from the characters it already
            // buffered.
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            sr.DiscardBufferedData();
            return DevicePackageError.ERROR_NO_ERROR;
        }

        /// <summary>
        ///  all lines in file starting with "XP" or "XM" or "XA" for balance.
        ///  for people: extracts the weigh-part from a TD
        /// </summary>
        public void ExtractXP(Stream inFile, Stream outFile)
        {
            bool endOfTD = false;
            String currentLine = String.Empty;
            // The writer is never disposed, which would close outFile; AutoFlush pushes each line
            // through to outFile as it is written.
            StreamReader sr = new StreamReader(inFile);
            StreamWriter sw = new StreamWriter(outFile);
            sw.AutoFlush = true;

            // Tracks the offset just past the last accepted line. This matches the byte position
            // only when each character takes one byte and lines end with Environment.NewLine.
            Int64 inFilePosition = sr.BaseStream.Position;

            while (!endOfTD)
            {
                // ReadLine returns null at end of stream, so a block that runs to the end of the
                // file ends the copy there.
                currentLine = sr.ReadLine();
                if (currentLine == null)
                {
                    endOfTD = true;
                }
                else if (currentLine.StartsWith("XP") || (currentLine.StartsWith("XM")) || (currentLine.StartsWith("XA")))
                {
                    inFilePosition += currentLine.Length + Environment.NewLine.Length;
                    sw.WriteLine(currentLine);
                }
                else if (currentLine.StartsWith("NOTE"))
                {
                    inFilePosition += currentLine.Length + Environment.NewLine.Length;
                }
                else
                {
                    // The reader has buffered past this line, so the stream is set back to the end
                    // of the last accepted line. The next SeekToBlock then finds the following
                    // block header instead of skipping it.
                    sr.BaseStream.Seek(inFilePosition, SeekOrigin.Begin);
                    endOfTD = true;
                }
            }
        }

        public Boolean FillEisberg(Stream inFile, Stream outFile)
        {
            return true;
        }

        public Boolean FillVulkan(Stream inFile, Stream outFile)
        {
            string currentLine = string.Empty;
            StreamReader sr = new StreamReader(inFile);
            StreamWriter sw = new StreamWriter(outFile);
            sw.AutoFlush = true;
            // Copies exactly six lines using Write, so the line breaks between them are dropped in
            // the output: VulkanData.PasteTD reads it as one run of hex digits, two per byte.
            for (int lineNr = 0; lineNr < 6; lineNr++)
            {
                currentLine = sr.ReadLine();
                // If the input has fewer than six lines, ReadLine returns null and Write(null)
                // adds nothing, so true is returned either way.
                sw.Write(currentLine);
            }
            return true;
        }

        public Boolean FillTigris(Stream inFile, Stream outFile, TDNR tdnr)
        {
            // Blocks are searched in the order HW, ZL, QL, ST and KD. Each search continues from
            // where the previous ExtractXP stopped, so the file must list them in that order or a
            // later search returns false.
            inFile.Seek(0, SeekOrigin.Begin);

            if (!SeekToBlock(inFile, "HW", tdnr.Hardware, false))
            {
                return false;
            }
            ExtractXP(inFile, outFile);

            if (!SeekToBlock(inFile, "ZL", tdnr.Cell, false))
            {
                return false;
            }
            ExtractXP(inFile, outFile);

            if (!SeekToBlock(inFile, "QL", tdnr.Quality, false))
            {
                return false;
            }
            ExtractXP(inFile, outFile);

            if (!SeekToBlock(inFile, "ST", tdnr.Assortiment, false))
            {
                return false;
            }
            ExtractXP(inFile, outFile);

            if (!SeekToBlock(inFile, "KD", tdnr.Customer, false))
            {
                return false;
            }
            ExtractXP(inFile, outFile);
            return true;
        }

        /// <summary>
        /// Scans forward line by line for a header that starts with blockName and leaves the stream
        /// positioned just after it. A negative blockNr accepts the first header with that name;
        /// otherwise the number after the name and one separator must equal blockNr.
        /// </summary>
        public Boolean SeekToBlock(Stream file, String blockName, Int64 blockNr, Boolean startFromTop)
        {
            Boolean found = false;
            String currentLine;
            Int32 keyLength = blockName.Length;
            // A new reader is used for every call. Its buffering moves the stream past the header,
            // so the correct position is assigned to file.Position when a match is found.
            StreamReader sr = new StreamReader(file);
            Int64 inFilePosition;

            if (startFromTop)
            {
                file.Seek(0, SeekOrigin.Begin);
            }

            inFilePosition = sr.BaseStream.Position;

            // The loop ends when a block is found; if the block is missing, ReadLine returns
            // null at end of stream and false is returned.
            while (!found)
            {
                currentLine = sr.ReadLine();
                if (currentLine == null)
                {
                    break;
                }
                inFilePosition += currentLine.Length + Environment.NewLine.Length;

                if (currentLine.StartsWith(blockName))
                {
                    // (tdnr == -1) for initial positioning
                    if (blockNr < 0)
                    {
                        found = true;
                        file.Position = inFilePosition;
                    }
                    else
                    {
                        // For a header "HW 5" with blockName "HW", Substring(3) yields "5", which
                        // parses to 5 and matches blockNr 5. A suffix that is not an integer makes
                        // Int32.Parse throw out of this method.
                        string subBuffer = currentLine.Substring(keyLength + 1);
                        Int32 inciph = Int32.Parse(subBuffer);
                        if (blockNr == inciph)
                        {
                            found = true;
                            file.Position = inFilePosition;
                        }
                    }
                }
            }
            if (!found)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always scans from the top of the stream. It looks for a line that TestOldTDLine accepts
        /// and whose TDNR8 equals the requested one, then leaves the stream just after that line.
        /// </summary>
        public Boolean SeekToOldTD(Stream file, TDNR tdnr)
        {
            Boolean found = false;
            String currentLine;
            StreamReader sr = new StreamReader(file);

            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            Int64 filePosition = 0;

            while (!sr.EndOfStream && !found)
            {
                currentLine = sr.ReadLine();
                // The offset adds two characters per line, which assumes one byte per character
                // and two-character line endings.
                filePosition += (currentLine.Length + 2);
                TDNR myTDNR = new TDNR();
                if (TestOldTDLine(currentLine, ref myTDNR))
                {
                    if (myTDNR.TDNR8 == tdnr.TDNR8)
                    {
                        found = true;
                        sr.BaseStream.Seek(filePosition, SeekOrigin.Begin);
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Accepts a line only if it has at least 17 characters and at least three space-separated
        /// parts. The first part must be "TD", the second a quoted string that SetTDNR accepts as a
        /// Hardware TDNR, and the third must not be empty.
        /// </summary>
        public Boolean TestOldTDLine(String line, ref TDNR tdnr)
        {
            TDNR internalTDNR = new TDNR();

            if ((line.Length == 0) || (line.Length < 17))
            {
                return false;
            }

            String tmpStr = line;
            String[] parts;
            parts = tmpStr.Split(new char[] { ' ' });
            // A line with fewer than three space-separated parts is rejected.
            if (parts.Length > 2)
            {
                if (parts[0] != "TD")
                {
                    return false;
                }
                if (!internalTDNR.SetTDNR(parts[1].Trim(new char[] { '"' })))
                {
                    return false;
                }
                if (internalTDNR.KindOfTDNR != TDNRKind.Hardware)
                {
                    return false;
                }
                if (parts[2].Length == 0)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // The ref argument is only overwritten on success, so callers see their own value
            // unchanged when false is returned.
            tdnr = internalTDNR;
            return true;
        }

        /// <summary>
        /// Returns the cached reader if one is open for the same file name, without rewinding it.
        /// Otherwise it opens the file with code page 1252 and reads the whole text to decide
        /// whether it is plaintext or encrypted.
        /// </summary>
        public StreamReader OpenTDNRMasterFile(String fileName)
        {
            if ((fileStream == null) || (fileName != tdnrMasterFileName))
            {
                tdnrMasterFileName = fileName;
                // Setting the name before the open succeeds means a later call with the same name
                // reuses whatever reader is cached.
                fileStream = new StreamReader(fileName, Encoding.GetEncoding(1252));
            }
            else
            {
                return fileStream;
            }

            try
            {
                string text = fileStream.ReadToEnd();

                // An empty file skips both branches, and the reader is returned at its end.
                // CheckFileVersion detects this through EndOfStream.
                if (text.Length > 0)
                {

                    // Encrypted content is decrypted as one string and wrapped in an in-memory
                    // reader. Callers then read plaintext lines either way.
                    if (!text.StartsWith("MFMT"))
                    {
                        fileStream.Close();
                        text = DSMInfo.DecryptString(text);
                        MemoryStream ms = new MemoryStream(Encoding.GetEncoding(1252).GetBytes(text));
                        fileStream = new StreamReader(ms);
                    }
                    else
                    {
                        fileStream.BaseStream.Seek(0, SeekOrigin.Begin);
                    }
                }
            }
            catch
            {
                // A decryption or read failure closes and clears the cache, so the next call
                // reopens the file.
                fileStream.Close();
                fileStream = null;
                return null;
            }
            return fileStream;
        }
    }
}
