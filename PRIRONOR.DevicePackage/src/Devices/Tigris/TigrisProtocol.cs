using System;
using System.Linq;
using System.Text.RegularExpressions;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.Tigris
{
   /// <summary>
   /// SICS (Simple Instrument Command Set) protocol extended with the Tigris specific commands
   /// </summary>
   public class TigrisProtocol : SICSProtocol
   {
      #region Constants

      /// <summary>
      /// Resource holding the Tigris-only commands, loaded on top of the SICS set.
      /// </summary>
      private const string ProtocolFileName = "PRIRONOR.DevicePackage.Devices.Tigris.TigrisProtocol.xml";
      #endregion

      #region Properties

      /// <summary>
      /// Gets or sets a flag to indicate if the XP commands are unlocked.
      /// </summary>
      public bool XPCommandsUnlocked { get; set; }

      /// <summary>
      /// Gets or sets a flag to indicate if the XM commands are unlocked.
      /// </summary>
      public bool XMCommandsUnlocked { get; set; }

      /// <summary>
      /// Gets or sets a flag to indicate is the XA commands are unlocked.
      /// </summary>
      public bool XACommandsUnlocked { get; set; }
      #endregion

      #region Constructor

      /// <summary>
      /// Default constructor.
      /// </summary>
      public TigrisProtocol()
      {
         // All groups start locked, so the first command of each group is preceded by an unlock.
         XPCommandsUnlocked = false;
         XMCommandsUnlocked = false;
         XACommandsUnlocked = false;
      }
      #endregion

      /// <summary>
      /// Initializes the command set.
      /// </summary>
      /// <remarks>
      /// Initializes the command set using the definitions from <see cref="SICSProtocol"/> and
      /// adds additional commands as defined in TigrisProtocol.xml.
      /// </remarks>
      public override void Initialize()
      {
         base.Initialize();

         // Add the device specific commands
         AddToCommandSet(ProtocolFileName);
      }

      /// <summary>
      /// Do additional processing before output is sent to the device
      /// </summary>
      /// <param name="output">The output to send to the device</param>
      public override void ProcessBeforeSending(string output)
      {
         // These outputs reset the instrument or its lock state, so every group is treated as
         // locked again without waiting for a reply.
         if (output == "@"
             || output == "XP0600 1"
             || output == "XP0600 0")
         {
            XPCommandsUnlocked = false;
            XMCommandsUnlocked = false;
            XACommandsUnlocked = false;
         }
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

         // Flags change only on a Success reply; a failed unlock leaves the group locked and the
         // unlock is requested again next time.
         if (result.ID == (int)CommandID.UnlockXPCommands
             && result.Status == ResponseStatus.Success)
         {
            // XP commands are now unlocked...
            XPCommandsUnlocked = true;
         }

         if (result.ID == (int)CommandID.LockXPCommands
             && result.Status == ResponseStatus.Success)
         {
            // XP commands are now locked...
            XPCommandsUnlocked = false;
         }

         if (result.ID == (int)CommandID.UnlockXMCommands
             && result.Status == ResponseStatus.Success)
         {
            // XM commands are now unlocked...
            XMCommandsUnlocked = true;
         }

         if (result.ID == (int)CommandID.LockXMCommands
             && result.Status == ResponseStatus.Success)
         {
            // XM commands are now locked...
            XMCommandsUnlocked = false;
         }

         if (result.ID == (int)CommandID.UnlockXACommands
             && result.Status == ResponseStatus.Success)
         {
            // XA commands are now unlocked...
            XACommandsUnlocked = true;
         }

         if (result.ID == (int)CommandID.LockXACommands
             && result.Status == ResponseStatus.Success)
         {
            // XA commands are now locked...
            XACommandsUnlocked = false;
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
         // The group is taken from the first two characters of the syntax; only one unlock is
         // returned per call, XP first.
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
         return CommandID.None;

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
            command.BuildCommandString = new CommandStringBuilder(BuildCommandString);
         }
         else
         {
            // Unreachable while the base throws for unknown IDs; kept for a base that returns
            // null.
            throw new NotSupportedException("No definition for the Command ID: " + id.ToString());
         }

         return command;
      }

      /// <summary>
      /// Parses the instrument response based on the command format stored within the command.
      /// </summary>
      /// <param name="command">A reference to the <see cref="Command"/> instance that encapsulates the response string to its format.</param>
      /// <param name="response">The instrument response string.</param>
      /// <returns>
      /// A <see cref="ResponseItems"/> collection that contains the individual response parts.
      /// </returns>
      /// <remarks>
      /// The syntax of the command must be known by the time this method is invoked.
      /// </remarks>
      private ResponseItems ParseResponse(Command command, string response)
      {
         int i = 0;
         ResponseItems items = null;

         // Split the response at the any spaces that are not within quotes...
         string splitPattern = "\\s+(?!([^\"]*\"[^\"]*\")*[^\"]*\"[^\"]*$)";
         Regex reg = new Regex(splitPattern);
         var resp = reg.Split(response);

         // XP0203 syntax is linked to XP0200
         if (command.ID == CommandID.GetInfoFromSignalProcessingBlock
             && resp.Length > 1)
         {
            // Every XP02nn reply is looked up under the single format key "XP02xx".
            resp[0] = "XP02xx";
         }

         // Assumes command name can be determined uniquely from the first part of the
         // response...
         if (command.ResponseFormat.ContainsKey(resp[0]))
         {
            var responseFormat = command.ResponseFormat[resp[0]];
            if (responseFormat != null)
            {
               string[] parts = responseFormat.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

               items = new ResponseItems();

               for (; i < parts.Length; i++)
               {
                  if (i >= resp.Length) // Not all items always present...
                  {
                     items.Add(new ResponseItem(i, null, DataItemState.Absent));
                     continue;
                  }

                  items.Add(new ResponseItem(i, resp[i], DataItemState.Present));
               }
            }
         }

         // The block number is taken from characters 4 and 5 of the raw reply, as in XP0203, and
         // added after the formatted items. A reply shorter than six characters is left without it.
         if (command.ID == CommandID.GetInfoFromSignalProcessingBlock && response != "ES"
             && items != null && response.Length >= 6)
         {
            // items is null when no format matched; that case is skipped by the condition above.
            items.Add(new ResponseItem(i, response.Substring(4, 2), DataItemState.Present));
         }
         return items;
      }

      /// <summary>
      /// Delegate that builds the command object.
      /// </summary>
      /// <param name="command">
      /// A reference to the <see cref="Command"/> object that encapsulates the command information.
      /// </param>
      /// <param name="args">A <see cref="CommandArgs"/> reference representing the runtime arguments to build the command.</param>
      /// <returns>A string to be sent to the instrument.</returns>
      private string BuildCommandString(Command command, CommandArgs args)
      {
         if (command.ID == CommandID.GetInfoFromSignalProcessingBlock)
         {
            // The block number is formatted with two digits, so 3 becomes "XP0203 0";
            // Parameters[0] must be a boxed int or the cast throws.
            return string.Format("XP02{0:00} 0", (int)args.Parameters[0]);
         }

         return command.DefaultBuildCommandString(command, args);

      }

      /// <summary>
      /// Reset all device state flags
      /// </summary>
      /// <remarks>
      /// A convenient method to reset the state flags for a TigrisProtocol instance.
      /// </remarks>
      public override void ResetFlags()
      {
         this.XACommandsUnlocked = false;
         this.XMCommandsUnlocked = false;
         this.XPCommandsUnlocked = false;
      }
   }
}
