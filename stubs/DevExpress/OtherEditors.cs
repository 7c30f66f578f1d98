// Stands in for DevExpress: the check box, radio group, picture, track bar and list box editors of
// DevExpress.XtraEditors, each hosting the matching WinForms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A check box whose caption is Properties.Caption and whose EditValue is Checked.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox checkBox;
        private bool updating;

        public event EventHandler CheckedChanged;

        public CheckEdit() : base(new RepositoryItemCheckEdit())
        {
            checkBox = new CheckBox { AutoSize = false, UseVisualStyleBackColor = true };
            Host(checkBox);
            checkBox.CheckedChanged += (s, e) => { if (!updating) EditValue = checkBox.Checked; };
            EditValue = false;
        }

        public RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)properties; } }

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return properties == null ? base.Text : Properties.Caption; }
            set { if (properties == null) base.Text = value; else Properties.Caption = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        internal override void UpdateDisplay()
        {
            updating = true;
            checkBox.Checked = Checked;
            updating = false;
        }

        internal override void ApplyProperties()
        {
            if (checkBox == null) return;
            checkBox.Text = Properties.Caption;
            checkBox.Enabled = !Properties.ReadOnly;
            Properties.Appearance.ApplyTo(checkBox);
            OnTextChanged(EventArgs.Empty);
        }
    }

    /// <summary>A row or column of radio buttons, one for each item; EditValue is the chosen item's Value.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly Panel panel;
        private int selectedIndex = -1;
        private bool updating;

        public event EventHandler SelectedIndexChanged;

        public RadioGroup() : base(new RepositoryItemRadioGroup())
        {
            panel = new Panel();
            Host(panel);
        }

        public RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)properties; } }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= Properties.Items.Count) value = -1;
                if (value == selectedIndex) return;
                selectedIndex = value;
                EditValue = value >= 0 ? Properties.Items[value].Value : null;
                UpdateDisplay();
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnEditValueChanged()
        {
            if (selectedIndex < 0 || !Equals(Properties.Items[selectedIndex].Value, EditValue))
            {
                int index = -1;
                for (int i = 0; i < Properties.Items.Count; i++) if (Equals(Properties.Items[i].Value, EditValue)) { index = i; break; }
                if (index != selectedIndex)
                {
                    selectedIndex = index;
                    UpdateDisplay();
                    SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            base.OnEditValueChanged();
        }

        internal override void UpdateDisplay()
        {
            if (panel == null) return;
            updating = true;
            for (int i = 0; i < panel.Controls.Count; i++) ((RadioButton)panel.Controls[i]).Checked = i == selectedIndex;
            updating = false;
        }

        internal override void ApplyProperties()
        {
            if (panel == null) return;
            RadioGroupItemCollection items = Properties.Items;
            while (panel.Controls.Count > items.Count) panel.Controls[panel.Controls.Count - 1].Dispose();
            while (panel.Controls.Count < items.Count)
            {
                RadioButton radio = new RadioButton { AutoCheck = true };
                radio.CheckedChanged += (s, e) =>
                {
                    RadioButton r = (RadioButton)s;
                    if (!updating && r.Checked) SelectedIndex = panel.Controls.IndexOf(r);
                };
                panel.Controls.Add(radio);
            }
            if (selectedIndex >= items.Count) selectedIndex = -1;
            Properties.Appearance.ApplyTo(panel);
            LayoutItems();
            UpdateDisplay();
        }

        private void LayoutItems()
        {
            int count = panel.Controls.Count;
            if (count == 0) return;
            // Picks the layout by height: with 3 items, a height of 66 or more gives a column of
            // 22-pixel rows, and 65 or less gives one row of equal widths. DevExpress instead
            // arranges the items by the Columns setting of the repository item.
            bool vertical = Height >= count * 22;
            for (int i = 0; i < count; i++)
            {
                RadioButton radio = (RadioButton)panel.Controls[i];
                radio.Text = Properties.Items[i].Description;
                radio.Enabled = Properties.Items[i].Enabled && !Properties.ReadOnly;
                radio.Bounds = vertical
                    ? new Rectangle(4, i * Height / count, Width - 8, Height / count)
                    : new Rectangle(4 + i * (Width - 8) / count, 0, (Width - 8) / count, Height);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (panel != null) LayoutItems();
        }
    }

    /// <summary>Shows the image in EditValue, zoomed to fit.</summary>
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox pictureBox;

        public PictureEdit() : base(new RepositoryItemPictureEdit())
        {
            // Always zooms to fit, whatever the repository settings, whereas DevExpress takes the
            // picture's size mode from its repository item, where the default clips the image.
            pictureBox = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom };
            Host(pictureBox);
        }

        public RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)properties; } }

        public Image Image { get { return EditValue as Image; } set { EditValue = value; } }

        internal override void UpdateDisplay()
        {
            if (pictureBox != null) pictureBox.Image = EditValue as Image;
        }

        internal override void ApplyProperties()
        {
            if (pictureBox != null) Properties.Appearance.ApplyTo(pictureBox);
        }
    }

    public class TrackBarControl : BaseEdit, ISupportInitialize
    {
        private readonly TrackBar trackBar;
        private bool updating;

        public TrackBarControl() : base(new RepositoryItemTrackBar())
        {
            trackBar = new TrackBar();
            Host(trackBar);
            trackBar.ValueChanged += (s, e) => { if (!updating) EditValue = trackBar.Value; };
            Height = 45;
            ApplyProperties();
            EditValue = 0;
        }

        public RepositoryItemTrackBar Properties { get { return (RepositoryItemTrackBar)properties; } }

        public int Value
        {
            get { return EditValue == null ? 0 : Convert.ToInt32(EditValue); }
            set { EditValue = value; }
        }

        internal override void UpdateDisplay()
        {
            if (trackBar == null) return;
            updating = true;
            trackBar.Value = Math.Min(trackBar.Maximum, Math.Max(trackBar.Minimum, Value));
            updating = false;
        }

        internal override void ApplyProperties()
        {
            if (trackBar == null) return;
            trackBar.Minimum = Properties.Minimum;
            trackBar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            trackBar.Enabled = !Properties.ReadOnly;
        }

        public void BeginInit() { Properties.BeginInit(); }
        public void EndInit() { Properties.EndInit(); }
    }

    /// <summary>
    /// Derives from the WinForms ListBox in this stub, while the DevExpress ListBoxControl is not a
    /// WinForms ListBox, so the inherited behaviour comes from WinForms here.
    /// </summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        /// <summary>A list without selection (SelectionMode None) keeps none: setting the index leaves it so.</summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { if (SelectionMode != SelectionMode.None) base.SelectedIndex = value; }
        }
    }
}
