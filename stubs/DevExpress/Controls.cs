// Stands in for DevExpress: DevExpress.XtraEditors.Controls (item collections, editor buttons,
// event arguments) and DevExpress.XtraEditors.Mask, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    /// <summary>
    /// DevExpress has many more predefined kinds, such as Glyph, Close, Search and Clear, than the
    /// three here.
    /// </summary>
    public enum ButtonPredefines { Ellipsis, Combo, DropDown }
    public enum ExceptionMode { Revert, NoAction }

    /// <summary>A list that tells its owner when it changes.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        private int updateCount;
        internal event EventHandler Changed;

        public void AddRange(T[] items)
        {
            BeginUpdate();
            foreach (T item in items) Add(item);
            EndUpdate();
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (--updateCount <= 0)
            {
                updateCount = 0;
                OnChanged();
            }
        }

        internal void OnChanged()
        {
            if (updateCount == 0) Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }

    /// <summary>The items of a combo box: any objects, shown by ToString.</summary>
    public class ComboBoxItemCollection : NotifyingCollection<object>
    {
        public void AddRange(System.Collections.ICollection items)
        {
            BeginUpdate();
            foreach (object item in items) Add(item);
            EndUpdate();
        }
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; private set; }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton>
    {
    }

    public class RadioGroupItem
    {
        private object value;
        private bool enabled = true;
        internal event EventHandler Changed;

        public RadioGroupItem(object value, string description)
        {
            this.value = value;
            Description = description;
        }

        public string Description { get; private set; }
        public object Value { get { return value; } set { this.value = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem>
    {
        protected override void InsertItem(int index, RadioGroupItem item)
        {
            item.Changed += (s, e) => OnChanged();
            base.InsertItem(index, item);
        }
    }

    public class CheckedListBoxItem
    {
        /// <summary>
        /// The constructor, Description and Checked are internal here, while DevExpress exposes
        /// public constructors and a public Description.
        /// </summary>
        internal CheckedListBoxItem(object value, string description)
        {
            Value = value;
            Description = description;
            Enabled = true;
        }

        public object Value { get; private set; }
        internal string Description { get; private set; }
        internal bool Checked { get; set; }
        public bool Enabled { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class CheckedListBoxItemCollection : NotifyingCollection<CheckedListBoxItem>
    {
    }

    public class ConvertEditValueEventArgs : EventArgs
    {
        internal ConvertEditValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        internal ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        internal ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public class ClosedEventArgs : EventArgs
    {
    }

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public ExceptionMode ExceptionMode { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, RegEx, Numeric }
    public enum AutoCompleteType { Default, None }

    /// <summary>Input mask of a text editor: keystrokes that can't lead to a match are refused.</summary>
    public class MaskProperties
    {
        private static readonly string[] completions = { "", "0", ".0", "0.0", "a", "A" };
        private MaskType maskType;
        private string editMask = "";
        internal event EventHandler Changed;

        public MaskType MaskType { get { return maskType; } set { maskType = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string EditMask { get { return editMask; } set { editMask = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool UseMaskAsDisplayFormat { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public CultureInfo Culture { get; set; }

        /// <summary>True when text may be typed: it matches the mask or is the start of a match.</summary>
        internal bool Accepts(string text)
        {
            if (text.Length == 0 || editMask.Length == 0) return true;
            if (maskType == MaskType.RegEx)
            {
                Regex regex = new Regex("^(?:" + editMask + ")$");
                // Partial text counts only if one of these few fixed endings completes a match, so
                // a prefix that needs a longer ending is refused here, unlike the DevExpress RegEx
                // mask, which accepts any text that can still grow into a match.
                foreach (string completion in completions)
                {
                    if (regex.IsMatch(text + completion)) return true;
                }
                return false;
            }
            // EditMask only has to be non-empty here and its format is never read, so any number
            // the culture parses is accepted, whereas a DevExpress numeric mask such as "d" or
            // "n2" limits the digits and decimal places.
            if (maskType == MaskType.Numeric)
            {
                string separator = (Culture ?? CultureInfo.CurrentCulture).NumberFormat.NumberDecimalSeparator;
                decimal value;
                string probe = text == "-" || text.EndsWith(separator) ? text + "0" : text;
                return decimal.TryParse(probe, NumberStyles.Number, Culture ?? CultureInfo.CurrentCulture, out value);
            }
            return true;
        }
    }
}
