// Stand-in for the Galileo instrument: the LarsService of its firmware, reached over the
// instrument's COM port. It opens a serial device (one end of a socat pty pair) and answers both
// protocols the program speaks there: MessagePack-RPC requests in SLIP frames (as MyComPort sends
// them) and SOAP 1.1 text frames of the com transport (as MessageDispatcher sends them). It serves
// the instrument info and properties of properties.txt and the files under its folder, which stands
// for the instrument's file system, and keeps the session and service state.
// Start: mono GalileoInstrument.exe <serial device> [instrument folder]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using MsgPack;

namespace GalileoInstrument
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string folder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "instrument");
            Instrument instrument = new Instrument(folder);
            using (FileStream input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (FileStream output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                Console.WriteLine("Galileo instrument on {0}", args[0]);
                for (int b = input.ReadByte(); b >= 0; b = input.ReadByte())
                {
                    byte[] reply = b == 0xC0 ? Slip(instrument.AnswerMsgPack(ReadSlip(input))) : instrument.AnswerSoapFrame(ReadText(input, b));
                    if (reply != null) { output.Write(reply, 0, reply.Length); output.Flush(); }
                }
            }
        }

        private static byte[] ReadSlip(Stream port)
        {
            MemoryStream content = new MemoryStream();
            for (int b = port.ReadByte(); b != 0xC0 || content.Length == 0; b = port.ReadByte())
            {
                if (b == 0xC0) { continue; }
                if (b == 0xDB) { b = port.ReadByte() == 0xDC ? 0xC0 : 0xDB; }
                content.WriteByte((byte) b);
            }
            return content.ToArray();
        }

        private static byte[] Slip(byte[] message)
        {
            List<byte> frame = new List<byte> { 0xC0 };
            foreach (byte b in message)
            {
                if (b == 0xC0) { frame.Add(0xDB); frame.Add(0xDC); }
                else if (b == 0xDB) { frame.Add(0xDB); frame.Add(0xDD); }
                else { frame.Add(b); }
            }
            frame.Add(0xC0);
            return frame.ToArray();
        }

        private static string ReadText(Stream port, int first)
        {
            MemoryStream text = new MemoryStream();
            for (int b = first; b != 0; b = port.ReadByte()) { text.WriteByte((byte) b); }
            return Encoding.UTF8.GetString(text.ToArray());
        }
    }

    /// <summary>The simulated instrument: its properties, files, session and service state.</summary>
    public class Instrument
    {
        // ServiceState values of the LarsService
        private const int Enabled = 1, SessionRunning = 2, ReadyForService = 3, ServicePerformed = 4;
        private static readonly XNamespace Lars = "LarsServiceV1";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly string _folder;
        private readonly Dictionary<string, string> _properties;
        private readonly Dictionary<int, Stream> _files = new Dictionary<int, Stream>();
        private string _session;
        private int _state = Enabled, _nextHandle = 1, _nextSession = 4711;

        public Instrument(string folder)
        {
            _folder = folder;
            _properties = File.ReadAllLines(Path.Combine(folder, "properties.txt"))
                .Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
        }

        /// <summary>Runs one operation; the result in the shape of the MessagePack-RPC reply.</summary>
        private object Call(string method, IList<string> args)
        {
            switch (method)
            {
                case "openSession":
                    _session = (_nextSession++).ToString();
                    _state = ReadyForService;
                    return _session;
                case "closeSession":
                    bool closed = args[0] == _session;
                    if (closed) { _session = null; _state = Enabled; }
                    return closed;
                case "enterService":
                    bool entered = _session != null && args[0] == _session && _state == ReadyForService;
                    if (entered) { _state = SessionRunning; }
                    return entered;
                case "leaveService":
                    bool left = _state == SessionRunning;
                    if (left) { _state = ServicePerformed; }
                    return left;
                case "getServiceState":
                    return _state;
                case "getInstrumentInfo":
                    return null;
                case "getProperty":
                    string value;
                    return _properties.TryGetValue(args[1], out value) ? value : "";
                case "setProperty":
                    _properties[args[1]] = args[2];
                    return true;
                case "getListOfReports":
                    string reports = Local(_properties["applicationfolder.lars"]);
                    return Directory.GetFiles(reports).Select(Path.GetFileName).OrderBy(f => f).ToArray();
                case "getReport":
                    string report = Local(_properties["applicationfolder.lars"] + args[1]);
                    return File.Exists(report) ? File.ReadAllBytes(report) : new byte[0];
                case "openFile":
                    string file = Local(args[1]);
                    if (!File.Exists(file)) { return 0; }
                    _files[_nextHandle] = File.OpenRead(file);
                    return _nextHandle++;
                case "readFile":
                    Stream stream;
                    if (!_files.TryGetValue(int.Parse(args[0]), out stream)) { return new byte[0]; }
                    byte[] chunk = new byte[64];
                    return chunk.Take(stream.Read(chunk, 0, chunk.Length)).ToArray();
                case "writeFile":
                    return false;
                case "closeFile":
                    int handle = int.Parse(args[0]);
                    bool known = _files.ContainsKey(handle);
                    if (known) { _files[handle].Dispose(); _files.Remove(handle); }
                    return known;
                default:
                    throw new NotSupportedException(method);
            }
        }

        /// <summary>Maps a path of the instrument's file system into the folder.</summary>
        private string Local(string path)
        {
            return Path.Combine(_folder, path.TrimStart('/'));
        }

        /// <summary>Answers a request [0, msgid, method, [args]] with [1, msgid, nil, result].</summary>
        public byte[] AnswerMsgPack(byte[] request)
        {
            IList<MessagePackObject> telegram = Unpacking.UnpackObject(request).Value.AsList();
            string method = telegram[2].AsString();
            List<string> args = telegram[3].AsList().Select(a => a.IsRaw ? a.AsString() : a.ToString()).ToList();
            object result = Call(method, args);
            MemoryStream reply = new MemoryStream();
            using (Packer packer = Packer.Create(reply))
            {
                packer.PackArrayHeader(4).Pack(1).Pack(telegram[1].AsInt32()).PackNull();
                if (method == "getInstrumentInfo") { PackInstrumentInfo(packer); }
                else if (method == "enterService") { packer.PackArrayHeader(1).Pack((bool) result); }
                else if (method == "leaveService" || method == "closeSession" || method == "closeFile") { packer.Pack((bool) result ? 0 : 1); }
                else if (result is string[]) { packer.Pack((string[]) result); }
                else if (result is byte[]) { packer.PackBinary((byte[]) result); }
                else if (result is string) { packer.PackString((string) result); }
                else if (result is bool) { packer.Pack((bool) result); }
                else { packer.Pack((int) result); }
            }
            return reply.ToArray();
        }

        private void PackInstrumentInfo(Packer packer)
        {
            packer.PackMapHeader(5);
            packer.PackString("instrumentName").PackString(_properties["instrument.name"]);
            packer.PackString("instrumentFamily").PackString(_properties["instrument.family"]);
            packer.PackString("instrumentType").PackString(_properties["instrument.type"]);
            packer.PackString("instrumentInterface").PackString(_properties["instrument.interface"]);
            List<string[]> modules = Modules();
            packer.PackString("modules").PackArrayHeader(modules.Count);
            for (int i = 0; i < modules.Count; i++)
            {
                packer.PackMapHeader(5);
                packer.PackString("moduleId").Pack(i + 1);
                packer.PackString("moduleName").PackString(modules[i][0]);
                packer.PackString("moduleSerialNumber").PackString(modules[i][1]);
                packer.PackString("moduleVersionSW").PackString(modules[i][2]);
                packer.PackString("moduleVersionHW").PackString(modules[i][3]);
            }
        }

        private List<string[]> Modules()
        {
            return _properties.Where(p => p.Key.StartsWith("module.")).OrderBy(p => p.Key).Select(p => p.Value.Split(';')).ToList();
        }

        /// <summary>Answers a frame "Request talkId\n&lt;SOAP&gt;" with "Response talkId\n&lt;SOAP&gt;\0".</summary>
        public byte[] AnswerSoapFrame(string frame)
        {
            int header = frame.IndexOf('\n');
            string[] fields = frame.Substring(0, header).Split(' ');
            if (fields[0] != "Request") { return null; }
            XElement operation = XDocument.Parse(frame.Substring(header + 1)).Root.Element(Soap + "Body").Elements().First();
            string method = operation.Name.LocalName;
            object result = Call(method, operation.Elements().Select(e => e.Value).ToList());
            XElement value = new XElement(Lars + (method + "Result"));
            if (method == "getInstrumentInfo")
            {
                value.Add(new XElement(Lars + "instrumentName", _properties["instrument.name"]),
                    new XElement(Lars + "instrumentFamily", _properties["instrument.family"]),
                    new XElement(Lars + "instrumentType", _properties["instrument.type"]),
                    new XElement(Lars + "instrumentInterface", _properties["instrument.interface"]),
                    new XElement(Lars + "modules", Modules().Select((m, i) => new XElement(Lars + "ModuleInfo",
                        new XElement(Lars + "moduleId", i + 1), new XElement(Lars + "moduleName", m[0]), new XElement(Lars + "moduleSerialNumber", m[1]),
                        new XElement(Lars + "moduleVersionSW", m[2]), new XElement(Lars + "moduleVersionHW", m[3])))));
            }
            else if (method == "getServiceState") { value.Value = new[] { "Disabled", "Enabled", "SessionRunning", "ReadyForService", "ServicePerformed", "Error" }[(int) result]; }
            else if (result is string[]) { value.Add(((string[]) result).Select(r => new XElement(Lars + "string", r))); }
            else if (result is byte[]) { value.Value = Convert.ToBase64String((byte[]) result); }
            else if (result is bool) { value.Value = (bool) result ? "true" : "false"; }
            else { value.Value = result.ToString(); }
            XElement envelope = new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Lars + (method + "Response"), value)));
            return Encoding.UTF8.GetBytes("Response " + fields[1] + "\n" + envelope.ToString(SaveOptions.DisableFormatting) + "\0");
        }
    }
}
