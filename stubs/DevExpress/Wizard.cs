// Stands in for DevExpress: DevExpress.XtraWizard. One page shows at a time under a title band, with
// Back, Next (Finish on the last page) and Cancel buttons that the page's Allow* settings enable.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// Runs a wizard that shows one page at a time. Pages added to Pages become child controls of
    /// the wizard. Show raises SelectedPageChanging, whose handler may cancel the change or swap
    /// the target page, before it switches visibility and raises SelectedPageChanged. A change of
    /// selection, or of a setting on a page the wizard holds, calls UpdateState to reset the
    /// buttons and the title band. Next on the last page raises FinishClick, and Cancel raises
    /// CancelClick; either one closes the hosting form unless its handler sets Cancel.
    /// </summary>
    public class BaseWizardPage : Panel
    {
        private bool allowBack = true, allowNext = true, allowCancel = true;

        public BaseWizardPage()
        {
            Visible = false;
        }

        public bool AllowBack { get { return allowBack; } set { allowBack = value; OnStateChanged(); } }
        public bool AllowNext { get { return allowNext; } set { allowNext = value; OnStateChanged(); } }
        public bool AllowCancel { get { return allowCancel; } set { allowCancel = value; OnStateChanged(); } }

        internal virtual string Description { get { return ""; } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            OnStateChanged();
        }

        internal void OnStateChanged()
        {
            (Parent as WizardControl)?.UpdateState();
        }
    }

    public class WizardPage : BaseWizardPage
    {
        private string descriptionText = "";

        public string DescriptionText { get { return descriptionText; } set { descriptionText = value ?? ""; OnStateChanged(); } }
        internal override string Description { get { return descriptionText; } }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        private string introductionText = "";

        public string IntroductionText { get { return introductionText; } set { introductionText = value ?? ""; OnStateChanged(); } }
        internal override string Description { get { return introductionText; } }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        private string finishText = "";

        public string FinishText { get { return finishText; } set { finishText = value ?? ""; OnStateChanged(); } }
        internal override string Description { get { return finishText; } }
    }

    public class WizardPageCollection : NotifyingCollection<BaseWizardPage>
    {
        private readonly WizardControl owner;

        internal WizardPageCollection(WizardControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, BaseWizardPage item)
        {
            base.InsertItem(index, item);
            if (item.Parent != owner) owner.Controls.Add(item);
            owner.UpdateState();
        }
    }

    public class WizardControl : Control, ISupportInitialize
    {
        private const int TitleHeight = 56;
        private const int ButtonBarHeight = 44;
        private readonly Button backButton, nextButton, cancelButton;
        private readonly Label titleLabel, descriptionLabel;
        private BaseWizardPage selected;

        public event CancelEventHandler CancelClick;
        public event CancelEventHandler FinishClick;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardPageChangingEventHandler SelectedPageChanging;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            titleLabel = new Label { Font = new Font(Font, FontStyle.Bold), BackColor = SystemColors.Window, Location = new Point(12, 8), AutoSize = false };
            descriptionLabel = new Label { BackColor = SystemColors.Window, Location = new Point(24, 28), AutoSize = false };
            // The captions here are fixed English text, whereas DevExpress lets the wizard's
            // button captions be set and localized.
            backButton = new Button { Text = "< Back", Size = new Size(80, 26) };
            nextButton = new Button { Text = "Next >", Size = new Size(80, 26) };
            cancelButton = new Button { Text = "Cancel", Size = new Size(80, 26) };
            backButton.Click += (s, e) => Move(-1);
            nextButton.Click += (s, e) => Move(+1);
            cancelButton.Click += (s, e) => OnCancel();
            Controls.AddRange(new Control[] { titleLabel, descriptionLabel, backButton, nextButton, cancelButton });
            Size = new Size(500, 350);
        }

        public WizardPageCollection Pages { get; private set; }
        /// <summary>Whether Esc presses Cancel; the Cancel button shows either way.</summary>
        public bool UseCancelButton { get; set; }

        public BaseWizardPage SelectedPage
        {
            get { return selected; }
            set { Show(value); }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            if (selected == null && Pages.Count > 0) Show(Pages[0]);
            UpdateState();
        }

        private void Show(BaseWizardPage page)
        {
            if (page == selected || page == null) return;
            WizardPageChangingEventArgs args = new WizardPageChangingEventArgs(selected, page);
            SelectedPageChanging?.Invoke(this, args);
            if (args.Cancel) return;
            BaseWizardPage previous = selected;
            selected = args.Page;
            LayoutPages();
            selected.Visible = true;
            if (previous != null) previous.Visible = false;
            UpdateState();
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(previous, selected));
        }

        private void Move(int step)
        {
            int index = Pages.IndexOf(selected);
            WizardCommandButtonClickEventArgs args = new WizardCommandButtonClickEventArgs(selected);
            if (step > 0 && index == Pages.Count - 1)
            {
                CancelEventArgs finish = new CancelEventArgs();
                FinishClick?.Invoke(this, finish);
                if (!finish.Cancel) CloseForm();
                return;
            }
            (step > 0 ? NextClick : PrevClick)?.Invoke(this, args);
            int target = index + step;
            if (target >= 0 && target < Pages.Count) Show(Pages[target]);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Form form = FindForm();
            if (UseCancelButton && form != null) form.CancelButton = cancelButton;
        }

        private void OnCancel()
        {
            CancelEventArgs args = new CancelEventArgs();
            CancelClick?.Invoke(this, args);
            if (!args.Cancel) CloseForm();
        }

        /// <summary>Closes the form that holds the wizard, unless a handler already did.</summary>
        private void CloseForm()
        {
            Form form = FindForm();
            if (form != null && !form.IsDisposed && form.Visible) form.Close();
        }

        internal void UpdateState()
        {
            int index = selected == null ? -1 : Pages.IndexOf(selected);
            bool last = index == Pages.Count - 1;
            backButton.Enabled = selected != null && index > 0 && selected.AllowBack;
            nextButton.Enabled = selected != null && selected.AllowNext;
            nextButton.Text = last ? "Finish" : "Next >";
            cancelButton.Enabled = selected == null || selected.AllowCancel;
            titleLabel.Text = selected == null ? "" : selected.Text;
            descriptionLabel.Text = selected == null ? "" : selected.Description;
        }

        private void LayoutPages()
        {
            titleLabel.Width = descriptionLabel.Width = Math.Max(0, Width - 36);
            descriptionLabel.Height = TitleHeight - 30;
            int buttonTop = Height - ButtonBarHeight + 9;
            cancelButton.Location = new Point(Width - 92, buttonTop);
            nextButton.Location = new Point(Width - 180, buttonTop);
            backButton.Location = new Point(Width - 264, buttonTop);
            foreach (BaseWizardPage page in Pages) page.Bounds = new Rectangle(0, TitleHeight, Width, Math.Max(0, Height - TitleHeight - ButtonBarHeight));
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            LayoutPages();
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Window, 0, 0, Width, TitleHeight);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, TitleHeight - 1, Width, TitleHeight - 1);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - ButtonBarHeight, Width, Height - ButtonBarHeight);
            base.OnPaint(e);
        }
    }

    public class WizardPageChangedEventArgs : EventArgs
    {
        internal WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; private set; }
    }

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        internal WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; set; }
    }

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        internal WizardCommandButtonClickEventArgs(BaseWizardPage page)
        {
            Page = page;
        }

        public BaseWizardPage Page { get; private set; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);
}
