// Stands in for the GlassButton control library: a button with a glowing glass face, used as the
// section headers of the MinWeigh, USP41 and comparator settings screens. Built on
// System.Windows.Forms: it paints its face in the back color shading to the glow color, with an
// inner and an outer border.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Glass
{
    /// <summary>
    /// Paints the face as a vertical gradient from the glow color at the top to the back color at
    /// the bottom, then one-pixel outer and inner borders, then the text inset six pixels per side;
    /// a face under three pixels wide or high draws nothing.
    /// </summary>
    public class GlassButton : Button
    {
        private Color glowColor = Color.White;
        private Color innerBorderColor = Color.Black;
        private Color outerBorderColor = Color.White;

        public Color GlowColor
        {
            get { return this.glowColor; }
            set { this.glowColor = value; this.Invalidate(); }
        }

        public Color InnerBorderColor
        {
            get { return this.innerBorderColor; }
            set { this.innerBorderColor = value; this.Invalidate(); }
        }

        public Color OuterBorderColor
        {
            get { return this.outerBorderColor; }
            set { this.outerBorderColor = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle face = this.ClientRectangle;
            if (face.Width < 3 || face.Height < 3)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(face, this.glowColor, this.BackColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, face);
            }
            using (Pen outer = new Pen(this.outerBorderColor))
            using (Pen inner = new Pen(this.innerBorderColor))
            {
                e.Graphics.DrawRectangle(outer, 0, 0, face.Width - 1, face.Height - 1);
                e.Graphics.DrawRectangle(inner, 1, 1, face.Width - 3, face.Height - 3);
            }
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, Rectangle.Inflate(face, -6, 0),
                this.Enabled ? this.ForeColor : SystemColors.GrayText, Flags(this.TextAlign));
        }

        private static TextFormatFlags Flags(ContentAlignment align)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            if (align == ContentAlignment.MiddleLeft || align == ContentAlignment.TopLeft || align == ContentAlignment.BottomLeft)
            {
                return flags | TextFormatFlags.Left;
            }
            if (align == ContentAlignment.MiddleRight || align == ContentAlignment.TopRight || align == ContentAlignment.BottomRight)
            {
                return flags | TextFormatFlags.Right;
            }
            return flags | TextFormatFlags.HorizontalCenter;
        }
    }
}
