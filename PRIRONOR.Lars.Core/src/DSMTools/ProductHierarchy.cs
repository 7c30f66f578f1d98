/*
 * Maps a device type name to a dotted product reference taken from a product hierarchy XML file,
 * then uses that reference to read or change a per-family permission flag in the user's rights
 * document. GetProductRefNo answers a few type-name prefixes with fixed references. For other
 * types it substitutes a master device name where one exists, finds the hierarchy file under the
 * DSM installation path, decrypts it when needed and joins the reference parts of the matching
 * entry. DeviceIsAuthorized and SetDeviceStatus both call it, build an element name from "Family"
 * plus the reference, and search two permission views in the same order. SetDeviceStatus also
 * writes the whole changed rights document back, encrypted, to a file in the installation's config
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.Data;
using DSMService = PRIRONOR.Lars.Core.DSMTools.DsmService;

namespace PRIRONOR.Lars.Core.DSMTools
{
    public class ProductHierarchy
    {
        /// <summary>
        /// Relative path with a trailing separator, so file names can be appended to it by plain
        /// string concatenation after the installation path.
        /// </summary>
        private static readonly string ProductHierarchyFolder = Path.Combine("Lars II", "Data", "General", "ProductHierarchy") + Path.DirectorySeparatorChar;

        /// <summary>
        /// This method converts the device name to a family id that can be used to set access rights for 
        /// a specific device that is part of a family for a device.
        /// 
        /// The table contains a product reference number, a model name for the device and a description 
        /// field that describes what the device is.
        /// </summary>
        /// <param name="type">deviceName</param>
        public static string GetProductRefNo(string type)
        {
            // Check for early SevenCompact != SevenCompactS/Pipe and SevenExcellence, because producthierarchy hadn't been updated yet
            if (type.StartsWith("SevenCompact"))
            {
                // These prefix checks run before any file access. StartsWith also matches longer
                // names, so both "SevenCompact" and "SevenCompactS..." get this fixed reference.
                return "11.100.1";
            }
            if (type.StartsWith("SevenExcellence"))
            {
                return "11.100.1";
            }
            if (type.StartsWith("Sample Changer"))
            {
                return "11.200.1";
            }
            // All other DeviceManager modules use dashes, which isn't supported by the producthierarchy
            if (type.StartsWith("Titration Excellence and Compact"))
            {
                return "11.200.2";
            }
            if (type.StartsWith("UV/VIS Excellence"))
            {
                return "11.300.1";
            }
            if (type.StartsWith("Density Refractometer"))
            {
                return "11.400.1";
            }
            string[] fileNames = null;

            // An empty result means the type has no master. Otherwise the lookup below uses the
            // master's name, so the device shares the master's reference and permission entry.
            string master = SlaveMasterToleranceTable.Instance.GetMasterDeviceName(type);
            if (master.Length > 0)
            {
                type = master;
            }

            // Get the device manual folder from the local registry
            string larsManualFolder = DSMInfo.GetDSMInstallationPath();
            // Paths below are built by concatenation, so without this separator the folder and
            // file names would run together.
            if (!larsManualFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                larsManualFolder += Path.DirectorySeparatorChar;
            }

            string fileName = "LabTecMasterProductHierarchy.xml";
            // The default file name is used when it exists; only when it is absent is the folder
            // scanned for versioned variants.
            if (!File.Exists(larsManualFolder + ProductHierarchyFolder + fileName))
            {
                try
                {
                    fileNames = Directory.GetFiles(larsManualFolder + ProductHierarchyFolder);
                }
                catch (Exception ex)
                {
                    ErrorLogger.Instance.LogError(ex.Message);
                    // Any failure to list the folder, such as a missing folder, is logged and
                    // reported to the caller as a file-not-found error.
                    throw new FileNotFoundException();
                }
                // If the folder has no files at all, fileName keeps the default name, and opening
                // it below throws FileNotFoundException, which is logged and rethrown by the
                // handler further down.
                if ((fileNames != null) && (fileNames.Length > 0))
                {
                    List<string> masterFileNames = new List<string>();
                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        string name = Path.GetFileName(fileNames[i]);

                        // Both the prefix and the extension are matched case-insensitively, so
                        // "LabTecMasterProductHierarchy_9.XML" qualifies.
                        if (name.ToLower().StartsWith("labtecmasterproducthierarchy") && name.ToLower().EndsWith(".xml"))
                        {
                            masterFileNames.Add(name);
                        }
                    }

                    if (masterFileNames.Count == 0)
                    {
                        string message = "There was no product hierarchy master file found at " + larsManualFolder + ProductHierarchyFolder;
                        ErrorLogger.Instance.LogError(message);
                        throw new FileNotFoundException(message);
                    }

                    // Sort files by name
                    masterFileNames.Sort((a, b) => a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.Compare(a, b, StringComparison.OrdinalIgnoreCase));
                    // Shorter names sort first, so a longer version suffix counts as newer; for
                    // example "...Hierarchy_10.xml" sorts after "...Hierarchy_9.xml".
                    fileName = masterFileNames[masterFileNames.Count - 1]; // Chose the latest version
                }
            }
            try
            {
                // Load the xml file.
                StreamReader sr = new StreamReader(larsManualFolder + ProductHierarchyFolder + fileName);
                XmlDocument xDoc = new XmlDocument();
                try
                {
                string encData = sr.ReadToEnd();
                if (encData.Length > 0)
                {
                    // Text that does not start with an XML declaration is treated as encrypted and
                    // decrypted before parsing. An empty file leaves the document empty, so no
                    // entry matches and the method returns null.
                    if (!encData.StartsWith("<?xml"))
                    {
                        encData = DSMInfo.DecryptString(encData);
                    }
                    xDoc.LoadXml(encData);
                }
                }
                finally
                {
                    // The reader is closed whether or not reading and parsing succeed.
                    sr.Close();
                }

                XmlNodeList nodeSubList = xDoc.SelectNodes("ProductHierarchies/AssortmentType");
                foreach (XmlNode node in nodeSubList)
                {
                    // Model names are compared after trimming both sides, and the comparison is
                    // case-sensitive. A node without a ModelName attribute throws here, and the
                    // exception ends up as a FormatException.
                    string nodeName = node.Attributes["ModelName"].Value.Trim();
                    string inputName = type.Trim();
                    string hierarchyName = string.Empty;
                    // The first matching entry decides the result. Parts are joined with dots in a
                    // fixed order, and missing parts are skipped. For example, manufacturer "A",
                    // level "B", sub level "C" and no technology node give "A.B.C"; a missing
                    // manufacturer leaves a leading dot.
                    if (nodeName == inputName)
                    {
                        XmlNode nameRef = node.SelectSingleNode("HchyManufacturerRefNo");
                        if (nameRef != null)
                        {
                            hierarchyName = nameRef.InnerText;
                        }
                        nameRef = node.SelectSingleNode("HchyLevelRefNo");
                        if (nameRef != null)
                        {
                            hierarchyName += "." + nameRef.InnerText;
                        }
                        nameRef = node.SelectSingleNode("HchySubLevelRefNo");
                        if (nameRef != null)
                        {
                            hierarchyName += "." + nameRef.InnerText;
                        }
                        nameRef = node.SelectSingleNode("HchyTechnologyLevelRefNo");
                        if (nameRef != null)
                        {
                            hierarchyName += "." + nameRef.InnerText;
                        }
                        nameRef = node.SelectSingleNode("HchyCapacityLevelRefNo");
                        return hierarchyName;
                    }
                }

            }
            catch (FileNotFoundException ex)
            {
                // File-not-found errors, including the ones raised above, are logged and passed on
                // with their type unchanged.
                ErrorLogger.Instance.LogError(ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                // Every other failure, such as decryption, parsing or a missing attribute, is
                // logged and rethrown as a FormatException with the same message.
                ErrorLogger.Instance.LogError(ex.Message);
                throw new FormatException(ex.Message);
            }

            // Reached when no hierarchy entry has the requested model name; both callers treat
            // null as "no family".
            return null;
        }

        /// <summary>
        /// Checks in the rights data whether the family of the given device is authorized.
        /// Returns false only if the family entry is found and set to false, else true.
        /// </summary>
        /// <param name="type">deviceName</param>
        public static bool DeviceIsAuthorized(string type)
        {
            string filename = DsmService.Instance.UtilitiesClient.GetDsmUserName();
            XmlDocument doc = DsmService.GetDRM(filename, ServiceTools.Lars2);
            string productRef = GetProductRefNo(type);
            if (productRef == null)
            {
                // A device without a hierarchy entry is never blocked.
                return true;
            }

            // Element names must equal this name exactly, so "Family11.100.1" does not match an
            // element named "Family11.100.10".
            string attGCD = "Family" + productRef;
            bool foundAttr = false;

            // state selects the view number, and after the post-decrement it also indexes
            // pathArray. Arguments are evaluated left to right, so the first pass formats View2
            // with pathArray[1] ("Balance Permissions") and the second pass formats View1 with
            // pathArray[0] ("ANA Permissions"). The loop ends when state reaches 0.
            int state = 2;
            string[] pathArray = { "ANA Permissions", "Balance Permissions" };

            while (state > 0)
            {
                string strXPath = string.Format("DRM/ApplicationSettings/Application[@Name='Lars II']/View{0}[@Name='{1}']/*",
                                                state--, pathArray[state]);
                XmlNodeList nodeList;
                nodeList = doc.SelectNodes(strXPath);

                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        // Only the first view that contains the family element is consulted. Its
                        // text is compared case-insensitively with "false", and any other value
                        // counts as authorized.
                        if (node.Name == attGCD)
                        {
                            foundAttr = true;
                            if (node.InnerText.ToLower() == "false")
                            {
                                return false;
                            }
                            break;
                        }
                    }
                }
                if (foundAttr)
                {
                    break;
                }
            }
            // Also reached when neither view has the element, so an absent element means access is
            // allowed.
            return true;

        }

        public static bool SetDeviceStatus(string type, bool status)
        {
            string filename = DsmService.Instance.UtilitiesClient.GetDsmUserName();
            XmlDocument doc = DsmService.GetDRM(filename, ServiceTools.Lars2);
            string productRef = GetProductRefNo(type);
            if (productRef == null)
            {
                // Without a reference there is no element to change, so nothing is written.
                return false;
            }
            string attGCD = "Family" + productRef;
            bool foundAttr = false;

            int state = 2;
            string[] pathArray = { "ANA Permissions", "Balance Permissions" };

            while (state > 0)
            {
                string strXPath = string.Format("DRM/ApplicationSettings/Application[@Name='Lars II']/View{0}[@Name='{1}']/*",
                                                state--, pathArray[state]);
                XmlNodeList nodeList;
                nodeList = doc.SelectNodes(strXPath);

                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        // Only the first matching element, in the first view that has one, is
                        // changed; a same-named element in the other view keeps its value.
                        if (node.Name == attGCD)
                        {
                            foundAttr = true;
                            if (status)
                            {
                                node.InnerText = "True";
                            }
                            else
                            {
                                node.InnerText = "False";
                            }
                            break;
                        }
                    }
                }
                if (foundAttr)
                {
                    // The whole rights document is serialized, encrypted and written over the file
                    // named after DSMInfo.TechnicianID in the config folder, using Windows-1252
                    // encoding.
                    string xml = doc.InnerXml;
                    StreamWriter sw = new StreamWriter(Path.Combine(DSMInfo.GetDSMInstallationPath(), "config") + Path.DirectorySeparatorChar +
                        DSMInfo.TechnicianID + ".xml", false, System.Text.Encoding.GetEncoding("Windows-1252"));
                    string encXml = DSMInfo.EncryptString(xml);
                    sw.Write(encXml);
                    sw.Flush();
                    sw.Close();
                    return true;
                }
            }

            // Returned when neither view contains the family element; in that case no file is
            // written.
            return false;
        }

    }
}
