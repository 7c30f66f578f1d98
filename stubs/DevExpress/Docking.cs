// Stands in for DevExpress: DevExpress.XtraBars.Docking. A dock panel shows docked at an edge of
// the manager's form, or floating in a tool window; its close button raises ClosingPanel, which may
// cancel the close.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// DevExpress also docks panels at the top, bottom, right or fill and has an AutoHide
    /// visibility; this stub only floats a panel or docks it at the left.
    /// </summary>
    public enum DockingStyle { Float, Left }
    public enum DockVisibility { Visible, Hidden }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager()
        {
            HiddenPanels = new DockPanelCollection(this);
            TopZIndexControls = new System.Collections.Specialized.StringCollection();
        }

        public DockManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public ContainerControl Form { get; set; }
        public DockPanelCollection HiddenPanels { get; private set; }
        public System.Collections.Specialized.StringCollection TopZIndexControls { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DockPanelCollection
    {
        private readonly DockManager manager;

        internal DockPanelCollection(DockManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// AddRange only attaches each panel to the manager and keeps no list, so HiddenPanels
        /// holds no panels here, whereas the DevExpress collection records the panels added to it.
        /// </summary>
        public void AddRange(DockPanel[] panels)
        {
            foreach (DockPanel panel in panels) panel.Manager = manager;
        }
    }

    public class ControlContainer : Panel
    {
    }

    public class DockPanel : Panel
    {
        private const int CaptionHeight = 20;
        private DockingStyle dock = DockingStyle.Float;
        private DockVisibility visibility = DockVisibility.Visible;
        private Form floatForm;
        private bool placePending;

        public event DockPanelCancelEventHandler ClosingPanel;

        public DockPanel()
        {
            Padding = new Padding(0, CaptionHeight, 0, 0);
            FloatSize = new Size(200, 200);
        }

        internal DockManager Manager { get; set; }
        public Size FloatSize { get; set; }
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public int SavedIndex { get; set; }

        public new DockingStyle Dock
        {
            get { return dock; }
            set { dock = value; Place(); }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Place(); }
        }

        private Rectangle CloseButton { get { return new Rectangle(Width - CaptionHeight, 0, CaptionHeight, CaptionHeight); } }

        /// <summary>Places the panel once the caller has set both Dock and Visibility.</summary>
        private void Place()
        {
            Form form = Manager == null ? null : Manager.Form as Form;
            if (form == null || placePending) return;
            if (!form.IsHandleCreated)
            {
                PlaceNow(form);
                return;
            }
            placePending = true;
            form.BeginInvoke(new MethodInvoker(() => { placePending = false; PlaceNow(form); }));
        }

        /// <summary>Puts the panel where Dock and Visibility say: hidden, at an edge of the form, or in its floating window.</summary>
        private void PlaceNow(Form form)
        {
            if (visibility == DockVisibility.Hidden)
            {
                if (floatForm != null) floatForm.Hide();
                if (Parent == form) form.Controls.Remove(this);
                return;
            }
            if (dock == DockingStyle.Float)
            {
                if (Parent == form) form.Controls.Remove(this);
                Padding = Padding.Empty;
                if (floatForm == null)
                {
                    floatForm = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, Owner = form };
                    floatForm.FormClosing += (s, e) =>
                    {
                        if (e.CloseReason != CloseReason.UserClosing) return;
                        e.Cancel = true;
                        Close();
                    };
                }
                floatForm.Text = Text;
                floatForm.ClientSize = FloatSize;
                base.Dock = DockStyle.Fill;
                floatForm.Controls.Add(this);
                floatForm.Show();
                return;
            }
            if (floatForm != null)
            {
                floatForm.Controls.Remove(this);
                floatForm.Hide();
            }
            Padding = new Padding(0, CaptionHeight, 0, 0);
            base.Dock = DockStyle.Left;
            if (Parent != form)
            {
                form.Controls.Add(this);
                // In front of the edge-docked bars (ribbon, status bar) so it takes its place beside them, behind filled content.
                int index = form.Controls.Count - 1;
                foreach (Control control in form.Controls)
                {
                    if (control != this && (control.Dock == DockStyle.Top || control.Dock == DockStyle.Bottom)) index = Math.Min(index, form.Controls.GetChildIndex(control));
                }
                form.Controls.SetChildIndex(this, index);
            }
            Visible = true;
        }

        /// <summary>Hides the panel unless a ClosingPanel handler cancels.</summary>
        private void Close()
        {
            DockPanelCancelEventArgs args = new DockPanelCancelEventArgs(this);
            ClosingPanel?.Invoke(this, args);
            if (!args.Cancel) Visibility = DockVisibility.Hidden;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (floatForm != null) floatForm.Text = Text;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Padding.Top < CaptionHeight) return;
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, 0, 0, Width, CaptionHeight);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - CaptionHeight - 4, CaptionHeight), SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            TextRenderer.DrawText(e.Graphics, "\u00D7", Font, CloseButton, SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (Padding.Top >= CaptionHeight && CloseButton.Contains(e.Location)) Close();
        }
    }

    public class DockPanelCancelEventArgs : CancelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; private set; }
    }

    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);
}
