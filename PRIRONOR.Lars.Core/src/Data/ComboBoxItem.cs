/*
 * Pairs any value with a display label for list controls.
 */
using System;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Object that can be combined with any ComboBox control.
    /// </summary>
    public class ComboBoxItem
    {
        public ComboBoxItem()
        {}

        public ComboBoxItem(object value, string text)
        {
            DisplayValue = value;
            DisplayText = text;
        }

        public object DisplayValue
        {
            get;
            set;
        }

        public string DisplayText
        {
            get;
            set;
        }

        /// <summary>
        /// A ComboBox shows items by their ToString text, so the label is displayed while
        /// DisplayValue keeps the selected object.
        /// </summary>
        public override string ToString()
        {
            return DisplayText;
        }
    }
}
