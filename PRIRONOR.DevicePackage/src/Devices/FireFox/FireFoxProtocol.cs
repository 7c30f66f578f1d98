using System;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Lotus;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices.FireFox;

namespace PRIRONOR.DevicePackage.Devices.FireFox
{
    /// <summary>
    /// Protocol for FireFox devices; it reuses the Lotus command set and adds the FireFox-specific
    /// commands on top.
    /// </summary>
    public class FireFoxProtocol : LotusProtocol
    {
        private const string ProtocolFileName = "PRIRONOR.DevicePackage.Devices.FireFox.FireFoxProtocol.xml";

        public override void Initialize()
        {
            base.Initialize();
            // Must run after base.Initialize() so the FireFox definitions are added to the already
            // loaded Lotus set.
            AddToCommandSet(ProtocolFileName);
        }

        /// <summary>
        /// Parses the response from string response.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        private ResponseItems ParseResponse(Command command, string response)
        {
            char[] c = response.ToCharArray();
            int i = 0;
            // Drops leading control characters and spaces (anything at or below 0x20) so the first
            // token is the status.
            for (i = 0; i < c.Length; i++)
                if (c[i] > 0x20)
                    break;
            if (i > 0) response = response.Substring(i);

            ResponseItems resultItems = null;
            // Splits on runs of whitespace only when followed by an even number of quotes, so a
            // quoted text containing spaces stays one token.
            string strpattern = "\\s+(?!([^\"]*\"[^\"]*\")*[^\"]*\"[^\"]*$)";
            Regex regPattern = new Regex(strpattern);

            string[] substrings = regPattern.Split(response);

            // In case of the command: Read Value From Signal Processing Block
            string status = (substrings.Length > 0) ? substrings[0] : string.Empty;

            int itemIndex = 0;
            if (command.ID == CommandID.GetInfoFromSignalProcessingBlock)
            {
               // For this command any multi-token reply is looked up under the fixed format key
               // "XP02xx" instead of its first token.
               if (substrings.Length > 1) status = "XP02xx";
            }

            // Construct a ItemResponse of which the wrapping ResultItem is ItemNumber specific
            if (command.ResponseFormat.ContainsKey(status))
            {
                string strDataTypes = command.ResponseFormat[status];
                if (strDataTypes != null)
                {
                    // Build a data type pattern from the given data type definition
                    string[] dataTypes = strDataTypes.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    resultItems = new ResponseItems();
                    // Assign the responded values to wrapped ResultItem.
                    for (; itemIndex < dataTypes.Length; itemIndex++)
                    {
                        // When the reply has fewer tokens than the format defines, the missing
                        // positions are still added as Absent, so item indexes always match the
                        // format.
                        if (itemIndex >= substrings.Length)
                        {
                            resultItems.Add(new ResponseItem(itemIndex, null, DataItemState.Absent));
                            continue;
                        }
                        resultItems.Add(new ResponseItem(itemIndex, substrings[itemIndex], DataItemState.Present));
                    }
                }
            }


            // Unless the reply is exactly "ES", a further item holding reply characters 4 and 5 is
            // appended after the formatted items; a reply shorter than six characters adds no
            // such item.
            if (command.ID == CommandID.GetInfoFromSignalProcessingBlock)
            {
                if (response != "ES" && response.Length >= 6)
                {
                    if (resultItems == null) resultItems = new ResponseItems();
                    resultItems.Add(new ResponseItem(itemIndex, response.Substring(4, 2), DataItemState.Present));
                }
            }


            // Null when the status has no format entry and no extra item was added.
            return resultItems;
        }
    }
}
