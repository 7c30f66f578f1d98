/*
 * Collects a free-text technician comment and stores it in the service report when OK is pressed.
 * OnOKButtonClick wraps the memo text in a TechnicianComment, updates the report under
 * SERVICE_TECHNICIAN_COMMENT marked Modified, and only then passes on to the base OK handling.
 * Load initializes the module and puts the focus in the memo.
 */
namespace LARSII.Modules
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core.Maintenance;

    /// <summary>
    /// Lets the technician type a comment, which goes into the service report as a
    /// TechnicianComment.
    /// </summary>
    public class EnterCommentModule : LarsModuleBase
    {
        private SimpleButton buttonOK;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private LabelControl labelComment;
        private MemoEdit memoComment;

        public EnterCommentModule()
        {
            this.InitializeComponent();
            this.OKButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
        }

        protected override void OnOKButtonClick(object sender, EventArgs e)
        {
            TechnicianComment comment = new TechnicianComment();
            // The text is stored exactly as typed, so an empty memo still writes a comment entry.
            comment.Comment = this.memoComment.Text;
            ServiceReport.Instance.Update(new DataItem(DataID.SERVICE_TECHNICIAN_COMMENT, comment, DataItemState.Modified));
            // The report is updated first, so the comment is stored before the base OK handling
            // runs.
            base.OnOKButtonClick(sender, e);
        }

        private void EnterCommentModule_Load(object sender, EventArgs e)
        {
            this.Initialize();
            this.ActiveControl = this.memoComment;
        }

        protected override void TranslateControls()
        {
            this.labelComment.Text = LanguageHelper.GetCaption("maintainEnterComment");
            this.buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void InitializeComponent()
        {
            this.buttonOK = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.labelComment = new LabelControl();
            this.memoComment = new MemoEdit();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonOK.Location = new System.Drawing.Point(11, 11);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 48);
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.Text = "Cancel";
            // 
            // panelCommands
            // 
            this.panelCommands.Controls.Add(this.buttonOK);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new System.Drawing.Size(101, 281);
            // 
            // labelComment, memoComment
            // 
            this.labelComment.Location = new System.Drawing.Point(115, 14);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(185, 19);
            this.labelComment.Text = "Enter Comment";
            this.memoComment.Location = new System.Drawing.Point(115, 40);
            this.memoComment.Name = "memoComment";
            this.memoComment.Size = new System.Drawing.Size(395, 220);
            // 
            // EnterCommentModule
            // 
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.memoComment);
            this.Controls.Add(this.panelCommands);
            this.Name = "EnterCommentModule";
            this.Size = new System.Drawing.Size(526, 281);
            this.Load += new EventHandler(this.EnterCommentModule_Load);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
