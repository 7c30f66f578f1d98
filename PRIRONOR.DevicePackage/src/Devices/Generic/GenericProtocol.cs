/*
 * GenericProtocol is a lazily created singleton Protocol for a small set of weighing commands.
 * CreateCommand builds the zero, tare and weight commands, each with its command text, response
 * templates and ParseResponse. ProcessResponse calls a command's ParseResponse to split the raw
 * reply into numbered items, then maps the status token to a ResponseStatus through
 * InterpretStatus. GetCommandString produces a string only for SendStableWeight, which
 * Device.SendQuickCommand sends directly.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.Generic
{
    public class GenericProtocol : Protocol
    {
        private static GenericProtocol instance;

        private static object syncLock = new object();

        public static GenericProtocol Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncLock)
                    {
                        if (instance == null)
                        {
                            instance = new GenericProtocol();
                        }
                    }
                }
                return instance;
            }
        }

        private GenericProtocol()
            : base()
        {
        }

        /// <summary>
        /// Each supported ID gets a fresh Command whose parser is this class's ParseResponse; any
        /// other ID throws NotSupportedException.
        /// </summary>
        public override Command CreateCommand(CommandID id)
        {
            Command cmd = null;
            switch (id)
            {
                case CommandID.SendStableWeight:
                    cmd = new Command(id, "S", new List<String>(new string[] { "S %c %f %s" }));
                    cmd.ParseResponse = ParseResponse;
                    return cmd;
                case CommandID.SendWeightValueImmediately:
                    cmd = new Command(id, "SI", new List<String>(new string[] { "S %c %f %s" }));
                    cmd.ParseResponse = ParseResponse;
                    return cmd;
                case CommandID.Zero:
                    cmd = new Command(id, "Z", new List<String>(new string[] { "Z %c" }));
                    cmd.ParseResponse = ParseResponse;
                    return cmd;
                case CommandID.Tare:
                    cmd = new Command(id, "T", new List<String>(new string[] { "T %c" }));
                    cmd.ParseResponse = ParseResponse;
                    return cmd;
                default:
                    throw new NotSupportedException("No definition for the Command ID: " + id.ToString());
            }
        }

        /// <summary>
        /// Stores the built command in the inherited Command property, which is shared by every
        /// user of the singleton, and returns String.Empty for any ID except SendStableWeight.
        /// </summary>
        public override string GetCommandString(CommandID id, CommandArgs args)
        {
            switch (id)
            {
                case CommandID.SendStableWeight:
                    Command = new Command(id, "S", new List<String>(new string[] { "S %f %s", "S %c %f %s" }));
                    Command.ParseResponse = ParseResponse;
                    return Command.BuildCommandString(Command, null);
            }

            return String.Empty;
        }

        private ResponseItems ParseResponse(Command command, string response)
        {
            // Splits on runs of whitespace that are followed by an even number of double quotes
            // before the end of the string, so spaces inside a quoted section do not split it;
            // e.g. S S 1.5 "g x" gives four parts.
            string pattern = "\\s+(?!([^\"]*\"[^\"]*\")*[^\"]*\"[^\"]*$)";
            Regex regex = new Regex(pattern);
            string[] responses = regex.Split(response);

            int count = 0;

            ResponseItems items = null;

            // Only the weight, zero and tare commands produce items. Every other command gets
            // null, which ProcessResponse reports as SyntaxError.
            switch (command.ID)
            {
                case CommandID.Zero:
                case CommandID.Tare:
                    items = new ResponseItems();
                    foreach (String s in responses)
                    {
                        items.Add(new ResponseItem(count++, s, DataItemState.Present));
                    }
                    break;
                case CommandID.SendStableWeight:
                case CommandID.SendWeightValueImmediately:
                    items = new ResponseItems();
                    foreach (String s in responses)
                    {
                        // A weight reply of three parts has no status field. For "S 12.5 g" the
                        // items become S, S, 12.5, g, so the inserted "S" sits at index 1 where
                        // ProcessResponse looks for the status; a four-part reply such as "S D
                        // 12.5 g" is kept as is.
                        if (count == 1 && responses.Length == 3)
                        {
                            // Response has no status field, so a stable status is inserted.
                            items.Add(new ResponseItem(count++, @"S", DataItemState.Present));
                        }

                        // Response is available and should be added.            
                        items.Add(new ResponseItem(count++, s, DataItemState.Present));
                    }
                    break;
            }

            return items;
        }

        /// <summary>
        /// Interprets the status so that an enum is sent instead of a base string. 
        /// </summary>
        /// <param name="status">Status String</param>
        /// <returns>The ResponseStatus</returns>
        protected override ResponseStatus InterpretStatus(string status)
        {
            // Matching is exact and case-sensitive; any other token gives Unknown.
            switch (status)
            {
                case "S":
                    return ResponseStatus.Stable;
                case "D":
                    return ResponseStatus.Dynamic;
                case "I":
                    return ResponseStatus.Inaccessible;
                case "+":
                    return ResponseStatus.Overload;
                case "-":
                    return ResponseStatus.Underload;
                case "B":
                    return ResponseStatus.MoreResponsesPending;
                case "C":
                    return ResponseStatus.WaitingForNextCommand;
                case "A":
                    return ResponseStatus.Success;
                case "ES":
                    return ResponseStatus.SyntaxError;
                case "ET":
                    return ResponseStatus.TimeoutError;
                case "L":
                case "EL":
                    return ResponseStatus.LogicalError;
                case "E":
                    return ResponseStatus.CustomError;
                default:
                    return ResponseStatus.Unknown;
            }
        }

        public override CommandResult ProcessResponse(Command command, string response)
        {
            CommandResult result = new CommandResult(response);
            result.ID = (int)command.ID;
            result.Items = command.ParseResponse(command, response);
            if (result.Items != null)
            {
                switch (command.ID)
                {
                    case CommandID.SendStableWeight:
                    case CommandID.SendWeightValueImmediately:
                    case CommandID.Zero:
                    case CommandID.Tare:
                        // Item 1 is the status, e.g. "Z A" gives Success. A reply with a single
                        // part, such as "ES", has no item 1, so the whole response is interpreted
                        // and gives SyntaxError.
                        if (result.Items.Count > 1)
                        {
                            result.Status = InterpretStatus(result.Items[1].Item);
                            break;
                        }

                        result.Status = InterpretStatus(response);
                        break;
                }
            }
            else
            {
                result.Status = ResponseStatus.SyntaxError;
            }

            return result;
        }
    }
}
