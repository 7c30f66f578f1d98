// Stands in for DevExpress: the text-based editors of DevExpress.XtraEditors (TextEdit, MemoEdit,
// ButtonEdit, ComboBoxEdit, CheckedComboBoxEdit, DateEdit, SpinEdit), each a WinForms TextBox with
// buttons and a drop-down, holding its value in EditValue.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        internal readonly TextBox textBox;
        private readonly Panel buttonPanel;
        private string buttonKey = "";
        private bool updating;
        private bool showingNullText;
        private bool keepTypedText;

        public event ConvertEditValueEventHandler FormatEditValue;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        internal TextEdit(RepositoryItemTextEdit properties) : base(properties)
        {
            textBox = new TextBox { BorderStyle = BorderStyle.Fixed3D };
            buttonPanel = new Panel { Dock = DockStyle.Right, Width = 0 };
            Host(textBox);
            Controls.Add(buttonPanel);
            textBox.TextChanged += (s, e) =>
            {
                if (!updating)
                {
                    showingNullText = false;
                    OnTextEdited(textBox.Text);
                }
                OnTextChanged(EventArgs.Empty);
            };
            textBox.KeyPress += FilterKey;
            textBox.Enter += (s, e) => UpdateDisplay();
            // Enter can come before the box holds the focus (a dialog that opens with it focused):
            // the NullText is cleared when the focus arrives, so typing never adds to it.
            textBox.GotFocus += (s, e) => { if (showingNullText) UpdateDisplay(); };
            textBox.Leave += (s, e) => OnEditorLeave();
            ApplyProperties();
        }

        public RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)properties; } }

        public override string Text
        {
            get { return textBox == null ? base.Text : showingNullText ? "" : textBox.Text; }
            set
            {
                if (textBox == null) { base.Text = value; return; }
                showingNullText = false;
                ApplyProperties();
                textBox.Text = value ?? "";
            }
        }

        public int SelectionStart { get { return textBox.SelectionStart; } set { textBox.SelectionStart = value; } }
        public int SelectionLength { get { return textBox.SelectionLength; } set { textBox.SelectionLength = value; } }
        public string SelectedText { get { return textBox.SelectedText; } }

        public void SelectAll()
        {
            textBox.SelectAll();
        }

        public void Select(int start, int length)
        {
            textBox.Select(start, length);
        }

        /// <summary>Takes text the user typed (or the code set through Text) as the new value.</summary>
        internal virtual void OnTextEdited(string text)
        {
            SetValueCore(text, false);
        }

        internal virtual void OnEditorLeave()
        {
            UpdateDisplay();
        }

        internal virtual bool TextLocked { get { return false; } }
        internal virtual string[] ButtonGlyphs { get { return new string[0]; } }
        internal virtual void OnButtonClick(int index) { }

        internal IFormatProvider Culture { get { return (IFormatProvider)Properties.Mask.Culture ?? CultureInfo.CurrentCulture; } }

        /// <summary>The text for a value: FormatEditValue may convert it, then the display or edit format applies.</summary>
        internal virtual string GetDisplayText(object value, bool editing)
        {
            ConvertEditValueEventArgs args = new ConvertEditValueEventArgs(value);
            FormatEditValue?.Invoke(this, args);
            if (args.Handled) return Convert.ToString(args.Value, Culture);
            FormatInfo format = editing ? Properties.EditFormat : Properties.DisplayFormat;
            if (!editing && Properties.Mask.UseMaskAsDisplayFormat && Properties.Mask.MaskType == MaskType.Numeric && Properties.Mask.EditMask.Length > 0)
            {
                format = new FormatInfo { FormatType = FormatType.Numeric, FormatString = Properties.Mask.EditMask };
            }
            return format.Format(args.Value, Culture);
        }

        /// <summary>A format set while the box is typed in (as EditValueChanged handlers do) leaves the typed text; it applies when the box is left.</summary>
        internal override void OnPropertiesChanged()
        {
            keepTypedText = textBox != null && textBox.Focused;
            try { base.OnPropertiesChanged(); }
            finally { keepTypedText = false; }
        }

        internal override void UpdateDisplay()
        {
            if (textBox == null || keepTypedText) return;
            object value = EditValue;
            bool editing = textBox.Focused;
            if ((value == null || value == DBNull.Value) && !editing && Properties.NullText.Length > 0)
            {
                SetDisplayText(Properties.NullText, true);
            }
            else
            {
                SetDisplayText(GetDisplayText(value, editing), false);
            }
        }

        private void SetDisplayText(string text, bool nullText)
        {
            updating = true;
            try
            {
                showingNullText = nullText;
                ApplyProperties();
                if (textBox.Text != text) textBox.Text = text;
            }
            finally
            {
                updating = false;
            }
        }

        private void FilterKey(object sender, KeyPressEventArgs e)
        {
            if (e.Handled || char.IsControl(e.KeyChar) || textBox.ReadOnly) return;
            string text = textBox.Text;
            string candidate = text.Substring(0, textBox.SelectionStart) + e.KeyChar + text.Substring(textBox.SelectionStart + textBox.SelectionLength);
            if (!Properties.Mask.Accepts(candidate))
            {
                e.Handled = true;
                if (Properties.Mask.BeepOnError) System.Media.SystemSounds.Beep.Play();
            }
        }

        internal override void ApplyProperties()
        {
            if (textBox == null) return;
            RepositoryItemTextEdit p = Properties;
            textBox.ReadOnly = p.ReadOnly || TextLocked;
            textBox.TabStop = p.AllowFocused;
            textBox.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            textBox.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : p.BorderStyle == BorderStyles.Simple ? BorderStyle.FixedSingle : BorderStyle.Fixed3D;
            textBox.Visible = !(p is RepositoryItemButtonEdit) || ((RepositoryItemButtonEdit)p).TextEditStyle != TextEditStyles.HideTextEditor;
            textBox.TextAlign = p.Appearance.GetHorizontalAlignment(HorizontalAlignment.Left);
            textBox.Font = p.Appearance.Font ?? Font;
            Color back = !ExplicitBackColor.IsEmpty ? ExplicitBackColor : SystemColors.Window;
            if (!p.Appearance.BackColor.IsEmpty) back = p.Appearance.BackColor;
            if (p.ReadOnly && !p.AppearanceReadOnly.BackColor.IsEmpty) back = p.AppearanceReadOnly.BackColor;
            textBox.BackColor = back.A == 255 ? back : SystemColors.Window;
            Color fore = !ExplicitForeColor.IsEmpty ? ExplicitForeColor : SystemColors.WindowText;
            if (!p.Appearance.ForeColor.IsEmpty) fore = p.Appearance.ForeColor;
            if (p.ReadOnly && !p.AppearanceReadOnly.ForeColor.IsEmpty) fore = p.AppearanceReadOnly.ForeColor;
            textBox.ForeColor = showingNullText ? SystemColors.GrayText : fore;
            BuildButtons();
        }

        private void BuildButtons()
        {
            string[] glyphs = ButtonGlyphs;
            string key = string.Join("|", glyphs);
            if (key == buttonKey) return;
            buttonKey = key;
            buttonPanel.Controls.Clear();
            for (int i = glyphs.Length - 1; i >= 0; i--)
            {
                int index = i;
                Button button = new Button { Text = glyphs[i], Width = 18, Dock = DockStyle.Left, TabStop = false, Margin = Padding.Empty, Font = new Font(FontFamily.GenericSansSerif, 6f) };
                button.Click += (s, e) => { if (!Properties.ReadOnly) OnButtonClick(index); };
                buttonPanel.Controls.Add(button);
            }
            buttonPanel.Width = 18 * glyphs.Length;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit())
        {
            textBox.Multiline = true;
            textBox.AcceptsReturn = true;
            ApplyProperties();
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)properties; } }

        public string[] Lines { get { return textBox.Lines; } }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (textBox == null || !textBox.Multiline) return;
            textBox.ScrollBars = Properties.ScrollBars;
            textBox.WordWrap = Properties.WordWrap;
        }
    }

    /// <summary>A text editor with the buttons of Properties.Buttons at its right; a click raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;

        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }

        internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties) { }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)properties; } }

        internal override bool TextLocked { get { return Properties.TextEditStyle != TextEditStyles.Standard; } }

        internal override string[] ButtonGlyphs
        {
            get
            {
                List<string> glyphs = new List<string>();
                foreach (EditorButton button in Properties.Buttons)
                {
                    glyphs.Add(button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown ? "\u25BC" : "...");
                }
                return glyphs.ToArray();
            }
        }

        internal override void OnButtonClick(int index)
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(Properties.Buttons[index]));
        }
    }

    /// <summary>A button editor whose drop-down button opens a popup control under it.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown dropDown;

        public event ClosedEventHandler Closed;
        public event EventHandler Popup;

        internal PopupBaseEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
            textBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
                {
                    ShowPopup();
                    e.Handled = true;
                }
            };
            textBox.Click += (s, e) => { if (TextLocked) ShowPopup(); };
        }

        internal override string[] ButtonGlyphs { get { return new[] { "\u25BC" }; } }

        internal override void OnButtonClick(int index)
        {
            ShowPopup();
        }

        internal virtual Control CreatePopupControl() { return null; }

        internal virtual void OnPopupClosed(Control popup) { }

        public void ShowPopup()
        {
            if (dropDown != null || Properties.ReadOnly || !Enabled) return;
            Control popup = CreatePopupControl();
            if (popup == null) return;
            ToolStripControlHost host = new ToolStripControlHost(popup) { AutoSize = false, Size = popup.Size, Margin = Padding.Empty, Padding = Padding.Empty };
            dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            dropDown.Closed += (s, e) =>
            {
                dropDown = null;
                OnPopupClosed(popup);
                Closed?.Invoke(this, new ClosedEventArgs());
            };
            Popup?.Invoke(this, EventArgs.Empty);
            dropDown.Show(this, new Point(0, Height));
            popup.Focus();
        }

        internal void ClosePopup()
        {
            if (dropDown != null) dropDown.Close();
        }
    }

    /// <summary>A combo box: EditValue is one of Properties.Items (or typed text), picked from a drop-down list.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private int lastIndex = -1;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public ComboBoxEdit() : base(new RepositoryItemComboBox())
        {
            textBox.KeyDown += (s, e) =>
            {
                if (e.Alt || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)) return;
                int index = SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                if (index >= 0 && index < Properties.Items.Count) SelectedIndex = index;
                e.Handled = true;
            };
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)properties; } }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { int index = SelectedIndex; return index >= 0 ? Properties.Items[index] : EditValue; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            int index = SelectedIndex;
            if (index != lastIndex)
            {
                lastIndex = index;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            base.OnEditValueChanged();
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            lastIndex = SelectedIndex;
        }

        internal override Control CreatePopupControl()
        {
            ListBox list = new ListBox { IntegralHeight = false, BorderStyle = BorderStyle.FixedSingle, Font = textBox.Font };
            foreach (object item in Properties.Items) list.Items.Add(item);
            list.SelectedIndex = SelectedIndex;
            int rows = Math.Max(1, Math.Min(Properties.Items.Count, Properties.DropDownRows > 0 ? Properties.DropDownRows : 7));
            list.Size = new Size(Math.Max(Width, 60), rows * list.ItemHeight + 4);
            list.MouseClick += (s, e) =>
            {
                int index = list.IndexFromPoint(e.Location);
                if (index < 0) return;
                SelectedIndex = index;
                ClosePopup();
            };
            list.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && list.SelectedIndex >= 0) SelectedIndex = list.SelectedIndex;
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) ClosePopup();
            };
            return list;
        }
    }

    /// <summary>A drop-down of check boxes whose checked values are combined into EditValue as flags.</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        public CheckedComboBoxEdit() : base(new RepositoryItemCheckedComboBoxEdit())
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)properties; } }

        public void SetEditValue(object value)
        {
            EditValue = value;
        }

        internal override void OnTextEdited(string text) { }

        internal override string GetDisplayText(object value, bool editing)
        {
            ulong flags = value == null ? 0 : Convert.ToUInt64(value);
            List<string> names = new List<string>();
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                ulong bit = Convert.ToUInt64(item.Value);
                item.Checked = bit != 0 && (flags & bit) == bit;
                if (item.Checked) names.Add(item.Description);
            }
            return string.Join(", ", names);
        }

        internal override Control CreatePopupControl()
        {
            CheckedListBox list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, BorderStyle = BorderStyle.FixedSingle };
            foreach (CheckedListBoxItem item in Properties.Items) list.Items.Add(item, item.Checked);
            list.ItemCheck += (s, e) => { if (!Properties.Items[e.Index].Enabled) e.NewValue = e.CurrentValue; };
            list.Size = new Size(Math.Max(Width, 80), Math.Min(Properties.Items.Count, 10) * list.ItemHeight + 6);
            return list;
        }

        internal override void OnPopupClosed(Control popup)
        {
            CheckedListBox list = (CheckedListBox)popup;
            ulong flags = 0;
            for (int i = 0; i < list.Items.Count; i++)
            {
                if (list.GetItemChecked(i)) flags |= Convert.ToUInt64(Properties.Items[i].Value);
            }
            object old = EditValue;
            EditValue = old == null ? (object)flags : old.GetType().IsEnum ? Enum.ToObject(old.GetType(), flags) : Convert.ChangeType(flags, old.GetType());
        }
    }

    /// <summary>A date editor: typed text is read when the editor is left, the drop-down shows a calendar.</summary>
    public class DateEdit : PopupBaseEdit
    {
        public DateEdit() : base(new RepositoryItemDateEdit()) { }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)properties; } }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        internal override void OnTextEdited(string text) { }

        internal override void OnEditorLeave()
        {
            DateTime date;
            string text = Text.Trim();
            if (text.Length == 0) EditValue = null;
            else if (DateTime.TryParse(text, Culture, DateTimeStyles.None, out date)) EditValue = date;
            UpdateDisplay();
        }

        internal override string GetDisplayText(object value, bool editing)
        {
            if (!(value is DateTime)) return base.GetDisplayText(value, editing);
            DateTime date = (DateTime)value;
            if (Properties.Mask.UseMaskAsDisplayFormat && Properties.Mask.EditMask.Length > 0) return date.ToString(Properties.Mask.EditMask, Culture);
            string format = (editing ? Properties.EditFormat : Properties.DisplayFormat).FormatString;
            return date.ToString(format.Length > 0 ? format : "d", Culture);
        }

        internal override Control CreatePopupControl()
        {
            MonthCalendar calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (Properties.MinValue > calendar.MinDate) calendar.MinDate = Properties.MinValue;
            calendar.ShowToday = Properties.ShowToday;
            if (EditValue is DateTime && DateTime >= calendar.MinDate && DateTime <= calendar.MaxDate) calendar.SetDate(DateTime);
            calendar.DateSelected += (s, e) =>
            {
                DateTime = e.Start.Date;
                ClosePopup();
            };
            return calendar;
        }
    }

    /// <summary>A number editor with up and down buttons, kept within MinValue and MaxValue.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() : base(new RepositoryItemSpinEdit())
        {
            EditValue = 0m;
            textBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down) return;
                OnButtonClick(e.KeyCode == Keys.Up ? 0 : 1);
                e.Handled = true;
            };
        }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)properties; } }

        public decimal Value
        {
            get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue, Culture); }
            set { EditValue = Clamp(value); }
        }

        private decimal Clamp(decimal value)
        {
            if (Properties.MaxValue <= Properties.MinValue) return value;
            return Math.Min(Properties.MaxValue, Math.Max(Properties.MinValue, value));
        }

        internal override bool TextLocked { get { return false; } }
        internal override string[] ButtonGlyphs { get { return new[] { "\u25B2", "\u25BC" }; } }

        internal override void OnButtonClick(int index)
        {
            Value += index == 0 ? Properties.Increment : -Properties.Increment;
        }

        internal override void OnTextEdited(string text)
        {
            decimal value;
            if (decimal.TryParse(text, NumberStyles.Number, Culture, out value)) SetValueCore(value, false);
        }

        internal override void OnEditorLeave()
        {
            Value = Value;
            UpdateDisplay();
        }

        internal override string GetDisplayText(object value, bool editing)
        {
            if (Properties.EditMask.Length > 0 && value is IFormattable && Properties.DisplayFormat.FormatString.Length == 0)
            {
                return ((IFormattable)value).ToString(Properties.EditMask, Culture);
            }
            return base.GetDisplayText(value, editing);
        }
    }
}
