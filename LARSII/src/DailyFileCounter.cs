/*
 * Keeps a counter that restarts each day, stored in the application settings as the current short
 * date, a space and the count. GetCounterNumber reads and checks the stored value. If the value is
 * malformed or from another day, it stores 1 and returns 1. IncrementCounterFile stores the value
 * it reads plus one. Each access reloads the settings, so that stored string is the only state the
 * calls share. Separate helpers read and write text to a file, log each exception they catch and
 * report it as an eResult code.
 */
using System;
using System.IO;
using PRIRONOR.DevicePackage.Kernel;

namespace LARSII
{
	public class DailyFileCounter
	{
		/// <summary>
		/// Result codes for the file helpers. NONE means success, RTDCF values come from reading
		/// and WTDCF values from writing, one per exception type caught.
		/// </summary>
		private enum eResult
		{
			NONE = 0,
			RTDCF_EXCEPTION_ARGUMENTNULL,
			RTDCF_EXCEPTION_ARGUMENT,
			RTDCF_EXCEPTION_PATHTOOLONG,
			RTDCF_EXCEPTION_DIRECTORYNOTFOUND,
			RTDCF_EXCEPTION_FILENOTFOUND,
			RTDCF_EXCEPTION_IO,
			RTDCF_EXCEPTION_UNAUTHORIZEDACCESS,
			RTDCF_EXCEPTION_NOTSUPPORTED,
			RTDCF_EXCEPTION_SECURITY,
			WTDCF_EXCEPTION_ARGUMENTNULL,
			WTDCF_EXCEPTION_ARGUMENT,
			WTDCF_EXCEPTION_PATHTOOLONG,
			WTDCF_EXCEPTION_DIRECTORYNOTFOUND,
			WTDCF_EXCEPTION_FILENOTFOUND,
			WTDCF_EXCEPTION_IO,
			WTDCF_EXCEPTION_UNAUTHORIZEDACCESS,
			WTDCF_EXCEPTION_NOTSUPPORTED,
			WTDCF_EXCEPTION_SECURITY,
		};

		/// <summary>
		/// A relative path, so it resolves against the process's current directory.
		/// </summary>
		private const string TEXTFILENAME	= "ufc.dll";
		private const string ERRORMSG_READDAILYCOUNTER	= "ReadDailyFileCounter\r\n";
		private const string ERRORMSG_WRITEDAILYCOUNTER	= "WriteDailyFileCounter\r\n";

		public DailyFileCounter()
		{
		}

		/// <summary>
		/// Reloads the settings from storage before reading, so the latest saved value is returned.
		/// The method returns 0 in every case.
		/// </summary>
		private int ReadTheDailyCounterSetting(out string strOut)
		{
			int	nRet = 0;
			LARSII.Properties.Settings	Props = new LARSII.Properties.Settings();

			Props.Reload();
			strOut = Props.UniqueDailyFileCounter;
			return nRet;
		}


		/// <summary>
		/// On success strOut gets the whole file text. On any caught exception strOut stays empty
		/// and the matching RTDCF code is returned. Derived exceptions are caught before their
		/// bases (for example FileNotFound before IO, and ArgumentNull before Argument), so each
		/// keeps its own code.
		/// </summary>
		private DailyFileCounter.eResult ReadTheDailyCounterFile(out string strOut)
		{
			DailyFileCounter.eResult	eRet = DailyFileCounter.eResult.NONE;
			strOut = string.Empty;
			string	strIn = string.Empty;

			try
			{
				strIn = File.ReadAllText(DailyFileCounter.TEXTFILENAME);
			}
			catch (ArgumentNullException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_READDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.RTDCF_EXCEPTION_ARGUMENTNULL;
			}
			catch (ArgumentException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_READDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.RTDCF_EXCEPTION_ARGUMENT;
			}
			catch (PathTooLongException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_READDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.RTDCF_EXCEPTION_PATHTOOLONG;
			}
			catch (DirectoryNotFoundException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_READDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.RTDCF_EXCEPTION_DIRECTORYNOTFOUND;
			}
			catch (FileNotFoundException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_READDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.RTDCF_EXCEPTION_FILENOTFOUND;
			}
			catch (IOException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_READDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.RTDCF_EXCEPTION_IO;
			}
			catch (UnauthorizedAccessException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_READDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.RTDCF_EXCEPTION_UNAUTHORIZEDACCESS;
			}
			catch (NotSupportedException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_READDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.RTDCF_EXCEPTION_NOTSUPPORTED;
			}
			catch (System.Security.SecurityException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_READDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.RTDCF_EXCEPTION_SECURITY;
			}

			if (eRet == DailyFileCounter.eResult.NONE)
				strOut = strIn;

			return eRet;
		}

