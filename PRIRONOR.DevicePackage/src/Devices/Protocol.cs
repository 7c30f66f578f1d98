using System;
using System.Collections.Generic;

using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices
{
   /// <summary>
   /// Abstract base class to represent a comm protocol
   /// impelmented by a device.
   /// </summary>
   /// <remarks>
   /// Derived classes should implement the protocol.
   /// </remarks>
   public abstract class Protocol
   {
      /// <summary>
      /// Maps each command ID to its definition; a later definition with the same ID replaces the
      /// earlier one.
      /// </summary>
      private Dictionary<CommandID, CommandDefinition> commandSet;

      /// <summary>
      /// Gets the command set
      /// </summary>
      public Dictionary<CommandID, CommandDefinition> CommandSet
      {
         get { return commandSet; }
      }

      /// <summary>
      /// Gets/Sets the command
      /// </summary>
      public Command Command { get; set; }

      /// <summary>
      /// Constructor
      /// </summary>
      public Protocol()
      {
         commandSet = new Dictionary<CommandID, CommandDefinition>();
      }

      /// <summary>
      /// Returns a string representing the command constructed using
      /// the specific protocol.
      /// </summary>
      /// <param name="id">A <see cref="CommandID"/> value representing the command for which
      /// a command string is requested.</param>
      /// <param name="args">A <see cref="CommandArgs"/> reference representing
      /// arguments that need to be passed to the <see cref="Command.BuildCommandString"/>
      /// delegate for constructing the command string.
      /// </param>
      /// <returns>A string representing the command.</returns>
      public virtual string GetCommandString(CommandID id, CommandArgs args)
      {
         // CreateCommand throws for an unknown ID, so the empty-string return below is reached
         // only if a derived class returns null.
         Command command = CreateCommand(id);

         if (command != null)
         {
            return command.BuildCommandString(command, args);
         }

         return string.Empty;
      }

      /// <summary>
      /// Creates a command object for the specified command ID.
      /// </summary>
      /// <param name="id">A <see cref="CommandID"/> value representing the command for which
      /// an instance is required</param>
      /// <returns>A <see cref="Command"/> object representing the command for the specified ID.</returns>
      public virtual Command CreateCommand(CommandID id)
      {
         Command command = null;
         // An ID with no definition is an error here, not a null result.
         if (commandSet != null && commandSet.ContainsKey(id))
         {
            CommandDefinition definition = commandSet[id];
            command = new Command(id,
                                         definition.Syntax,
                                         definition.ResponseFormat);
            return command;
         }
         else
         {
            throw new Exception("No definition for the Command ID: " + id.ToString());
         }
      }

      /// <summary>
      /// Determines whether the protocol supports the specified command.
      /// </summary>
      /// <param name="command">A <see cref="CommandID"/> value.</param>
      /// <returns>True, if the protocol supports the command; false, otherwise.</returns>
      public bool SupportsCommand(CommandID command)
      {
         return commandSet.ContainsKey(command);
      }

      /// <summary>
      /// Initializes the protocol
      /// </summary>
      public virtual void Initialize()
      {
      }

      /// <summary>
      /// Adds command defintions to the command set
      /// </summary>
      /// <param name="commandSet">The command set</param>
      /// <param name="newDefs">Command definitions to add</param>
      protected void AddToCommandSet(ref Dictionary<CommandID, CommandDefinition> commandSet, IList<CommandDefinition> newDefs)
      {
         if (commandSet == null)
         {
            commandSet = new Dictionary<CommandID, CommandDefinition>();
         }
         foreach (CommandDefinition def in newDefs)
         {
            if (commandSet.ContainsKey(def.ID))
            {
               commandSet.Remove(def.ID);
            }
            commandSet.Add(def.ID, def);
         }
      }

      /// <summary>
      /// Adds command defintions to the command set
      /// </summary>
      /// <param name="xmlCmdDefinitionFile">The definition file containing the definitions</param>
      protected void AddToCommandSet(string xmlCmdDefinitionFile)
      {
         System.Xml.XmlDocument defs = new System.Xml.XmlDocument();
         // The file name names an embedded resource read through FileUtils, not a path on disk.
         using (var resourceStream = FileUtils.GetXMLResourceStream(xmlCmdDefinitionFile))
         {
            defs.Load(resourceStream);
         }

         var commands = defs.SelectNodes("ProtocolCommands/Command");

         // Line breaks and spaces from XML indentation are trimmed before the quotes are removed.
         char[] spaces = new[] { '\r', '\n', ' ' };
         char[] quotes = new[] { '"' };
         foreach (System.Xml.XmlNode node in commands)
         {
            CommandDefinition newDef = new CommandDefinition();

            var idStr = ((System.Xml.XmlElement)node)["ID"].InnerText.Trim(spaces);
            idStr = idStr.TrimStart(quotes);
            idStr = idStr.TrimEnd(quotes);
            // Enum.Parse throws if the XML names an ID that CommandID lacks, which stops loading
            // of the remaining definitions.
            newDef.ID = (CommandID)Enum.Parse(typeof(CommandID), idStr);
            newDef.Syntax = ((System.Xml.XmlElement)node)["Syntax"].InnerText.Trim(spaces);
            // Each end quote is removed on its own, so a value quoted on one side only still loses
            // that quote.
            if (newDef.Syntax.StartsWith("\""))
            {
               // Trim off the dbl-quote from front and end
               newDef.Syntax = newDef.Syntax.Substring(1);
            }
            if (newDef.Syntax.EndsWith("\""))
            {
               // Trim off the dbl-quote from front and end
               newDef.Syntax = newDef.Syntax.Substring(0, newDef.Syntax.Length - 1);
            }

            // Each child of Responses becomes one response format string, in document order.
            var responses = node.SelectSingleNode("Responses").ChildNodes;

            newDef.ResponseFormat = new List<string>();

            foreach (System.Xml.XmlNode resp in responses)
            {
               string responseStr = resp.InnerText.Trim(spaces);
               if (responseStr.StartsWith("\""))
               {
                  // Trim off the dbl-quote from front and end
                  responseStr = responseStr.Substring(1);
               }
               if (responseStr.EndsWith("\""))
               {
                  // Trim off the dbl-quote from front and end
                  responseStr = responseStr.Substring(0, responseStr.Length - 1);
               }
               newDef.ResponseFormat.Add(responseStr);
            }

            // Definitions loaded later override earlier ones, so a derived protocol file can
            // redefine a base SICS command.
            if (commandSet.ContainsKey(newDef.ID))
            {
               commandSet.Remove(newDef.ID);
            }
            commandSet.Add(newDef.ID, newDef);
         }
      }

      /// <summary>
      /// Returns the prerequisite command that must be invoked prior to the
      /// specified command
      /// </summary>
      /// <param name="actualCommand">The actual user request command</param>
      /// <returns>The prerequisite command</returns>
      public virtual CommandID GetPrerequisiteCommand(CommandID actualCommand)
      {
         // Nothing needs unlocking by default; derived protocols return an unlock command here.
         return CommandID.None;
      }

      /// <summary>
      /// Process response
      /// </summary>
      /// <param name="command">The command that was issued</param>
      /// <param name="response">The response from the instrument to be processed</param>
      /// <returns>The command result</returns>
      public virtual CommandResult ProcessResponse(Command command, string response)
      {
         // The base only records the command; derived classes build the result.
         this.Command = command;
         return null;
      }

      /// <summary>
      /// Do processing before sending the output to the device
      /// </summary>
      /// <param name="output">The data to be sent to the device </param>
      public virtual void ProcessBeforeSending(string output)
      {
      }

      /// <summary>
      /// Returns the command name for the specified ID from the
      /// command syntax.
      /// </summary>
      /// <param name="id">A <see cref="CommandID"/> value representing the command whose
      /// name is requested.</param>
      /// <returns>A string containing the name of the command specified by the parameter.</returns>
      public virtual string GetCommandName(CommandID id)
      {
         if (commandSet != null && commandSet.ContainsKey(id))
         {
            CommandDefinition def = commandSet[id];
            char[] spaces = new char[] { ' ' };
            var commandParts = def.Syntax.Split(spaces, StringSplitOptions.RemoveEmptyEntries);
            // The first space-separated word of the syntax is taken as the command name.
            return commandParts[0];
         }

         return string.Empty;
      }

      /// <summary>
      /// Returns the command syntax for the specified ID
      /// </summary>
      public virtual string GetCommandSyntax(CommandID id)
      {
         // An unknown ID gives an empty string, so StartsWith checks on it are all false.
         if (commandSet.ContainsKey(id))
         {
            return commandSet[id].Syntax;
         }
         return string.Empty;
      }

      /// <summary>
      /// Resets the state of the protocol
      /// </summary>
      public virtual void ResetFlags()
      {
      }

      /// <summary>
      /// Interprets the status by translating the raw device response to
      /// an enumerated constant that indicates the response type
      /// </summary>
      /// <param name="status">The raw, device specific status code returned from the device command response</param>
      /// <returns>A <see cref="ResponseStatus"/> representing the overall status of a command sent to the device</returns>
      /// <remarks>
      /// The unknown status response will be returned as the default if a specific
      /// response type cannot be ascertained.
      /// </remarks>
      protected virtual ResponseStatus InterpretStatus(string status)
      {
         // Derived protocols map their own status codes; this default classifies nothing.
         return ResponseStatus.Unknown;
      }
   }
}
