/*
 * Decodes and encodes fields stored in the EAROM bytes 0x00 to 0xFF through the Earom base class's
 * bit-field accessors: the TDNR, serial number, service date, measuring ranges, flags and a type
 * string. It also moves three calibration stickers between those bytes and Sticker objects. Every
 * method that changes bytes rebuilds the checksum of the block holding them, because Check
 * validates nine contiguous blocks that cover the whole area. UpdateSticker chains a per-line
 * check digit across the lines in both directions, and UpdateAllStickers runs PRC, then STD, then
 * FAD. GetEaromParameter and SetEaromParameter are the DataID-keyed entry points that dispatch to
 * the getters and setters.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using System.Text;

namespace PRIRONOR.DevicePackage.Devices.Vulkan
{
	public class VulkanEarom : Earom
	{
		
		/// <summary>
		/// Each EaromFlag pairs a byte address with a bit position. The application flags live in
		/// byte 0x53 (schlimFlags in 0x54), and UpdateSticker and IsFADAvailable test them in pairs
		/// with the configuration flags of byte 0x58.
		/// </summary>
		EaromFlag preScalerApplicationFlags			= new EaromFlag(0x53,0);
		EaromFlag fineAdjustmentApplicationFlags	= new EaromFlag(0x53,2);
		EaromFlag staticTemperatureDriftApplicationFlags	= new EaromFlag(0x53,3);
		EaromFlag globalLinearizationApplicationFlags	= new EaromFlag(0x53,4);
		EaromFlag dynamicCompensationApplicationFlags	= new EaromFlag(0x53,5);
		EaromFlag wcrApplicationFlags				= new EaromFlag(0x53,6);
		EaromFlag schlimFlags						= new EaromFlag(0x54,7);

		EaromFlag preScalerConfigurationFlags		= new EaromFlag(0x58,0);
		EaromFlag temperaturePreScalerConfigurationFlags = new EaromFlag(0x58,1);
		EaromFlag fineAdjustmentConfigurationFlags	= new EaromFlag(0x58,2);
		EaromFlag staticTemperatureDriftConfigurationFlags	= new EaromFlag(0x58,3);
		EaromFlag globalLinearizationConfigurationFlags	= new EaromFlag(0x58,4);
		EaromFlag dynamicCompensationConfigurationFlags	= new EaromFlag(0x58,5);
		EaromFlag wcrConfigurationFlags				= new EaromFlag(0x58,6);
		EaromFlag fineLinearizationFlags			= new EaromFlag(0x58,7);
		
		EaromFlag standardCalibrationConfigurationFlags	= new EaromFlag(0x59,0);
		EaromFlag userCalibrationConfigurationFlags	= new EaromFlag(0x59,2);
		EaromFlag productionCalibrationConfigurationFlags = new EaromFlag(0x59,3);

		/// <summary>
		/// Indexed by the integer value of StickerType; GetSticker, UpdateSticker and
		/// ClearAllStickers all rely on exactly three entries.
		/// </summary>
		Sticker[]	mySticker			= new Sticker[3];

		public VulkanEarom() : base(0,0x100,0)
		{
			mySticker[0] = new Sticker(0x07,7);
			mySticker[1] = new Sticker(0x1e,7);
			mySticker[2] = new Sticker(0x12,7);
		}
		
		/// <summary>
		/// For the nine supported DataID values it sets lpszData and returns 1; for any other ID it
		/// returns 0 and leaves lpszData unchanged.
		/// </summary>
		public int GetEaromParameter(ref String lpszData, DataID earomParameter)
		{
			switch (earomParameter)
			{
				case DataID.SNRBalance:
					lpszData = GetSerialNumber();
					return 1;
				case DataID.TDNR:
					lpszData = GetTDNRString();
					return 1;
				case DataID.Type:
					lpszData = GetDeviceType();
					return 1;
				case DataID.StandardCalibrationWeight:
					lpszData = GetStandardCalibrationWeight();
					return 1;
				case DataID.AutoZeroFlag:
					lpszData = GetAutozeroFlag();
					return 1;
				case DataID.Lin5Flag:
					lpszData = GetLin5Flag();
					return 1;
				case DataID.ServiceDate:
					lpszData = GetDate();
					return 1;
				case DataID.ApplyFlags:
					lpszData = GetApplyFlags();
					return 1;
				case DataID.ConfirmFlags:
					lpszData = GetConfirmFlags();
					return 1;
				default:
					return 0;
			}
		}
		
		public DevicePackageError SetEaromParameter(object value, DataID earomParameter)
		{
			DevicePackageError rc;

			if (earomParameter == DataID.ServiceDate)
			{
				// A string is parsed with SimpleDate and always reports Err_None; any other value
				// is cast to DateTime, so a different type raises InvalidCastException instead of
				// returning an error code. Only the year modulo 100 is stored.
				if (value.GetType() == typeof(string))
				{
					SimpleDate date = SimpleDate.Parse((string)value);
					PutDate(date.Day,date.Month,date.Year%100);
					return DevicePackageError.Err_None;
				}
				rc = PutDate((DateTime)value);
				return rc;
			}
			else if (earomParameter == DataID.SNRBalance)
			{
				rc = PutSerialNumber((string)value);
				return rc;
			}
			// Every DataID other than ServiceDate and SNRBalance is read-only here.
			return DevicePackageError.Err_Data_NotAvailable;;
		}

		public Sticker GetSticker(StickerType value)
		{
			// Out-of-range values yield null rather than an exception, so callers must check the
			// result.
			if ((int)value < 0 || (int)value > 2)
				return null;

			return mySticker[(int)value];
		}

		/// <summary>
		/// When direction is true, data is copied from the EAROM into the Sticker object; when
		/// false, the Sticker is written back. The method returns false at the first failed check.
		/// The three cases differ only in the flags, start address, line count and enum value that
		/// seeds the check chain.
		/// </summary>
		public bool UpdateSticker(StickerType sticker, bool direction)
		{
			if (mySticker == null)
				return false;

			int address;
			int numberOfLines;
			int wordsPerLine	= 2;
			EaromFlag applyFlag;
			EaromFlag confirmFlag;
			TypeOfSticker typeOfSticker;


			switch(sticker)
			{
				case (StickerType.Sticker_PRC):
						applyFlag			= preScalerApplicationFlags;
						confirmFlag			= preScalerConfigurationFlags;
						address				= 0x58;
						// 14 bytes at two bytes per line give 7 lines; STD gives 30 and FAD 18,
						// matching the lengths used by IsEmptySticker and the block checksums.
						numberOfLines		= 14/wordsPerLine;
						typeOfSticker		= TypeOfSticker.Type_PRC;
						break;

				case (StickerType.Sticker_STD):
						applyFlag			= staticTemperatureDriftApplicationFlags;
						confirmFlag			= staticTemperatureDriftConfigurationFlags;
						address				= 0x66;
						numberOfLines		= 60/wordsPerLine;
						typeOfSticker		= TypeOfSticker.Type_STD;
						break;


				case (StickerType.Sticker_FAD):
						applyFlag			= fineAdjustmentApplicationFlags;
						confirmFlag			= fineAdjustmentConfigurationFlags;
						address				= 0xdc;
						numberOfLines		= 36/wordsPerLine;
						typeOfSticker		= TypeOfSticker.Type_FAD;
						break;

				default:
						return false;
			}


			if (direction)	// set data from earom to stictker
			{
				// The block at 0x48 must validate before any sticker area is read.
				if (BlockCheckSum(0x48,16,0x72) == false)
					return false;

				if (sticker == StickerType.Sticker_FAD)
				{	// fad sticker has no flags
					if (IsFADAvailable() == false )
						return false;

				}else
				{
					if (GetFlag(applyFlag) == false)
						return false;
				
					if (GetFlag(confirmFlag) == false)
						return false;
				}

				if (BlockCheckSum(address, numberOfLines*wordsPerLine, 0x72) == false)
					return false;
			
				int stickerCheckSum = 0;

				int checkDigit = 0;

				// Seeds the rolling check value with the sticker type, so identical bytes give
				// different digits on different stickers. For each line: add both bytes, reduce
				// mod 256, add the nibble-swapped value, reduce again, take the low nibble as the
				// digit, then decrement. Example: if chk is 18 after adding the bytes, 18 + 32 + 1
				// = 51, the digit is 3, and the next line starts from 50.
				int chk =(int)typeOfSticker + 0x5A;
				int i;
				int lowByte;
				int highByte;
				for (i = 0; i < numberOfLines; i++)
				{
					lowByte = GetByte(address++);
					highByte = GetByte(address++);
				
					chk += lowByte + highByte;
			
					chk %= 256;
					chk += ((chk % 16) * 16) + (chk / 16);
					chk %= 256;
				
					checkDigit = System.Math.Abs(chk % 16);
					chk--;

					// Packs a line as low + 256*high + 65536*digit; low 0x34, high 0x12 and digit
					// 3 give 0x31234.
					Int64 lineValue = lowByte + (highByte * 256) + (checkDigit * 65536);

					mySticker[(int)sticker].SetLine(i,lineValue);
					stickerCheckSum += lowByte + highByte + checkDigit;
				}
				stickerCheckSum %= 256;
				mySticker[(int)sticker].SetCheckSum(stickerCheckSum);

				// A non-negative CheckFormat result counts as failure in both directions; here the
				// lines have already been copied into the sticker.
				if (mySticker[(int)sticker].CheckFormat() >= 0)
					return false;

			}else // the other way
			{
				int writeAddress = address;
				int lowByte;
				int highByte;

				int chk = (int)typeOfSticker + 0x5A;
				if (mySticker[(int)sticker].CheckFormat() >= 0)
					return false;
				for (int i = 0; i < numberOfLines; i++)
				{
					Int64 lineValue = mySticker[(int)sticker].GetLineLength(i);
				
					int checkDigit = (int)(lineValue / 65536);
						
					lowByte = (int)(lineValue % 256);
					highByte = (int)((lineValue/256) % 256);
				
					chk += lowByte + highByte;
					

					chk %= 256;
					chk += ((chk % 16) * 16) + (chk / 16);
					chk %= 256;
				
					// The digit is recomputed with the same chain as the read path and compared
					// with the one stored in the line. On a mismatch the line index is recorded
					// and writing stops, but the lines before it stay written.
					if (System.Math.Abs(chk % 16) != checkDigit)
					{
						mySticker[(int)sticker].SetErrorLine(i);
						return false;
					}
					chk--;
				
					PutBinary(lowByte,writeAddress++);
					PutBinary(highByte,writeAddress++);
				}

				// Marks the sticker as confirmed and makes the global linearization configuration
				// bit mirror its application bit. Flag bytes 0x58 and 0x59 lie inside the 14-byte
				// block starting at 0x58, so that block's checksum is rebuilt last.
				PutBinary(1,confirmFlag.Address,confirmFlag.Position,1);
				if (GetUnsignedBinary(globalLinearizationApplicationFlags.Address,globalLinearizationApplicationFlags.Position,1) != 0)
					PutBinary(1,globalLinearizationConfigurationFlags.Address,globalLinearizationConfigurationFlags.Position,1);
				else
					PutBinary(0,globalLinearizationConfigurationFlags.Address,globalLinearizationConfigurationFlags.Position,1);
					
				BlockCheckSum(0x58,14,0x72,true);
			}
			return true;
		}

		/// <summary>
		/// Returns true when the EAROM fails Check or the PRC area is empty. Otherwise it returns
		/// true only when fine adjustment, WCR or dynamic compensation is both applied and
		/// confirmed; for dynamic compensation the second bit is schlimFlags.
		/// </summary>
		public bool IsFADAvailable() 
		{
			if (Check() == false)
				return true;
			
			#region check if set on device
			{
				if (IsEmptySticker(StickerType.Sticker_PRC) == true)
					return true;
			}
			#endregion

			#region check fad flags
			{
				if ((GetUnsignedBinary(fineAdjustmentApplicationFlags.Address,fineAdjustmentApplicationFlags.Position) != 0 && 
					 GetUnsignedBinary(fineAdjustmentConfigurationFlags.Address,fineAdjustmentConfigurationFlags.Position) != 0 ) ||
					(GetUnsignedBinary(wcrApplicationFlags.Address,wcrApplicationFlags.Position) != 0 &&
					 GetUnsignedBinary(wcrConfigurationFlags.Address,wcrConfigurationFlags.Position) != 0) ||
					(GetUnsignedBinary(dynamicCompensationApplicationFlags.Address,dynamicCompensationApplicationFlags.Position) != 0 &&
					 GetUnsignedBinary(schlimFlags.Address,schlimFlags.Position) != 0))
					return true;
			}
			#endregion
			
			return false;
		}
		
		public override void ClearAllStickers()
		{
			mySticker[0].Clear();
			mySticker[1].Clear();
			mySticker[2].Clear();
		}
		
		/// <summary>
		/// Each step runs only if the previous one succeeded, so a PRC failure skips STD and FAD.
		/// When IsFADAvailable is false, the result reflects PRC and STD alone.
		/// </summary>
		public override bool UpdateAllStickers(bool direction)
		{
			bool rc = true;
			
			rc = UpdateSticker(StickerType.Sticker_PRC,direction);
			if (rc == true)
				rc = UpdateSticker(StickerType.Sticker_STD,direction);

			if (IsFADAvailable())
			{
				if (rc == true)
					rc = UpdateSticker(StickerType.Sticker_FAD,direction);
			}
			return rc;
		}
		
		/// <summary>
		/// The nine blocks are contiguous: 0x00, 0x10 and 0x1a run up to 0x48, and the rest
		/// continue to 0xdc+0x24 = 0x100. Check verifies the same list, so both methods must change
		/// together.
		/// </summary>
		public override void BuildChecksums()
		{
			BlockCheckSum(0x00,0x10,0x72,true);
			BlockCheckSum(0x10,0x0a,0x72,true);
			BlockCheckSum(0x1a,0x2e,0x72,true);
			
			BlockCheckSum(0x48,0x10,0x72,true);
			BlockCheckSum(0x58,0x0e,0x72,true);
			BlockCheckSum(0x66,0x3c,0x72,true);
			BlockCheckSum(0xa2,0x22,0x72,true);
			BlockCheckSum(0xc4,0x18,0x72,true);
			BlockCheckSum(0xdc,0x24,0x72,true);
		}
		
		public bool Check()
		{
			if (BlockCheckSum(0x00,0x10,0x72) == true &&
				BlockCheckSum(0x10,0x0a,0x72) == true &&
				BlockCheckSum(0x1a,0x2e,0x72) == true &&
				
				BlockCheckSum(0x48,0x10,0x72) == true &&
				BlockCheckSum(0x58,0x0e,0x72) == true &&
				BlockCheckSum(0x66,0x3c,0x72) == true &&
				BlockCheckSum(0xa2,0x22,0x72) == true &&
				BlockCheckSum(0xc4,0x18,0x72) == true &&
				BlockCheckSum(0xdc,0x24,0x72) == true)
				return true;

			return false;
		}
		
		public override void Clear()
		{
			// Also resets the three sticker objects, so they keep no content from before the
			// clear.
			base.Clear();

			ClearAllStickers();
		}
		
		/// <summary>
		/// An area counts as empty when every byte equals its first byte. The loop stops one byte
		/// before the end of the area, so the last byte is not compared. Unknown sticker types also
		/// count as empty.
		/// </summary>
		public bool IsEmptySticker(StickerType sticker)
		{
			int i;
			int address;
			int value;
			int length;

			switch(sticker)
			{
				case StickerType.Sticker_PRC:
						address		= 0x58;
						length	= 14;
						break;
				case StickerType.Sticker_STD:
						address  	= 0x66;
						length	= 60;
						break;
				case StickerType.Sticker_FAD:
						address  	= 0xdc;
						length	= 36;
						break;

				default:
						return true;
			}
			value = GetByte(address);
			for (i = address; i < address + length - 1; i++)
			{
				if (GetByte(i) !=value)
					return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Range n uses bytes 0x1C+2n and the byte after it. The low byte plus bits 0-1 of the next
		/// byte give a 10-bit mantissa. It is scaled by 10 to a signed 4-bit exponent from 0x25, or
		/// from 0x27 when bit 2 of the second byte is set. Example: low byte 244 with bits 0-1 = 1
		/// gives 500; with exponent -1 the range is 50.0.
		/// </summary>
		public double GetRange(int rangeNumber)
		{
			int exp0;
			int exp1;
			double exp;
			int temp;
			
			int address = 0x1C + (2 * rangeNumber);
			temp  = GetUnsignedBinary(address)  +  (256 * GetUnsignedBinary(address+1,0,2));

			exp0 = GetSignedBinary(0x25,4,4);
			exp1 = GetSignedBinary(0x27,4,4);
			exp = exp0;
			if (GetUnsignedBinary(address+1,2) == 1)
				exp = exp1;

			exp = System.Math.Pow(10.0,exp);

			return temp * exp;
		}

		public string GetTDNRString()
		{
			string tdnr = string.Empty;
			tdnr = GetTDNR().ToString();
			return tdnr;
		}

		public long GetTDNR()
		{
			// Reads eight BCD digits, high nibble of 0x13 first; bytes 0x13..0x10 = 0x12, 0x34,
			// 0x56, 0x78 give 12345678. The 10000000L literal makes the sum a long.
			long tdnr =	GetUnsignedBinary(0x13,4,4)*10000000L +
						GetUnsignedBinary(0x13,0,4)*1000000 +

						GetUnsignedBinary(0x12,4,4)*100000 +
						GetUnsignedBinary(0x12,0,4)*10000 +

						GetUnsignedBinary(0x11,4,4)*1000 +
						GetUnsignedBinary(0x11,0,4)*100 +

						GetUnsignedBinary(0x10,4,4)*10 +
						GetUnsignedBinary(0x10,0,4);
			return tdnr;
		}

		/// <summary>
		/// The word at 0x18:0x17 holds the year in bits 9-15, the month in bits 5-8 and the day in
		/// bits 0-4. Example: 0x30B1 = 12465 gives year 24, month 5, day 17. Stored years 0-89 map
		/// to 2000-2089, and 90-127 to 1990-2027.
		/// </summary>
		public void GetDate(ref int day, ref int month, ref int year)
		{
			Int64 temp =  GetUnsignedBinary(0x18)*256 + GetUnsignedBinary(0x17);
			
			year = (int)(temp/512);
			temp = temp - (year*512);

			month = (int)(temp/32);
			temp = temp - (month*32);

			day = (int)temp;

			// neues Datumsformat (2000 +)
			if (year >=0 && year < 90)
			{
				year = year + 2000;
				return;
			}

			// altes Datumsformat (2000 -)
			year = year + 1900;

		}

		public string GetDate()
		{
			// Bin Datum
			int day=0;
			int month=0;
			int year=0;
	
			GetDate(ref day,ref month, ref year);
			// d2 only sets a minimum width, so the four-digit year prints in full, as in
			// "17.05.2024".
			return string.Format("{0:d2}.{1:d2}.{2:d2}",day,month,year);
		}

		public DateTime GetDateAsDateTime() 
		{
			int day=0;
			int month=0;
			int year=0;

			GetDate(ref day,ref month,ref year);
			// DateTime throws ArgumentOutOfRangeException when the decoded month or day is 0.
			return new DateTime(year,month,day);

		}
		/// <summary>
		/// Inverse of GetDate with no range checks: a month above 15 or a day above 31 spills into
		/// the neighbouring field. The checksum of block 0x10..0x19 is rebuilt because that block
		/// holds bytes 0x17 and 0x18.
		/// </summary>
		public void PutDate(int day, int month, int year) 
		{
			Int64 temp = 512 * year + 32 * month + day;
			
			PutBinary((int)(temp/256),0x18,-1,-1);	
			PutBinary((int)(temp%256),0x17,-1,-1);	

			BlockCheckSum(0x10,0x0a,0x72,true);

		}
		public PRIRONOR.DevicePackage.Kernel.DevicePackageError PutDate(DateTime value) 
		{
			try
			{
				// Any exception thrown here is reported as Err_Unknown.
				PutDate(value.Day,value.Month,value.Year%100);
				return DevicePackageError.Err_None;;
			}
			catch (Exception)
			{
				return DevicePackageError.Err_Unknown;
			}
		}
		/// <summary>
		/// Byte 0x42 modulo 100 is a two-digit prefix. When it is non-zero, the 24-bit number from
		/// 0x16..0x14 is offset by 13000000 and printed after the prefix. Example: prefix 45 and
		/// stored 1234567 give "4514234567"; with prefix 0 the number is printed unpadded.
		/// </summary>
		public string GetSerialNumber()
		{
			string snr = string.Empty;
			int poCode = GetUnsignedBinary(0x42);

			poCode = poCode % 100;
			Int64 snrNumber = (GetUnsignedBinary(0x16)*65536 +
								GetUnsignedBinary(0x15)*256 +
								GetUnsignedBinary(0x14));

			if (poCode > 0)
			{
				snrNumber = snrNumber + 13000000L;
				snr = snr + poCode.ToString();
			}
			snr = snr + snrNumber.ToString();
			return snr;
		}

		/// <summary>
		/// Accepts 10 digits or 8 digits. Ten digits means a code of 10-99 followed by eight digits
		/// whose first two must be 13-29, stored minus 13000000. Eight digits means code 0 and the
		/// number stored as is. Either stored value must fit 24 bits (16777215). Example:
		/// "4514234567" stores 45 and 1234567, which GetSerialNumber turns back into the same text;
		/// a tail of "29800000" gives 16800000 and is rejected.
		/// </summary>
		public DevicePackageError PutSerialNumber(string serialNumber)
		{
			Int64 result;
			int po;
			string sub = "1234567890";
			int len = serialNumber.Length;
			
			switch (len)
			{
				case 10:
					for (int i=0; i<10; i++)
					{
						if (!Char.IsDigit(serialNumber[i]))
						{
							return DevicePackageError.Err_SNR_DigitsOnly;
						}
					}

					sub = serialNumber.Substring(0,2);
					po = int.Parse(sub);
					if (po < 10 || po > 99)
					{
						return DevicePackageError.Err_SNR_POCode;
					}

					sub = serialNumber.Substring(2,2);
					int year = int.Parse(sub);
					if (year < 13 || year > 29)
					{
						return DevicePackageError.Err_SNR_Year;
					}
					
					sub = serialNumber.Substring(2);
					result = long.Parse(sub);
					result -= 13000000L;
					if (result > 16777215)
					{
						return DevicePackageError.Err_SNR_Year;
					}
				break;

				case 8:
					for (int i=0; i<8; i++)
					{
						if (!Char.IsDigit(serialNumber[i]))
						{
							return DevicePackageError.Err_SNR_DigitsOnly;
						}
					}
					po = 0;
					result = long.Parse(serialNumber);

					if (result > 16777215)
					{
						return DevicePackageError.Err_SNR_Range8;
					}
				break;

				default:
					return DevicePackageError.Err_SNR_8or10Digits;
			}

			// Writes the code, then the three number bytes from high to low, then rebuilds the
			// checksums of the blocks holding 0x42 (0x1a..0x47) and 0x14..0x16 (0x10..0x19).
			PutBinary(po	, 0x42);
			PutBinary((int)(result/65536),0x16);
			result %= 65536;
			PutBinary((int)(result/256),0x15);
			PutBinary((int)(result%256)	,0x14);

			BlockCheckSum(0x1a,0x2e,0x72,true);
			BlockCheckSum(0x10,0x0a,0x72,true);

			
			return DevicePackageError.Err_None;;
		}

		/// <summary>
		/// Builds two letters, an overload number and optional suffixes. Each letter is a 5-bit
		/// field plus 64, so 1 gives 'A' and 0 gives '@', which is shown as a space. With range 2
		/// or 3 set and a non-zero tolerance position, a term based on a fifth of range 1 is added.
		/// When bit 7 of 0x31 is set, the signed nibble at 0x1D is subtracted. "DR" follows when
		/// bit 7 of 0x32 is set, and "/E" when bit 3 of 0x2c is set.
		/// </summary>
		public string GetDeviceType()
		{
			string deviceType = string.Empty;	
			int tolPosition		= GetUnsignedBinary(0x32,5,2);
			int negMaxUF		= GetSignedBinary(0x1D,4,4);
			int rangesIdentical	= GetUnsignedBinary(0x31,7);
			int deviceWithFilter= GetUnsignedBinary(0x32,7);
			int displayResolution = GetUnsignedBinary(0x2c,3);

			StringBuilder typeLetters = new StringBuilder(deviceType.PadRight(2));
			
			typeLetters[0] = (char)(GetUnsignedBinary(0x31,0,5)+64);
			if (typeLetters[0] == '@')
				typeLetters[0] = ' ';

			typeLetters[1] = (char)(GetUnsignedBinary(0x32,0,5)+64);
			if (typeLetters[1] == '@')
				typeLetters[1] = ' ';

			deviceType = typeLetters.ToString();

			long overload = GetRoundeoverloadForType();
			if( GetRange(3) != 0.0 || GetRange(2) != 0.0)
			{
				if( tolPosition != 0)
				{
					double maxUf = Math.Floor(GetRange(1)/5.0);
					overload += (long)( 0.005*(Math.Pow(10.0,tolPosition ) )*GetNicerValueForType(maxUf) ) ;
				}
			}
			if( rangesIdentical != 0 )
				overload = overload - negMaxUF ;

			
			string over = overload.ToString();
			deviceType = deviceType + over;

			if( deviceWithFilter != 0 )
				deviceType = deviceType + "DR";

            if (displayResolution != 0)
                deviceType = deviceType + "/E";

			return deviceType;

		}

		/// <summary>
		/// Starts from the highest-numbered non-zero range (3, then 2, else 1). It adds 9 times the
		/// Get125Step value, scaled by 10 to the signed nibble at 0x1D clipped to at most 0. The
		/// GetNicerValueForType result is then multiplied by 0.001*10^tol, with tol from bits 5-6
		/// of 0x31, so tol 3 gives a factor of 1; the cast truncates toward zero.
		/// </summary>
		public long GetRoundeoverloadForType()
		{
			double max;
			if( ( max = GetRange(3) ) == 0.0)
				if( ( max = GetRange(2) )== 0.0)
					max = GetRange(1);



			int miniPos = GetSignedBinary(0x1d,4,4);
			if( miniPos > 0 )
				miniPos = 0;

			int fine = Get125Step(0x2c,0);

			max = max + (9*fine) * Math.Pow(10.0,miniPos);


			int tol = GetUnsignedBinary(0x31,5,2);
	
			long overload =(long)( 0.001 *( Math.Pow(10.0,tol) )*GetNicerValueForType(max)  );
			return overload;
		}



		
		
		/// <summary>
		/// Returns empty text on every call, so GetEaromParameter yields an empty string with
		/// result 1 for ApplyFlags; GetConfirmFlags does the same for ConfirmFlags.
		/// </summary>
		public string GetApplyFlags()
		{
			return string.Empty;
		}
		
		public string GetConfirmFlags()
		{
			return string.Empty;	
		}
		
		public void SetConfirmFlags(string confirmFlags)
		{
		}
		
		public string GetAutozeroFlag()
		{
			StringBuilder flagText = new StringBuilder("0");
			
			
			// Returns "1" when bit 1 of byte 0x04 is set, otherwise "0".
			if(GetUnsignedBinary(0x04,1) !=0)
				flagText[0] = '1';

			return flagText.ToString() ;

		}


		public string GetLin5Flag()
		{
			StringBuilder flagText = new StringBuilder("0");
			
			// All three bits must be set: bit 7 of 0x53 and bits 4 and 5 of 0x55.
			if( GetUnsignedBinary(0x53,7) != 0 && GetUnsignedBinary(0x55,4) != 0 && GetUnsignedBinary(0x55,5) != 0 )
				flagText[0] = '1';

			return flagText.ToString() ;
		}


		/// <summary>
		/// Uses the largest of ranges 1 to 3, not the highest-numbered non-zero range used by
		/// GetRoundeoverloadForType; the result is truncated to a whole number.
		/// </summary>
		public string GetStandardCalibrationWeight()
		{
			double max = GetRange(1);
			double temp = GetRange(2);
			if( temp > max)
				max = temp;
			temp = GetRange(3);
			if( temp > max)
				max = temp;

			string weight = ((long)GetNicerValueForType(max)).ToString();

			
			return weight;

		}	
	}
}