		/// <summary>
		/// Reload, assign, then Save, so the new text is persisted to the settings store.
		/// </summary>
		private void WriteTheDailyCounterSetting(string strIn)
		{
			LARSII.Properties.Settings	Props = new LARSII.Properties.Settings();
			Props.Reload();
			Props.UniqueDailyFileCounter = strIn;
			Props.Save();
		}

		/// <summary>
		/// Returns NONE on success, or the WTDCF code for the caught exception after logging its
		/// message and stack trace.
		/// </summary>
		private DailyFileCounter.eResult WriteTheDailyCounterFile(string strIn)
		{
			DailyFileCounter.eResult	eRet = DailyFileCounter.eResult.NONE;

			try
			{
				File.WriteAllText(DailyFileCounter.TEXTFILENAME, strIn);
			}
			catch (ArgumentNullException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_WRITEDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.WTDCF_EXCEPTION_ARGUMENTNULL;
			}
			catch (ArgumentException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_WRITEDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.WTDCF_EXCEPTION_ARGUMENT;
			}
			catch (PathTooLongException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_WRITEDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.WTDCF_EXCEPTION_PATHTOOLONG;
			}
			catch (DirectoryNotFoundException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_WRITEDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.WTDCF_EXCEPTION_DIRECTORYNOTFOUND;
			}
			catch (FileNotFoundException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_WRITEDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.WTDCF_EXCEPTION_FILENOTFOUND;
			}
			catch (IOException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_WRITEDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.WTDCF_EXCEPTION_IO;
			}
			catch (UnauthorizedAccessException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_WRITEDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.WTDCF_EXCEPTION_UNAUTHORIZEDACCESS;
			}
			catch (NotSupportedException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_WRITEDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.WTDCF_EXCEPTION_NOTSUPPORTED;
			}
			catch (System.Security.SecurityException exc)
			{
				ErrorLogger.Instance.LogError(exc.Message + DailyFileCounter.ERRORMSG_WRITEDAILYCOUNTER + exc.StackTrace);
				eRet = DailyFileCounter.eResult.WTDCF_EXCEPTION_SECURITY;
			}

			return eRet;
		}
		/// <summary>
		/// When the stored value is valid, returns today's count without changing what is stored.
		/// </summary>
		public int GetCounterNumber()
		{
			DateTime dt;
			int nCount = 0;
			bool	fTempCountGood = false;
			string strIn = string.Empty;


			int nResult = ReadTheDailyCounterSetting(out strIn);
			if(nResult == 0)
			{
				// Example: "<today's date> 4" splits into two parts and yields 4. A date format
				// that contained a space would give more than two parts and force a reset.
				string [] aVals = strIn.Split(' ');
               	if(DateTime.TryParse(aVals[0], out dt))
               	{
                    // A date from an earlier day fails this test, which restarts the count.
                    if( (dt == DateTime.Today) && (aVals.Length == 2) )
                    {
                    	fTempCountGood = Int32.TryParse(aVals[1], out nCount);
                    }
				}
			}

			// Covers an unparsable date, an old date, a wrong part count or a non-numeric count.
			// Storing today with 1 makes the next read valid.
			if(!fTempCountGood)
			{
				// Uh oh... something is wrong.
				ResetCounterFile();
				nCount = 1;
			}

			return nCount;
		}

		public string GetCounterNumberString()
		{
			// Pads to at least three digits: 7 gives "007", while 1234 stays "1234".
			return GetCounterNumber().ToString().PadLeft(3, '0');
		}

		private void ResetCounterFile()
		{
			SetCounterInFile(1);
		}

		/// <summary>
		/// Reads, then writes. On the first call of a new day, GetCounterNumber stores 1 and this
		/// method then stores 2.
		/// </summary>
		public void IncrementCounterFile()
		{
			SetCounterInFile(GetCounterNumber() + 1);
		}

		private void SetCounterInFile(int nValue)
		{
			// The date is formatted with the current culture's short pattern and parsed back with
			// the current culture. A culture change can therefore make the stored value fail the
			// check and reset the count.
			string strOut = DateTime.Today.ToString("d") + " " + nValue.ToString();			
			WriteTheDailyCounterSetting(strOut);
		}
	}
}
