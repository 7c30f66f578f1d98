using System;
using System.Text.RegularExpressions;

using System.Collections.Generic;

namespace PRIRONOR.DevicePackage.Kernel
{
  #region Command Arguments

  /// <summary>
  /// Ordered arguments consumed left to right by the placeholders in a command's syntax.
  /// </summary>
  public class CommandArgs
  {
    public List<object> Parameters { get; set; }

    public int Status { get; set; }

    public CommandArgs()
    {
      Parameters = new List<object>();
    }

    public CommandArgs(object value)
    {
      Parameters = new List<object>();
      Parameters.Add(value);
    }

    /// <summary>
    /// Stores the parts as day, month, year, in that order, as three integer parameters.
    /// </summary>
    public CommandArgs(DateTime value)
    {
      Parameters = new List<object>();
      Parameters.Add(value.Day);
      Parameters.Add(value.Month);
      Parameters.Add(value.Year);
    }

    public CommandArgs(params object[] args)
    {
      Parameters = new List<object>();

      foreach (var arg in args)
      {
        Parameters.Add(arg);  
      }
    }
  }
    #endregion

    #region Command Definition
    /// <summary>
    /// Command Definition
    /// </summary>
    public struct CommandDefinition
    {
        #region Public Attributes
        public CommandID ID;
        public string Syntax;
        public List<string> ResponseFormat;
        #endregion

        #region Constructor
        public CommandDefinition(
            CommandID id, 
            string syntax,
            IList<string> responseFormat)
        {
            // The result of this split is discarded, so it has no effect.
            syntax.Split(new char [] {' '}, StringSplitOptions.RemoveEmptyEntries);

            ID = id;
            Syntax = syntax;

            ResponseFormat = new List<string>();            

            foreach (string s in responseFormat)
            {
                ResponseFormat.Add(s);
            }
        }
        #endregion
    }
    #endregion

    #region Command
    public class Command
    {
        #region Delegates

        #endregion

        #region Protected Declarations

        #endregion

        #region Private Declarations
        /// <summary>
        /// Type of a space-separated token in a command syntax. Character is never returned by
        /// WhichTypeFlag.
        /// </summary>
        private enum TypeFlag
        {
            Literal,   // i.e.: NO
            String,    // i.e.: %s
            Float,     // i.e.: %f
            Decimal,   // i.e.: %m
            Integer,   // i.e.: %d
            Character  // i.e.: %c
        }

        private string syntax;
        private Dictionary<string, string> responseFormat;
        #endregion Private Declarations
 
        #region Private Methods
        private TypeFlag WhichTypeFlag(string flag)
        {
            if (flag.StartsWith("%s") || flag.StartsWith("\"%s"))
            {
                return (TypeFlag.String);
            }
            else if (flag.StartsWith("%d"))
            {
                return (TypeFlag.Integer);
            }
            else if (flag.StartsWith("%f"))
            {
                return (TypeFlag.Float);
            }
            else if (flag.StartsWith("%m"))
            {
                return (TypeFlag.Decimal);
            }
            else
            {
                return (TypeFlag.Literal);
            }
        }

       
        #endregion Private Methods

        #region Public Events
        /// <summary>
        /// This Event handles the process of building the command string to execute in a balance. The variables of this event are:
        /// - Sender: the same object calling the event
        /// - args: the list of arguments required to build the command string
        /// This event should return the command string built with the corresponding arguments. 
        /// </summary>
        public CommandStringBuilder BuildCommandString { get; set; }
        #endregion

        #region Public Properties
        /// <summary>
        /// This Event handles the pricess of parse the response of a balance. The variables of this event are:
        /// - Sender: the same object calling the event
        /// - args: the response of the balance to a command
        /// When use the default DefaulReponse(), this event will parse the response and will return a list containing  the 
        /// which elements are meaning full for the original command.
        /// </summary>
        public ResponseParser ParseResponse { get; set; }

        /// <summary>
        /// The name of the command
        /// </summary>
        public string Name { get; set; }

        public CommandID ID { get; set; }

