/*
 * Turns the device's text replies into CommandResult objects, using a command set read from an XML
 * description. CreateCommand attaches this class's ParseResponse to every command it returns, and
 * its own BuildCommandString only to SetAdjustmentWeight. ProcessResponse first stores the current
 * command in the Command property and settles end-of-function and syntax-error replies at once. It
 * then runs the command's parser delegate to split the reply into items and refines the status
 * from the command ID and the reply text. When the parser returns null, a few commands are matched
 * on raw text and the rest go to InterpretStatus.
 */
using System;

using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.Vulkan
{
    public class VulkanProtocol : Protocol
    {
        #region Member Data
        /// <summary>
        /// Name of the XML command description that Initialize passes to AddToCommandSet.
        /// </summary>
        const string ProtocolFileName = "PRIRONOR.DevicePackage.Devices.Vulkan.VulkanProtocol.xml";
        #endregion

        #region Methods
        public override void Initialize()
        {
            // Base initialization runs first, and the commands from the XML description are added
            // on top of it.
            base.Initialize();

            // create command set
            this.AddToCommandSet(VulkanProtocol.ProtocolFileName);
        }

        /// <summary>
        /// The status starts as MoreResponsesPending and keeps that value unless a rule below
        /// changes it. The command is stored first so the checks below can read it.
        /// </summary>
        public override CommandResult ProcessResponse(Command command, string response)
        {
            this.Command = command;

            CommandResult result = new CommandResult(response);
            result.Status = ResponseStatus.MoreResponsesPending;

            // "EF", and any reply with " EOB" after its first character, end the function at once.
            // The result then carries no raw text, items or ID.
            if (response == "EF")
            {
                result.Status = ResponseStatus.EndFunction;

                return result;
            }
            else
                if (response.IndexOf(" EOB") > 0)
            {
                result.Status = ResponseStatus.EndFunction;

                return result;
            }
            else
                if (response == "ES")
            {
                // For these two commands the result ID is kept on "ES", so the caller can tell
                // which step was rejected. For every other command a syntax error leaves the ID
                // unset. A null command also leaves the ID unset.
                if (this.Command != null
                    && (this.Command.ID == CommandID.StartStandardCalibration
                    ||
                    this.Command.ID == CommandID.SetAdjustmentWeight))
                {
                    result.ID = (int)this.Command.ID;
                }

                result.Status = ResponseStatus.SyntaxError;

                return result;
            }

            // Only replies that passed the three checks above keep their raw text, which the text
            // searches below read.
            result.RawData = response;

            // With no command, the result keeps MoreResponsesPending and has no ID and no items.
            if (this.Command != null)
            {
                result.ID = (int)this.Command.ID;

                if (result.Items == null)
                    result.Items = new ResponseItems();

                ResponseItems childItems;

                // The delegate is the one CreateCommand assigned, normally ParseResponse below. A
                // null return means the reply matched no response format, which sends control to
                // the raw-text branches further down.
                childItems = this.Command.ParseResponse(this.Command, response);

                if (childItems != null)
                {
                    foreach (ResponseItem addItem in childItems)
                        result.Items.Add(addItem);

                    // One ResponseFormat entry means this reply finishes the command; with two or
                    // more entries, more replies are still expected.
                    if (this.Command.ResponseFormat.Count == 1)
                        result.Status = ResponseStatus.Success;
                    else
                        result.Status = ResponseStatus.MoreResponsesPending;

                    // A first item "S" with "+" gives Overload, with "-" gives Underload, and with
                    // anything else, such as a weight value, gives Stable. A first item "SD" gives
                    // Dynamic. The reply "S -" arrives from ParseResponse as the items "S" and "-"
                    // and becomes Underload.
                    if (this.Command.ID == CommandID.SendStableWeight
                        ||
                        this.Command.ID == CommandID.SendWeightValueImmediately)
                    {
                        if (result.Items[0].Item == "S")
                        {
                            if (result.Items[1].Item == "+")
                                result.Status = ResponseStatus.Overload;
                            else
                                if (result.Items[1].Item == "-")
                                result.Status = ResponseStatus.Underload;
                            else
                                result.Status = ResponseStatus.Stable;
                        }

                        if (result.Items[0].Item == "SD")
                            result.Status = ResponseStatus.Dynamic;
                    }

                    // Same mapping as above, for the commands that report weight in the display
                    // unit.
                    if (this.Command.ID == CommandID.SendWeightImmediatelyInDisplayUnit
                        ||
                        this.Command.ID == CommandID.SendStableWeightInDisplayUnit)
                    {
                        if (result.Items[0].Item == "S")
                        {
                            if (result.Items[1].Item == "+")
                                result.Status = ResponseStatus.Overload;
                            else
                                if (result.Items[1].Item == "-")
                                result.Status = ResponseStatus.Underload;
                            else
                                result.Status = ResponseStatus.Stable;
                        }

                        if (result.Items[0].Item == "SD")
                            result.Status = ResponseStatus.Dynamic;
                    }

                    // Success needs at least three items, starting with "D" and "t"; otherwise the
                    // status set by the format count stays.
                    if (this.Command.ID == CommandID.GetCellTemperature
                        && result.Items.Count > 2
                        && result.Items[0].Item == "D"
                        && result.Items[1].Item == "t")
                    {
                        result.Status = ResponseStatus.Success;
                    }

                    // Any "D" reply whose raw text contains "not ok" is a CustomError; every other
                    // "D" reply is Success.
                    if (this.Command.ID == CommandID.StartExternalServiceCalibration
                        && result.Items[0].Item == "D")
                    {
                        if (result.RawData == "ES")
                            result.Status = ResponseStatus.SyntaxError;
                        else
                            if (result.RawData.IndexOf("not ok") > -1)
                            result.Status = ResponseStatus.CustomError;
                        else
                            result.Status = ResponseStatus.Success;
                    }

                    // The texts are tried in this order and the first match wins, so a reply
                    // holding both "HeaterTest ok" and "Reset" is Success. A Reset reply sets
                    // error code 3, and "HeaterTest Temp.high" sets 2. If nothing matches, the
                    // earlier status stays.
                    if (this.Command.ID == CommandID.StartTemperatureOverload)
                    {
                        if (result.RawData.IndexOf("HeaterTest ok") > -1)
                            result.Status = ResponseStatus.Success;
                        else
                            if (result.RawData.IndexOf("Reset") > -1)
                        {
                            result.Status = ResponseStatus.CustomError;
                            result.CustomError = 3;
                        }
                        else
                                if (result.RawData.IndexOf("HeaterTest Temp.high") > -1)
                        {
                            result.Status = ResponseStatus.CustomError;
                            result.CustomError = 2;
                        }
                        else
                                if (result.RawData.IndexOf("Timeout") > -1)
                            result.Status = ResponseStatus.TimeoutError;
                        else
                            if (result.RawData == "ES")
                            result.Status = ResponseStatus.SyntaxError;
                    }

                    // The confirmation text sets Success; without it, the status from the format
                    // count stays. The clear commands below follow the same rule.
                    if (this.Command.ID == CommandID.SetUnderloadLimit)
                    {
                        if (result.RawData.IndexOf("Underload limit set") > -1)
                            result.Status = ResponseStatus.Success;

                        if (result.RawData == "ES")
                            result.Status = ResponseStatus.SyntaxError;
                    }

                    if (this.Command.ID == CommandID.ClearTempCalCounter)
                    {
                        if (result.RawData.IndexOf("Temp. Cal. Cnt cleared") > -1)
                            result.Status = ResponseStatus.Success;

                        if (result.RawData == "ES")
                            result.Status = ResponseStatus.SyntaxError;
                    }

                    if (this.Command.ID == CommandID.ClearWeightCalCounter)
                    {
                        if (result.RawData.IndexOf("Wgt. Cal. Cnt cleared") > -1)
                            result.Status = ResponseStatus.Success;

                        if (result.RawData == "ES")
                            result.Status = ResponseStatus.SyntaxError;
                    }

                    if (this.Command.ID == CommandID.Start3PointLinearization
                        ||
                        this.Command.ID == CommandID.Start5PointLinearization)
                    {
                        // The status is reset to Unknown, so only a recognized text reports an
                        // outcome. The checks run in sequence, so a later match overrides an
                        // earlier one: a reply with both "Lin successful" and "No valid weight"
                        // ends as CustomError.
                        result.Status = ResponseStatus.Unknown;

                        if (result.RawData.IndexOf("Lin successful") > -1)
                            result.Status = ResponseStatus.Success;

                        if (result.RawData.IndexOf("No valid weight") > -1)
                            result.Status = ResponseStatus.CustomError;

                        if (result.RawData == "ES")
                            result.Status = ResponseStatus.SyntaxError;
                    }

                    // Runs after the block above and overrides its result when the device refuses
                    // a 5-point linearization.
                    if (this.Command.ID == CommandID.Start5PointLinearization
                        && result.RawData.IndexOf("5pt-LIN not possible") > -1)
                        result.Status = ResponseStatus.SyntaxError;

                    if (this.Command.ID == CommandID.ClearTemperatureCalibrationData)
                    {
                        if (result.RawData.IndexOf("Temp. Cal. Data cleared") > -1)
                            result.Status = ResponseStatus.Success;

                        if (result.RawData == "ES")
                            result.Status = ResponseStatus.SyntaxError;
                    }

                    if (this.Command.ID == CommandID.ClearTempCalCounter)
                    {
                        if (result.RawData.IndexOf("Temp. Cal. Cnt cleared") > -1)
                            result.Status = ResponseStatus.Success;

                        if (result.RawData == "ES")
                            result.Status = ResponseStatus.SyntaxError;
                    }

                    if (this.Command.ID == CommandID.ClearWeightCalCounter)
                    {
                        if (result.RawData.IndexOf("Wgt. Cal. Cnt cleared") > -1)
                            result.Status = ResponseStatus.Success;

                        if (result.RawData == "ES")
                            result.Status = ResponseStatus.SyntaxError;
                    }

                    // "no internal cal" gives Inaccessible. "StdCal ok" keeps the command open
                    // rather than ending it with Success. "StdCal not ok" does not contain "StdCal
                    // ok", so those two never both match; it sets CustomError with code 2.
                    if (this.Command.ID == CommandID.StartStandardCalibration)
                    {
                        if (result.RawData.IndexOf("no internal cal") > -1)
                            result.Status = ResponseStatus.Inaccessible;

                        if (result.RawData.IndexOf("StdCal ok") > -1)
                            result.Status = ResponseStatus.MoreResponsesPending;

                        if (result.RawData.IndexOf("StdCal not ok") > -1)
                        {
                            result.CustomError = 2;
                            result.Status = ResponseStatus.CustomError;
                        }
                    }
                }
                else
                    if (result.ID == (int)CommandID.CheckDevicePreparedness)
                {
                    if (response.IndexOf("xC") > -1)
                    {
                        String[] dataItems = response.Split(' ');
                        result.Items.Add(new ResponseItem(0, dataItems[0], DataItemState.Present));
                        result.Status = ResponseStatus.Success;
                    }
                }
                // special cases
                else
                    if (this.Command.ID == CommandID.CalibrationMotorDown
                    ||
                    this.Command.ID == CommandID.CalibrationMotorUp)
                {
                    // For either motor command, a "no internal cal" reply gives CustomError with
                    // code -1; other replies keep MoreResponsesPending.
                    if (result.RawData.IndexOf("no internal cal") > -1)
                    {
                        result.CustomError = -1;
                        result.Status = ResponseStatus.CustomError;
                    }
                }
                else
                    if (this.Command.ID == CommandID.StartFineAdjustment)
                {
                    // Lower-casing makes the match ignore case, so "FA Successful" also counts as
                    // Success.
                    if (result.RawData.ToLower().IndexOf("fa successful") > -1)
                        result.Status = ResponseStatus.Success;
                }
                else
                    result.Status = InterpretStatus(response);
            }

            return result;
        }

        /// <summary>
        /// Returns null when the base has no such command. Otherwise every command gets this
        /// class's ParseResponse, and only SetAdjustmentWeight also gets a new command-string
        /// builder; other commands keep whatever builder the base gave them.
        /// </summary>
        public override Command CreateCommand(CommandID id)
        {
            Command command = base.CreateCommand(id);

            if (command != null)
            {
                // assign parse response method
                command.ParseResponse = new ResponseParser(this.ParseResponse);

                // assign build comand string method
                if (id == CommandID.SetAdjustmentWeight)
                    command.BuildCommandString = new CommandStringBuilder(this.BuildCommandString);
            }

            return command;
        }
        #endregion

        #region Utilities      
        /// <summary>
        /// Parameters[0] must be a boxed int holding a 0-based slot, and Parameters[1] must be a
        /// Weight. Slot 0 gives "P1" followed by the weight's ToString(false) text. Any other
        /// command ID uses the command's default builder.
        /// </summary>
        private String BuildCommandString(Command command, CommandArgs args)
        {
            String commandString = String.Empty;

            if (command.ID == CommandID.SetAdjustmentWeight)
            {
                commandString += "P" + ((int)args.Parameters[0] + 1).ToString();
                commandString += ((DataTypes.Weight)args.Parameters[1]).ToString(false);
            }
            else
                commandString = command.DefaultBuildCommandString(command, args);

            return commandString;
        }

        private ResponseItems ParseResponse(Command command, string response)
        {
            // Splits on runs of whitespace only where an even number of double quotes follows,
            // which means outside quoted text; the quotes stay in the tokens. For example, D "Cell
            // temp" 25 gives D, "Cell temp" and 25.
            const string columnsPattern = "\\s+(?!([^\"]*\"[^\"]*\")*[^\"]*\"[^\"]*$)";
            String[] parameters = System.Text.RegularExpressions.Regex.Split(response, columnsPattern);

            Int32 count = 0;
            ResponseItems items = new ResponseItems();

            switch (command.ID)
            {
                // Everything from the third character on becomes item 0, so the separating space
                // stays at its start. A reply of two characters or fewer adds nothing and goes to
                // the format lookup below.
                case CommandID.InquireDeviceType:
                    // "AN XXXXX": the type follows the two characters of the reply's start
                    if (response.Length > 2)
                        items.Add(new ResponseItem(0, response.Substring(2), DataItemState.Present));
                    break;

                // Either failure phrase adds the phrase as item 0 and the fifth token as item 1,
                // so "Cell cable fail W 7" gives "7". A reply with both phrases adds four items,
                // indexed 0, 1, 0, 1. A reply with neither goes to the format lookup.
                case CommandID.GetStatistics:
                    if (response.Contains("Cell cable fail W"))
                    {
                        items.Add(new ResponseItem(0, "Cell cable fail W", Kernel.DataItemState.Present));
                        items.Add(new ResponseItem(1, parameters[4], Kernel.DataItemState.Present));
                    }

                    if (response.Contains("Cell cable fail T"))
                    {
                        items.Add(new ResponseItem(0, "Cell cable fail T", Kernel.DataItemState.Present));
                        items.Add(new ResponseItem(1, parameters[4], Kernel.DataItemState.Present));
                    } 
                    
                    break;

                // Only the exact replies "S -" and "S +" are handled here. Their tokens are
                // numbered from 1 and returned without the format lookup; every other weight reply
                // falls through to it.
                case CommandID.SendStableWeight:
                case CommandID.SendWeightValueImmediately:

                    // negative response : ex. S -
                    if (response == "S -"
                        || response == "S +")
                    {
                        int index = 1;

                        foreach (String parameter in parameters)
                            items.Add(new ResponseItem(index++, parameter, Kernel.DataItemState.Present));

                        return items;
                    }

                    break;
            }

            {
                // Reached with items still empty only when the switch above added nothing.
                if (items.Count == 0)
                {
                    // A "%s" format takes the whole reply as one item, indexed by the command ID;
                    // the item is Absent when the reply is empty.
                    if (command.ResponseFormat.ContainsKey("%s"))
                    {
                        Kernel.DataItemState state = Kernel.DataItemState.Absent;

                        if (response.Length > 0)
                            state = Kernel.DataItemState.Present;

                        items.Add(new ResponseItem((int)command.ID, response, state));

                        return items;
                    }
                    else
                        if (command.ResponseFormat.ContainsKey(parameters[0]))
                    {
                        String format = command.ResponseFormat[parameters[0]];

                        // A null format adds nothing, so the empty collection is returned rather
                        // than null.
                        if (format != null)
                        {
                            String[] formatTemplates = format.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            for (count = 0; count < formatTemplates.Length; count++)
                            {
                                if (count >= parameters.Length)
                                    items.Add(new ResponseItem(count, null, Kernel.DataItemState.Absent));
                                else
                                    items.Add(new ResponseItem(count, parameters[count], Kernel.DataItemState.Present));
                            }
                        }
                    }
                    else
                        return null;
                }

                return items;
            }
        }
        #endregion

    }
}
