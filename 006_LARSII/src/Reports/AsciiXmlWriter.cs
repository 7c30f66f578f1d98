using System;
using System.Linq;
using System.Text;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace LARSII.Reports
{
    /// <summary>
    /// XML writer that keeps string content to ASCII by replacing characters above 128 with decimal
    /// numeric character references.
    /// </summary>
    public sealed class AsciiXmlWriter : System.Xml.XmlTextWriter
    {

        public AsciiXmlWriter(System.String url) : base(url, System.Text.Encoding.ASCII) { }

        public AsciiXmlWriter(System.IO.TextWriter writer) : base(writer) { }

        /// <summary>
        /// Builds the escaped text itself and emits it with WriteRaw, so the base class never
        /// re-escapes the "&amp;#" sequences; markup characters such as '&lt;' and '&amp;' in the
        /// input are therefore not escaped here.
        /// </summary>
        public override void WriteString(string text)
        {
            // A null text throws here on Length; an empty text writes nothing.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(text.Length);

            foreach (char _char in text)
            {
                // Only code points above 128 are escaped; 128 itself is appended as is. Example:
                // 'é' (233) becomes "&#233;".
                if (_char > 128)
                {
                    builder.Append("&#");
                    // Each UTF-16 char is written separately, so a surrogate pair yields two
                    // references rather than one for the combined code point.
                    builder.Append((int)_char);
                    builder.Append(';');
                }
                else
                {
                    builder.Append(_char);
                }
            }

            this.WriteRaw(builder.ToString());
        }
    }
}
