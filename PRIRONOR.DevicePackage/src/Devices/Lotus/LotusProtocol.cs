using System;
using System.Linq;
using System.Text.RegularExpressions;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.Lotus
{
   /// <summary>
   /// SICS (Simple Instrument Command Set) protocol extended with the Lotus specific commands
   /// </summary>
   public class LotusProtocol : Tigris.TigrisProtocol
   {
      #region Constants

      /// <summary>
      /// Resource holding the Lotus-only commands, loaded after the SICS and Tigris sets.
      /// </summary>
      private const string ProtocolFileName = "PRIRONOR.DevicePackage.Devices.Lotus.LotusProtocol.xml";
      #endregion

      #region Properties

      /// <summary>
      /// Gets or sets a flag to indicate if the XU commands are unlocked.
      /// </summary>
      public bool XUCommandsUnlocked { get; set; }

      #endregion

      /// <summary>
      /// XUCommandsUnlocked starts false by default, so XU and ZZ commands need unlocking first.
      /// </summary>
      public LotusProtocol()
      {
      }

      public override void Initialize()
      {
         base.Initialize();

         // Add the device specific commands
         AddToCommandSet(ProtocolFileName);
      }

      /// <summary>
      /// Creates a command based on the specified command ID
      /// </summary>
      /// <param name="id">The command ID</param>
      /// <returns>A <see cref="Command"/> representing a command to be sent to the instrument.</returns>
      public override Command CreateCommand(CommandID id)
      {
         Command command = base.CreateCommand(id);

         if (command != null)
         {
            command.ParseResponse = new ResponseParser(ParseResponse);
         }

         return command;
      }

      /// <summary>
      /// Unlike the Tigris parser, this strips leading control or space characters and tolerates a
      /// reply with no matching format.
      /// </summary>
      private ResponseItems ParseResponse(Command command, string response)
      {
         var chars = response.ToCharArray();
         int i = 0;

         //trim any spaces in the beginning of the response
         for (i = 0; i < chars.Length; i++)
         {
            // Any character at or below a space counts as leading padding, including control
            // characters.
            if (chars[i] > ' ')
               break;
         }

         if (i > 0)
         {
            response = response.Substring(i);
         }

         ResponseItems items = null;

         // Split the response at the any spaces that are not within quotes...
         string splitPattern = "\\s+(?!([^\"]*\"[^\"]*\")*[^\"]*\"[^\"]*$)";
         Regex reg = new Regex(splitPattern);
         var resp = reg.Split(response);

         string respName = resp.Length > 0 ? resp[0] : string.Empty;
         int startingIndex = 0;
         // XP0203 syntax is linked to XP0200
         if (command.ID == CommandID.GetInfoFromSignalProcessingBlock
             && resp.Length > 1)
         {
            respName = "XP02xx";
         }

         // A one-part reply can happen when an odd number of quotes stops the split; for these XM
         // replies the text before the first quote is split on spaces and its last word is
         // replaced with everything from the first quote on.
         if (resp.Length == 1)
         {
            if (resp[0].StartsWith("XM1014")
               || resp[0].StartsWith("XM1015")
               || resp[0].StartsWith("XM1003"))
            {
               if (resp[0].LastIndexOf('"') == (resp[0].Length - 1))
               {
                  var lastParts = response.Split(new[] { '"' });
                  // More than two quotes in the reply must be present for the rejoin to apply.
                  if ((lastParts.Length - 1) > 2)
                  {
                     resp = lastParts[0].Split(new[] { ' ' });
                     respName = resp[0];
                     resp[(resp.Length - 1)] = response.Substring(response.IndexOf('"'));
                  }
               }
            }
         }

         // Assumes command name can be determined uniquely from the first part of the
         // response...
         if (command.ResponseFormat.ContainsKey(respName))
         {
            var responseFormat = command.ResponseFormat[respName];
            if (responseFormat != null)
            {
               string[] parts = responseFormat.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

               items = new ResponseItems();

               for (; startingIndex < parts.Length; startingIndex++)
               {
                  if (startingIndex >= resp.Length) // Not all items always present...
                  {
                     items.Add(new ResponseItem(startingIndex, null, DataItemState.Absent));
                     continue;
                  }

                  items.Add(new ResponseItem(startingIndex, resp[startingIndex], DataItemState.Present));
               }
            }
         }

         if (command.ID == CommandID.GetInfoFromSignalProcessingBlock && response != "ES" && response.Length >= 6)
         {
            // Unlike the Tigris parser, an unmatched reply still yields a list holding just the
            // block number.
            if (items == null)
            {
               items = new ResponseItems();
            }
            // startingIndex equals the format length when a format matched, and 0 otherwise.
            items.Add(new ResponseItem(startingIndex, response.Substring(4, 2), DataItemState.Present));
         }
         return items;
      }

      /// <summary>
      /// Do additional processing before output is sent to the device
      /// </summary>
      /// <param name="output">The output to send to the device</param>
      public override void ProcessBeforeSending(string output)
      {
         // Only the reset command clears XU; the base also handles the XP0600 outputs for the
         // other groups.
         if (output == "@")
         {
            XUCommandsUnlocked = false;            
         }
         base.ProcessBeforeSending(output);
      }

      /// <summary>
      /// Processes the response.
      /// </summary>
      /// <param name="command">
      /// The command instance to relate the response to.  The command's ParseResponse
      /// delegate is used to parse the response into a set of <see cref="ResponseItems"/>.
      /// </param>
      /// <param name="response">The response to parse.</param>
      /// <returns>A <see cref="CommandResult"/> representing the result of a command sent
      /// to the instrument.</returns>
      public override CommandResult ProcessResponse(Command command, string response)
      {
         // Process the result using the baseclass method...
         CommandResult result = base.ProcessResponse(command, response);

         if (result.ID == (int)CommandID.UnlockXUCommands
             && result.Status == ResponseStatus.Success)
         {
            // XU commands are now unlocked...
            XUCommandsUnlocked = true;
         }

         if (result.ID == (int)CommandID.LockXUCommands
             && result.Status == ResponseStatus.Success)
         {
            // XU commands are now locked...
            XUCommandsUnlocked = false;
         }
         return result;
      }

      /// <summary>
      /// Returns the prerequisite command that must be invoked prior to the
      /// specified command
      /// </summary>
      /// <param name="actualCommand">The actual user request command</param>
      /// <returns>The prerequisite command</returns>
      public override CommandID GetPrerequisiteCommand(CommandID actualCommand)
      {
         // The service-session commands run without any unlock, whatever their syntax.
         if (actualCommand == CommandID.RequestServiceSessionConnection ||
            actualCommand == CommandID.SendServiceSessionAuthentication)
            return CommandID.None;

         string commandSyntax = GetCommandSyntax(actualCommand);
         if (commandSyntax.StartsWith("XP") && XPCommandsUnlocked == false)
         {
            return CommandID.UnlockXPCommands;
         }
         if (commandSyntax.StartsWith("XM") && XMCommandsUnlocked == false)
         {
            return CommandID.UnlockXMCommands;
         }
         if (commandSyntax.StartsWith("XA") && XACommandsUnlocked == false)
         {
            return CommandID.UnlockXACommands;
         }
         if (commandSyntax.StartsWith("XU") && XUCommandsUnlocked == false)
         {
            return CommandID.UnlockXUCommands;
         }
         // ZZ commands share the XU flag but use their own unlock command, and only
         // UnlockXUCommands sets that flag, so a ZZ unlock alone does not mark them unlocked.
         if (commandSyntax.StartsWith("ZZ") && XUCommandsUnlocked == false)
         {
            return CommandID.UnlockZZCommands;
         }
         return CommandID.None;

      }

      /// <summary>
      /// Reset all device state flags
      /// </summary>
      /// <remarks>
      /// A convenient method to reset the state flags for a LotusProtocol instance.
      /// </remarks>
      public override void ResetFlags()
      {
         // Clears the Lotus flag, then the base clears the XP, XM and XA flags.
         this.XUCommandsUnlocked = false;
         base.ResetFlags();
      }
   }
}