        /// <summary>
        /// The first space-separated token of the syntax becomes Name. An empty or all-space syntax
        /// throws IndexOutOfRangeException.
        /// </summary>
        public string Syntax
        {
            get { return syntax; }
            set
            {
                syntax = value;
                string[] syntaxList = syntax.Split(new char [] {' '}, StringSplitOptions.RemoveEmptyEntries);

                Name = syntaxList[0];
            }
        }

        /// <summary>
        /// The list of possible responses of a command per protocol.
        /// </summary>
        public Dictionary<string, string> ResponseFormat
        {
            get
            {
                if (responseFormat == null)
                {
                    responseFormat = new Dictionary<string, string>();
                }

                return (responseFormat);
            }
        }
        #endregion Properties

        #region Constructors
        public Command(
            CommandID id,
            string syntax,
            List<string> responseFormat)
        {
            ID = id;
            Syntax = syntax;

            SetResponseFormat(responseFormat);

            // Default handlers use the same basic Command object to Build the
            // commands and to parse the responses. The command objects are clones of the internal objects in the device strategy
            // that will processed the result of the command

            BuildCommandString = DefaultBuildCommandString;
            ParseResponse = DefaultParseResponse;
        }

        public Command()
        {
            //There are assignments for default Handlers

            BuildCommandString = DefaultBuildCommandString;
            ParseResponse = DefaultParseResponse;
        }
        #endregion Constructors

        /// <summary>
        /// A format wrapped in '$' is keyed by the text between the first two '$' signs; any other
        /// format is keyed by its first word. Duplicate keys throw ArgumentException, and an empty
        /// string throws on s[0].
        /// </summary>
        public void SetResponseFormat(List<string> responseFormat)
        {
            int terminatorIndex;

            foreach( string s in responseFormat)
            {
                if (s[0] == '$')
                {
                    terminatorIndex = s.IndexOf('$', 1);

                    if (terminatorIndex > 0)
                    {
                        // Response is wrapped in delimiters
                        // Strip out the $ delimiters

                        string keyString = s.Substring(1, terminatorIndex - 1);
                        ResponseFormat.Add(keyString, s);

                        continue;
                    }
                }

                string[] strList = s.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                ResponseFormat.Add(strList[0], s);
            }
        }

