/*
 * Loads per-balance comparator data from an XML file embedded in the assembly into a dictionary
 * keyed by balance name. WeighComData holds one row, and WeighComDataTable is a lazily created
 * single instance whose Initialize call fills the table.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Diagnostics;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests
{
    public class WeighComData
    {
        public string MassComparator {
            get;
            set;
        }

        public double Readability {
            get;
            set;
        }

        public int StabilizationTime {
            get;
            set;
        }

        public double NominalWeight {
            get;
            set;
        }

        public double RepeatabilityDifferential {
            get;
            set;
        }

        public double RepeatabilityAbsolute {
            get;
            set;
        }
    }

    public class WeighComDataTable {
        static WeighComDataTable instance;

        Dictionary<string, WeighComData> table;
        /// <summary>
        /// Created on first access; every later access returns the same instance.
        /// </summary>
        public static WeighComDataTable Instance {
            get {
                if (instance == null) {
                    instance = new WeighComDataTable();
                }
                return instance;
            }
        }

        WeighComDataTable() {
            table = new Dictionary<string, WeighComData>();
        }

        /// <summary>
        /// Any exception from the resource lookup is swallowed, so a failure yields null.
        /// </summary>
        Stream GetWeighComDataXMLResourceStream(string resourceFile) {
            Stream stream = null;
            try {
                stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceFile);
            } catch (Exception) {
            }

            return stream;
        }

        public void Initialize() {
            XmlDocument document = new XmlDocument();
            // Loading the document sits outside the try, so a failure here reaches the caller.
            using (Stream stream = GetWeighComDataXMLResourceStream("PRIRONOR.Lars.Core.Tests.WeighCom_Data.xml")) {
                document.Load(stream);
            }
            XmlNodeList rows = document.SelectNodes("WeighCom_Data/row");
            char[] trimChars = new char[] {'\r','\n',' '};
            // A missing element, a parse error or a repeated balance name ends the loop at that
            // row: rows read before it stay in the table, the rest are skipped, and only the
            // message is traced.
            try
            {
                WeighComData data;
                foreach (XmlNode row in rows) {
                    data = new WeighComData();
                    data.MassComparator = row["Balance"].InnerText.Trim(trimChars);
                    // Numbers are parsed with Utilities.NumberFormat rather than the current
                    // culture.
                    data.NominalWeight = double.Parse(row["Nominal_weight"].InnerText.Trim(trimChars), Utilities.NumberFormat);
                    data.RepeatabilityAbsolute = double.Parse(row["Repeatability_Absolute"].InnerText.Trim(trimChars), Utilities.NumberFormat);
                    data.RepeatabilityDifferential = double.Parse(row["Repeatability_Differential"].InnerText.Trim(trimChars), Utilities.NumberFormat);
                    data.StabilizationTime = int.Parse(row["Stabilization_time"].InnerText.Trim(trimChars), Utilities.NumberFormat);
                    // Add throws on a balance name that is already present, so a second Initialize
                    // call stops at its first row.
                    table.Add(data.MassComparator, data);
                }
            }  catch (Exception exception) {
                Trace.WriteLine(exception.Message);
            }
        }
    }
}
