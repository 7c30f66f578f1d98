/*
 * Loads a product configuration XML file and turns it into Configuration objects plus a flat list
 * of "command data;index" strings. Text that does not begin with an XML declaration is decrypted
 * first, and the flat strings are built from a command table. LoadCommandConfigurationFile must
 * run before LoadProductConfigurationFile, because it fills the command table and the standard
 * temperature sets that the product load reads. After loading, GetCurrentConfigurationString walks
 * the flat list with a cursor that Initialize resets. UpdateXML edits value elements in the kept
 * XmlDocument and saves it to a timestamped ActualProductCondition file next to the source, and
 * UploadToDSM hands that file to FileUploader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using PRIRONOR.Lars.Core.DSMTools;

namespace PRIRONOR.Lars.Core.Data
{
    public class ProductConfiguration
    {
        /// <summary>
        /// One value element of a configuration. Index stays -1 unless the element has an index
        /// attribute or its text starts with numbers followed by a quoted part. Data holds the
        /// element text, or only the quoted tail in the second case.
        /// </summary>
        public class ConfigurationValue
        {
            public int Index { get; set; }

            public string Data { get; set; }
            
            public ConfigurationValue()
            {
                Index = -1;
                Data = string.Empty;
            }
        }

        /// <summary>
        /// One configuration element: the command string from its command attribute and the values
        /// read under values/value, in document order.
        /// </summary>
        public class Configuration
        {
            public string Commmand { get; set; }
            public List<ConfigurationValue> ValuesList { get; internal set; }

            public Configuration()
            {
                ValuesList = new List<ConfigurationValue>();
            }
        }

        public string Validation { get; set; }
        public string Version { get; set; }
        public DateTime Date { get; set; } 
        public string Device { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Counts the flat configuration strings built during loading, not the Configuration
        /// objects, so it can differ from ConfigurationsList.Count; it reports 0 when the list is
        /// null.
        /// </summary>
        public int NumberOfConfigurationElements
        { 
            get 
            { 
                if (configItemStrings != null)
                {
                    return configItemStrings.Count;
                }
                else
                {
                    return 0;
                }
            } 
        }

        /// <summary>
        /// Cursor into configItemStrings for GetCurrentConfigurationString; Initialize resets it to
        /// 0 and each successful read advances it by one.
        /// </summary>
        public int indexToConfigurationItem = 0;
        /// <summary>
        /// Position of the value that RestoreConfiguration reads for data and index; Initialize is
        /// the only place that sets it, to 0, so the first value of a configuration is used.
        /// </summary>
        int indexToConfigurationValue = 0;
        /// <summary>
        /// Parsed document kept after loading so UpdateXML can edit it and SaveNewProductCondition
        /// can write it; it is null until LoadProductConfigurationFile runs.
        /// </summary>
        private XmlDocument xmlDoc;
        private string FileName { get; set; }
        /// <summary>
        /// Target path for saved edits, set by CreateUpdatedXmlFilename during loading and read by
        /// UpdateXML and UploadToDSM.
        /// </summary>
        private string NewFileName { get; set; }
        /// <summary>
        /// Flat "command data;index" strings; LoadProductConfigurationFile appends to it and
        /// nothing clears it, so a second load on the same instance keeps the earlier entries, as
        /// does ConfigurationsList.
        /// </summary>
        public List<string> configItemStrings = new List<string>();
        public List<Configuration> ConfigurationsList { get; internal set; }

        /// <summary>
        /// Command lookup that RestoreConfiguration searches; it starts empty, so until
        /// LoadCommandConfigurationFile fills it no flat strings are produced.
        /// </summary>
        List<CommandConfiguration> commandConfigurationTable = new List<CommandConfiguration>();
        /// <summary>
        /// Maps command keys to display names; filled by LoadCommandConfigurationFile.
        /// </summary>
        public Hashtable commandStringTable = new Hashtable();
        
        /// <summary>
        /// Maps a validation string to a prepared XP0252 Configuration, which
        /// LoadProductConfigurationFile appends when asked to.
        /// </summary>
        public Hashtable standardTemperatureConfig = new Hashtable(); 

        public ProductConfiguration()
        {
            ConfigurationsList = new List<Configuration>();
            Initialize();
        }

        /// <summary>
        /// Resets both cursors; LoadProductConfigurationFile calls it at the end so reading starts
        /// at the first configuration string.
        /// </summary>
        public void Initialize()
        {
            indexToConfigurationItem = 0;
            indexToConfigurationValue = 0;
        }

        /// <summary>
        /// Returns true on success. Any failure other than a CryptographicException returns false,
        /// while a CryptographicException is passed on to the caller. Entries added to the lists
        /// before a failure stay there.
        /// </summary>
        public bool LoadProductConfigurationFile(string fileName, bool loadStandardTemperatureConfig)
        {
            try
            {
				//Make decrypted xml file
				StreamReader re = new StreamReader(fileName);
				xmlDoc = new XmlDocument();
                // Setting the resolver to null keeps LoadXml from fetching external DTDs or
                // entities that the file refers to.
                xmlDoc.XmlResolver = null;
                string encryptedText;
                try
                {
                    encryptedText = re.ReadToEnd();
                }
                finally
                {
                    re.Close();
                }
                // An empty file leaves xmlDoc without content, so the later node lookups return
                // null and the load ends in the catch with false.
                if (encryptedText.Length > 0)
                {
                    // Text that does not start with an XML declaration is treated as encrypted and
                    // passed through DSMInfo.DecryptString before parsing.
                    if (!encryptedText.StartsWith("<?xml"))
                    {
                        encryptedText = DSMInfo.DecryptString(encryptedText);
                    }
                    xmlDoc.LoadXml(encryptedText);
                }
                re.Close();
                
                // FileName must be set before the name checks below and before
                // CreateUpdatedXmlFilename, which both read it.
                FileName = fileName;

                XmlNodeList commandNodes = null;
                // The file name picks the layout. Names starting with ActualProductCondition may
                // use either layout, and names containing -Device- use the header/parameters
                // layout. Any other name leaves commandNodes null, so the foreach below throws and
                // the method returns false.
                if (Path.GetFileNameWithoutExtension(FileName).StartsWith("ActualProductCondition"))
                {
                    // Whether file/configurations exists decides between the two
                    // ActualProductCondition layouts; a missing device or serialnumber attribute
                    // throws and fails the load.
                    XmlNode configurationNode = xmlDoc.SelectSingleNode("file/configurations");
                    if (configurationNode != null)
                    {
                        // New configuration file
                        Device = configurationNode.Attributes["device"].Value;
                        SerialNumber = configurationNode.Attributes["serialnumber"].Value;
                        commandNodes = xmlDoc.SelectNodes("file/configurations/configuration");
                    }
                    else
                    {
                        // Old configuration file
                        Device = xmlDoc.SelectSingleNode("file/header/device").InnerText;
                        SerialNumber = xmlDoc.SelectSingleNode("file/header/key").InnerText;
                        commandNodes = xmlDoc.SelectNodes("file/parameters/configuration");
                    }
                }
                else if (Path.GetFileNameWithoutExtension(FileName).Contains("-Device-"))
                {
                    Device = xmlDoc.SelectSingleNode("file/header/device").InnerText;
                    SerialNumber = xmlDoc.SelectSingleNode("file/header/key").InnerText;
                    commandNodes = xmlDoc.SelectNodes("file/parameters/configuration");
                }

                // Validation is optional; without a validation element it keeps its previous
                // value, which also decides the standard temperature lookup below.
                XmlNode validationNode = xmlDoc.SelectSingleNode("file/header/validation");
                if (validationNode != null)
                {
                    Validation = validationNode.InnerText;
                }

                // Each configuration element becomes one or more Configuration objects; a missing
                // command attribute throws and fails the whole load.
                foreach (XmlNode node in commandNodes)
                {
                    string commandType = node.Attributes["command"].Value;
                    Configuration config = new Configuration();
                    config.Commmand = commandType;
                    XmlNodeList valueNodeList = node.SelectNodes("values/value");
                    foreach (var valueNode in valueNodeList)
                    { 
                        ConfigurationValue configValue = new ConfigurationValue();                            
                        string strIndex = string.Empty; 

                        XmlAttribute attribindex = ((XmlNode)valueNode).Attributes["index"];
                        string valueData = ((XmlNode)valueNode).InnerText;
                        configValue.Data = valueData;
                        if (attribindex != null)
                        {
                            strIndex = attribindex.Value;
                            // int.Parse throws on non-numeric text, which fails the whole load.
                            configValue.Index = int.Parse(strIndex);
                        }
                        else if (valueData.IndexOf('"') > 0)
                        {
                            // Worked case: for the text 1 "Name" the quote is at position 2, the
                            // split gives 1 and "Name", the index becomes 1 and Data becomes
                            // "Name" with its quotes. A quote at position 0 skips this branch,
                            // leaving Index at -1 and Data as the whole text.
                            string[] value_index = ((XmlNode)valueNode).InnerText.Split(' ');
                            string[] commands = config.Commmand.Split(' ');

							// For an I14 element the leading number selects a sub-command. With
							// command I14 and text 2 "X", current_i14 is I14 2, so a new
							// Configuration named I14 2 takes this value. The previous
							// Configuration is added only when its command already has two or more
							// words, so a bare I14 one is dropped while I14 1 is kept when I14 2
							// replaces it.
							if (config.Commmand.StartsWith("I14"))
        					{
        						string current_i14 = string.Format("I14 {0}", value_index[0]);
        						
        						if (config.Commmand != current_i14)
        						{
        							if (commands.Length > 1)
        							{
                                        ConfigurationsList.Add(config);
                                    }
                                    
                                	config = new Configuration();
                                	config.Commmand = current_i14;
        						}
        					}

                            // Every leading word before the first quoted word is parsed and the
                            // last one wins, so 3 4 "A" gives Index 4; a non-numeric word before
                            // the quote makes int.Parse throw and fails the load.
                            foreach (string index in value_index)
                            {
                                if (index.StartsWith("\""))
                                    break;
                                configValue.Index = int.Parse(index);
                            }
                            // Data keeps everything from the first quote onward, including any
                            // text after the closing quote.
                            configValue.Data = ((XmlNode)valueNode).InnerText.Substring(valueData.IndexOf('"'));
                        }
                        config.ValuesList.Add(configValue);
                        // The flat string is rebuilt after each value, using the Configuration the
                        // value just joined. Commands without a table entry or with an empty
                        // restore command give an empty string and are skipped.
                        string configString = RestoreConfiguration(config);
                        if (configString.Length > 0)
                        {
                            configItemStrings.Add(configString);
                        }
                    }
                    // The last Configuration of an element is added here, whether it is the
                    // original one or an I14 sub-command created above.
                    ConfigurationsList.Add(config);
                }
                
                // The prepared set is found only by exact match on Validation. Its strings take
                // the form command, space, Data, semicolon, Index, so the first HH103 value gives
                // XP0252 0 1;-1, since these values keep the default Index.
                if (loadStandardTemperatureConfig)
                {
                    if (Validation != null && standardTemperatureConfig.ContainsKey(Validation))
                    {
                        // The stored Configuration object itself is added, so every load that
                        // matches the same key shares one instance.
                        Configuration config = (Configuration)standardTemperatureConfig[Validation];
                        ConfigurationsList.Add(config);
                        foreach (ConfigurationValue item in config.ValuesList)
                        {
                            string configString = config.Commmand + " " + item.Data + ";" + item.Index;
                            configItemStrings.Add(configString);
                        }
                    }
                }

                // The output name uses SerialNumber, so it has to be built after the header has
                // been read.
                CreateUpdatedXmlFilename();
                Initialize();
            }
            catch (System.Security.Cryptography.CryptographicException e)
            {
                throw e;
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void CreateUpdatedXmlFilename()
        {
            // The name is ActualProductCondition_, the serial number, an underscore and fourteen
            // digits of local date and time; it is computed once per load, so every UpdateXML
            // after that load overwrites the same file.
            string newFileName = string.Format("ActualProductCondition_{0}_{1}{2}.xml", SerialNumber, DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HHmmss"));
            // The new file goes into the directory of the loaded file.
            NewFileName = Path.Combine(Path.GetDirectoryName(FileName), newFileName); 
        }

        /// <summary>
        /// Rebuilds the command table, the display name table and the standard temperature sets
        /// from values fixed in code. Returns false only if building them throws, for example on a
        /// duplicate Hashtable key.
        /// </summary>
        public bool LoadCommandConfigurationFile(string fileName)
        {
            try
            {
                commandConfigurationTable = new List<CommandConfiguration>();
                // Lookups compare the whole command string, so XP0252 and XP0252 0 are separate
                // entries, and RestoreConfiguration uses only the first entry whose command equals
                // the configuration's.
                commandConfigurationTable.Add(new CommandConfiguration("I14 0", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("I14 1", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("I14 2", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("I14 3", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("I14 4", true, "XP0304"));
                commandConfigurationTable.Add(new CommandConfiguration("I14 5", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XM0008", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XM0021", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XM1000", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XM1001", true, "XM1001"));
                commandConfigurationTable.Add(new CommandConfiguration("XM1002", true, "XM1002"));
                commandConfigurationTable.Add(new CommandConfiguration("XM1016", true, "XM1016"));
                commandConfigurationTable.Add(new CommandConfiguration("XM1017", true, "XM1017"));
                commandConfigurationTable.Add(new CommandConfiguration("XM1018", true, "XM1018"));
                commandConfigurationTable.Add(new CommandConfiguration("XM1019", true, "XM1019"));
                commandConfigurationTable.Add(new CommandConfiguration("XM1020", true, "XM1020"));
                commandConfigurationTable.Add(new CommandConfiguration("XM1021", true, "XM1021"));
                commandConfigurationTable.Add(new CommandConfiguration("XM1022", true, "XM1022"));
                commandConfigurationTable.Add(new CommandConfiguration("XM1025", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XM1030", true, "XM1030"));
                commandConfigurationTable.Add(new CommandConfiguration("XM2101", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XP0302", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XP0306", true, "XP0306"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0320", true, "XP0320"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0321", true, "XP0321"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0323", true, "XP0323"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0333", true, "XP0333"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0336", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XP0360", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XP0361", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XP0366", true, "XP0366"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0391", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XP0392", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XP0393", false, string.Empty));
                commandConfigurationTable.Add(new CommandConfiguration("XU1000", true, "XU1000"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0378", true, "XP0378"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0252", false, "XP0252"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0252 0", false, "XP0252 0"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0252 1", false, "XP0252 1"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0252 2", false, "XP0252 2"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0252 3", false, "XP0252 3"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0252 4", false, "XP0252 4"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0252 5", false, "XP0252 5"));
                commandConfigurationTable.Add(new CommandConfiguration("XP0252 6", false, "XP0252 6"));

                // Hashtable.Add throws on a duplicate key, so each key appears once; I14 4 and
                // XP0304 map to the same name, matching the pair that TranslateCommandString and
                // ReTranslateCommandString swap.
                commandStringTable = new Hashtable();
                commandStringTable.Add("I14 0", "Instrument Configuration");
                commandStringTable.Add("I14 1", "Instrument Description");
                commandStringTable.Add("I14 2", "Software Identification Number");
                commandStringTable.Add("I14 3", "Software Version");
                commandStringTable.Add("I14 4", "Serial number");
                commandStringTable.Add("XP0304", "Serial number");
                commandStringTable.Add("I14 5", "TDNR number");
                commandStringTable.Add("XM0008", "Hardware Identification Number");
                commandStringTable.Add("XM0021", "Software Version List");
                commandStringTable.Add("XM1000", "Expected Date of Next Battery Change");
                commandStringTable.Add("XM1001", "Last Service Date");
                commandStringTable.Add("XM1002", "Next Service Date");
                commandStringTable.Add("XM1016", "Total Number of Key Presses");
                commandStringTable.Add("XM1017", "Total Number of Calibration Weight Movements");
                commandStringTable.Add("XM1018", "Total Operating Time");
                commandStringTable.Add("XM1019", "Total Load Weighed");
                commandStringTable.Add("XM1020", "Total Number of Weighings");
                commandStringTable.Add("XM1021", "Total Backlight Operating Time");
                commandStringTable.Add("XM1022", "Service reminder Factory Setting");
                commandStringTable.Add("XM1025", "PCBA Label, Tag-by-Tag Information");
                commandStringTable.Add("XM1030", "Service Interval");
                commandStringTable.Add("XM2101", "Revision of Production Data ► Compact Device and Bridge Module Production");
                commandStringTable.Add("XP0302", "Production Type Designation ► Compact Device and Bridge Module");
                commandStringTable.Add("XP0306", "Production Date ► Compact Device and Bridge Module");
                commandStringTable.Add("XP0320", "Selectable Units for Unit 1");
                commandStringTable.Add("XP0321", "Selectable Units for Unit 2");
                commandStringTable.Add("XP0323", "Service Procedure Counter");
                commandStringTable.Add("XP0333", "Selectable Calibration Configuration");
                commandStringTable.Add("XP0336", "Quality Code ► Compact Device and Bridge Module");
                commandStringTable.Add("XP0360", "Production Type Designation ► Load Cell");
                commandStringTable.Add("XP0361", "Load Cell Identification");
                commandStringTable.Add("XP0366", "Service Menu Lock");
                commandStringTable.Add("XP0391", "Material Number ► Compact Device and Bridge Module");
                commandStringTable.Add("XP0392", "Customer Type Designation ► Load Cell");
                commandStringTable.Add("XP0393", "Customer Type Material Number ► Load Cell");
                commandStringTable.Add("XU1000", "Language Factory Setting");
                commandStringTable.Add("XP0378", "Legal For Trade Restrictions Behavior");
                commandStringTable.Add("XP0252", "SmartCal parameter");
                commandStringTable.Add("XP0252 0", "SmartCal parameter");
                commandStringTable.Add("XP0252 1", "SmartCal parameter");
                commandStringTable.Add("XP0252 2", "SmartCal parameter");
                commandStringTable.Add("XP0252 3", "SmartCal parameter");
                commandStringTable.Add("XP0252 4", "SmartCal parameter");
                commandStringTable.Add("XP0252 5", "SmartCal parameter");
                commandStringTable.Add("XP0252 6", "SmartCal parameter");
                
                // Each set is keyed by a validation string from the file header and holds seven
                // XP0252 values whose Data starts with a parameter number from 0 to 6; their Index
                // stays at -1.
                standardTemperatureConfig = new Hashtable();
                standardTemperatureConfig.Add("HH103", new Configuration() {Commmand = "XP0252",
                    ValuesList = new List<ConfigurationValue>
                    {
                        new ConfigurationValue() {Data = "0 1"},
                        new ConfigurationValue() {Data = "1 0"},
                        new ConfigurationValue() {Data = "2 100"},
                        new ConfigurationValue() {Data = "3 0.0023"},
                        new ConfigurationValue() {Data = "4 6.894"},
                        new ConfigurationValue() {Data = "5 -0.0996"},
                        new ConfigurationValue() {Data = "6 17.084"}
                    }
                });
                standardTemperatureConfig.Add("HE53PT",new Configuration() {Commmand = "XP0252",
                    ValuesList = new List<ConfigurationValue>
                    {
                        new ConfigurationValue() {Data = "0 0"},
                        new ConfigurationValue() {Data = "1 30"},
                        new ConfigurationValue() {Data = "2 100"},
                        new ConfigurationValue() {Data = "3 0.2171"},
                        new ConfigurationValue() {Data = "4 -6.5125"},
                        new ConfigurationValue() {Data = "5 -0.0037"},
                        new ConfigurationValue() {Data = "6 15.5675"}
                    }
                });
                standardTemperatureConfig.Add("HL01", new Configuration() {Commmand = "XP0252",
                    ValuesList = new List<ConfigurationValue>
                    {
                        new ConfigurationValue() {Data = "0 1"},
                        new ConfigurationValue() {Data = "1 0"},
                        new ConfigurationValue() {Data = "2 100"},
                        new ConfigurationValue() {Data = "3 -0.0255"},
                        new ConfigurationValue() {Data = "4 10.9068"},
                        new ConfigurationValue() {Data = "5 -0.1157"},
                        new ConfigurationValue() {Data = "6 19.9268"}
                    }
                });
                standardTemperatureConfig.Add("HH01", new Configuration() {Commmand = "XP0252",
                    ValuesList = new List<ConfigurationValue>
                    {
                        new ConfigurationValue() {Data = "0 1"},
                        new ConfigurationValue() {Data = "1 0"},
                        new ConfigurationValue() {Data = "2 100"},
                        new ConfigurationValue() {Data = "3 -0.025"},
                        new ConfigurationValue() {Data = "4 10.4437"},
                        new ConfigurationValue() {Data = "5 -0.1096"},
                        new ConfigurationValue() {Data = "6 18.9037"}
                    }
                });
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only I14 4 is mapped, to XP0304; any other string, including null, is returned
        /// unchanged.
        /// </summary>
        public string TranslateCommandString(string origCommandString)
        {
            string translatedCommandString = origCommandString;
            if (origCommandString == "I14 4")
            {
                translatedCommandString = "XP0304";
            }
            return translatedCommandString;
        }

        /// <summary>
        /// Inverse of TranslateCommandString; UpdateXML applies it so it can match the command
        /// attribute as stored in the file.
        /// </summary>
        public string ReTranslateCommandString(string origCommandString)
        {
            string translatedCommandString = origCommandString;
            if (origCommandString == "XP0304")
            {
                translatedCommandString = "I14 4";
            }
            return translatedCommandString;
        }

        /// <summary>
        /// Builds the flat string for the latest load step from the matching table entry's
        /// RestoreCommand, optional data, and a semicolon with the index of the value at
        /// indexToConfigurationValue. For a counter command the result is the restore command, then
        /// 0, then ;-1 when the value has no index.
        /// </summary>
        string RestoreConfiguration(Configuration config)
        {
            string restoreString = string.Empty;
            bool found = false;
            CommandConfiguration cmdConfig = null;

            foreach (var command in commandConfigurationTable)
            {
                if (config.Commmand == command.Command)
                {
                    found = true;
                    cmdConfig = command;
                    break;
                }
            }
            
            if (!found || cmdConfig.RestoreCommand.Length == 0)
            {
                return restoreString;
            }
            
            restoreString = cmdConfig.RestoreCommand;
            // A DateTime in RestoreData is written as day, month and year without zero padding;
            // RestoreData of any other type adds nothing before the index.
            if (cmdConfig.RestoreData != null)
            {
                if (cmdConfig.RestoreData.GetType() == typeof(DateTime))
                {
                    DateTime dt = (DateTime)cmdConfig.RestoreData;
                    restoreString = restoreString + " " + dt.Day.ToString() + " " + dt.Month.ToString() + " " + dt.Year.ToString();
                }
            }
            else
            {
                // Deal with dates
                try
                {
                    // XM1001 gets the current local date and XM1002 the same day one year later,
                    // both as day month year. Any exception in this block is ignored and leaves
                    // only the restore command before the index.
                    if (config.Commmand == "XM1001")
                    {
                        DateTime now = DateTime.Now;
                        restoreString = restoreString + " " + string.Format("{0} {1} {2}", now.Day, now.Month, now.Year);
                    }
                    else if (config.Commmand == "XM1002")
                    {
                        var now = DateTime.Now;
                        var nowNextYear = now.AddYears(1);
                        restoreString = restoreString + " " + string.Format("{0} {1} {2}", nowNextYear.Day, nowNextYear.Month, nowNextYear.Year);
                    }
                    else if (config.Commmand == "XM1016" || config.Commmand == "XM1017" || config.Commmand == "XM1018"
                        || config.Commmand == "XM1019" || config.Commmand == "XM1020" || config.Commmand == "XM1021")
                    {
                        // These counter commands are restored as zero, whatever the file held.
                        restoreString = restoreString + " 0";
                    }
                    else if (config.Commmand == "XP0252")
                    {
                        // XP0252 uses the value just added, the last in the list, since one
                        // element holds several numbered parameters; other commands use the value
                        // at indexToConfigurationValue.
                        restoreString = restoreString + " " + config.ValuesList[config.ValuesList.Count - 1].Data;
                    }
                    else
                    {
                        restoreString = restoreString + " " + config.ValuesList[indexToConfigurationValue].Data;
                    }
                }
                catch
                {
                }
            }

            // The index comes from the value at indexToConfigurationValue, not the last value, so
            // every XP0252 string carries the first value's index. The list is never empty here,
            // because the only caller adds a value just before the call.
            int index = config.ValuesList[indexToConfigurationValue].Index;
            restoreString = restoreString + ";" + index.ToString();
            return restoreString;
        }

        /// <summary>
        /// Returns 1 and sets configString to the part before the first semicolon, so XM1016 0;-1
        /// yields XM1016 0. Once the cursor passes the end it returns 0 and leaves configString
        /// untouched; call Initialize to start over.
        /// </summary>
        public int GetCurrentConfigurationString(ref string configString)
        {
            if (indexToConfigurationItem < configItemStrings.Count)
            {
                string[] splittedStrings = configItemStrings[indexToConfigurationItem++].Split(';');
                configString = splittedStrings[0];
                return 1; 
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes data into the loaded document for one command and saves it to NewFileName. All
        /// exceptions are swallowed, so an unknown command or a call before loading changes nothing
        /// and reports nothing.
        /// </summary>
        public void UpdateXML(string command, string data, int index)
        {
            try
            {
                command = ReTranslateCommandString(command);
                // Finds the configuration elements by position: the document's second child node,
                // then that node's second child. The file must keep that order for the search to
                // work.
                XmlNode node = xmlDoc.ChildNodes[1].ChildNodes[1];
                XmlNode configurationNode = null;

                foreach (XmlNode item in node)
                {
                    if (item.Attributes["command"].Value.ToString() == command)
                    {
                        configurationNode = item;
                        break;
                    }
                }
                
                // The first child of the configuration element is taken as the values container.
                XmlNode valueNode = configurationNode.ChildNodes[0];
                bool updated = false;
                foreach (XmlNode value in valueNode)
                {
                    // A value with attributes matches when any of its attribute values equals the
                    // index as text, so index 3 matches index="3"; only the first match is
                    // changed.
                    if (value.Attributes.Count > 0)
                    {
                        for (int i = 0; i < value.Attributes.Count; i++)
                        {
                            if (value.Attributes[i].Value == index.ToString())
                            {
                                value.InnerText = data;
                                updated = true;
                                break;
                            }
                        }
                        if (updated)
                        {
                            break;
                        }
                    }
                    else
                    {
                        // Without attributes, XP0252 values are matched by their first word, so
                        // data 3 0.5 replaces a value reading 3 0.0023 and leaves the others
                        // alone. For any other command every attribute-less value is overwritten.
                        if (command == "XP0252") //Temperature configuration parameter.
                        {
                            string[] strArray = data.Split(' ');
                            string[] strArray2 = value.InnerText.Split(' ');
                            if (strArray.Length > 0 && strArray2.Length > 0)
                            {
                                if (strArray[0] == strArray2[0])
                                {
                                    value.InnerText = data;
                                }
                            }
                        }
                        else
                        {
                            value.InnerText = data;
                        }                    
                    }
                }
                
                // The document is saved even when no value matched.
                SaveNewProductCondition(NewFileName);               
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes xmlDoc as indented UTF-8 to path, replacing any existing file; it returns true or
        /// throws, and needs a loaded document.
        /// </summary>
        public bool SaveNewProductCondition(string path)
        {
            XmlTextWriter writer = new XmlTextWriter(path, System.Text.Encoding.UTF8);

            writer.Formatting = Formatting.Indented;
            xmlDoc.Save(writer);
            writer.WriteEndDocument();
            writer.Close();

            return true;
        }

        public void UploadToDSM()
        {
            // Only a file that UpdateXML has already written is uploaded; otherwise the method
            // returns without doing anything.
            string tmpFile = NewFileName;
            if (!File.Exists(tmpFile))
            {
                return;
            }

            string filename = Path.GetFileName(tmpFile);
            string deviceInFilename;
            // The device folder comes from the text after the first underscore:
            // ActualProductCondition_AB12CD... gives AB12. When that text starts with a digit the
            // first two characters are skipped, so 12AB34... gives AB34. Too few characters make
            // Substring throw to the caller.
            int index = filename.IndexOf('_');
            string temp = filename.Substring(index + 1);
            if (char.IsNumber(temp[0]))
            {
                deviceInFilename = temp.Substring(2, 4);
            }
            else
            {
                deviceInFilename = temp.Substring(0, 4);
            }

            string deviceSubdir = "Data\\General\\ProductConditionFiles\\" + deviceInFilename + "\\";

            PRIRONOR.Lars.Core.DSMTools.FileUploader.UploadFile(tmpFile, deviceSubdir, "product configuration");
        }
    }
}
