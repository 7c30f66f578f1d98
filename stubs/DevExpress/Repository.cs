// Stands in for DevExpress: DevExpress.XtraEditors.Repository, the settings objects behind each
// editor's Properties. Every change is passed on to the owning editor at once.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        private bool allowFocused = true;
        private BorderStyles borderStyle;
        private int initCount;

        public event EventHandler PropertiesChanged;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            Appearance.Changed += (s, e) => OnChanged();
            AppearanceReadOnly.Changed += (s, e) => OnChanged();
        }

        internal BaseEdit Owner { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }
        public bool AllowFocused { get { return allowFocused; } set { allowFocused = value; OnChanged(); } }
        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; OnChanged(); } }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            OnChanged();
        }

        /// <summary>Between BeginInit and EndInit: the editor raises no change events.</summary>
        internal bool IsLoading { get { return initCount > 0; } }

        internal void OnChanged()
        {
            if (initCount > 0) return;
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
            Owner?.OnPropertiesChanged();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private string nullText = "";

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            DisplayFormat.Changed += (s, e) => OnChanged();
            EditFormat.Changed += (s, e) => OnChanged();
            Mask.Changed += (s, e) => OnChanged();
        }

        public MaskProperties Mask { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnChanged(); } }
        public string NullText { get { return nullText; } set { nullText = value ?? ""; OnChanged(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        private bool wordWrap = true;

        public ScrollBars ScrollBars { get { return scrollBars; } set { scrollBars = value; OnChanged(); } }
        public bool WordWrap { get { return wordWrap; } set { wordWrap = value; OnChanged(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += (s, e) => OnChanged();
        }

        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnChanged(); } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.Changed += (s, e) => OnChanged();
            DropDownRows = 7;
        }

        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get; set; }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemCheckedComboBoxEdit()
        {
            Items = new CheckedListBoxItemCollection();
            Items.Changed += (s, e) => OnChanged();
        }

        public CheckedListBoxItemCollection Items { get; private set; }

        /// <summary>Fills the items with the non-zero values of a flags enumeration.</summary>
        public void SetFlags(Type enumType)
        {
            Items.BeginUpdate();
            Items.Clear();
            foreach (object value in Enum.GetValues(enumType))
            {
                if (Convert.ToUInt64(value) != 0) Items.Add(new CheckedListBoxItem(value, value.ToString()));
            }
            Items.EndUpdate();
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        private DateTime minValue = DateTime.MinValue;

        public RepositoryItemDateEdit()
        {
            VistaTimeProperties = new RepositoryItemButtonEdit();
            CalendarTimeProperties = new RepositoryItemButtonEdit();
        }

        public RepositoryItemButtonEdit VistaTimeProperties { get; private set; }
        public RepositoryItemButtonEdit CalendarTimeProperties { get; private set; }
        public DateTime MinValue { get { return minValue; } set { minValue = value; OnChanged(); } }
        public bool ShowToday { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue, maxValue, increment = 1;

        public decimal MinValue { get { return minValue; } set { minValue = value; OnChanged(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnChanged(); } }
        public decimal Increment { get { return increment; } set { increment = value; OnChanged(); } }

        /// <summary>Shortcut for Mask.EditMask.</summary>
        public string EditMask { get { return Mask.EditMask; } set { Mask.EditMask = value; OnChanged(); } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";

        public string Caption { get { return caption; } set { caption = value ?? ""; OnChanged(); } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.Changed += (s, e) => OnChanged();
        }

        public RadioGroupItemCollection Items { get; private set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public bool ShowMenu { get; set; }
        public double ZoomAccelerationFactor { get; set; }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int minimum, maximum = 10;

        public int Minimum { get { return minimum; } set { minimum = value; OnChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnChanged(); } }
    }
}
