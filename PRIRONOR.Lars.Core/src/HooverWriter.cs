using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// HooverWriter class to create files and store content
    /// </summary>
    public class HooverWriter
    {
        #region Private Members

        private Stream streamer;
        private BinaryWriter writer;
        private string fullPath;
        private string fileName;

        #endregion

        #region Contructors/Destructor

        /// <summary>
        /// Constructor for HooverWriter that configures file path
        /// </summary>
        /// <param name="inFilePath">Input file path</param>
        public HooverWriter(string inFilePath)
        {
            // A backslash is appended, so the path given must not already end with one.
            fullPath = inFilePath + Path.DirectorySeparatorChar;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Method to create a file using serial number, model and current date & time.
        /// </summary>
        /// <returns>True is operation is okay, otherwise false</returns>
        public bool Open()
        {
            // Open() appends the generated name to fullPath on every call, so a second call on the
            // same instance produces an invalid path.
            fileName = string.Empty;
            string serialNumber = DeviceManager.Instance.GetDeviceSerialNumber();
            // "/" is replaced because it cannot appear in a file name.
            string deviceType = DeviceManager.Instance.GetDeviceTypeName().Replace("/", "Slash");
            DateTime date = System.DateTime.Now;
            string dateFileName = string.Format("{0:0000}{1:00}{2:00}", date.Year, date.Month, date.Day);
            string timeFileName = string.Format("{0:00}{1:00}{2:00}", date.Hour, date.Minute, date.Second);
            // For example, a file name might be SN_Type_20240101_093005.bin.
            this.fileName = string.Format("{0}_{1}_{2}_{3}.bin", serialNumber, deviceType, dateFileName, timeFileName);
            this.fullPath += this.fileName;
            return Open(fullPath);
        }

        /// <summary>
        /// Method to create a file given the file name
        /// </summary>
        /// <param name="inFileName">input file name</param>
        /// <returns>true is operation is okay, otherwise false</returns>
        public bool Open(string inFileName)
        {
            // FileMode.Create overwrites an existing file; exceptions are passed to the caller
            // rather than returned as false.
            this.streamer = new FileStream(inFileName, FileMode.Create);
            this.writer = new BinaryWriter(this.streamer);
            return true;
        }

        /// <summary>
        /// Method to verify created built file
        /// </summary>
        /// <returns>True is stream is not null, otherwise false</returns>
        public bool IsFileOpen()
        {
            if (null != streamer)
                return true;
            return false;
        }

        /// <summary>
        /// Close BinaryWriter and Stream objects
        /// </summary>
        public void Close()
        {
            // Writer and stream are closed together; the fields stay non-null, so IsFileOpen still
            // returns true after Close.
            if (null != writer)
            {
                writer.Close();
                streamer.Close();
            }
        }

        /// <summary>
        /// List of lines storage as string to built file.
        /// </summary>
        /// <param name="lines">input string lines</param>
        /// <returns>Output number of lines stored</returns>
        public int StoreTextlines(List<string> lines)
        {
            int len = 0;
            if (!IsFileOpen())
                return 0;
            // The return value counts characters written, separators included, not lines.
            foreach (string line in lines)
            {
                len += StoreTextlines(line);
            }
            return len;
        }

        /// <summary>
        /// Storage line in raw format to the file
        /// </summary>
        /// <param name="line">input string</param>
        /// <returns>Output number of lines stored</returns>
        public int StoreTextRaw(string line)
        {
            if (!IsFileOpen())
                return 0;
            UTF8Encoding enc = new UTF8Encoding();
            Write(enc.GetBytes(line));
            // Returns the character count, which differs from the byte count for non-ASCII text.
            return line.Length;
        }

        /// <summary>
        /// Storage of one line to the file
        /// </summary>
        /// <param name="line">input string</param>
        /// <returns>Output number of lines stored</returns>
        public int StoreTextlines(string line)
        {
            if (!IsFileOpen())
                return 0;
            string lineSeparator;
            // A line that already holds a CR or LF gets no separator; all other lines get CRLF.
            if (line.Contains("\r") || line.Contains("\n"))
                lineSeparator = "";
            else
                lineSeparator = "\r\n";
            UTF8Encoding enc = new UTF8Encoding();
            Write(enc.GetBytes(line + lineSeparator));
            return line.Length + lineSeparator.Length;
        }
       
        /// <summary>
        /// Write byte data
        /// </summary>
        /// <param name="data">input data</param>
        public void Write(byte[] data)
        {
            Write(data, 0, data.Length);
        }

        /// <summary>
        /// Write Byte
        /// </summary>
        /// <param name="data">input data</param>
        public void Write(byte data)
        {
            byte[] buf = { data };
            Write(buf, 0, buf.Length);
        }

        /// <summary>
        /// Writer by character
        /// </summary>
        /// <param name="data">input data</param>
        /// <param name="offset">offset to iterate data</param>
        /// <param name="len">total length</param>
        public void Write(byte[] data, int offset, int len)
        {
            // Throws if Open has not been called, because writer is then null.
            writer.Write(data, offset, len);
        }

        #endregion
    }
}
