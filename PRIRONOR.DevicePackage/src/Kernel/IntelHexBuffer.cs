using System.Globalization;

namespace PRIRONOR.DevicePackage.Kernel
{
    public class IntelHexBuffer : ByteBuffer
    {
        public IntelHexBuffer(int startAddress, int size, int defaultValue) : base(startAddress, size, defaultValue)
        {

        }

        public IntelHexBuffer(int startAddress, int size) : base(startAddress, size, -1)
        {

        }

        /// <summary>
        /// Returns the record address for a data record. Otherwise it returns a negative code: -5
        /// no ':' among the first 11 characters, -4 address out of range, -2 bad checksum, -1 end
        /// of file, -3 unsupported type.
        /// </summary>
        public long SetIHexLine(string hexLine)
        {
            long i = 0;
            int nbyteHex,
                i16BitHex,
                i8BitHex;

            int[] ii = new int[255];
            i16BitHex = 0;

            //strip any junk at start of string 
            int k = 0;
            while (k <= 10 && k < hexLine.Length && hexLine[k] != ':')
                k++;

            if (k > 10 || k >= hexLine.Length)
            {
                return (-5);        //invalid hex format error
            }
            hexLine = hexLine.Substring(k);

            i = 0; //checksum calculation

            i += (nbyteHex = int.Parse(string.Format("{0}{1}", hexLine[1], hexLine[2]), NumberStyles.HexNumber));
            i += (i16BitHex = int.Parse(string.Format("{0}{1}", hexLine[3], hexLine[4]), NumberStyles.HexNumber));

            // The address is the high byte * 256 plus the low byte, so "1234" gives 0x1234.
            i16BitHex *= 0x100;
            i += int.Parse(string.Format("{0}{1}", hexLine[5], hexLine[6]), NumberStyles.HexNumber);   //Low byte
            i16BitHex += int.Parse(string.Format("{0}{1}", hexLine[5], hexLine[6]), NumberStyles.HexNumber);   //Low byte
            i += (i8BitHex = int.Parse(string.Format("{0}{1}", hexLine[7], hexLine[8]), NumberStyles.HexNumber));   //record type

            if (i16BitHex > StartAddress + Length)

            {
                return (-4);    // line address outside allowable range
            }
            if (nbyteHex > 0xff)

            {
                return (-6);    // line length count error;
            }

            k = 0;
            while (k < nbyteHex)
            {
                //build array of data bytes 
                //add the checksum for calculations 
                i += (ii[k] = int.Parse(string.Format("{0}{1}", hexLine[2 * k + 9], hexLine[2 * k + 10]), NumberStyles.HexNumber));
                k++;
            }
            // add in the checksum and make sure the string is zero
            i += int.Parse(string.Format("{0}{1}", hexLine[2 * k + 9], hexLine[2 * k + 10]), NumberStyles.HexNumber);

            // All bytes, checksum included, must add up to a multiple of 256. For ":00000001FF",
            // 0+0+0+1+0xFF = 0x100.
            if (i % 0x100 != 0)       // checksum doesn't work
            {
                return (-2);
            }

            switch (i8BitHex)
            {
                case 0:
                    //write out the data values to the eprom buffer.
                    k = 0;
                    while (k < nbyteHex)
                    {
                        //skip data that doesn't fit in the buffer
                        if (i16BitHex + k >= StartAddress && i16BitHex + k < StartAddress + Length)
                        {
                            SetByte(i16BitHex + k, ii[k]);
                        }
                        k++;
                    }
                    return (i16BitHex);

                case 1:
                    return (-1);    //end of file code found!

                default:
                    return (-3);    //other unsupported record type
            }
        }

        /// <summary>
        /// Builds one record into lpszIHexLine. For data it returns 1 if the line ends at the
        /// buffer's end, otherwise 0. It returns negative codes on errors.
        /// </summary>
        public int GetIHexLine(ref string lpszIHexLine, int address, int dataByteCount, int recordType)
        {
            long k = 0;
            int j;
            long i;
            string sigString = ":00000001FF";

            int a, b;
            int j16bits = 0;                 //set when the line reaches the end of the buffer

            switch (recordType)
            {

                case 1:                 //end of file record
                    lpszIHexLine = string.Empty;
                    lpszIHexLine += sigString;  //send end of file flag
                    return (0);         //no error

                case 0:
                    if (dataByteCount < 0 | dataByteCount > 255)
                    {
                        return (-7);    // data byte count failed
                    }

                    if (address < 0 | address > Length)
                    {
                        return (-4);    //starting address failed
                    }

                    // The line is shortened to the bytes that remain, and the caller is told to
                    // stop.
                    if ((address + dataByteCount) >= Length)
                    {
                        j16bits = 1;
                        dataByteCount = Length - address;
                    }

                    a = address / 256;        //get MSB of hex number
                    b = address % 256;        //get LSB of hex number

                    /* Hex Line always starts with ":" */

                    lpszIHexLine = string.Empty;
                    lpszIHexLine += ":";

                    //start with number of data bytes in line and add to checksum
                    k = 0;
                    lpszIHexLine += dataByteCount.ToString("X2");
                    k += dataByteCount;

                    lpszIHexLine += a.ToString("X2");       //high byte of address
                    k += a;

                    lpszIHexLine += b.ToString("X2");       //low byte of address
                    k += b;

                    lpszIHexLine += recordType.ToString("X2");      // data record format
                    k += recordType;

                    for (j = 0; j < dataByteCount; j++)
                    {
                        k += (i = GetByte(address + j));
                        lpszIHexLine += i.ToString("X2");     //add the data in ascii hex format
                    }

                    //checksum is 0x100 - mod 256 of all the data values
                    i = k;
                    i = i % 0x100;
                    // The checksum is the two's complement of the byte sum, so 0x1FD gives 0x03.
                    // The second modulo turns a sum of 0 into "00" instead of "100".
                    i = (0x100 - i) % 0x100;
                    lpszIHexLine += i.ToString("X2");     //checksum

                    return (j16bits);
            }
            return (-3);
        }
    }
}
