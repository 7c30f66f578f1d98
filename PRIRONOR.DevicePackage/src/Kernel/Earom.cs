/*
 * Gives an EAROM image, held as a ByteBuffer, bit-level access to flags, signed fields and 1-2-5
 * step codes, while subclasses supply the stickers and checksums. Clear and Attach both change the
 * bytes and then act on the stickers: Clear wipes them, and Attach refreshes them through
 * UpdateAllStickers with direction true. Field writes go through PutBinary, which reads the
 * current byte, splices in the new field and stores the result with SetByte.
 */
using System;

namespace PRIRONOR.DevicePackage.Kernel
{
    public abstract class Earom : ByteBuffer
    {
        public abstract void ClearAllStickers();

        public bool UpdateAllStickers()
        {
            return UpdateAllStickers(true);
        }

        public abstract bool UpdateAllStickers(bool direction);

        public override void Clear()
        {
            base.Clear();
            ClearAllStickers();
        }

        public abstract void BuildChecksums();

        public Earom(int startAddress, int length, int defaultValue) : base(startAddress, length, defaultValue)
        {

        }

        public Earom(int startAddress, int length) : base(startAddress, length, -1)
        {

        }

        public bool GetFlag(EaromFlag flag)
        {
            if (GetUnsignedBinary(flag.Address, flag.Position) == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void PutFlag(EaromFlag flag, bool value)
        {
            if (value)
            {
                PutBinary(1, flag.Address, flag.Position);
            }
            else
            {
                PutBinary(0, flag.Address, flag.Position);
            }
        }

        protected int GetSignedBinary(int address, int startBit, int numberOfBits)
        {
            int fieldValue = 0;

            // A negative startBit selects the whole byte as an 8-bit field, which is how the
            // one-argument overload reads a signed byte.
            if (startBit < 0)
            {
                startBit = 0;
                numberOfBits = 8;
            }
            fieldValue = GetUnsignedBinary(address, startBit, numberOfBits);
            // Two's complement decoding. With 3 bits, signBit is 4, so a raw value of 6 becomes 6 - 8 =
            // -2.
            int signBit = 1 << (numberOfBits - 1);
            if (fieldValue >= signBit)
            {
                fieldValue -= 2 * signBit;
            }
            return fieldValue;
        }

        protected int GetSignedBinary(int address)
        {
            return GetSignedBinary(address, -1, -1);
        }

        public int PutBinary(int value, int address, int startBit, int numberOfBits)
        {
            int signBit = 0,
                startBitValue = 0,
                byteValue = 0,
                oldFieldValue = 0;

            // As in GetSignedBinary, a negative startBit means the whole byte, so the bit count
            // passed by the two-argument overload is ignored.
            if (startBit < 0)
            {
                startBit = 0;
                numberOfBits = 8;
            }
            signBit = 1 << (numberOfBits - 1);
            startBitValue = 1 << (startBit);
            // A rejected write returns 1 and leaves the byte unchanged; the field must fit in one
            // byte, and value may range from -signBit to 2*signBit-1.
            if ((address < 0) | (address >= Length))
            {
                return 1;
            }
            if (startBit + numberOfBits > 8)
            {
                return 1;
            }
            if (value > ((2 * signBit) - 1))
            {
                return 1;
            }
            if (value < (0 - signBit))
            {
                return 1;
            }
            // Negative values are stored in two's complement, so with 3 bits, -1 becomes -1 + 8 =
            // 7.
            if (value < 0)
            {
                value = value + (2 * signBit);
            }
            byteValue = GetUnsignedBinary(address, -1, -1);
            oldFieldValue = GetUnsignedBinary(address, startBit, numberOfBits);
            // Adding the field difference scaled by startBitValue rewrites only the field: byte
            // 176 with an old field of 3 at bit 4 and a new value of 7 gives 176 + 16*4 = 240.
            value = byteValue + startBitValue * (value - oldFieldValue);
            SetByte(address, value);
            return 0;
        }

        public int PutBinary(int value, int address, int startBit)
        {
            return PutBinary(value, address, startBit, 1);
        }

        public int PutBinary(int value, int address)
        {
            return PutBinary(value, address, -1, 1);
        }

        public double GetNicerValueForType(double value)
        {
            // Keeps at most two leading digits. For example, 2500 drops digits to 25 with k = 100;
            // because 25 is at least 16, it is rounded down to the even value 24, giving 2400.
            long k = 1;
            while (value > 32.0D)
            {
                value /= 10;
                value = Math.Floor(value);
                k *= 10;
            }
            if (value >= 16.0D)
            {
                value /= 2;
                value = Math.Floor(value);
                value *= 2.0D;
            }
            return (value * k);
        }

        public int Get125Step(int address, int startBit)
        {
            int dataValue = 0;
            int[] steps = { 1, 2, 5, 10, 20, 50, 100, 200 };

            // A 3-bit field starting above bit 5 would run past the byte, so -1 is returned;
            // otherwise the field value 0 to 7 indexes steps.
            if (startBit > 5)
            {
                return -1;
            }
            dataValue = GetUnsignedBinary(address, startBit, 3);
            return steps[dataValue];
        }

        /// <summary>
        /// Attaches through the base class, then refreshes the stickers from the new bytes and
        /// returns this Earom for chaining.
        /// </summary>
        public Earom Attach(ByteBuffer value)
        {
            base.Attach(value);
            UpdateAllStickers();
            return this;
        }
    }
}
