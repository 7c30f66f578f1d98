/*
 * Streams a product configuration to a device one command string at a time, driven by the device's
 * replies. The first Execute call loads the command and product configuration files into the
 * ProductConfiguration held by the result, and subscribes StringReceivedHandler to the device
 * interface. A later Execute with Send pushes the first string, and each reply then makes the
 * handler report on it and send the next string. Counters for each command family (XM, XA, XP, XU)
 * decide when a family header goes out before the first string of that family. End must be called
 * to detach the handler.
 */
namespace PRIRONOR.Lars.Core.Data
{
    #region Import declarations
    using System;
    using System.Diagnostics;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.IO;
    #endregion

    public class ProductConfigurationLoader : Activity
    {
        #region Private member variables
        /// <summary>
        /// Created once in the constructor and exposed through Result.Data; its
        /// ProductConfiguration is the same object held in configuration.
        /// </summary>
        private ProductConfigurationLoaderResult activityResult;        
        /// <summary>
        /// Alias of activityResult.ProductConfiguration, so Execute and StringReceivedHandler read
        /// the same indexToConfigurationItem and string tables.
        /// </summary>
        private ProductConfiguration configuration;
        /// <summary>
        /// Holds the string most recently taken from the configuration. SendConfigStringToDevice
        /// sends it, or, after a family header, StringReceivedHandler sends it once the header is
        /// acknowledged and then clears it.
        /// </summary>
        private string configStringCache;
        /// <summary>
        /// Family counters, reset to -1 by Initialize. The first string of a family raises its
        /// counter to 0, which makes SendConfigStringToDevice send the family header instead. The
        /// acknowledgement raises it to 1, and later strings go straight out. Example: XP at -1,
        /// first XP string gives 0 and the header is sent; reply "XP0000 A" gives 1 and the cached
        /// string is sent; the next XP string gives 2 and is sent directly.
        /// </summary>
        private int xmCommands;
        private int xpCommands;
        private int xaCommands;
        private int xuCommands;
        /// <summary>
        /// Number of "ES" replies, reported as Result.UserData when no strings remain.
        /// </summary>
        private int errorCount;
        /// <summary>
        /// Set from args[2] and args[3] on the first call. Initialize does not reset them, so a
        /// later run with fewer arguments keeps the earlier values.
        /// </summary>
        private Boolean queryOnlyMode;
        private Boolean updateXML;
        #endregion

        #region Constructors
        [Traceable(ConstructorTraceOption.ConstructorWithID)]
        public ProductConfigurationLoader()
        {
            // Result.Data must refer to activityResult so the caller sees the loaded
            // configuration; configuration aliases the same instance.
            activityResult = new ProductConfigurationLoaderResult();
            this.Result.Data = activityResult;
            configuration = activityResult.ProductConfiguration;
            configStringCache = string.Empty;
        }
        #endregion

        #region Private methods
        [Traceable(TraceOption.ID)]
        private void Initialize()
        {
            // -1 means no string of that family has been fetched yet; see the counter fields.
            xaCommands = -1;
            xmCommands = -1;
            xpCommands = -1;
            xuCommands = -1;
            configStringCache = string.Empty;
            errorCount = 0;
        }
        #endregion

        #region Public methods
        [Traceable(TraceOption.IDWithMessage)]
        public override void End()
        {
            // Detaches the handler attached in the first Execute call; while it stays attached,
            // replies on the interface keep driving this loader.
            DeviceContext.Interface.StringReceived -= new StringReceivedHandler(StringReceivedHandler);
            base.End();
        }

