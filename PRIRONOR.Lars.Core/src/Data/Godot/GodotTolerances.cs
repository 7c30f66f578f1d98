/*
 * Holds one device type's tolerance, range, resolution and capacity values and moves them to and
 * from an XML file whose "devices" root holds one "device" element per type, keyed by its "type"
 * attribute. GetFromFile and SaveToFile both treat file text that does not begin with "<?xml" as
 * encrypted and pass it through DSMTools.DSMInfo.DecryptString before parsing. GetFromFile builds
 * an instance from the first matching element. SaveToFile rewrites the whole file with this
 * instance's element replaced or appended, keeping the other devices. Decimals use the invariant
 * culture both ways and enums are stored by name, so saved values read back unchanged.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using System.IO;


namespace PRIRONOR.Lars.Core.Data.Godot
{
    /// <summary>
    /// Fields missing from a file keep their defaults: zero for numbers, the zero value for each
    /// enum, and an empty weight class.
    /// </summary>
    public class GodotTolerances
    {
        private decimal resolution;           
        private PlatterShape eccentricityPlatterShape;
        private decimal eccentricityReferenceWeight;
        private decimal eccentricityTolerance;
        private LinearityType linearityType;
        private decimal linearityIncrement;
        private decimal linearityMaxCapacity;
        private decimal linearityReferenceWeight;
        private decimal linearityTolerance;
        private int repeatabilityPoints;
        private decimal repeatabilityReferenceWeight;
        private decimal repeatabilityTolerance;
        private decimal sensitivityReferenceWeight;
        private decimal sensitivityTolerance;
        private string sensitivityWeightClass;
        /// <summary>
        /// Key used to find and name the device element; it is set only by the constructor.
        /// </summary>
        private string deviceType;
        private RangeType rangeType;
        private decimal resolution2;
        private decimal capacity;
        private decimal capacity2;

        /// <summary>
        /// sensitivityWeightClass starts as an empty string so an instance that never sets it still
        /// writes an empty element and reads back as empty.
        /// </summary>
        public GodotTolerances(string type)
        {
            deviceType = type;
            sensitivityWeightClass = string.Empty;
        }

        public PlatterShape EccentricityPlatterShape
        {
            get { return eccentricityPlatterShape; }
            set { eccentricityPlatterShape = value; }
        }
        public decimal Resolution
        {
            get { return resolution; }
            set { resolution = value; }
        }

        public decimal Resolution2
        {
            get { return resolution2; }
            set { resolution2 = value; }
        }
        public decimal Capacity
        {
            get { return capacity; }
            set { capacity = value; }
        }

        public decimal Capacity2
        {
            get { return capacity2; }
            set { capacity2 = value; }
        }

        public decimal EccentricityReferenceWeight
        {
            get { return eccentricityReferenceWeight; }
            set { eccentricityReferenceWeight = value; }
        }
        
        public decimal EccentricityTolerance
        {
            get { return eccentricityTolerance; }
            set { eccentricityTolerance = value; }
        }
        
        public LinearityType LinearityType
        {
            get { return linearityType; }
            set { linearityType = value; }
        }
        
        public decimal LinearityIncrement
        {
            get { return linearityIncrement; }
            set { linearityIncrement = value; }
        }
        
        public decimal LinearityMaxCapacity
        {
            get { return linearityMaxCapacity; }
            set { linearityMaxCapacity = value; }
        }
        
        public decimal LinearityReferenceWeight
        {
            get { return linearityReferenceWeight; }
            set { linearityReferenceWeight = value; }
        }
        
        public decimal LinearityTolerance
        {
            get { return linearityTolerance; }
            set { linearityTolerance = value; }
        }
        
        public int RepeatabilityPoints
        {
            get { return repeatabilityPoints; }
            set { repeatabilityPoints = value; }
        }
        
        public decimal RepeatabilityReferenceWeight
        {
            get { return repeatabilityReferenceWeight; }
            set { repeatabilityReferenceWeight = value; }
        }
        
        public decimal RepeatabilityTolerance
        {
            get { return repeatabilityTolerance; }
            set { repeatabilityTolerance = value; }
        }
        
        public decimal SensitivityReferenceWeight
        {
            get { return sensitivityReferenceWeight; }
            set { sensitivityReferenceWeight = value; }
        }
        
        public decimal SensitivityTolerance
        {
            get { return sensitivityTolerance; }
            set { sensitivityTolerance = value; }
        }

        public string SensitivityWeightClass
        {
            get { return sensitivityWeightClass; }
            set { sensitivityWeightClass = value; }
        }

        public RangeType RangeType
        {
            get { return rangeType; }
            set { rangeType = value; }
        }

        /// <summary>
        /// Returns null when no device has this type, and also when anything fails along the way: a
        /// missing file, bad XML, a failed decryption, a device element without a "type" attribute,
        /// or a value that does not parse.
        /// </summary>
        public static GodotTolerances GetFromFile(string deviceType, string fileName)
        {
            GodotTolerances tolerances = null;
            try
            {
                StreamReader reader = new StreamReader(fileName);
                XmlDocument xmlDocument = new XmlDocument();
                string xml = reader.ReadToEnd();

                // An empty file loads nothing, so the node search below finds no devices and the
                // method returns null.
                if (xml.Length > 0)
                {
                    // Text that does not begin as plain XML is decrypted first.
                    if (!xml.StartsWith("<?xml"))
                    {
                        xml = DSMTools.DSMInfo.DecryptString(xml);
                    }
                    xmlDocument.LoadXml(xml);
                }
                reader.Close();

                // Devices are checked in document order and the loop stops at the first match, so
                // a later element with the same type is never read.
                XmlNodeList devices = xmlDocument.SelectNodes("devices/device");
                foreach (XmlNode device in devices)
                {
                    // Exact, case-sensitive comparison of the attribute with deviceType.
                    if (device.Attributes["type"].Value == deviceType)
                    {
                        tolerances = new GodotTolerances(deviceType);
                        // Every element is optional: a missing one leaves its field at the
                        // default, so a partly filled device element still yields an instance.
                        XmlNode element = device.SelectSingleNode("eccentricity_referenceweight");
                        // The numbers are read in the invariant culture SaveToFile writes them in,
                        // so a file reads the same whatever culture it was written in.
                        if (element != null) tolerances.eccentricityReferenceWeight = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("eccentricity_plattershape");
                        // Enum.Parse is case-sensitive here and accepts a member name, as
                        // SaveToFile writes, or a number.
                        if (element != null) tolerances.eccentricityPlatterShape = (PlatterShape)Enum.Parse(typeof(PlatterShape), element.InnerText);
                        element = device.SelectSingleNode("eccentricity_tolerance");
                        if (element != null) tolerances.eccentricityTolerance = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("linearity_type");
                        if (element != null) tolerances.linearityType = (LinearityType)Enum.Parse(typeof(LinearityType), element.InnerText);
                        element = device.SelectSingleNode("linearity_increment");
                        if (element != null) tolerances.linearityIncrement = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("linearity_maxcapacity");
                        if (element != null) tolerances.linearityMaxCapacity = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("linearity_referenceweight");
                        if (element != null) tolerances.linearityReferenceWeight = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("linearity_tolerance");
                        if (element != null) tolerances.linearityTolerance = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("repeatability_points");
                        // The point count is parsed in the current culture, matching how
                        // SaveToFile writes it.
                        if (element != null) tolerances.repeatabilityPoints = Convert.ToInt32(element.InnerText);
                        element = device.SelectSingleNode("repeatability_referenceweight");
                        if (element != null) tolerances.repeatabilityReferenceWeight = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("repeatability_tolerance");
                        if (element != null) tolerances.repeatabilityTolerance = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("sensitivity_referenceweight");
                        if (element != null) tolerances.sensitivityReferenceWeight = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("sensitivity_tolerance");
                        if (element != null) tolerances.sensitivityTolerance = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("sensitivity_weightclass");
                        // Read as text; an empty element gives an empty string.
                        if (element != null) tolerances.sensitivityWeightClass = element.InnerText;
                        element = device.SelectSingleNode("resolution");
                        if (element != null) tolerances.resolution = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("resolution2");
                        if (element != null) tolerances.resolution2 = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("capacity");
                        if (element != null) tolerances.capacity = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("capacity2");
                        if (element != null) tolerances.capacity2 = Convert.ToDecimal(element.InnerText, CultureInfo.InvariantCulture);
                        element = device.SelectSingleNode("rangetype");
                        if (element != null) tolerances.rangeType = (RangeType)Enum.Parse(typeof(RangeType), element.InnerText);

                        break;
                    }
                }
            }
            catch
            {
                // Every exception is swallowed, so the caller sees the same null for a failure as
                // for an absent device.
                return null;
            }
            return tolerances;
        }


        /// <summary>
        /// Returns false only when an existing file cannot be read, decrypted or parsed; a missing
        /// file leads to a new document, and errors while writing are not caught here and reach the
        /// caller.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            XmlDocument xDoc = null;
            try
            {
                // Created before the read, so when the file does not exist the empty document is
                // already in place for the creation path.
                xDoc = new XmlDocument();
                StreamReader reader = new StreamReader(fileName);
                string xml=string.Empty;

                xml = reader.ReadToEnd();
                if (xml.Length > 0)
                {
                    if (!xml.StartsWith("<?xml"))
                    {
                        xml = DSMTools.DSMInfo.DecryptString(xml);
                    }
                    xDoc.LoadXml(xml);
                }                
                reader.Close();
            }
            catch (FileNotFoundException) { /* do nothing, just try to create a file in the next step */ }
            catch
            {
                // Any other failure, including a missing folder, since DirectoryNotFoundException
                // is not a FileNotFoundException, ends here without writing.
                return false;
            }

            if (xDoc == null)
            {
                xDoc = new XmlDocument();
            }
            XmlNode rootNode = null;
            XmlNode deviceNode = null;
            XmlElement element = null;
            XmlAttribute attribut = null;

            // Reuses the existing "devices" root, or creates one and appends it to an empty
            // document.
            rootNode = xDoc.SelectSingleNode("devices");
            if (rootNode == null)
            {
                rootNode = xDoc.CreateNode(XmlNodeType.Element, "devices", string.Empty);
                try
                {
                    // An XmlDocument takes only one root element, so this append throws when the
                    // file already has a root with another name; that exception is ignored.
                    xDoc.AppendChild(rootNode);
                }
                catch
                {
                    // don't care
                }
            }
            
            // tries to find the existing node with this identifying code
            XmlNode deviceNodeTemp = null;
            // With an empty type the search is skipped, so such an instance is always added as a
            // new element.
            if (this.deviceType.Length > 0)
            {
                XmlNodeList devices = xDoc.SelectNodes("devices/device");
                foreach (XmlNode device in devices)
                {
                    if (device.Attributes["type"].Value.ToString() == this.deviceType)
                    {
                        deviceNodeTemp = device;
                        break;
                    }
                }
            }

            // and saves it (or creates a new one)
            deviceNode = xDoc.CreateNode(XmlNodeType.Element, "device", string.Empty);
            attribut = xDoc.CreateAttribute("type");
            // Without a type, the name comes from the root's child count: with 4 children it
            // becomes "Dev005". The count includes every child node, not only device elements.
            attribut.Value = (this.deviceType.Length > 0) ? this.deviceType : string.Format("Dev{0:000}", (rootNode.ChildNodes.Count + 1));
            deviceNode.Attributes.Append(attribut);

            // The numbers are written in the invariant culture, which GetFromFile reads them back in.
            element = xDoc.CreateElement("eccentricity_referenceweight"); element.InnerText = this.eccentricityReferenceWeight.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            // Enums are written by name so Enum.Parse in GetFromFile can read them back.
            element = xDoc.CreateElement("eccentricity_plattershape"); element.InnerText = this.eccentricityPlatterShape.ToString(); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("eccentricity_tolerance"); element.InnerText = this.eccentricityTolerance.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("linearity_type"); element.InnerText = this.linearityType.ToString(); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("linearity_increment"); element.InnerText = this.linearityIncrement.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("linearity_maxcapacity"); element.InnerText = this.linearityMaxCapacity.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("linearity_referenceweight"); element.InnerText = this.linearityReferenceWeight.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("linearity_tolerance"); element.InnerText = this.linearityTolerance.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            // The point count uses the current culture, as GetFromFile reads it.
            element = xDoc.CreateElement("repeatability_points"); element.InnerText = this.repeatabilityPoints.ToString(); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("repeatability_referenceweight"); element.InnerText = this.repeatabilityReferenceWeight.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("repeatability_tolerance"); element.InnerText = this.repeatabilityTolerance.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("sensitivity_referenceweight"); element.InnerText = this.sensitivityReferenceWeight.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("sensitivity_tolerance"); element.InnerText = this.sensitivityTolerance.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("sensitivity_weightclass"); element.InnerText = this.sensitivityWeightClass; deviceNode.AppendChild(element);
            element = xDoc.CreateElement("resolution"); element.InnerText = this.resolution.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("resolution2"); element.InnerText = this.resolution2.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("capacity"); element.InnerText = this.capacity.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("capacity2"); element.InnerText = this.capacity2.ToString(CultureInfo.InvariantCulture); deviceNode.AppendChild(element);
            element = xDoc.CreateElement("rangetype"); element.InnerText = this.rangeType.ToString(); deviceNode.AppendChild(element);

            if (deviceNodeTemp != null)
            {
                // Replacing keeps the device at its old position in the file; a new device goes at
                // the end.
                rootNode.ReplaceChild(deviceNode, deviceNodeTemp);
            }
            else
            {
                rootNode.AppendChild(deviceNode);
            }

            XmlWriterSettings settings = new XmlWriterSettings();
            // The file is written as plain, indented UTF-8 XML with no encryption, whichever form
            // it was read in.
            settings.Encoding = Encoding.UTF8;
            settings.Indent = true;

            // XmlWriter.Create overwrites the file with the whole document, including every other
            // device element.
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                xDoc.Save(writer);
                writer.WriteEndDocument();
                writer.Close();
            } 
            return true;
        }

    }
}
