/*
 * Pairs a fixed display text with an ArrayList of items, and ToString returns that text so
 * anything formatting it shows the text.
 */
using System.Collections;

namespace LARSII.Modules
{
    /// <summary>
    /// Represents class for combo-boxes.
    /// </summary>
    public class ObjectCollection
    {
        string text;

        public ObjectCollection(string text, params object[] items)
        {
            this.text = text;

            // Items are copied one at a time, so later changes to the caller's array do not reach
            // Items.
            Items = new ArrayList();
            foreach (var item in items)
                Items.Add(item);
        }

        public string Text
        {
            get
            {
                return text;
            }
        }

        public ArrayList Items { get; set; }

        public override string ToString()
        {
            return text;
        }
    }
}