        /// <summary>
        /// Loads the product configuration into the device.
        /// The first call loads the configuration files, each later call with
        /// <see cref="DevicePackageFunction.Send"/> sends the next configuration string.
        /// </summary> 
        /// <param name="args">
        /// <list type="table">
        /// <listheader>
        /// <term>Message arguments(args)</term>
        /// <description>Arguments used by the configuration loader.
        /// </description>
        /// </listheader>
        /// <item>
        /// <term>args[0] = command configuration xml file name (first call)</term>
        /// <description>XML file containing all commands that are going to be loaded 
        /// to the device or when the device needs to reply.
        /// On later calls args[0] is the <see cref="DevicePackageFunction"/>.
        /// </description>
        /// </item>
        /// <item>
        /// <term>args[1] = product configuration xml file name.</term>
        /// <description>XML file containing all settings that are part 
        /// of the product configuration for the device flash memory.
        /// </description>
        /// </item>
        /// <item>
        /// <term>args[2] = query only mode</term>
        /// <description>Enable/disable the loader to set only query mode,
        /// none values will be written or changed when enabled.
        /// </description>
        /// </item>
        /// <item>
        /// <term>args[3] = Update XML.</term>
        /// <description>Used in query only mode if user want to update the new value in XML with query values or not.
        /// </description>
        /// </item>
        /// <item>
        /// <term>args[4] = load additional data.</term>
        /// <description>Passed on when loading the product configuration file.
        /// </description>
        /// </item>
        /// </list>
        /// </param>                         
        [Traceable(ExecuteOption.ActivityFilter)]
        public override Boolean Execute(params Object[] args)
        {
            if (!Result.Initialized)
            {
                this.Initialize();
                // Subscribed before anything is sent. The subscription also happens when a file
                // load below fails and false is returned.
                DeviceContext.Interface.StringReceived += new StringReceivedHandler(StringReceivedHandler);

                // args[2] and args[3] are optional and cast straight to Boolean, so when present
                // they must be boxed bool values.
                if (args.Length > 2)
                {
                    queryOnlyMode = (Boolean)args[2];
                    if (args.Length > 3)
                    {
                        updateXML = (Boolean)args[3];
                    }
                }

                // The command file loads before the product file. A false return leaves
                // Result.Initialized false, so the next call repeats the whole setup, including
                // the subscription.
                if (activityResult.ProductConfiguration.LoadCommandConfigurationFile((String)args[0]) == false)
                {
                    return false;
                }

                try
                {
                    bool loadAdditionalData = false;
                    if (args.Length > 4)
                    {
                        loadAdditionalData = (bool)args[4];
                    }
                    if (activityResult.ProductConfiguration.LoadProductConfigurationFile((String)args[1], loadAdditionalData) == false)
                    {
                        return false;
                    }
                }
                catch (System.Security.Cryptography.CryptographicException)
                {
                    // A cryptographic failure while reading the product file is reported as a
                    // corrupt file, and the Failed event is raised here.
                    this.Result.Error = DevicePackageError.ValueOutOfRange;
                    this.Result.CustomError = (int)DevicePackageCustomError.CorruptConvertFileDetected;
                    this.Update(ActivityEventState.Failed);
                    return false;
                }

                // The activity is marked initialized only after both files load; the first call
                // sends nothing to the device.
                this.Update(ActivityEventState.Initialized);
                this.Result.Initialized = true;
            }
            else
            {
                if (args.Length > 0)
                {
                    this.Update(ActivityEventState.Processing);
                    // On later calls args[0] must be a DevicePackageFunction. Functions other than
                    // Send still raise a Processing update but do nothing else.
                    DevicePackageFunction function = (DevicePackageFunction)args[0];
                    //Only XM, XA, XP, and XU Commands are used 
                    //with the product configuration loader
                    if (function == DevicePackageFunction.Send)
                    {
                        // A return of 0 means no strings remain; otherwise configStringCache now
                        // holds the next string. This call starts the exchange, and every later
                        // string is sent from StringReceivedHandler.
                        int configStringIndex = configuration.GetCurrentConfigurationString(ref configStringCache);
                        if (configStringIndex != 0)
                        {
                            // Bumps the counter of the string's family. A string of no listed
                            // family changes no counter and is sent as is.
                            if (configStringCache.StartsWith("XM"))
                            {
                                xmCommands++;
                            }
                            else if (configStringCache.StartsWith("XA"))
                            {
                                xaCommands++;
                            }
                            else if (configStringCache.StartsWith("XP"))
                            {
                                xpCommands++;
                            }
                            else if (configStringCache.StartsWith("XU"))
                            {
                                xuCommands++;
                            }

                            if (queryOnlyMode)
                            {
                                // In query-only mode, only the token before the first space is
                                // sent, so no value goes with it; XP0252 keeps its second token as
                                // well. Example: "XP0232 5" becomes "XP0232". The result is also
                                // the key into commandStringTable for the progress text.
                                string[] splitConfigString = configStringCache.Split(new char[] { (' ') });
                                configStringCache = splitConfigString[0];

                                if (configStringCache.StartsWith("XP0252"))
                                {
                                    configStringCache = splitConfigString[0] + " " + splitConfigString[1];
                                }

                                // Progress line "(current/total) description", padded with dots to
                                // 70 characters. Item 3 of 40 gives "(3/40) " followed by the
                                // description; the reply text from StringReceivedHandler follows
                                // it.
                                this.Result.UserData = String.Format("({0}/{1}) {2} ",
                                        configuration.indexToConfigurationItem,
                                        configuration.NumberOfConfigurationElements,
                                        configuration.commandStringTable[configStringCache]);
                                this.Result.UserData = this.Result.UserData.ToString().PadRight(70, '.');
                                this.Update(ActivityEventState.Processing);
                            }

                            SendConfigStringToDevice();
                        }
                        else
                        {
                            // With nothing left to send, the error count becomes the final result.
                            this.Result.UserData = errorCount;
                            Update(ActivityEventState.Completed);
                        }
                    }
                }
            }

            return true;
        }

