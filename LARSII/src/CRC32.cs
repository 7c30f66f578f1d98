namespace LARSII
{
    using System;
    using System.IO;

    /// <summary>
    /// CRC-32 (polynomial 0xEDB88320) of a file, handed to the certificate program with the MinWeigh
    /// data file so it can check the file it reads.
    /// </summary>
    public static class CRC32
    {
        private static readonly uint[] Table = CreateTable();

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }

        /// <summary>Returns 0 and the checksum, or -1 when the file cannot be read.</summary>
        public static int CalculateFileCRC32(string fileName, ref uint checksum)
        {
            try
            {
                uint crc = 0xFFFFFFFFu;
                foreach (byte b in File.ReadAllBytes(fileName))
                {
                    crc = Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
                }
                checksum = crc ^ 0xFFFFFFFFu;
                return 0;
            }
            catch (IOException)
            {
                return -1;
            }
            catch (UnauthorizedAccessException)
            {
                return -1;
            }
        }
    }
}
