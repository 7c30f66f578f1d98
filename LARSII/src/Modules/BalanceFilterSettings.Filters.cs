using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.MinWeigh;

namespace LARSII.Modules
{
    /// <summary>
    /// The state BalanceFilterSettings works on, and the filters it offers: one per balance
    /// family, each listing the choices of every setting the family has. The filters are read
    /// from Data\General\BalanceFilters.xml beside the program, as the workflows are.
    /// </summary>
    public partial class BalanceFilterSettings
    {
        private CurrentFilter currentSettings;
        private bool getDataSuccessful;

        /// <summary>The settings the controls are bound to; each choice is an index into the selected filter's list.</summary>
        public MinWeighSettings Settings { get; private set; }

        private List<Filter> AllAvailableFilters { get; set; }

        /// <summary>
        /// Shows the controls of the selected family and fills its choices; the settings of other
        /// families are hidden.
        /// </summary>
        private void UpdateBalanceConfigurationPage()
        {
            // A setting no family offers has no choices: its editor and label stay hidden too.
            foreach (Control control in this.Controls)
            {
                if (control is ComboBoxEdit && control != this.comboBoxEditBalanceFamily)
                {
                    control.Visible = false;
                    Control label = this.Controls["label" + control.Name.Substring("comboBoxEdit".Length)];
                    if (label != null)
                    {
                        label.Visible = false;
                    }
                }
            }

            foreach (ObjectCollection family in this.comboBoxEditBalanceFamily.Properties.Items)
            {
                this.ToggleBalanceConfigurationPageControls((BaseControl[])family.Items[0], false);
            }

            ObjectCollection selected = this.comboBoxEditBalanceFamily.SelectedItem as ObjectCollection;
            if (selected == null)
            {
                this.ToggleBalanceConfigurationPageControls(new BaseControl[] { this.labelBalanceFamily, this.comboBoxEditBalanceFamily }, true);
                return;
            }

            // Items: the controls, the units, then one named choice list per setting.
            this.comboBoxEditUnit.Properties.Items.Clear();
            this.comboBoxEditUnit.Properties.Items.AddRange((Unit[])selected.Items[1]);
            for (int i = 2; i < selected.Items.Count; i++)
            {
                ObjectCollection choices = (ObjectCollection)selected.Items[i];
                ComboBoxEdit combo = this.Controls["comboBoxEdit" + choices.Text] as ComboBoxEdit;
                if (combo != null)
                {
                    combo.Properties.Items.Clear();
                    combo.Properties.Items.AddRange(choices.Items.ToArray());
                }
            }
            this.ToggleBalanceConfigurationPageControls((BaseControl[])selected.Items[0], true);
        }

        /// <summary>
        /// Looks the device up in DSM by its serial number, as the Get Data button does.
        /// </summary>
        public void GetData(string serialNumber)
        {
            this.textEditSerialNumber.Text = serialNumber;
            this.ProcessGetDataButtonClick();
        }

        /// <summary>
        /// Pushes a control's value to the settings it is bound to.
        /// </summary>
        private void FormControlWriteValue(Control control, string propertyName)
        {
            Binding binding = control.DataBindings[propertyName];
            if (binding != null)
            {
                binding.WriteValue();
            }
        }

        public class FilterItem
        {
            [XmlText]
            public string Value { get; set; }
        }

        public class WeighingMode : FilterItem { }
        public class BalEnvironment : FilterItem { }
        public class ValueRelease : FilterItem { }
        public class Autozero : FilterItem { }
        public class InnerDraftShield : FilterItem { }
        public class ShelfDraftShield : FilterItem { }
        public class Readability : FilterItem { }
        public class WeighingProcess : FilterItem { }
        public class VibrationAdapter : FilterItem { }
        public class ASD : FilterItem { }
        public class ReadabilityFine : FilterItem { }
        public class IntegrationTime : FilterItem { }
        public class Range : FilterItem { }
        public class ReadabilityD : FilterItem { }
        public class DeltaDisplayDD : FilterItem { }
        public class Doorway : FilterItem { }
        public class ScalesPan : FilterItem { }
        public class Repeatability : FilterItem { }
        public class BalUnit : FilterItem { }

        /// <summary>
        /// The settings one balance family offers. Family may name several families separated by
        /// '/'; GodoCode "90" marks the filter for any type.
        /// </summary>
        public class Filter
        {
            [XmlAttribute] public string Family { get; set; }
            [XmlAttribute] public string GodoCode { get; set; }
            [XmlElement("WeighingMode")] public List<WeighingMode> WeighingModes { get; set; } = new List<WeighingMode>();
            [XmlElement("Environment")] public List<BalEnvironment> BalEnvironments { get; set; } = new List<BalEnvironment>();
            [XmlElement("ValueRelease")] public List<ValueRelease> ValueReleases { get; set; } = new List<ValueRelease>();
            [XmlElement("AutoZero")] public List<Autozero> Autozeroes { get; set; } = new List<Autozero>();
            [XmlElement("InnerDraftShield")] public List<InnerDraftShield> InnerDraftShields { get; set; } = new List<InnerDraftShield>();
            [XmlElement("ShelfDraftShield")] public List<ShelfDraftShield> ShelfDraftShields { get; set; } = new List<ShelfDraftShield>();
            [XmlElement("Readability")] public List<Readability> Readabilities { get; set; } = new List<Readability>();
            [XmlElement("WeighingProcess")] public List<WeighingProcess> WeighingProcesses { get; set; } = new List<WeighingProcess>();
            [XmlElement("VibrationAdapter")] public List<VibrationAdapter> VibrationAdapters { get; set; } = new List<VibrationAdapter>();
            [XmlElement("ASD")] public List<ASD> ASDs { get; set; } = new List<ASD>();
            [XmlElement("ReadabilityFine")] public List<ReadabilityFine> ReadabilitiesFine { get; set; } = new List<ReadabilityFine>();
            [XmlElement("IntegrationTime")] public List<IntegrationTime> IntegrationTimes { get; set; } = new List<IntegrationTime>();
            [XmlElement("Range")] public List<Range> Ranges { get; set; } = new List<Range>();
            [XmlElement("ReadabilityD")] public List<ReadabilityD> ReadabilitiesD { get; set; } = new List<ReadabilityD>();
            [XmlElement("DeltaDisplayDD")] public List<DeltaDisplayDD> DeltaDisplaysDD { get; set; } = new List<DeltaDisplayDD>();
            [XmlElement("Doorway")] public List<Doorway> Doorways { get; set; } = new List<Doorway>();
            [XmlElement("ScalesPan")] public List<ScalesPan> ScalesPans { get; set; } = new List<ScalesPan>();
            [XmlElement("Repeatability")] public List<Repeatability> Repeatabilities { get; set; } = new List<Repeatability>();
            [XmlElement("Unit")] public List<BalUnit> BalUnits { get; set; } = new List<BalUnit>();

            /// <summary>
            /// Reads the filters of all families; none when the file is missing.
            /// </summary>
            public static List<Filter> LoadAll()
            {
                string path = Path.Combine(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), "General"), "BalanceFilters.xml");
                if (!File.Exists(path))
                {
                    return new List<Filter>();
                }
                using (FileStream file = File.OpenRead(path))
                {
                    return (List<Filter>)new XmlSerializer(typeof(List<Filter>), new XmlRootAttribute("Filters")).Deserialize(file);
                }
            }
        }
    }
}