        #region Event Handlers
        /// <summary>
        /// Build the command per se. 
        /// </summary>
        /// <param name="args">
        /// Arguments needed to execute a command with parameters
        /// </param>
        /// <returns>
        /// String to execute in a balance, in other words, the command itself
        /// </returns>
        public string DefaultBuildCommandString(Command command, CommandArgs args)
        {
            //This implementation display the Name of the Command associated and the parameters of the command
            //with a structure based in the syntax.
            string[] flags = command.Syntax.Split(' ');
            string result = String.Empty;
            int index = 0;
            if (flags.Length > 0)
            {
                // A space follows every token, and the trailing one is trimmed at the end.
                for (int i = 0; i < flags.Length; result += " ", ++i)
                {
                    switch (command.WhichTypeFlag(flags[i]))
                    {
                        case TypeFlag.Literal:
                            {
                                result += flags[i];
                                break;
                            }
                        case TypeFlag.Float:
                        case TypeFlag.Decimal:
                            {
                                if (args != null)
                                {
                                    object argument = args.Parameters[index++];

                                    if (argument != null)
                                    {
                                        // Only exact double or decimal values pass. An int throws
                                        // ArgumentException. A null argument is skipped but still
                                        // consumes a parameter.
                                        if ((argument.GetType() != typeof(double)) &&
                                            (argument.GetType() != typeof(decimal)))
                                        {
                                            throw new System.ArgumentException();
                                        }

                                        string flag = flags[i];
                                        string format = null;
                                        // A token like "%f=F2" gives the format "F2". The "=F"
                                        // check is at offset 2, but the format is read from offset
                                        // 3.
                                        if (flag.Length > 4 && flag.Substring(2, 2) == "=F")
                                        {
                                            format = flag.Substring(3, 2);
                                        }
                                        if (format != null)
                                        {
                                            if (command.WhichTypeFlag(flags[i]) == TypeFlag.Float)
                                            {
                                                // Utilities.NumberFormat fixes the number format, so
                                                // the decimal separator does not depend on the
                                                // machine culture.
                                                result += ((double)argument).ToString(format, Utilities.NumberFormat);
                                            }
                                            else if (command.WhichTypeFlag(flags[i]) == TypeFlag.Decimal)
                                            {
                                                result += ((decimal)argument).ToString(format, Utilities.NumberFormat);
                                            }
                                        }
                                        else
                                        {
                                            if (command.WhichTypeFlag(flags[i]) == TypeFlag.Float)
                                            {
                                                result += String.Format(Utilities.NumberFormat, "{0}", (double)argument);
                                            }
                                            else if (command.WhichTypeFlag(flags[i]) == TypeFlag.Decimal)
                                            {
                                                result += String.Format(Utilities.NumberFormat, "{0}", (decimal)argument);
                                            }
                                        }


                                    }
                                }

                                break;
                            }
                        case TypeFlag.Integer:
                            {
                                if (args != null)
                                {
                                    object argument = args.Parameters[index++];


                                    if (argument != null)
                                    {
                                        // Only a boxed int passes. Other integral types such as
                                        // long throw ArgumentException.
                                        if (argument.GetType() != typeof(int))
                                        {
                                            throw new System.ArgumentException();
                                        }

                                        result += argument.ToString();
                                    }
                                }

                                break;
                            }
                        case TypeFlag.String:
                            {
                                if (args != null)
                                {
                                    // With no parameters at all, string placeholders are left out
                                    // rather than throwing.
                                    if (args.Parameters.Count > 0)
                                    {
                                        object argument = args.Parameters[index++];

                                        if (argument != null)
                                        {
                                            if (argument.GetType() != typeof(string))
                                            {
                                                throw new System.ArgumentException();
                                            }

                                            string flag = flags[i];

                                            // A long token of the form "%s=...\£..." drops "%s="
                                            // and the backslashes, then puts the argument where
                                            // '£' was. A long token without '=' at offset 2 is
                                            // written unchanged.
                                            if (flag.Length > 4)
                                            {
                                                if (flag.Substring(2, 1) == "=")
                                                {
                                                    flag = flag.Replace("%s=", string.Empty);
                                                    flag = flag.Replace("\\", string.Empty);
                                                    flag = flag.Replace("£", argument.ToString());
                                                }
                                            }
                                            else
                                            {
                                                flag = flag.Replace("%s", argument.ToString());
                                            }

                                            result += flag;
                                        }
                                    }
                                }

                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
            }

            return (result.TrimEnd(' '));
        }

        /// <summary>
        /// Parse the response according to the sybntax of the command
        /// </summary>
        /// <param name="response">
        /// Response of the balance to a command
        /// </param>
        /// <returns>
        /// List of elements of the response string that makes sense according to
        /// the syntax of the command. 
        /// For example, if the response format is
        /// S S $0$ $1$ $2$ $3$ $4$ $5$ $6$ $7$ $8$ $9$ $10$ $11$ $12$ $13$ and
        /// The response is
        /// I A "Message between the quotes" 41.3016 g
        /// 
        /// The items members will be:
        /// items aList = {"S", "S", "0", "0", "0", "Message", "between", "the", "quotes", "41.3016", "g" }
        /// that will be returned to the activity correctly splitted and ready to be analyzed according
        /// to the information required by it.
        /// </returns>
        public ResponseItems DefaultParseResponse(Command command, string response)
        {
            // The lookahead rejects a space when an odd number of quotes follows it up to the end
            // of the string, which means the space sits inside a quoted part.
            string pattern = "\\s+(?!([^\"]*\"[^\"]*\")*[^\"]*\"[^\"]*$)";
            Regex regex = new Regex(pattern);
            string[] rawList = regex.Split(response);

            int index = 0;

            ResponseItems results = new ResponseItems();

            for (; index < rawList.Length; ++index)
            {
                results.Add(new ResponseItem(index, rawList[index], DataItemState.Present));
            }

            return (results);
        }
        #endregion Event Handlers
    }
    #endregion Command
}
