// Stand-in for the weighing device (balance) that LARSII talks to. A real device can't be had here,
// so this program plays one on 127.0.0.1 for the program's Ethernet mode: CRLF command lines in,
// "<cmd> <status> <fields>" reply lines out. It answers every command from the protocol tables
// embedded in PRIRONOR.DevicePackage.dll (the same tables the program builds its commands from):
// reads return what the store holds, writes change the store, commands without a table entry get ES.
// The store starts from store.txt beside the program; the load on the pan is typed on the console.
// A mode switch restarts it as a device does: the link drops, and it comes back in the new mode.
//
//   mono SimDevice.exe <port> <family>[/<variant>] [store file]
//
// Console: a number sets the load on the pan in grams ("150.5"), "unit mg" sets the weight unit,
// "quit" ends the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace SimDevice
{
    /// <summary>One command of a protocol table: its ID, syntax and reply formats.</summary>
    class CommandDef
    {
        public string ID;
        public string Syntax;
        public List<string> Responses = new List<string>();
        public Regex[] Tokens;
    }

    class Program
    {
        const string ResourcePrefix = "PRIRONOR.DevicePackage.Devices.";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static readonly object sync = new object();
        static List<CommandDef> commands = new List<CommandDef>();
        static Dictionary<string, List<string>> store = new Dictionary<string, List<string>>();

        // The pan: gross load in grams, zero offset and tare, and when the load last changed.
        static double load, zeroOffset, tare;
        static DateTime loadChanged = DateTime.MinValue;
        static string unit = "g";
        static string sent;   // the name of the command being answered
        static bool restart;  // a mode switch was answered: the device restarts in the new mode
        static int lift;      // the weighing cell's lift: at its upper stop (1), its lower stop (-1) or the middle (0)
        const double LiftStop = 12.5;   // the stops' distance from the middle, in mm
        static TcpListener listener;

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: mono SimDevice.exe <port> <family>[/<variant>] [store file]");
                return 2;
            }
            int port = int.Parse(args[0], Inv);
            // A variant ("Lotus/DA") is the family's device with the store sections named for it too.
            string variant = args[1];
            string family = variant.Split('/')[0];
            string home = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string storeFile = args.Length > 2 ? args[2] : Path.Combine(home, "store.txt");

            LoadTables(Path.Combine(home, "PRIRONOR.DevicePackage.dll"), TablesOf(family));
            LoadStore(storeFile, family, variant);

            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Console.WriteLine("SimDevice: {0} on 127.0.0.1:{1}, {2} commands, {3} stored values",
                variant, port, commands.Count, store.Count);
            new Thread(Serve) { IsBackground = true }.Start();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit")
                    break;
                double value;
                if (line.StartsWith("unit "))
                    lock (sync) unit = line.Substring(5).Trim();
                else if (double.TryParse(line, NumberStyles.Float, Inv, out value))
                    lock (sync) { load = value; loadChanged = DateTime.Now; }
                else if (line.Length > 0)
                    Console.WriteLine("load {0} g, unit {1}", load, unit);
            }
            if (Console.IsInputRedirected)
                Thread.Sleep(Timeout.Infinite);   // started without a console: keep serving
            return 0;
        }

        /// <summary>The tables each device family's protocol loads, base first, as the program does.</summary>
        static string[] TablesOf(string family)
        {
            switch (family)
            {
                case "Tigris": case "Take5": case "Dragon": case "Duplo": case "Viking":
                case "JLC": case "Piranha": case "Phoenix": case "Modulo":
                    return new[] { "SICSProtocol", "Tigris.TigrisProtocol" };
                case "Lotus": case "Magellan": case "PLL": case "RealLotus": case "Rainbow":
                case "DaVinci": case "PHMeter":
                    return new[] { "SICSProtocol", "Tigris.TigrisProtocol", "Lotus.LotusProtocol" };
                case "FireFox":
                    return new[] { "SICSProtocol", "Tigris.TigrisProtocol", "Lotus.LotusProtocol", "FireFox.FireFoxProtocol" };
                case "Vulkan": case "Gobi": case "GobiBoost": case "GobiF":
                    return new[] { "Vulkan.VulkanProtocol" };
                case "Taurus":
                    return new[] { "Taurus.TaurusProtocol" };
                default:
                    return new[] { "SICSProtocol" };
            }
        }

        static void LoadTables(string dll, string[] tables)
        {
            var assembly = Assembly.LoadFrom(dll);
            var byId = new Dictionary<string, CommandDef>();
            foreach (string table in tables)
            {
                var doc = new XmlDocument();
                using (Stream s = assembly.GetManifestResourceStream(ResourcePrefix + table + ".xml"))
                {
                    if (s == null)
                        throw new FileNotFoundException("No embedded table " + table);
                    doc.Load(s);
                }
                foreach (XmlElement node in doc.SelectNodes("ProtocolCommands/Command"))
                {
                    var def = new CommandDef { ID = Unquote(node["ID"].InnerText), Syntax = Unquote(node["Syntax"].InnerText) };
                    foreach (XmlNode r in node.SelectSingleNode("Responses").ChildNodes)
                        if (r is XmlElement)
                            def.Responses.Add(Unquote(r.InnerText));
                    def.Tokens = def.Syntax.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(TokenPattern).ToArray();
                    byId[def.ID] = def;   // a later table overrides an earlier one, as in the program
                }
            }
            commands = byId.Values.ToList();
        }

        static string Unquote(string text)
        {
            text = text.Trim('\r', '\n', ' ');
            if (text.StartsWith("\"")) text = text.Substring(1);
            if (text.EndsWith("\"")) text = text.Substring(0, text.Length - 1);
            return text;
        }

        /// <summary>A syntax token as a pattern: literal text, with %s %d %f %m standing for a value; a quoted "%s" keeps its quotes.</summary>
        static Regex TokenPattern(string token)
        {
            string p = Regex.Replace(Regex.Escape(token.Replace("\"%s\"", "%s")), "%[sdfmc](=[^ ]*)?", "(.+)");
            return new Regex("^" + p + "$");
        }

        /// <summary>
        /// store.txt: "key = fields" lines, the key being the read command as sent and the fields what
        /// follows the status in its reply; "key += fields" adds a further reply line. A [section] names
        /// the families its lines are for; lines before the first section hold for all. A section named
        /// for a variant ("[Lotus/DA]") is read only by that variant, after its family's, and overrides them.
        /// </summary>
        static void LoadStore(string file, string family, string variant)
        {
            string section = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2);
                    continue;
                }
                if (section != null && !section.Split(' ').Any(name => name == family || name == variant))
                    continue;
                bool append = line.Contains("+=") && (line.IndexOf("+=") < line.IndexOf('=') + 1);
                int eq = line.IndexOf(append ? "+=" : "=");
                if (eq < 0)
                    continue;
                string key = Normalize(line.Substring(0, eq));
                string value = line.Substring(eq + (append ? 2 : 1)).Trim();
                if (append && store.ContainsKey(key))
                    store[key].Add(value);
                else
                    store[key] = new List<string> { value };
            }
        }

        static string Normalize(string command)
        {
            return string.Join(" ", Split(command.Trim()));
        }

        /// <summary>Splits at spaces outside double quotes.</summary>
        static string[] Split(string line)
        {
            return Regex.Split(line.Trim(), "\\s+(?!([^\"]*\"[^\"]*\")*[^\"]*\"[^\"]*$)")
                .Where((part, i) => part.Length > 0).ToArray();
        }

        static void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    Thread.Sleep(100);   // restarting: the port refuses connections for a moment
                    continue;
                }
                new Thread(() => Talk(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// A mode switch restarts the device: the link drops, the port refuses connections for a
        /// second, and the device comes back in the new mode with its weight settling for a while.
        /// </summary>
        static void Restart()
        {
            Console.WriteLine("restarting");
            listener.Stop();
            Thread.Sleep(1000);
            lock (sync) { restart = false; loadChanged = DateTime.Now.AddSeconds(5); }
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
        }

        static void Talk(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                string line;
                try
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        line = line.Trim('\0', ' ', '\r');
                        if (line.Length == 0)
                            continue;
                        List<string> replies;
                        lock (sync) replies = Answer(line);
                        Console.WriteLine("> {0}", line);
                        foreach (string reply in replies)
                        {
                            Console.WriteLine("< {0}", reply);
                            byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r\n");
                            stream.Write(bytes, 0, bytes.Length);
                        }
                        if (restart)
                        {
                            client.Close();
                            Restart();
                            return;
                        }
                    }
                }
                catch (IOException) { }
            }
        }

        /// <summary>Finds the table command the line is, and answers it.</summary>
        static List<string> Answer(string line)
        {
            // The service-session challenge needs an authentication this stand-in does not have.
            if (line.StartsWith("XM1070"))
                return new List<string> { "ES" };
            if (line.StartsWith("ZZ13") && store.ContainsKey("ESD EsdAlgo"))
                return Tunnel(Split(line));

            string[] parts = Split(line);
            sent = parts[0];
            CommandDef def = null;
            int best = -1;
            foreach (CommandDef candidate in commands)
            {
                List<string> values = Match(candidate, parts);
                if (values == null)
                    continue;
                // The most literal syntax wins; between equals, a read for a bare line, a write otherwise.
                int score = candidate.Tokens.Length * 8 - values.Count * 4 + (IsPan(candidate.ID) ? 2 : 0)
                    + (values.Count == 0 ? (IsRead(candidate.ID) ? 1 : 0) : (IsWrite(candidate.ID) ? 1 : 0));
                if (score > best)
                {
                    best = score;
                    def = candidate;
                }
            }
            if (def == null)
            {
                // Identity lines of a family that no table command covers are stored as they are sent.
                List<string> raw;
                return store.TryGetValue(Normalize(line), out raw) ? raw.ToList() : new List<string> { "ES" };
            }
            List<string> args = Match(def, parts);
            string key = Normalize(line);

            switch (def.ID)
            {
                case "SendStableWeight":
                case "SendStableWeightInDisplayUnit":
                    while (!Stable())
                    {
                        Monitor.Exit(sync);
                        Thread.Sleep(100);
                        Monitor.Enter(sync);
                    }
                    return Reply(def, "S", new[] { WeightFields(load - zeroOffset - tare) });
                case "SendWeightValueImmediately":
                case "SendWeightImmediatelyInDisplayUnit":
                case "SendWeightValueImmediatelyAndRepeat":
                    return Reply(def, Stable() ? "S" : "D", new[] { WeightFields(load - zeroOffset - tare) });
                case "Zero":
                case "ZeroImmediately":
                    zeroOffset = load;
                    tare = 0;
                    return Reply(def, "A", null);
                case "Tare":
                case "TareImmediately":
                    tare = load - zeroOffset;
                    return Reply(def, "S", new[] { WeightFields(tare) });
                case "ClearTareValue":
                    tare = 0;
                    return Reply(def, "A", null);
                case "ADJUST_UNIT":
                    lift = Math.Sign(int.Parse(args[2], Inv));
                    return Reply(def, "A", null);
                case "REPORT_HEIGHT_STOP_POSITION":
                    return Reply(def, "A", new[] { args[0] + " " + (lift * LiftStop).ToString("0.00", Inv) });
                case "DefBeginToleranceProfile":
                case "DeleteTolerance":
                    return ToleranceProfile(def, args);
                case "SetServiceApplicationStatus":
                    // The mode query of the Lotus tables tells service mode by 2, the Tigris one by 1.
                    Write(def, new List<string> { args[0] != "0" && commands.Any(c => c.ID == "GetServiceStatus") ? "2" : args[0] });
                    restart = true;
                    return Reply(def, "A", null);
            }
            // A device test runs on the display: started (B), then done once gone through (A), or ended as
            // the store holds (e.g. "E 2": failed by the user). The test heater, switched on or off, stays
            // under the device's control: accepted (B), no end line.
            if (def.ID.StartsWith("SpecialFireFoxDeviceTest"))
                return new List<string> { sent + " B", sent + " " + (store.ContainsKey(key) ? store[key][0] : "A") };
            if (def.ID.StartsWith("ExtTestHeater"))
                return Reply(def, "B", null);

            if (IsRead(def.ID))
            {
                List<string> value;
                if (!store.TryGetValue(key, out value))
                    return new List<string> { "ES" };
                return Reply(def, "A", value);
            }
            if (IsWrite(def.ID))
            {
                Write(def, args);
                return Reply(def, "A", null);
            }
            // Actions: the reply carries what the store holds under the line as sent or the reply's name, or echoes the arguments.
            List<string> held;
            string replyName = Split(def.Responses.FirstOrDefault() ?? def.Syntax).FirstOrDefault() ?? "";
            if (store.TryGetValue(key, out held) || replyName != Split(def.Syntax)[0] && store.TryGetValue(replyName, out held))
                return Reply(def, "A", held);
            return Reply(def, "A", args.Count > 0 ? new[] { string.Join(" ", args) } : null);
        }

        /// <summary>
        /// The tolerance profiles the balance lists (GetToleranceProfiles: a line a profile, its ID first, and
        /// a bare line at the end): a definition replaces the profile of its ID or adds it, ID 0 taking the
        /// next free one; a delete removes it.
        /// </summary>
        static List<string> ToleranceProfile(CommandDef def, List<string> args)
        {
            List<string> profiles = store["GetToleranceProfiles"];
            int at = profiles.FindIndex(l => Split(l).FirstOrDefault() == args[0]);
            if (def.ID == "DeleteTolerance")
            {
                if (at >= 0)
                    profiles.RemoveAt(at);
                return Reply(def, "A", null);
            }
            if (args[0] == "0")
                args[0] = (profiles.Select(l => Split(l).FirstOrDefault()).Where(id => id != null).Select(int.Parse).DefaultIfEmpty(0).Max() + 1).ToString(Inv);
            if (at >= 0)
                profiles[at] = string.Join(" ", args);
            else
                profiles.Insert(profiles.Count - 1, string.Join(" ", args));
            return Reply(def, "A", null);
        }

        /// <summary>
        /// The ESD kit of a DA.000 balance, behind the ZZ13 tunnel: "ZZ13 0" opens or closes the tunnel,
        /// "ZZ13 1" unlocks it; "ZZ13 2 &lt;line&gt;" hands a line to the kit, acknowledged (ZZ13 A) and
        /// answered "ZZ13 C D &lt;reply&gt;". The kit answers what the store holds under "ESD &lt;command&gt;"
        /// (I3 software version, I5 software ID, EsdAlgo algorithm mode), takes a new mode (EsdAlgo n),
        /// unlocks its commands (ZZ00) and answers a restart (R01) with its start-up line (I4).
        /// </summary>
        static List<string> Tunnel(string[] parts)
        {
            var replies = new List<string> { "ZZ13 A" };
            if (parts.Length < 3 || parts[1] != "2")
                return replies;
            string name = parts[2] == "R01" ? "I4" : parts[2];
            List<string> held;
            string reply = name + " A";
            if (name == "EsdAlgo" && parts.Length > 3)
                store["ESD EsdAlgo"] = new List<string> { parts[3] };
            else if (store.TryGetValue("ESD " + name, out held))
                reply += " " + held[0];
            else if (name != "ZZ00")
                reply = "ES";
            replies.Add("ZZ13 C D " + reply);
            return replies;
        }

        /// <summary>The values of the line's placeholders, or null when the line is not this command.</summary>
        static List<string> Match(CommandDef def, string[] parts)
        {
            if (def.Tokens.Length != parts.Length)
                return null;
            var values = new List<string>();
            for (int i = 0; i < parts.Length; i++)
            {
                Match m = def.Tokens[i].Match(parts[i]);
                if (!m.Success)
                    return null;
                for (int g = 1; g < m.Groups.Count; g++)
                    values.Add(m.Groups[g].Value);
            }
            return values;
        }

        /// <summary>Commands that weigh, zero or tare the load on the pan.</summary>
        static bool IsPan(string id)
        {
            return Regex.IsMatch(id, "^(Send(Stable)?Weight|Zero|Tare|ClearTareValue)");
        }

        static bool IsRead(string id)
        {
            return Regex.IsMatch(id, "^(Get|Inquire|Inquiry|Read|List|Check|InclinoState|GWPApproved|ProductionRevision|\\w*Selectable$)");
        }

        static bool IsWrite(string id)
        {
            return Regex.IsMatch(id, "^(Set|Cset|Reset[A-Z]|Clear|Format|Edit|Add|Delete|Modify)");
        }

        /// <summary>
        /// Keeps a written value where its read finds it: under "name index" when the read takes an
        /// index, in the line of a multi-line value whose first field is the index, else under the name.
        /// </summary>
        static void Write(CommandDef def, List<string> args)
        {
            string name = Split(def.Syntax)[0];
            string literal = string.Join(" ", Split(def.Syntax).TakeWhile(t => !t.Contains("%")));
            if (args.Count == 0)
            {
                // A reset: the counter it clears reads back as zero.
                string readKey = store.Keys.FirstOrDefault(k => k == name);
                if (readKey != null && (def.ID.StartsWith("Reset") || def.ID.StartsWith("Cset")))
                    store[readKey] = new List<string> { "0" };
                return;
            }
            string indexed = literal + " " + args[0];
            if (args.Count > 1 && store.ContainsKey(indexed))
            {
                store[indexed] = new List<string> { string.Join(" ", args.Skip(1)) };
                return;
            }
            List<string> lines;
            if (store.TryGetValue(literal, out lines) && lines.Count > 1)
            {
                int i = lines.FindIndex(l => Split(l).FirstOrDefault() == args[0]);
                if (i >= 0)
                {
                    lines[i] = string.Join(" ", args);
                    return;
                }
            }
            store[literal] = new List<string> { string.Join(" ", args) };
        }

        /// <summary>
        /// Fills the command's reply format: %c takes the status, the first value placeholder takes the
        /// fields, further placeholders are left out. Several lines get status B but the last.
        /// </summary>
        static List<string> Reply(CommandDef def, string status, IList<string> values)
        {
            string format = def.Responses.Count > 0 ? def.Responses[0] : Split(def.Syntax)[0] + " %c";
            // Replies that are lines of text rather than "<cmd> <status> <fields>" are sent as stored.
            if (values != null && values.Count > 0 && (def.Responses.Count > 1 || format.StartsWith("%")))
                return values.ToList();
            var replies = new List<string>();
            int count = values == null || values.Count == 0 ? 1 : values.Count;
            for (int n = 0; n < count; n++)
            {
                string fields = values == null || values.Count == 0 ? "" : values[n];
                string lineStatus = n < count - 1 && status == "A" ? "B" : status;
                var output = new List<string>();
                bool filled = false;
                string[] tokens = format.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tokens.Length; i++)
                {
                    string token = tokens[i];
                    if (i == 0 && token.Contains("xx"))
                        output.Add(sent);   // one format for a numbered group of commands: the reply names the one sent
                    else if (token == "%c")
                        output.Add(lineStatus);
                    else if (Regex.IsMatch(token, "^\"?%[sdfm]"))
                    {
                        if (!filled && fields.Length > 0)
                            output.Add(fields);
                        filled = true;
                    }
                    else if (token.Contains("%"))
                        output.Add(Regex.Replace(token, "%[sdfm]", fields));
                    else
                        output.Add(token);
                }
                replies.Add(string.Join(" ", output));
            }
            return replies;
        }

        static bool Stable()
        {
            return (DateTime.Now - loadChanged).TotalMilliseconds > 1500;
        }

        /// <summary>A weight in grams as "value unit" in the current unit.</summary>
        static string WeightFields(double grams)
        {
            double factor;
            switch (unit)
            {
                case "kg": factor = 0.001; break;
                case "mg": factor = 1000; break;
                case "ct": factor = 5; break;
                case "lb": factor = 1 / 453.59237; break;
                case "oz": factor = 1 / 28.349523125; break;
                default: factor = 1; break;
            }
            return string.Format(Inv, "{0,10:0.0000} {1}", grams * factor, unit).Trim();
        }
    }
}
