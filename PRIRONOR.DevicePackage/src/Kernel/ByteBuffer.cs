using System;

namespace PRIRONOR.DevicePackage.Kernel
{
    // performs buffering with the capability to save contents to a byte file
    public class ByteBuffer
    {

        #region Constants
        /// <summary>
        /// For the block at this address, the checksum check also accepts data bytes summing to
        /// zero with a zero checksum byte.
        /// </summary>
        private const int FineAdjustmentAddress = 220;

        #endregion Constants

        /// <summary>
        /// The buffer array backing this instance
        /// </summary>
        private int[] buffer;
        /// <summary>
        /// Fill value for unset cells. GetByte reports any cell outside 0 to 255, such as the
        /// default -1, as -1.
        /// </summary>
        private int defaultValue;
        private int startAddress;
        private int length;

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <value>The length.</value>
        public int Length
        {
            get { return length; }
        }
        /// <summary>
        /// Gets the start address.
        /// </summary>
        /// <value>The start address.</value>
        public int StartAddress
        {
            get { return startAddress; }
        }

        // address, length, default value
        /// <summary>
        /// Initializes a new instance of the <see cref="ByteBuffer"/> class.
        /// </summary>
        /// <param name="startAddress">The start address.</param>
        /// <param name="size">The size.</param>
        /// <param name="defaultValue">The default value.</param>
        public ByteBuffer(int startAddress, int size, int defaultValue)
        {
            this.startAddress = startAddress;
            this.length = size;
            this.defaultValue = defaultValue;
            buffer = new int[this.Length];
            for (int i = 0; i < length; i++)
            {
                buffer[i] = this.defaultValue;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ByteBuffer"/> class.
        /// </summary>
        /// <param name="startAddress">The start address.</param>
        /// <param name="size">The size.</param>
        public ByteBuffer(int startAddress, int size)
        {
            this.startAddress = startAddress;
            this.length = size;
            // Unset cells hold -1, so Check fails until every cell has been written.
            this.defaultValue = -1;
            buffer = new int[Length]; 
            for (int i = 0; i < length; i++)
            {
                buffer[i] = this.defaultValue;
            }
        }
        /// <summary>
        /// Blocks the check sum.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="size">The size.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="set">if set to <c>true</c> [set].</param>
        public bool BlockCheckSum(int address, int size, int offset, bool set)
        {
            // The last byte of the block, at address + size - 1, holds the checksum, and offset
            // seeds the sum. With set, that byte is written so the total is 0 mod 256. For
            // example, offset 114 plus data 186 gives 300, 300 % 256 = 44, so 212 is stored.
            int chksum = offset;
            int i;
            for (i = address; i < (address + size - 1); ++i)
            {
                chksum = chksum + GetByte(i);
            }
            if (set)
            {
                SetByte(i, (256 - (chksum % 256)) % 256);
                return true;
            }
            // Verify mode: the block passes when offset, data and checksum byte sum to 0 mod 256.
            chksum = chksum + GetByte(i);
            if ((chksum % 256) == 0)
                return true;
            // Special case for the block at FineAdjustmentAddress; see the constant above.
            if (address == FineAdjustmentAddress && chksum == offset && GetByte(i) == 0 )
                return true;
            return false;
        }
        /// <summary>
        /// Blocks the check sum.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="size">The size.</param>
        /// <param name="offset">The offset.</param>
        public bool BlockCheckSum(int address, int size, int offset)
        {
            return BlockCheckSum(address, size, offset, false);
        }
        /// <summary>
        /// Clears this instance.
        /// </summary>
        public virtual void Clear()
        {
            // reset all bytes to the default value
            for (int i = 0; i < Length; i++)
                buffer[i] = defaultValue;
        }

        /// <summary>
        /// Checks this instance.
        /// </summary>
        public bool Check()
        {
            // returns FALSE if not valid per checking
            for (int i = 0; i < Length; i++)
            {
                // Any unset cell, or one holding a value outside byte range, makes the whole
                // buffer invalid.
                if (buffer[i] < 0 || buffer[i] > 255)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Gets the byte.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>System.Int32.</returns>
        public int GetByte(int address)
        {
            int result = -1;
            // Returns the byte, -1 for a cell holding no valid byte, or -2 for an address outside
            // the buffer. Callers must tell these apart from real data.
            if (address >= startAddress && address <= (startAddress + length - 1))
            {
                result = buffer[address - startAddress];
                if (result >= 0 && result <= 255)
                    return result;
                else
                    // default value
                    return -1;
            }
            else
                return -2; // range error
        }

        /// <summary>
        /// Sets the byte.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="value">The value.</param>
        public bool SetByte(int address, int value)
        {
            // returns FALSE if NOT valid per checking
            if (address >= startAddress && address <= (startAddress + length - 1) && value >=0 && value <= 255)
            {
                // Only in-range addresses and values 0 to 255 are stored. Anything else leaves the
                // cell unchanged and returns false.
                buffer[address - startAddress] = value;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sets the byte.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="highNibble">The high nibble.</param>
        /// <param name="lowNibble">The low nibble.</param>
        public bool SetByte(int address, char highNibble, char lowNibble)
        {
            // The two characters are read as one hex byte, e.g. '3' and 'F' give 63. Non-hex
            // characters return false without throwing.
            string byteStr = string.Format("{0}{1}", highNibble, lowNibble);
            int result = 0;
            try
            {
                result = int.Parse(byteStr, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
                return false;
            }
            if (address >= startAddress && address <= (startAddress + length - 1) && result >= 0 && result <= 255)
            {
                buffer[address - startAddress] = result;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Gets the unsigned binary.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="startBit">The start bit.</param>
        /// <param name="numberOfBits">The number of bits.</param>
        /// <returns>System.Int32.</returns>
        public int GetUnsignedBinary(int address, int startBit, int numberOfBits)
        {

            // A negative startBit returns the whole byte.
            if (startBit < 0)
            {
                startBit = 0;
                numberOfBits = 8;
            }
            // Shifts the wanted bits to the top, drops higher bits with % 256, then shifts down.
            // For byte 182 (10110110), startBit 2 and 3 bits: 182 << 3 = 1456, % 256 = 176, >> 5 =
            // 5 (101).
            int temp = GetByte(address);
            temp = temp << (8 - startBit - numberOfBits);
            temp %= 256;
            temp = temp >> (8 - numberOfBits);
            return temp;
        }
        /// <summary>
        /// Gets the unsigned binary.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>System.Int32.</returns>
        public int GetUnsignedBinary(int address)
        {
            // Passes -1, so this returns the whole byte, not a single bit.
            return GetUnsignedBinary(address, -1, 1);
        }

        /// <summary>
        /// Gets the unsigned binary.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="startBit">The start bit.</param>
        /// <returns>System.Int32.</returns>
        public int GetUnsignedBinary(int address, int startBit)
        {
            // Returns the single bit at startBit as 0 or 1.
            return GetUnsignedBinary(address, startBit, 1);
        }

        /// <summary>
        /// Overlays the specified value
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>ByteBuffer.</returns>
        public ByteBuffer Attach(ByteBuffer value)
        {
            // Take the incoming buffer and overlay our own data on top of it
            int lastAddress = StartAddress + Length - 1;
            // Only addresses inside both buffers are copied from value into this one. Cells that
            // value holds as unset are rejected by SetByte and keep their contents. Returns this
            // for chaining.
            int endAddress = value.StartAddress + value.Length - 1;
            for (int currentAddress = StartAddress; currentAddress <= lastAddress; currentAddress++)
            {
                if (currentAddress >= value.StartAddress && currentAddress <= endAddress)
                {
                    this.SetByte(currentAddress, value.GetByte(currentAddress));
                }
            }
            return this;
        }

        /// <summary>
        /// Dumps this instance.
        /// </summary>
        public void Dump()
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(@"C:\_test\new.txt");
            for (int i = 0, j = 0; i < Length; i++ )
            {
                sw.Write(buffer[i]);
                if (j == 15) { sw.WriteLine(); j = -1; }
                else
                {
                    sw.Write(" ");
                }
                j++;
            }
            sw.Flush();
            sw.Close();
        }
    }
    /// <summary>
    /// Locates one flag as a byte address plus a bit position within that byte.
    /// </summary>
    public struct EaromFlag
    {
        public int Address;
        public int Position;
        public EaromFlag(int address, int position)
        {
            Address = address;
            Position = position;
        }
    }
}
