using System;
using System.Linq;
using System.Text;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace LARSII.Reports
{
    /// <summary>
    /// XML writer that keeps string content to ASCII by replacing characters above 127 with decimal
    /// numeric character references.
    /// </summary>
    public sealed class AsciiXmlWriter : System.Xml.XmlTextWriter
    {

        public AsciiXmlWriter(System.String url) : base(url, System.Text.Encoding.ASCII) { }

        public AsciiXmlWriter(System.IO.TextWriter writer) : base(writer) { }

        /// <summary>
        /// Builds the escaped text itself and emits it with WriteRaw, so the base class never
        /// re-escapes the "&amp;#" sequences; markup characters such as '&lt;' and '&amp;' in the
        /// input are therefore escaped here as well.
        /// </summary>
        public override void WriteString(string text)
        {
            // A null or empty text writes nothing.
            text = text ?? string.Empty;
            System.Text.StringBuilder builder = new System.Text.StringBuilder(text.Length);

            for (int i = 0; i < text.Length; i++)
            {
                char _char = text[i];
                // Code points above 127 are escaped. Example:
                // 'é' (233) becomes "&#233;".
                if (_char > 127)
                {
                    builder.Append("&#");
                    // A surrogate pair is written as one reference for the combined code point.
                    if (char.IsHighSurrogate(_char) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                    {
                        builder.Append(char.ConvertToUtf32(_char, text[i + 1]));
                        i++;
                    }
                    else
                    {
                        builder.Append((int)_char);
                    }
                    builder.Append(';');
                }
                else
                {
                    switch (_char)
                    {
                        case '&': builder.Append("&amp;"); break;
                        case '<': builder.Append("&lt;"); break;
                        case '>': builder.Append("&gt;"); break;
                        case '"': builder.Append("&quot;"); break;
                        case '\'': builder.Append("&apos;"); break;
                        default: builder.Append(_char); break;
                    }
                }
            }

            this.WriteRaw(builder.ToString());
        }
    }
}
