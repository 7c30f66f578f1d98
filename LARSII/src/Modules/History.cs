/*
 * A DevExpress user control that shows a read-only text area to the right of a left-docked panel
 * holding Export and Close buttons, and plugs into the host as an ILarsModule. Both the Close
 * button and the Escape key go through Close, which hides the module on its MainForm host and then
 * raises ModuleClosed with Cancel. Subscribers to ModuleClosed live in one delegate field that is
 * updated only by compare-and-swap loops. The host's copy, cut and paste commands act only on a
 * TextBox that has focus.
 */
namespace LARSII.Modules
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;

	public class History : XtraUserControl, ILarsModule
    {
        /// <summary>
        /// Invocation list behind ModuleClosed. It is null until the first handler is added, and
        /// each add or remove swaps in a new delegate rather than changing the old one.
        /// </summary>
        private ModuleClosedNotification moduleClosed;
        private IContainer components;
        private PanelControl panelCommands;
        private SimpleButton buttonClose;
        private XtraScrollableControl xtraScrollableControl1;
        private MemoEdit editLogDisplay;
        private SimpleButton buttonExport;

        /// <summary>
        /// LoadLogFile runs after InitializeComponent so that editLogDisplay already exists when
        /// the log is loaded.
        /// </summary>
        public History()
        {
            this.InitializeComponent();
            this.LoadLogFile();
        }

        private void LoadLogFile()
        {
            
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // A click on Close is reported to listeners as Cancel, the same as pressing Escape.
            this.Close(ModuleCloseMethod.Cancel);
        }

        public event ModuleClosedNotification ModuleClosed
		{
			// Lock-free add. If another thread changes moduleClosed between the read and the swap,
			// CompareExchange returns the newer list and the loop retries, so no handler is lost.
			add
			{
                ModuleClosedNotification expected;
                ModuleClosedNotification current = this.moduleClosed;
                do
                {
                    expected = current;
                    ModuleClosedNotification combined = (ModuleClosedNotification)Delegate.Combine(expected, value);
                    // The field takes combined only if it still equals expected, and the call
                    // returns the value the field held either way.
                    current = System.Threading.Interlocked.CompareExchange<ModuleClosedNotification>(ref this.moduleClosed, combined, expected);
                }
                while (current != expected);
			}
			// Same retry loop for removal. Removing a handler that was never added leaves the list
			// unchanged.
			remove
			{
                ModuleClosedNotification expected;
                ModuleClosedNotification current = this.moduleClosed;
                do
                {
                    expected = current;
                    // Delegate.Remove takes out the last matching entry, so a handler added twice
                    // must be removed twice. Removing the only handler leaves null.
                    ModuleClosedNotification remaining = (ModuleClosedNotification)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<ModuleClosedNotification>(ref this.moduleClosed, remaining, expected);
                }
                while (current != expected);
			}
		}

        /// <summary>
        /// The module is hidden before listeners run, so handlers already see it hidden. ParentForm
        /// must be a MainForm.
        /// </summary>
        public void Close(ModuleCloseMethod method)
		{
            ((MainForm)this.ParentForm).HideModule();
            // moduleClosed is null when nobody subscribed.
            if (moduleClosed != null)
            {
                moduleClosed(this, new ModuleClosedEventArgs(method));
            }
		}

		public void ProcessEscapeKey()
		{
			Close(ModuleCloseMethod.Cancel);
		}

        public virtual void ApplyCopyToActiveControl()
        {
            // Only a plain TextBox is handled. Any other active control, or none, is ignored.
            TextBox box = this.ActiveControl as TextBox;
            if (box != null)
            {
                box.Copy();
            }
        }

        public virtual void ApplyPasteToActiveControl()
        {
            // Paste follows the same TextBox-only rule as copy.
            TextBox box = this.ActiveControl as TextBox;
            if (box != null)
            {
                box.Paste();
            }
        }

        public virtual void ApplyCutToActiveControl()
        {
            TextBox box = this.ActiveControl as TextBox;
            if (box != null)
            {
                box.Cut();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, where other managed objects must not be
            // touched.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Base disposal runs in every case and also disposes the child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 101-pixel command panel plus the 363-pixel log area fill the 464-pixel width.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new PanelControl();
            this.buttonExport = new SimpleButton();
            this.buttonClose = new SimpleButton();
            this.xtraScrollableControl1 = new XtraScrollableControl();
            this.editLogDisplay = new MemoEdit();
            this.panelCommands.BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            this.editLogDisplay.Properties.BeginInit();
            base.SuspendLayout();
            this.panelCommands.Appearance.BackColor = Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonExport);
            this.panelCommands.Controls.Add(this.buttonClose);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Location = new Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new Padding(8);
            this.panelCommands.Size = new Size(0x65, 0xb8);
            this.panelCommands.TabIndex = 14;
            this.buttonExport.Image = LARSII.Properties.Resources.Passed_16x16;
            this.buttonExport.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonExport.Location = new Point(11, 11);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new Size(0x4b, 0x30);
            this.buttonExport.TabIndex = 8;
            this.buttonExport.Text = "Export...";
            this.buttonClose.Image = LARSII.Properties.Resources.Failed_16x16;
            this.buttonClose.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonClose.Location = new Point(11, 0x41);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x4b, 0x30);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new EventHandler(this.CloseButton_Click);
            this.xtraScrollableControl1.AutoScrollMinSize = new Size(0x163, 0x79);
            this.xtraScrollableControl1.Controls.Add(this.editLogDisplay);
            this.xtraScrollableControl1.Dock = DockStyle.Fill;
            this.xtraScrollableControl1.Location = new Point(0x65, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new Padding(8);
            this.xtraScrollableControl1.Size = new Size(0x16b, 0xb8);
            this.xtraScrollableControl1.TabIndex = 15;
            this.editLogDisplay.Dock = DockStyle.Fill;
            this.editLogDisplay.Location = new Point(8, 8);
            this.editLogDisplay.Name = "editLogDisplay";
            this.editLogDisplay.Properties.ReadOnly = true;
            this.editLogDisplay.Size = new Size(0x15b, 0xa8);
            this.editLogDisplay.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.xtraScrollableControl1);
            base.Controls.Add(this.panelCommands);
            base.Name = "History";
            base.Size = new Size(0x1d0, 0xb8);
            this.panelCommands.EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.editLogDisplay.Properties.EndInit();
            base.ResumeLayout(false);
        }
    }
}
