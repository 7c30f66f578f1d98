/*
 * Turns one reply string from a Taurus balance into a CommandResult for the command that was sent,
 * after Initialize has added the Taurus command set from an XML resource to the base set.
 * ProcessResponse first treats replies starting with "ES" or "EL" as syntax or logical errors and
 * returns at once. Otherwise the status defaults to MoreResponsesPending and the command ID picks
 * how the reply is read: the whole text is passed through, it is split into space-separated
 * tokens, or it is compared with a fixed text. Command IDs with no case here keep the
 * MoreResponsesPending status.
 */
using System;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.IO;

namespace PRIRONOR.DevicePackage.Devices.Taurus
{
    /// <summary>
    /// Protocol for Taurus balance.
    /// </summary>
    public class TaurusProtocol : Protocol
    {
        #region Members

        // Command set document file for xml parser
        private const String ProtocolFileName = "PRIRONOR.DevicePackage.Devices.Taurus.TaurusProtocol.xml";

        #endregion Members


        #region Methods

        /// <summary>
        /// Initialize command set specified in the document file for xml parser.
        /// </summary>
        override public void Initialize()
        {
            // Add platform specific command set to global command set
            base.Initialize();
            // Runs after base.Initialize, so the Taurus commands are added once the base command
            // set is set up.
            AddToCommandSet(ProtocolFileName);
        }


        /// <summary>
        /// Analyze taurus response to command.
        /// </summary>
        /// <param name="command">Command to invoke</param>
        /// <param name="response">Response from balance</param>
        /// <returns>Evaluated command result</returns>
        override public CommandResult ProcessResponse(Command command, String response)
        {
            // The answered command is stored before any early return, so it is set even when the
            // reply is an error.
            Command = command;
            CommandResult result = new CommandResult(response);
            result.RawData = response;
            result.ID = (int)command.ID;


            // Check syntax and logic errors
            if (response.Length > 1)
            {
                // The length check above guarantees two characters, so Substring(0, 2) cannot
                // throw; a one-character reply skips to the command-specific parsing.
                switch (response.Substring(0, 2))
                {
                    // A syntax error returns the whole reply as one invalid item; for example "ES"
                    // gives SyntaxError with the item "ES".
                    case "ES":
                        result.Status = ResponseStatus.SyntaxError;
                        result.Items = new ResponseItems();
                        result.Items.Add(new ResponseItem(0, response, DataItemState.Invalid));
                        return result;

                    case "EL":
                        result.Status = ResponseStatus.LogicalError;
                        result.Items = new ResponseItems();
                        result.Items.Add(new ResponseItem(0, response, DataItemState.Invalid));
                        return result;
                }
            }

            // Default for every reply that got past the error check; the cases below overwrite it,
            // and unhandled command IDs return it unchanged.
            result.Status = ResponseStatus.MoreResponsesPending;

            // Separate command and parameters from response
            String[] responseSub = response.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);


            // Identify command id
            switch (command.ID)
            {
                // These commands always succeed and carry the raw reply, unparsed, as their only
                // item.
                case CommandID.InquireSerialNumber:
                case CommandID.CalibrationMotorUp:
                case CommandID.CalibrationMotorDown:
                case CommandID.InquireActiveWeightUnit:
                case CommandID.InquireWeightUnitDefinition:
                    {
                        result.Status = ResponseStatus.Success;
                        result.Items = new ResponseItems();
                        result.Items.Add(new ResponseItem(0, response, DataItemState.Present));
                    }
                    break;

                // Status stays MoreResponsesPending in every branch of this case; only the item
                // differs.
                case CommandID.InquireDeviceType:
                    {
                        if (response.StartsWith(@"TYPE"))
                        {
                            // Everything after the first colon, with all spaces removed, becomes
                            // the item; for example "TYPE : AB 12" yields "AB12".
                            int pos = response.IndexOf(':');
                            if (pos < 0)
                            {
                                result.Items = new ResponseItems();
                                result.Items.Add(new ResponseItem(0, "Cmd 'TYPE' Fehler", DataItemState.Invalid));
                            }
                            else
                            {
                                result.Items = new ResponseItems();
                                // remove space(s)
                                result.Items.Add(new ResponseItem(0, response.Substring(pos + 1).Replace(" ", String.Empty), DataItemState.Present));
                            }
                        }
                        else
                        {
                            result.Items = new ResponseItems();
                            result.Items.Add(new ResponseItem(0, response, DataItemState.Present));
                        }
                    break;
                    }
                // Each space-separated token becomes one item, and empty entries are dropped; for
                // example "SD   12.3 g" yields "SD", "12.3" and "g", and the status becomes
                // Dynamic. A first token not matched below leaves MoreResponsesPending.
                case CommandID.SendWeightValueImmediately:
                case CommandID.SendStableWeight:
                    {
                        result.Items = new ResponseItems();
                        // split parameters into the items list
                        foreach (String item in responseSub)
                        {
                            result.Items.Add(new ResponseItem(0, item, DataItemState.Present));
                        }


                        // An empty reply produces no items and leaves the status as it is.
                        switch (result.Items.Count > 0 ? result.Items[0].Item : String.Empty)
                        {
                            case "S":
                                result.Status = ResponseStatus.Stable;
                                break;

                            case "SD":
                                result.Status = ResponseStatus.Dynamic;
                                break;

                            case "SI+":
                                result.Status = ResponseStatus.Overload;
                                break;

                            case "SI-":
                                result.Status = ResponseStatus.Underload;
                                break;
                        }
                    }
                    break;


                // Only a reply starting with "AD" marks success; no items are added in either
                // case.
                case CommandID.InquireAutoDoorSetting:
                    {
                        if (response.StartsWith("AD"))
                        {
                            result.Status = ResponseStatus.Success;

                        }
                    }
                    break;

                case CommandID.StartFineAdjustment:
                    {
                        // Only the exact reply "X=24" succeeds, giving the items "X" and "24"; any
                        // other text is a CustomError with no items added.
                        if (response != "X=24")
                            result.Status = ResponseStatus.CustomError;
                        else
                        {
                            result.Items = new ResponseItems();
                            result.Items.Add(new ResponseItem(0, "X", DataItemState.Present));
                            result.Items.Add(new ResponseItem(0, "24", DataItemState.Present));
                            result.Status = ResponseStatus.Success;
                        }

                    }
                    break;


                // No handling for this command, so the result keeps the MoreResponsesPending
                // status.
                case CommandID.SetActiveWeightUnit:
                {
                    break;
                  }

			}

            return result;
        }
        #endregion Methods
    }
}
