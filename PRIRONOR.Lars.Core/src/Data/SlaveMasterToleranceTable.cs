namespace PRIRONOR.Lars.Core.Data
{
    #region Import declarations
    using System;
    using System.Collections.Generic;
    using PRIRONOR.DevicePackage.Kernel;
    using System.Xml;
    using System.IO;
    #endregion

    /// <summary>
    /// Tabel used for converting a device slave name to a device master name, if they're not the same.
    /// </summary>
    public class SlaveMasterToleranceTable
    {
        /// <summary>
        /// If the Master and Slave device names are not the same, they are listed in a XML file. This is it.
        /// </summary>
        private Dictionary<string, string> slaveMasterTable;


        /// <summary>
        /// "Singleton" instance
        /// </summary>
        private static SlaveMasterToleranceTable instance;

        /// <summary>
        /// "Singleton" instance
        /// </summary>
        public static SlaveMasterToleranceTable Instance
        {
            // Created on first access. The table stays empty until Initialize is called, and the
            // public constructor can still make separate instances.
            get
            {
                if (instance == null)
                {
                    instance = new SlaveMasterToleranceTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
        public SlaveMasterToleranceTable()
        {
            this.slaveMasterTable = new Dictionary<string, string>();
        }

        /// <summary>
        /// Initializes the table. Call this before using the instance
        /// </summary>
        public void Initialize()
        {
            string installPath = DSMTools.DSMInfo.GetDSMInstallationPath();
            if (!installPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                installPath += Path.DirectorySeparatorChar;
            }
            installPath += Path.Combine("Lars II", "Data", "General", "DeviceTypeNameResolution") + Path.DirectorySeparatorChar;

            string[] installPathFiles = null;
            string finalFileName = String.Empty;
            
            //This is the updated file name to look for
            string updatedFileName = installPath + @"LabTecSlaveMaster.xml";
            // The fixed file name takes precedence over any other file. Its load result is
            // ignored, and a failed load is only logged.
            if (File.Exists(updatedFileName))
            {
                //Plan A, the updated, best way. Don't bother searching directory, go straight to file.
                LoadTableDefinitionFile(updatedFileName);
                return;
            }

            //Updated file not found, so let's try revision searching
            try
            {
                // A directory error is logged, then rethrown as FileNotFoundException naming the
                // fixed file.
                installPathFiles = Directory.GetFiles(installPath);
            }
            catch (Exception ex)
            {
                ErrorLogger.Instance.LogError(ex.Message);
                throw new FileNotFoundException("Unable to find the specified file", updatedFileName);
            }

            // With an empty directory finalFileName stays empty. The load below then gets the
            // directory path alone and returns false.
            if (installPathFiles != null && installPathFiles.Length > 0)
            {
                List<string> relevantFiles = new List<string>();

                //Run through list, weed out bad file names
                for (int i = 0; i < installPathFiles.Length; i++)
                {
                    string fileName = Path.GetFileName(installPathFiles[i]);

                    // The name match is case-insensitive on both the prefix and the extension.
                    if (fileName.ToLower().StartsWith("labtecslavemaster") &&
                        fileName.ToLower().EndsWith(".xml"))
                    {
                        relevantFiles.Add(fileName);
                    }
                }

                if (relevantFiles.Count == 0)
                {
                    //Something is wrong with file here... Shouldn't be none here..?
                    ErrorLogger.Instance.LogError("There was no slave master convert file found at " + installPath);
                    throw new FileNotFoundException();
                }

                //Sort so that we prioritize a versioned (more recent) file if it's available
                relevantFiles.Sort();
                // The last name after sorting is used. If it has no '-' and other files exist, the
                // one before it is taken instead. Only one step back is ever taken.
                finalFileName = relevantFiles[relevantFiles.Count - 1];

                //Check if we're using the default one, if so and that's not the only file,
                //load the second to last in list instead since we might have a versioned file
                if (relevantFiles.Count > 1 && 
                    !finalFileName.Contains("-"))
                {
                    //We're using the default one, so we don't have a version to use
                    finalFileName = relevantFiles[relevantFiles.Count - 2];
                }
            }

            //Load file
            LoadTableDefinitionFile(installPath + finalFileName);
        }

        /// <summary>
        /// Loads a slave master definition file
        /// </summary>
        /// <param name="fileName">The file name to load</param>
        public Boolean LoadTableDefinitionFile(String fileName)
        {
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(fileName);
                XmlDocument xml = new XmlDocument();
                // With no resolver, no external resources are fetched while parsing.
                xml.XmlResolver = null;
                String definitionFileString = reader.ReadToEnd();
                // An empty file leaves the document empty. No nodes are found and the call returns
                // true with the table unchanged.
                if (definitionFileString.Length > 0)
                {
                    // Any text not starting with an XML declaration is treated as encrypted and
                    // decrypted before parsing.
                    if (!definitionFileString.StartsWith("<?xml"))
                    {
                        definitionFileString = DSMTools.DSMInfo.DecryptString(definitionFileString);
                    }
                    xml.LoadXml(definitionFileString);
                }
                reader.Close();

                XmlNodeList nodes = xml.SelectNodes("SlaveMasterCombinations/SlaveMaster");
                foreach (XmlNode node in nodes)
                {
                    string slaveDeviceName = node.Attributes["SlaveName"].Value;
                    string masterDeviceName = node.Attributes["MasterName"].Value;

                    // A later entry with the same SlaveName overwrites an earlier one. The table
                    // is never cleared, so entries from earlier loads stay. A missing attribute
                    // throws, and entries added before it remain.
                    if (this.slaveMasterTable.ContainsKey(slaveDeviceName))
                    {
                        this.slaveMasterTable[slaveDeviceName] = masterDeviceName;
                    }
                    else
                    {
                        this.slaveMasterTable.Add(slaveDeviceName, masterDeviceName);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Instance.LogError("Unable to read Master type: " + ex.Message);
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Get master device model name for a given slave name
        /// </summary>
        /// <param name="slaveName">Device slave name</param>
        /// <returns></returns>
        public string GetMasterDeviceName(string slaveName)
        {
            try
            {
                // Lookup order is the table first, then names holding '/'. For "AB/C" missing from
                // the table, the result is "AB/C" if ToleranceTable knows the full name, otherwise
                // "AB".
                if (this.slaveMasterTable.ContainsKey(slaveName))
                {
                    string masterDeviceName = this.slaveMasterTable[slaveName];
                    return masterDeviceName;
                }
                else if (slaveName.Contains("/"))
                {
                    // try to remove last part of device name
                    if (ToleranceTable.Instance.GetModelParams(slaveName))
                    {
                        return slaveName;
                    }
                    else
                    {
                        return slaveName.Substring(0, slaveName.IndexOf('/'));
                    }
                }

                // Names in neither form, and any exception such as a null name, give an empty
                // string.
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
