// Stand-in for the weighing device (balance) that LARSII talks to. A real device can't be had here,
// so this program plays one on 127.0.0.1 for the program's Ethernet mode: CRLF command lines in,
// "<cmd> <status> <fields>" reply lines out. It answers every command from the protocol tables
// embedded in PRIRONOR.DevicePackage.dll (the same tables the program builds its commands from):
// reads return what the store holds, writes change the store, commands without a table entry get ES.
// The store starts from store.txt beside the program; the load on the pan is typed on the console.
// A mode switch restarts it as a device does: the link drops, and it comes back in the new mode.
// "StartStopHoovering 1" streams binary frames of the pan load on the link until "StartStopHoovering 0".
// A BEL wakes its boot monitor, which takes a new application as S-records (see BootMonitor).
//
//   mono SimDevice.exe <port> <family>[/<variant>] [store file]
//
// Console: a number sets the load on the pan in grams ("150.5"), "unit mg" sets the weight unit,
// "boot" puts it in its boot monitor, "quit" ends the program.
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
        const double ZeroRange = 4.4;   // the zero range of a weigh module: 2 % of its 220 g, in grams
        static int combiPoints;         // the points of a combi adjustment taken so far (empty pan, first load)
        static bool monitor;            // the monitor is active (monActivate): it takes the mon... commands
        static int stepRun;             // the adjustment whose weights the balance asks for; a new one or a reset ends it
        static bool inclinometerLight;  // the inclinometer's light, as last switched
        static int inclinometerStep;    // the step of the inclinometer's adjustment (0x42, 0x4A, 0x5A; 0: none)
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
                else if (line == "boot")
                    lock (sync) bootMonitor = true;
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
                    latestLink = client.GetStream();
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
        /// second, and the device comes back in the new mode with its weight settling for some ten
        /// seconds: the program probes the link 5 s after the switch, then asks for a weight 5 s after
        /// the answer, and takes a weight still settling as the sign that the device has restarted.
        /// </summary>
        static void Restart()
        {
            Console.WriteLine("restarting");
            listener.Stop();
            Thread.Sleep(1000);
            lock (sync) { restart = false; loadChanged = DateTime.Now.AddSeconds(10); }
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
        }

        static void Talk(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                link = stream;
                var reader = new StreamReader(stream, Encoding.ASCII);
                string line;
                try
                {
                    while ((line = ReadCommand(reader)) != null)
                    {
                        line = line.Trim('\0', ' ', '\r');
                        if (line.Length == 0)
                            continue;
                        List<string> replies;
                        lock (sync) replies = BootMonitor(line) ?? Answer(line);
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
            if (line.StartsWith("StartStopHoovering"))
                return Hoover(Split(line));
            if (line.StartsWith("ZZ13") && store.ContainsKey("ESD EsdAlgo"))
                return Tunnel(Split(line));
            if (line.StartsWith("%X") && store.ContainsKey("Sticker"))
                return Keypad(line.Substring(2));

            if (line == "@")
                stepRun++;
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
            // A command whose one argument is an empty string comes without it ("DeviceReset %s" as "DeviceReset").
            if (def == null && !store.ContainsKey(Normalize(line)))
                def = commands.FirstOrDefault(c => c.Syntax == Normalize(line) + " %s");
            if (def == null)
            {
                // Identity lines of a family that no table command covers are stored as they are sent;
                // the SICS device-data probe I2, which the Connect wizard sends every device, keeps its form.
                List<string> raw;
                if (!store.TryGetValue(Normalize(line), out raw))
                    return new List<string> { "ES" };
                return line == "I2" ? new List<string> { "I2 A " + raw[0] } : raw.ToList();
            }
            List<string> args = Match(def, parts) ?? new List<string>();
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
                case "WM_AD_ZERO":
                    return Reply(def, "A", new[] { ZeroAdjust() });
                case "WM_COMBI_CALIB":
                    return Reply(def, "A", new[] { CombiAdjust(args) });
                case "Linearization3Pt":
                case "StartFivePointLinearization":
                case "AdjustmentStart":
                    if (store.ContainsKey(key))
                        return Steps(def, store[key]);
                    break;
                case "ADJUST_UNIT":
                    lift = Math.Sign(int.Parse(args[2], Inv));
                    return Reply(def, "A", null);
                case "REPORT_HEIGHT_STOP_POSITION":
                    return Reply(def, "A", new[] { args[0] + " " + (lift * LiftStop).ToString("0.00", Inv) });
                // The inclinometer: its status code (levelled: 3, 7 with the light on; or the step of its adjustment),
                // four fields unused here and its software version. The utility command switches the light (16 on,
                // 4 off), starts the adjustment or, during one, restarts the sensor levelled (2), and takes the next
                // step (162); it is answered with the status code that follows.
                case "GetInclinometerState":
                    return Reply(def, "A", new[] { Inclinometer() + " 0 0 0 0 110" });
                case "UtilityCommnand":
                    if (args[0] == "16" || args[0] == "4")
                        inclinometerLight = args[0] == "16";
                    else if (args[0] == "2")
                        inclinometerStep = inclinometerStep == 0 ? 0x42 : 0;
                    else if (args[0] == "162" && inclinometerStep != 0)
                        inclinometerStep = inclinometerStep == 0x42 ? 0x4A : 0x5A;
                    return Reply(def, "A", new[] { Inclinometer().ToString(Inv) });
                case "DefBeginToleranceProfile":
                case "DeleteTolerance":
                    return ToleranceProfile(def, args);
                // The monitor, once active, switches the weighing events on (B: they follow) or off, and
                // clears the terminal's password; before it is active it refuses them (L).
                case "monActivate":
                    monitor = true;
                    return Reply(def, "A", null);
                case "monWeighingEvents":
                case "monClearPasswordAndId":
                    return Reply(def, !monitor ? "L" : def.ID == "monWeighingEvents" && args[0] != "0" ? "B" : "A", null);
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
            // One the store holds as ES is a command this balance doesn't know: refused as such.
            if (store.TryGetValue(key, out held) && held[0] == "ES")
                return held.ToList();
            string replyName = Split(def.Responses.FirstOrDefault() ?? def.Syntax).FirstOrDefault() ?? "";
            if (store.TryGetValue(key, out held) || replyName != Split(def.Syntax)[0] && store.TryGetValue(replyName, out held))
                return Reply(def, "A", held);
            return Reply(def, "A", args.Count > 0 ? new[] { string.Join(" ", args) } : null);
        }

        /// <summary>The inclinometer's status code: the step of its adjustment, else levelled (3; 7 with the light on).</summary>
        static int Inclinometer()
        {
            return inclinometerStep != 0 ? inclinometerStep : inclinometerLight ? 7 : 3;
        }

        /// <summary>
        /// A weigh module's zero adjustment: a load within its zero range becomes the new zero point
        /// (step 0), a heavier one is refused as the wrong load (step 1). Fields: step, prompt, weight,
        /// load instruction.
        /// </summary>
        static string ZeroAdjust()
        {
            if (Math.Abs(load) > ZeroRange)
                return "1 \"Unload the pan\" 0 0";
            zeroOffset = load;
            tare = 0;
            return "0 \"Zero adjusted\" 0 0";
        }

        /// <summary>
        /// A weigh module's combi adjustment with two loads, a point each time it is asked: the empty
        /// pan (step 2), then the first load (step 0), then the second load or both (step 4: done);
        /// any other load is a bad load (step 1).
        /// </summary>
        static string CombiAdjust(List<string> args)
        {
            double net = load - zeroOffset, load1 = double.Parse(args[0], Inv), load2 = double.Parse(args[1], Inv);
            Func<double, bool> near = w => Math.Abs(net - w) <= 0.01 + w * 0.001;
            if (near(0)) { combiPoints = 1; return "2"; }
            if (combiPoints == 1 && near(load1)) { combiPoints = 2; return "0"; }
            if (combiPoints == 2 && (near(load2) || near(load1 + load2))) { combiPoints = 0; return "4"; }
            return "1";
        }

        /// <summary>
        /// An adjustment that asks for its weights (the linearizations, the external adjustment): the step lines the store holds
        /// (step, "weight"), each with status B, the first at once, each further one once the weight the
        /// last one asked for lies stable on the pan, and after the last a bare A.
        /// </summary>
        static List<string> Steps(CommandDef def, List<string> steps)
        {
            int run = ++stepRun;
            Stream output = link;
            new Thread(() =>
            {
                try
                {
                    for (int n = 0; n < steps.Count; n++)
                    {
                        double weight = double.Parse(Split(steps[n])[1].Trim('"').Split(' ')[0], Inv);
                        while (true)
                        {
                            Thread.Sleep(100);
                            lock (sync)
                            {
                                if (run != stepRun)
                                    return;
                                if (Stable() && Math.Abs(load - zeroOffset - weight) <= 0.01 + weight * 0.001)
                                    break;
                            }
                        }
                        string reply = n + 1 < steps.Count ? Reply(def, "B", new[] { steps[n + 1] })[0] : Reply(def, "A", null)[0];
                        Console.WriteLine("< {0}", reply);
                        byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r\n");
                        output.Write(bytes, 0, bytes.Length);
                    }
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }   // the program closed the link
            }) { IsBackground = true }.Start();
            return Reply(def, "B", new[] { steps[0] });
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

        // The Taurus keypad's digit keys, 0 to 9
        static readonly string[] KeyDigits = { "19", "18", "14", "10", "17", "13", "9", "16", "12", "8" };
        static int entryLine;        // the sticker line being keyed in (0: none)
        static string keyed = "";    // its digits so far

        /// <summary>
        /// A Taurus's keypad, which "%X&lt;key&gt;" presses; each key is echoed "X=&lt;key&gt;". 12 lists the
        /// sticker (the cell data of the service cassette, lines "n: digits"); 16 starts keying it in, a
        /// line at a time: the digit keys, then 11 ends the line, answered with the line as kept, and
        /// after the last line with "DATA OK". 4 leaves the entry.
        /// </summary>
        static List<string> Keypad(string key)
        {
            var replies = new List<string> { "X=" + key };
            List<string> sticker = store["Sticker"];
            int digit = Array.IndexOf(KeyDigits, key);
            if (entryLine > 0 && digit >= 0)
                keyed += digit;
            else if (entryLine > 0 && key == "11")
            {
                replies.Add(sticker[entryLine - 1] = entryLine + ": " + keyed);
                keyed = "";
                if (++entryLine > sticker.Count)
                {
                    entryLine = 0;
                    replies.Add("DATA OK");
                }
            }
            else if (key == "16")
                entryLine = 1;
            else if (key == "12")
                replies.AddRange(sticker);
            else if (key == "4")
                entryLine = 0;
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

        [ThreadStatic] static Stream link;   // the link the line being answered came on
        static Thread streamer;
        static volatile bool hoovering;

        /// <summary>
        /// "StartStopHoovering 1 [channel mask]" starts the hoover stream on this link: the reply B, then a
        /// frame each sample period of GetBalParams (its 5th field, sent 100 ms at a time) until
        /// "StartStopHoovering 0", answered with A after an empty line that ends the binary run for the
        /// program's line reader. Without a mask the balance streams 3 channels.
        /// </summary>
        static List<string> Hoover(string[] parts)
        {
            hoovering = false;
            if (streamer != null)
                streamer.Join();
            List<string> balance;
            if (!store.TryGetValue("GetBalParams", out balance))
                return new List<string> { "ES" };
            if (parts.Length < 2 || parts[1] == "0")
                return new List<string> { "", "StartStopHoovering A" };
            int mask = parts.Length > 2 ? int.Parse(parts[2], Inv) : 7;
            int channels = Enumerable.Range(0, 8).Count(bit => (mask & (1 << bit)) != 0);
            string[] fields = Split(balance[0]);
            double scale = double.Parse(fields[3], Inv), period = double.Parse(fields[4], Inv);
            List<string> cell;
            double temperature = store.TryGetValue("XP0126", out cell) ? double.Parse(cell[0], Inv) : 0;
            Stream output = link;
            hoovering = true;
            streamer = new Thread(() => SendFrames(output, channels, scale, period, temperature)) { IsBackground = true };
            streamer.Start();
            return new List<string>();   // the stream's thread sends the reply, so that it goes before the frames
        }

        static void SendFrames(Stream output, int channels, double scale, double period, double temperature)
        {
            int perBatch = Math.Max(1, (int)Math.Round(0.1 / period));
            try
            {
                Console.WriteLine("< StartStopHoovering B");
                byte[] reply = Encoding.ASCII.GetBytes("StartStopHoovering B\r\n");
                output.Write(reply, 0, reply.Length);
                while (hoovering)
                {
                    var batch = new List<byte>();
                    for (int n = 0; n < perBatch; n++)
                        batch.AddRange(Frame(Enumerable.Range(0, channels).Select(c => (c == 0 ? load : temperature) * scale).ToArray()));
                    output.Write(batch.ToArray(), 0, batch.Count);
                    Thread.Sleep(100);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }   // the program closed the link
        }

        /// <summary>
        /// One frame: each channel's value (the load in g, then the cell temperature in °C, times the
        /// ScaleFactor of GetBalParams) in 3 bytes, most significant first, two's complement; a status byte
        /// (0); and a checksum byte that makes the sum of the frame's bytes 0 mod 256.
        /// </summary>
        static byte[] Frame(double[] values)
        {
            var frame = new byte[values.Length * 3 + 2];
            for (int i = 0; i < values.Length; i++)
            {
                int value = (int)Math.Round(values[i]);
                frame[3 * i] = (byte)(value >> 16);
                frame[3 * i + 1] = (byte)(value >> 8);
                frame[3 * i + 2] = (byte)value;
            }
            frame[frame.Length - 1] = (byte)(256 - frame.Sum(b => (int)b) % 256);
            return frame;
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

        static bool bootMonitor;               // the boot monitor runs, not the application
        static int imageRecords, imageBytes;   // the application loaded last: its S-records and data bytes
        static NetworkStream latestLink;       // the connection opened last, which a restarted device greets

        /// <summary>A line as ReadLine reads it, or a BEL as soon as it comes: the boot monitor's wake-up has no line end.</summary>
        static string ReadCommand(StreamReader reader)
        {
            var line = new StringBuilder();
            int c;
            while ((c = reader.Read()) >= 0)
            {
                if (c == '\a' && line.Length == 0)
                    return "\a";
                if (c == '\n' || c == '\r')
                    return line.ToString();
                line.Append((char)c);
            }
            return line.Length > 0 ? line.ToString() : null;
        }

        /// <summary>
        /// The boot monitor's replies, or null when the application answers the line. A BEL wakes it, or
        /// READY (a bare XP3100, as an LV12 or a terminal gets it); it answers XP3100 (ready), XP3104 (baud
        /// rate), XP3105 (the terminals behind the bridge, from the store), XP3105 1 (background shown: B),
        /// XP3109 (the ident of the software the device takes, from the store), XP3102 0 (clear the flash:
        /// busy, then done) and XP3103 0 (load: B, then the S-records without a reply, A after the end
        /// record), and restarts into the new application on XP0400. Other lines go unanswered.
        /// </summary>
        static List<string> BootMonitor(string line)
        {
            if (line == "\a" || line == "XP3100")
                bootMonitor = true;
            if (!bootMonitor)
                return null;
            List<string> held;
            switch (Split(line)[0])
            {
                case "\a":
                case "XP3100":
                    return new List<string> { "XP3100 A" };
                case "XP3104":
                    return new List<string> { "XP3104 A" };
                case "XP3105":
                case "XP3109":
                    if (line == "XP3105 1")
                        return new List<string> { "XP3105 B" };
                    return new List<string> { line + " A " + (store.TryGetValue(line, out held) ? held[0] : "0") };
                case "XP3102":
                    imageRecords = imageBytes = 0;
                    return new List<string> { "XP3102 B", "XP3102 A" };
                case "XP3103":
                    return new List<string> { "XP3103 B" };
                case "XP0400":
                    bootMonitor = false;
                    new Thread(Reboot) { IsBackground = true }.Start();
                    break;
                default:
                    if (Regex.IsMatch(line, "^S[0-9]"))
                        return TakeRecord(line);
                    break;
            }
            return new List<string>();
        }

        /// <summary>
        /// Takes an S-record (type, byte count, address, data, checksum in hex) into the image: E 2 for a
        /// malformed record, E 5 for a wrong checksum, A after the end record (S7, S8, S9).
        /// </summary>
        static List<string> TakeRecord(string record)
        {
            if (record.Length < 10 || record.Length % 2 != 0 || !Regex.IsMatch(record, "^S[0-9][0-9A-Fa-f]+$"))
                return new List<string> { "XP3103 E 2" };
            byte[] bytes = Enumerable.Range(1, record.Length / 2 - 1).Select(i => Convert.ToByte(record.Substring(2 * i, 2), 16)).ToArray();
            if (bytes[0] != bytes.Length - 1)
                return new List<string> { "XP3103 E 2" };
            // The checksum is the complement of the low byte of the sum of the bytes before it.
            if (bytes.Sum(b => b) % 256 != 255)
                return new List<string> { "XP3103 E 5" };
            imageRecords++;
            char type = record[1];
            if (type >= '1' && type <= '3')
                imageBytes += bytes.Length - 2 - (type - '0' + 1);
            if (type < '7')
                return new List<string>();
            Console.WriteLine("boot monitor: took {0} S-records, {1} bytes of application", imageRecords, imageBytes);
            return new List<string> { "XP3103 A" };
        }

        /// <summary>
        /// After XP0400 the device restarts into the new application; the program drops its link and
        /// opens it again at once, and the device greets that link with its start-up line.
        /// </summary>
        static void Reboot()
        {
            Thread.Sleep(100);
            Restart();
            List<string> startup;
            lock (sync) startup = Answer("I4");
            Console.WriteLine("< {0}", startup[0]);
            byte[] bytes = Encoding.ASCII.GetBytes(startup[0] + "\r\n");
            try
            {
                latestLink.Write(bytes, 0, bytes.Length);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        }
    }
}
