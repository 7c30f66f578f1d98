// Stands in for DevExpress: DevExpress.Utils (appearance, formats, tool tips, image lists) and
// DevExpress.LookAndFeel, built on System.Drawing and System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Provides appearance, text format, tool tip, image list and skin settings for controls. Most
    /// setters of AppearanceObject and TextOptions raise Changed, so a listener can apply the
    /// colours and font again. GetTextFlags turns the text options into TextRenderer flags.
    /// FormatInfo formats values through IFormattable and falls back to ToString. The enums in this
    /// stub have only some of DevExpress's members: VertAlignment has no Bottom, and FormatType has
    /// no DateTime, for example.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, EllipsisCharacter }
    public enum FormatType { None, Numeric, Custom }

    /// <summary>Colours, font and text layout of a control; a change is applied to the owner at once.</summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty, backColor2 = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
        private Font font;
        private Image image;
        private ContentAlignment imageAlign = ContentAlignment.MiddleCenter;
        internal event EventHandler Changed;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; OnChanged(); } }
        public LinearGradientMode GradientMode { get; set; }
        public Font Font { get { return font; } set { font = value; OnChanged(); } }
        public Image Image { get { return image; } set { image = value; OnChanged(); } }
        public ContentAlignment ImageAlign { get { return imageAlign; } set { imageAlign = value; OnChanged(); } }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Copies the colours and font that were set onto a WinForms control.</summary>
        internal void ApplyTo(Control control)
        {
            if (!backColor.IsEmpty) control.BackColor = backColor;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (font != null) control.Font = font;
        }

        internal TextFormatFlags GetTextFlags(HorzAlignment defaultH, VertAlignment defaultV, bool wrapByDefault)
        {
            TextFormatFlags flags = TextFormatFlags.NoPrefix;
            HorzAlignment h = TextOptions.HAlignment == HorzAlignment.Default ? defaultH : TextOptions.HAlignment;
            VertAlignment v = TextOptions.VAlignment == VertAlignment.Default ? defaultV : TextOptions.VAlignment;
            if (h == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            else if (h == HorzAlignment.Far) flags |= TextFormatFlags.Right;
            if (v == VertAlignment.Center) flags |= TextFormatFlags.VerticalCenter;
            bool wrap = TextOptions.WordWrap == WordWrap.Default ? wrapByDefault : TextOptions.WordWrap == WordWrap.Wrap;
            if (wrap) flags |= TextFormatFlags.WordBreak;
            if (TextOptions.Trimming == Trimming.EllipsisCharacter) flags |= TextFormatFlags.EndEllipsis;
            return flags;
        }

        internal HorizontalAlignment GetHorizontalAlignment(HorizontalAlignment fallback)
        {
            switch (TextOptions.HAlignment)
            {
                case HorzAlignment.Near: return HorizontalAlignment.Left;
                case HorzAlignment.Center: return HorizontalAlignment.Center;
                case HorzAlignment.Far: return HorizontalAlignment.Right;
                default: return fallback;
            }
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
        public bool UseImageAlign { get; set; }
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;
        private Trimming trimming;

        internal TextOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; owner.OnChanged(); } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; owner.OnChanged(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; owner.OnChanged(); } }
        public Trimming Trimming { get { return trimming; } set { trimming = value; owner.OnChanged(); } }
    }

    /// <summary>How an editor turns its value into text.</summary>
    public class FormatInfo
    {
        private FormatType formatType;
        private string formatString = "";
        internal event EventHandler Changed;

        public FormatType FormatType { get { return formatType; } set { formatType = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string FormatString { get { return formatString; } set { formatString = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }

        internal string Format(object value, IFormatProvider provider)
        {
            if (value == null || value == DBNull.Value) return "";
            IFormattable formattable = value as IFormattable;
            if (formatType == FormatType.None || formatString.Length == 0 || formattable == null) return value.ToString();
            try
            {
                return formatString.Contains("{") ? string.Format(provider, formatString, value) : formattable.ToString(formatString, provider);
            }
            catch (FormatException)
            {
                return value.ToString();
            }
        }
    }

    public class ToolTipTitleItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItemCollection : List<object>
    {
        public void Add(string text)
        {
            base.Add(text);
        }

        public void AddTitle(string title)
        {
            base.Add(new ToolTipTitleItem { Text = title });
        }
    }

    /// <summary>A tool tip made of a title and text lines; shown as a plain WinForms tool tip.</summary>
    public class SuperToolTip
    {
        public SuperToolTip()
        {
            Items = new ToolTipItemCollection();
        }

        public ToolTipItemCollection Items { get; private set; }
        /// <summary>
        /// MaxWidth is only stored, and ToText ignores it, whereas DevExpress limits the width of
        /// the tool tip to it.
        /// </summary>
        public int MaxWidth { get; set; }

        internal string ToText()
        {
            List<string> lines = new List<string>();
            foreach (object item in Items)
            {
                ToolTipTitleItem title = item as ToolTipTitleItem;
                lines.Add(title != null ? title.Text : Convert.ToString(item));
            }
            return string.Join(Environment.NewLine, lines);
        }
    }

    /// <summary>Serialized images from a resource file; the stand-in keeps none.</summary>
    public class ImageCollectionStreamer
    {
    }

    public class ImageCollectionImages : List<Image>
    {
        private readonly List<string> keys = new List<string>();

        /// <summary>Names the image at index; on a list that the resources left empty the name is kept for later images.</summary>
        public void SetKeyName(int index, string name)
        {
            while (keys.Count <= index) keys.Add("");
            keys[index] = name;
        }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection()
        {
            Images = new ImageCollectionImages();
            ImageSize = new Size(16, 16);
        }

        public ImageCollection(IContainer container) : this()
        {
            container?.Add(this);
        }

        public Size ImageSize { get; set; }
        public ImageCollectionImages Images { get; private set; }
        public ImageCollectionStreamer ImageStream { get; set; }

        internal Image GetImage(int index)
        {
            return index >= 0 && index < Images.Count ? Images[index] : null;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Skin settings; the stand-in draws with the WinForms colours and only keeps them.</summary>
    public class UserLookAndFeel
    {
        public bool UseDefaultLookAndFeel { get; set; }
        public bool UseWindowsXPTheme { get; set; }
        public string SkinName { get; set; }
        public Color SkinMaskColor { get; set; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel()
        {
            LookAndFeel = new UserLookAndFeel();
        }

        public DefaultLookAndFeel(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>
        /// This stub only stores the flag, whereas DevExpress registers its bonus skins when it is
        /// on.
        /// </summary>
        public bool EnableBonusSkins { get; set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }
}