        [Traceable(TraceOption.IDWithMessage)]
        private void SendConfigStringToDevice()
        {
            // A counter at exactly 0 marks the first string of its family. In that case the family
            // header goes out, and the string waits in configStringCache until the device
            // acknowledges the header. The checks run in the order XA, XM, XP, XU.
            if (xaCommands == 0)
            {
                DeviceContext.Interface.Send("XA0000 4714");
            }
            else if (xmCommands == 0)
            {
                DeviceContext.Interface.Send("XM0000 4713");
            }
            else if (xpCommands == 0)
            {
                DeviceContext.Interface.Send("XP0000 4712");
            }
            else if (xuCommands == 0)
            {
                DeviceContext.Interface.Send("XU0000 4715");
            }
            else
            {
                // Otherwise the cached string is sent: the full string, or only its command part
                // in query-only mode.
                DeviceContext.Interface.Send(configStringCache);
            }
        }

        [Traceable(TraceOption.StringReceived)]
        private void StringReceivedHandler(Object sender, StringReceivedEventArgs e)
        {
            string[] splitCommand;
            string commandToParse;
            int commandToParseSeparator;
            string commandFromMessage;
            string commandToken;
            int minRange;
            string receivedMessage;
            string finalResult;
            int endOfMessageTokenPos;
            string[] splitConfigString;
            Boolean commandHeaderReceived = false;

            // Lars 950 - query commands without value
            if (e.ReceivedString == "XA0000 A")
            {
                // A header acknowledgement moves the family counter from 0 to 1, so later strings
                // of that family skip the header.
                this.xaCommands++;
                commandHeaderReceived = true;
            }
            if (e.ReceivedString == "XP0000 A")
            {
                this.xpCommands++;
                commandHeaderReceived = true;
            }
            if (e.ReceivedString == "XM0000 A")
            {
                this.xmCommands++;
                commandHeaderReceived = true;
            }
            if (e.ReceivedString == "XU0000 A")
            {
                this.xuCommands++;
                commandHeaderReceived = true;
            }

            if (commandHeaderReceived == true)
            {
                // Sends the string held back by SendConfigStringToDevice and returns before the
                // reply parsing below; the cache is cleared afterwards.
                this.DeviceContext.Interface.Send(configStringCache);
                configStringCache = string.Empty;
                return;
            }

            // The reply belongs to the item just sent, at indexToConfigurationItem - 1. The item
            // is split on ';' into a command part and a number, and the command part is split at
            // its first space. Example: "XP0232 Speed;5" gives commandFromMessage "XP0232",
            // commandToken "Speed" and minRange 5.
            String commandStr = configuration.configItemStrings[(configuration.indexToConfigurationItem - 1)].Trim();
            splitCommand = commandStr.Split(new char[] { (';') });
            commandToParse = splitCommand[0];
            commandToParseSeparator = commandToParse.IndexOf(' ');
            commandFromMessage = commandToParse.Substring(0, commandToParseSeparator);
            commandToken = commandToParse.Substring(commandToParseSeparator + 1);
            minRange = int.Parse(splitCommand[1]);
            // The value starts 3 characters after " A ". Example: "XP0232 A 0,0" has " A " at 6,
            // so receivedMessage is "0,0". When " A " is absent, IndexOf gives -1 and the start is
            // 2, so "ES" yields an empty string.
            endOfMessageTokenPos = e.ReceivedString.IndexOf(" A ") + 3;
            //For lars 950, response for command XP0252 has an extra space between XP0252 and B, need special treatment
            //In normal command("XP0232 B 0,0\r") response there is one space between XP0232 and B 
            if (e.ReceivedString.StartsWith("XP0252 B")) 
            {
                // XP0252 replies are located by " B " instead of " A ".
                endOfMessageTokenPos = e.ReceivedString.IndexOf(" B ") + 3;
            }
            receivedMessage = e.ReceivedString.Substring(endOfMessageTokenPos);

            // An "ES" reply is treated as an error. In query-only mode it is shown as "[ ERROR ]"
            // and the run goes on; otherwise Failed is raised with FileFormatError. Either way
            // errorCount grows and the next string is still fetched below.
            if (e.ReceivedString == "ES")
            {
                if (queryOnlyMode)
                {
                    if (updateXML)
                    {
                        receivedMessage = "[ ERROR ]";
                        this.Result.UserData = String.Format(" " + receivedMessage + "\r\n");
                    }
                    else
                    {
                        receivedMessage = "[ ERROR ]";
                        finalResult = (receivedMessage + " ").PadRight(20, '.');
                        this.Result.UserData = String.Format(" " + finalResult + " " + commandToken + "\r\n");
                    }
                    this.Update(ActivityEventState.Processing);
                }
                else
                {
                    // receivedMessage is empty here, so finalResult is a space followed by nine
                    // dots.
                    finalResult = (receivedMessage + " ").PadRight(10, '.');
                    this.Result.UserData = String.Format(" " + finalResult + " " + commandToken + "\r\n");

                    this.Result.Error = DevicePackageError.FileFormatError;
                    this.Update(ActivityEventState.Failed);
                }
                errorCount++;
            }
            else
            {
                // Replies are shown only in query-only mode. With updateXML, the raw value follows
                // the progress line and is written back through UpdateXML with the command and
                // minRange. Without it, the value is padded to 20 characters and followed by the
                // token.
                if (queryOnlyMode)
                {
                    if (updateXML)
                    {
                        this.Result.UserData = String.Format(" " + receivedMessage + "\r\n");
                        this.Update(ActivityEventState.Processing);
                    }
                    else
                    {
                        finalResult = (receivedMessage + " ").PadRight(20, '.');
                        this.Result.UserData = String.Format(" " + finalResult + " " + commandToken + "\r\n");
                        this.Update(ActivityEventState.Processing);
                    }

                    if (updateXML)
                    {
                        configuration.UpdateXML(commandFromMessage, receivedMessage, minRange);
                    }
                }
            }

            // Same next-string step as in Execute; this keeps the exchange going, one string per
            // reply.
            int configStringIndex = configuration.GetCurrentConfigurationString(ref configStringCache);

            if (configStringIndex != 0)
            {
                if (configStringCache.StartsWith("XM"))
                {
                    xmCommands++;
                }
                else if (configStringCache.StartsWith("XA"))
                {
                    xaCommands++;
                }
                else if (configStringCache.StartsWith("XP"))
                {
                    xpCommands++;
                }
                else if (configStringCache.StartsWith("XU"))
                {
                    xuCommands++;
                }

                if (queryOnlyMode)
                {
                    splitConfigString = configStringCache.Split(new char[] { (' ') });
                    configStringCache = splitConfigString[0];

                    if (configStringCache.StartsWith("XP0252"))
                    {
                        configStringCache = splitConfigString[0] + " " + splitConfigString[1];
                    }

                    this.Result.UserData = String.Format("({0}/{1}) {2} ",
                            configuration.indexToConfigurationItem,
                            configuration.NumberOfConfigurationElements,
                            configuration.commandStringTable[configStringCache]);
                    this.Result.UserData = this.Result.UserData.ToString().PadRight(70, '.');
                    this.Update(ActivityEventState.Processing);
                }
                else
                {
                    // Outside query-only mode, each sent string is reported as a single progress
                    // dot.
                    this.Result.UserData = ".";
                    Update(ActivityEventState.Processing);
                }

                SendConfigStringToDevice();
            }
            else
            {
                // With no strings left, completion carries the count of error replies.
                this.Result.UserData = errorCount;
                Update(ActivityEventState.Completed);
            }
        }

        public void UploadProductConfiguration()
        {
            // Delegates to ProductConfiguration.UploadToDSM; nothing in this class calls it.
            configuration.UploadToDSM();
        }
        #endregion
    }
}
