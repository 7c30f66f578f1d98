using System;
using System.Text.RegularExpressions;

using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices
{
   /// <summary>
   /// Base class for SICS (Simple Instrument Command Set) protocol
   /// </summary>
   public class SICSProtocol : Protocol
   {
      #region Constants

      private const string ProtocolFileName = "PRIRONOR.DevicePackage.Devices.SICSProtocol.xml";

      /// <summary>
      /// Gets or sets the key control mode for the specified device.
      /// </summary>
      public int KeyControlMode { get; set; }

      /// <summary>
      /// Gets or sets the SendIfStable repeat mode for the device.
      /// </summary>
      public int SendRepeatMode { get; set; }
      #endregion

      #region Constructor

      /// <summary>
      /// Default constructor.
      /// </summary>
      public SICSProtocol()
      {
      }
      #endregion

      #region Methods

      /// <summary>
      /// Initializes the command set.
      /// </summary>
      /// <remarks>
      /// Initializes the command set using the definitions from SICSProtocol.xml
      /// For every command, the syntax, response format and handling delegates are
      /// provided.  The Delegates can be overridden by derived classes to implement
      /// a subset of device specific commands.
      /// </remarks>
      public override void Initialize()
      {
         base.Initialize();

         // Loads the shared SICS commands; derived protocols load theirs afterwards so they can
         // override them.
         AddToCommandSet(ProtocolFileName);
      }

      /// <summary>
      /// Interprets the status by translating the SICS encoded status into
      /// an enumerated constant that indicates the response type.
      /// </summary>
      /// <param name="status">
      /// The SICS encoded status response to convert into an
      /// enumerated constant indicating the response type.
      /// </param>
      /// <returns> A <see cref="ResponseStatus"/> representing the overall status of the command
      /// sent to the device.</returns>
      /// <remarks>
      /// The unknown status response will be returned as the default if a specific
      /// response type cannot be ascertained.
      /// </remarks>
      protected override ResponseStatus InterpretStatus(string status)
      {
         // Status codes are matched exactly and are case-sensitive; any other text gives Unknown.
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
         CommandResult result = new CommandResult(response);
         result.ID = (int)command.ID;
         // Parsed items are appended after whatever CommandResult already created from the raw
         // response.
         if (result.Items == null)
         {
            result.Items = new ResponseItems();
         }
         ResponseItems items = command.ParseResponse(command, response);
         if (items != null)
         {
            foreach (ResponseItem item in items)
            {
               result.Items.Add(item);
            }

            // Sets the status of the command after parsing the response...
            result.Status = InterpretStatus(result.Items[1].Item);
            if (result.Status == ResponseStatus.CustomError)
            {
               // -1 marks an error number that is missing or not an integer.
               result.CustomError = -1;
               try
               {
                  // A field that is absent holds null, and Int32.Parse throws
                  // ArgumentNullException for it, which is caught below.
                  result.CustomError = Int32.Parse(result.Items[2].Item);
               }
               catch (FormatException)
               {
                  result.CustomError = -1;
               }
               catch (ArgumentNullException)
               {
                  result.CustomError = -1;
               }
            }

         }
         else
         {
            // A reply whose name has no format, such as a bare "ES", is classified as a whole.
            result.Status = InterpretStatus(response);
         }

         return result;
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
            // Installs the quote-aware parser defined below.
            command.ParseResponse = new ResponseParser(ParseResponse);
         }

         return command;
      }

      /// <summary>
      /// Parses the instrument response based on the command format stored within the command. 
      /// </summary>
      /// <param name="command">
      /// A reference to the <see cref="Command"/> instance for which the response is being parsed.
      /// </param>
      /// <param name="response">The instrument response string.</param>
      /// <returns>
      /// A <see cref="ResponseItems"/> collection that contains the individual <see cref="ResponseItem"/>
      /// objects representing the individual response parts.
      /// </returns>
      private ResponseItems ParseResponse(Command command, string response)
      {
         // Split the response at the any spaces that are not within quotes...
         string splitPattern = "\\s+(?!([^\"]*\"[^\"]*\")*[^\"]*\"[^\"]*$)";
         Regex reg = new Regex(splitPattern);
         var resp = reg.Split(response);

         // Assumes command name can be determined uniquely from the first part of the
         // response...

         if (command.ResponseFormat.ContainsKey(resp[0]))
         {
            var responseFormat = command.ResponseFormat[resp[0]];
            if (responseFormat != null)
            {
               char[] spaces = new[] { ' ' };
               string[] formatItems = responseFormat.Split(spaces, StringSplitOptions.RemoveEmptyEntries);

               int i = 0;
               ResponseItems items = new ResponseItems();

               for (; i < formatItems.Length; i++)
               {
                  // Formats longer than the reply pad the missing tail with Absent items; extra
                  // reply words beyond the format are dropped.
                  if (i >= resp.Length) // Not all items always present...
                  {
                     items.Add(new ResponseItem(i, null, DataItemState.Absent));
                     continue;
                  }
                  items.Add(new ResponseItem(i, resp[i], DataItemState.Present));
               }

               return items;
            }
         }
         return null;
      }
      #endregion
   }
}
