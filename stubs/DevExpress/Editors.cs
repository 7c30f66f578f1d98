// Stands in for DevExpress: DevExpress.XtraEditors base controls, labels, buttons, panels, forms
// and the message box, built on System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { Default, TopCenter, TopLeft, MiddleLeft, MiddleCenter, BottomCenter, MiddleBottom }
    public enum ImageAlignToText { None, LeftTop }

    /// <summary>Common base of the labels and editors.</summary>
    public class BaseControl : Control
    {
        public BaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }

    /// <summary>An editor with a value (EditValue) shown by an inner WinForms control whose events it raises as its own.</summary>
    public class BaseEdit : BaseControl
    {
        private object editValue;
        private Control inner;
        private Color backColor = Color.Empty, foreColor = Color.Empty;
        internal readonly RepositoryItem properties;

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler PropertiesChanged;

        internal BaseEdit(RepositoryItem properties)
        {
            this.properties = properties;
            properties.Owner = this;
            SetStyle(ControlStyles.Selectable, false);
            Size = new Size(100, 20);
        }

        public virtual object EditValue
        {
            get { return editValue; }
            set { SetValueCore(value, true); }
        }

        public override Color BackColor
        {
            get { return backColor.IsEmpty ? base.BackColor : backColor; }
            set { backColor = value; base.BackColor = value; ApplyProperties(); }
        }

        public override Color ForeColor
        {
            get { return foreColor.IsEmpty ? base.ForeColor : foreColor; }
            set { foreColor = value; base.ForeColor = value; ApplyProperties(); }
        }

        internal Color ExplicitBackColor { get { return backColor; } }
        internal Color ExplicitForeColor { get { return foreColor; } }

        /// <summary>Stores a new value unless EditValueChanging cancels it; updateDisplay is false when the value came from the inner control.</summary>
        internal bool SetValueCore(object value, bool updateDisplay)
        {
            if (Equals(editValue, value))
            {
                if (updateDisplay) UpdateDisplay();
                return false;
            }
            ChangingEventArgs args = new ChangingEventArgs(editValue, value);
            EditValueChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                UpdateDisplay();
                return false;
            }
            editValue = args.NewValue;
            if (updateDisplay || !Equals(args.NewValue, value)) UpdateDisplay();
            if (!properties.IsLoading) OnEditValueChanged();
            return true;
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows EditValue in the inner control.</summary>
        internal virtual void UpdateDisplay() { }

        /// <summary>Applies colours, fonts, read-only state and the other repository settings.</summary>
        internal virtual void ApplyProperties() { }

        internal virtual void OnPropertiesChanged()
        {
            ApplyProperties();
            UpdateDisplay();
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void Host(Control control)
        {
            inner = control;
            control.Dock = DockStyle.Fill;
            control.KeyDown += (s, e) => OnKeyDown(e);
            control.KeyPress += (s, e) => OnKeyPress(e);
            control.KeyUp += (s, e) => OnKeyUp(e);
            control.Click += (s, e) => OnClick(e);
            control.DoubleClick += (s, e) => OnDoubleClick(e);
            control.MouseDown += (s, e) => OnMouseDown(e);
            control.MouseUp += (s, e) => OnMouseUp(e);
            control.MouseEnter += (s, e) => OnMouseEnter(e);
            control.MouseLeave += (s, e) => OnMouseLeave(e);
            Controls.Add(control);
        }

        public override bool Focused
        {
            get { return inner != null ? inner.Focused : base.Focused; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (inner != null && inner.CanFocus) inner.Focus();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            ApplyProperties();
        }
    }

    /// <summary>A label that draws its text with the appearance settings and sizes itself by AutoSizeMode.</summary>
    public class LabelControl : BaseControl
    {
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        private BorderStyles borderStyle;

        public LabelControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); AdjustSize(); Invalidate(); };
        }

        public AppearanceObject Appearance { get; private set; }
        public ImageAlignToText ImageAlignToText { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AdjustSize(); }
        }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        private Size MeasureText(int width)
        {
            Size proposed = new Size(width, int.MaxValue);
            TextFormatFlags flags = TextFormatFlags.NoPrefix | (width < int.MaxValue ? TextFormatFlags.WordBreak : 0);
            Size size = TextRenderer.MeasureText(Text.Length == 0 ? " " : Text, Font, proposed, flags);
            if (Text.Length == 0) size.Width = 0;
            if (Appearance.Image != null)
            {
                size.Width += Appearance.Image.Width + 2;
                size.Height = Math.Max(size.Height, Appearance.Image.Height);
            }
            return new Size(size.Width + Padding.Horizontal, size.Height + Padding.Vertical);
        }

        private void AdjustSize()
        {
            if (autoSizeMode != LabelAutoSizeMode.None) SetBoundsCore(Left, Top, Width, Height, BoundsSpecified.Size);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (Appearance == null)
            {
                base.SetBoundsCore(x, y, width, height, specified);
                return;
            }
            if (autoSizeMode == LabelAutoSizeMode.Default || autoSizeMode == LabelAutoSizeMode.Horizontal)
            {
                Size size = MeasureText(int.MaxValue);
                width = size.Width;
                height = size.Height;
            }
            else if (autoSizeMode == LabelAutoSizeMode.Vertical)
            {
                height = MeasureText(Math.Max(1, width - Padding.Horizontal)).Height;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            AdjustSize();
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            if (Appearance.Image != null)
            {
                e.Graphics.DrawImage(Appearance.Image, r.Left, r.Top, Appearance.Image.Width, Appearance.Image.Height);
                r.X += Appearance.Image.Width + 2;
                r.Width -= Appearance.Image.Width + 2;
            }
            bool wrap = autoSizeMode == LabelAutoSizeMode.Vertical;
            TextFormatFlags flags = Appearance.GetTextFlags(HorzAlignment.Near, VertAlignment.Top, wrap);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, flags);
            if (borderStyle != BorderStyles.Default && borderStyle != BorderStyles.NoBorder)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : Appearance.BorderColor, ButtonBorderStyle.Solid);
            }
            base.OnPaint(e);
        }
    }

    /// <summary>A push button with DevExpress appearance settings.</summary>
    public class SimpleButton : Button
    {
        private ImageLocation imageLocation;

        /// <summary>
        /// Derives from the WinForms Button in this stub, while the DevExpress SimpleButton is not
        /// a WinForms Button, so the inherited members and drawing come from WinForms here.
        /// </summary>
        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) =>
            {
                Appearance.ApplyTo(this);
                // Only the horizontal text alignment is carried over and the text always sits in
                // the vertical middle, whereas DevExpress also honours the vertical alignment of
                // the text options.
                if (Appearance.Options.UseTextOptions) TextAlign = ToContentAlignment(Appearance.TextOptions.HAlignment);
            };
        }

        public new AppearanceObject Appearance { get; private set; }

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                switch (value)
                {
                    case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case ImageLocation.TopLeft: ImageAlign = ContentAlignment.TopLeft; break;
                    case ImageLocation.MiddleLeft: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                    case ImageLocation.BottomCenter:
                    case ImageLocation.MiddleBottom: ImageAlign = ContentAlignment.BottomCenter; TextImageRelation = TextImageRelation.TextAboveImage; break;
                    default: ImageAlign = ContentAlignment.MiddleCenter; break;
                }
            }
        }

        private static ContentAlignment ToContentAlignment(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Near ? ContentAlignment.MiddleLeft : alignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
        }
    }

    /// <summary>A button that toggles Checked on each click.</summary>
    public class CheckButton : SimpleButton
    {
        private bool isChecked;

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                BackColor = value ? SystemColors.ControlDark : SystemColors.Control;
                UseVisualStyleBackColor = !value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }

    /// <summary>A panel with DevExpress border styles and appearance.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Invalidate(); };
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Every border style other than NoBorder draws the same thin solid line here, whereas
            // DevExpress draws each border style differently.
            if (borderStyle != BorderStyles.NoBorder)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : Appearance.BorderColor, ButtonBorderStyle.Solid);
            }
        }
    }

    /// <summary>A panel with a caption bar that shows Text.</summary>
    public class GroupControl : PanelControl
    {
        public GroupControl()
        {
            AppearanceCaption = new AppearanceObject();
            AppearanceCaption.Changed += (s, e) => { PerformLayout(); Invalidate(); };
        }

        public AppearanceObject AppearanceCaption { get; private set; }

        private Font CaptionFont { get { return AppearanceCaption == null ? Font : AppearanceCaption.Font ?? Font; } }
        private int CaptionHeight { get { return CaptionFont.Height + 6; } }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                if (AppearanceCaption == null) return r;
                return new Rectangle(r.X + 2, r.Y + CaptionHeight, Math.Max(0, r.Width - 4), Math.Max(0, r.Height - CaptionHeight - 2));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, caption);
            ControlPaint.DrawBorder(e.Graphics, caption, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont, new Rectangle(4, 0, Width - 8, CaptionHeight),
                AppearanceCaption.ForeColor.IsEmpty ? ForeColor : AppearanceCaption.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>A panel that scrolls its content.</summary>
    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; private set; }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    /// <summary>
    /// An empty plain WinForms Form, so it gets no skin or DevExpress title bar, unlike the
    /// DevExpress XtraForm, which paints itself with the current skin.
    /// </summary>
    public class XtraForm : Form
    {
    }
}
