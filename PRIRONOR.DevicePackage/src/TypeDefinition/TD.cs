/*
 * Holds a type number (TDNR), the target device it applies to and an optional text stream. The
 * parameterless constructor starts with an empty TDNR and the Compact target. The copy constructor
 * and Copy both take the TDNR values and target device from another TD, but only Copy also
 * duplicates the stream content.
 */
using System.IO;

namespace PRIRONOR.DevicePackage.TypeDefinition
{
    public class TD
    {
        private TDNR tdnr;
        private TargetDevice targetDevice;

        public TDNR TDNR
        {
            get
            {
                return tdnr;
            }
            set
            {
                tdnr = value;
            }
        }

        public Stream Stream { get; set; }

        public bool HasStream
        {
            get
            {
                // A stream that has been disposed reports neither CanRead nor CanWrite, so it
                // counts as absent here.
                return (Stream != null && (Stream.CanRead || Stream.CanWrite));
            }
        }

        public TD() 
        { 
            tdnr = new TDNR();
            targetDevice = TargetDevice.Compact;
        }

        /// <summary>
        /// Stream is not copied here and stays null; call Copy to duplicate the stream content as
        /// well.
        /// </summary>
        public TD(TD source)
        {
            tdnr = new TDNR();
            targetDevice = source.targetDevice;
            tdnr.Copy(source.tdnr);
        }

        public void Copy(TD source)
        {
            if (source.Stream != null)
            {
                // Each line is read and written again with WriteLine, so the copy always ends
                // lines with the writer's newline, even where the source did not.
                Stream = new MemoryStream();
                StreamWriter streamWriter = new StreamWriter(Stream);
                StreamReader streamReader = new StreamReader(source.Stream);

                // With AutoFlush on, each written line reaches the MemoryStream at once, so all
                // content is present when the loop ends.
                streamWriter.AutoFlush = true;
                // The source is rewound so its whole content is copied, however much was read
                // before; this needs a seekable source. The new Stream's position is left at its
                // end.
                streamReader.BaseStream.Position = 0;
                while (!streamReader.EndOfStream)
                {
                    string str = streamReader.ReadLine();
                    streamWriter.WriteLine(str);
                }
            }
            // When the source has no stream, the existing Stream of this instance is kept as it
            // is.
            targetDevice = source.targetDevice;
            tdnr.Copy(source.tdnr);
        }

        public TargetDevice TargetDevice
        {
            get
            {
                return targetDevice;
            }
            set
            {
                targetDevice = value;
            }
        }
    }
}
