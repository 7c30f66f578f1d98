/*
 * Shows an ordered list of workflow tasks as rows, each with a number label, a clickable
 * description and a read-only checkbox, and tracks which tasks are done. AddWorkflowTask builds
 * each row and grows a status array indexed by the task's TaskIndex. Each row control is named
 * with a prefix plus that index, and MarkInMotionTask and EnableNextTask find the controls again
 * by parsing the digits after the last underscore. Those two methods update the done flags and
 * raise Finished once every status entry is true. A description click raises LinkLabelClicked with
 * its task, the Close button raises CloseClicked, and CanClose asks the user before an unfinished
 * workflow is closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace PRIRONOR.Workflow
{
    public class WorkflowList : DevExpress.XtraEditors.XtraUserControl
    {
        #region Public Events
        public event EventHandler<LinkLabelClickedEventArgs> LinkLabelClicked;
        public event EventHandler CloseClicked;
        public event EventHandler Finished;

        #endregion

        /// <summary>
        /// All three prefixes start with "TASK" and end with '_'. The name scans depend on both:
        /// controls are picked by StartsWith("TASK"), and the text after the last '_' is parsed as
        /// the TaskIndex, so any new prefix must keep both parts.
        /// </summary>
        private const string TASKLABEL = "TASKLabel_";
        private const string TASKLINKLABEL = "TASKlinklabel_";
        private const string TASKCHECKBOX = "TASKcheckbox_";

        private delegate void delEnableNextInMotionTask(int index, bool checkPrevTask, bool taskAvailable);
        /// <summary>
        /// Matches EnableNextTask's parameters so that the call can be run again on the UI thread
        /// through Control.Invoke.
        /// </summary>
        private delegate void delEnableNextTask(int index, bool checkPrevTask);

        #region Private Fields

        /// <summary>
        /// The three lists hold each row's controls in the order tasks were added, so position i in
        /// each list belongs to the same row; ListAllTasks pairs them by that position.
        /// </summary>
        private List<DevExpress.XtraEditors.LabelControl> arrayNumber = new List<DevExpress.XtraEditors.LabelControl>();
        private List<System.Windows.Forms.LinkLabel> arrayDescription = new List<System.Windows.Forms.LinkLabel>();
        private List<System.Windows.Forms.CheckBox> arrayStatus = new List<System.Windows.Forms.CheckBox>();

        /// <summary>
        /// Number of rows added so far; it sets the next row's vertical position and its displayed
        /// number.
        /// </summary>
        private int indexOfLastItem;
        /// <summary>
        /// Done flags are indexed by TaskIndex, not by row position. The length is the highest
        /// TaskIndex added plus one, and an index with no task starts false and stays false unless
        /// a mark call names it.
        /// </summary>
        private bool[] status = new bool[0];
        /// <summary>
        /// Rows start below the 19-pixel header row and are spaced 25 pixels apart.
        /// </summary>
        private int topSpacing = 30;
        private int rowSpacing = 25;

        /// <summary>
        /// Set once every status entry is true; CanClose reads it to decide whether to ask the user
        /// before closing.
        /// </summary>
        private bool allItemsProcessed;
        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl headerNumber;
        private DevExpress.XtraEditors.LabelControl headerDescription;
        private DevExpress.XtraEditors.LabelControl headerStatus;
        private System.Windows.Forms.Button buttonClose;

        /// <summary>
        /// Reused by ListAllTasks, which clears and refills it, so a list a caller already holds
        /// changes on the next call.
        /// </summary>
        private List<string> TaskList = new List<string>();

        public WorkflowList()
        {
            InitializeComponent();

            this.indexOfLastItem = 0;

            this.allItemsProcessed = false;

            TaskList.Clear();
        }

        public void AddWorkflowTask(WorkflowTask task)
        {

            this.SuspendLayout();

            // add label with task number
            LabelControl labelNum = new LabelControl();
            labelNum.Appearance.Options.UseTextOptions = true;
            labelNum.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelNum.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;

            // The row's y comes from its position, not its TaskIndex: the third row added
            // (indexOfLastItem 2) sits at 30 + 2 * 25 = 80, and its description 3 pixels lower at
            // 83.
            labelNum.Location = new System.Drawing.Point(0, topSpacing + (indexOfLastItem * rowSpacing));
            labelNum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelNum.Size = new System.Drawing.Size(24, 19);
            labelNum.Visible = true;
            // The displayed number follows add order (the third row shows "3."), while the name
            // carries TaskIndex, so the two can differ.
            labelNum.Text = (indexOfLastItem + 1).ToString() + ".";
            labelNum.Name = TASKLABEL + task.TaskIndex.ToString();
            this.arrayNumber.Add(labelNum);
            
            // add label (can be linked) with task description
            System.Windows.Forms.LinkLabel labelDescription = new System.Windows.Forms.LinkLabel();
            labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // Uses the header's x and width so each description lines up under the Step header.
            labelDescription.Location = new System.Drawing.Point(headerDescription.Location.X, topSpacing + 3 + indexOfLastItem * rowSpacing);
            labelDescription.Padding = new Padding(5, 0, 0, 0);
            labelDescription.Size = new System.Drawing.Size(headerDescription.Size.Width, 13);
            labelDescription.Text = task.Description;
            labelDescription.AutoEllipsis = true;
            labelDescription.Visible = true;
            // The task object is kept in Tag so that LinkStep_Click can pass it to
            // LinkLabelClicked.
            labelDescription.Tag = task;
            labelDescription.Click += new EventHandler(LinkStep_Click);
            labelDescription.Name = TASKLINKLABEL + task.TaskIndex.ToString();
            this.arrayDescription.Add(labelDescription);

            // add checkbox for showing actual task execution state
            System.Windows.Forms.CheckBox checkState = new System.Windows.Forms.CheckBox();
            checkState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            checkState.Location = new System.Drawing.Point(headerStatus.Location.X, topSpacing + indexOfLastItem * rowSpacing);
            checkState.Size = new System.Drawing.Size(18, 18);
            checkState.Visible = true;
            // Disabled with AutoCheck off so a click does not toggle it; only MarkInMotionTask and
            // EnableNextTask change Checked.
            checkState.Enabled = false;
            checkState.AutoCheck = false;
            checkState.Name = TASKCHECKBOX + task.TaskIndex.ToString();
            this.arrayStatus.Add(checkState);

            // The height leaves room for the header, the rows and the button. With indexOfLastItem
            // 2 the control becomes (2 + 5) * 25 = 175 pixels high, and the button's top sits at
            // (2 + 3) * 25 = 125, centred horizontally.
            this.Size = new System.Drawing.Size(this.Size.Width, (indexOfLastItem + 5) * rowSpacing);

            this.buttonClose.Location = new System.Drawing.Point((this.Size.Width / 2) - (this.buttonClose.Size.Width / 2),(indexOfLastItem + 3)*rowSpacing);

            // Replaces the designer's Bottom|Left anchor with Top so the button keeps the computed
            // position.
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Top;

            this.Controls.Add(labelNum);
            this.Controls.Add(labelDescription);
            this.Controls.Add(checkState);

            this.Controls.Add(this.buttonClose);

            this.ResumeLayout();
            
            // Incremented only after layout, because every position above uses the count from
            // before this row was added.
            indexOfLastItem++;

            // Grown when needed, so its length covers the highest TaskIndex added and earlier
            // entries keep their values.
            if (task.TaskIndex + 1 > status.Length)
            {
                Array.Resize(ref status, task.TaskIndex + 1);
            }

            this.Invalidate(true);
        }

        // event fired on link click -> generates new 'event' LinkLabelClicked to notify external units
        private void LinkStep_Click(object sender, EventArgs e)
        {
            // Raised only when there is a subscriber; the sender is this control, not the link
            // label.
            if (LinkLabelClicked != null)
            {
                WorkflowTask taskFormRecord = ((System.Windows.Forms.LinkLabel)sender).Tag as WorkflowTask;
                LinkLabelClicked(this, new LinkLabelClickedEventArgs(taskFormRecord));
            }
        }

        private void CheckEdit_CheckChanged(object sender, EventArgs e)
        {            
        }

        // fired when user clicks 'Close' button
        private void ButtonDone_Click(object sender, System.EventArgs e)
        {
            // Passes the click on with the button as the sender.
            CloseClicked(sender, new EventArgs());
        }

        /// <summary>
        /// Returns true at once when all tasks are done; otherwise it shows a Yes/No question and
        /// returns true only for Yes.
        /// </summary>
        public bool CanClose()
        {
            if (this.allItemsProcessed == false)
            {
                System.Windows.Forms.DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(this, "All the tasks must be completed before closing the workflow. \r\nAre you sure you want to close this workflow?", "LARS II", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk );
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets one task's done flag and checkbox, enables or disables its number and description,
        /// then recomputes completion. currentTaskIndex must be below status.Length or the first
        /// line throws, and unlike EnableNextTask it runs on the calling thread without Invoke.
        /// </summary>
        public void MarkInMotionTask(int currentTaskIndex, bool check, bool enable)
        {
            status[currentTaskIndex] = check;

            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].Name.StartsWith("TASK"))
                {
                    // The digits after the last '_' give the TaskIndex; for example,
                    // "TASKcheckbox_3" gives 3.
                    int taskIndex = int.Parse(Controls[i].Name.Substring(Controls[i].Name.LastIndexOf('_') + 1));

                    if (taskIndex == currentTaskIndex)
                    {
                        // The type checks are exact, so the number label and the description take
                        // enable, while the checkbox takes check.
                        if (Controls[i].GetType() == typeof(DevExpress.XtraEditors.LabelControl))
                        {
                            ((DevExpress.XtraEditors.LabelControl)Controls[i]).Enabled = enable;
                        }
                        else if (Controls[i].GetType() == typeof(System.Windows.Forms.LinkLabel))
                        {
                            ((System.Windows.Forms.LinkLabel)Controls[i]).Enabled = enable;
                        }
                        else if (Controls[i].GetType() == typeof(System.Windows.Forms.CheckBox))
                        {
                            ((System.Windows.Forms.CheckBox)Controls[i]).Checked = check;
                        }
                    }
                }
            }

            // Recomputed on each call; the notice and Finished follow only when the state turns
            // from unfinished to finished.
            bool wasProcessed = this.allItemsProcessed;
            this.allItemsProcessed = true;
            // Any false entry, including one for a TaskIndex with no row, keeps the workflow
            // unfinished.
            for (int i = 0; i < status.Length; i++)
            {
                if (status[i] == false)
                {
                    allItemsProcessed = false;
                    break;
                }
            }

            if (this.allItemsProcessed && !wasProcessed)
            {
                XtraMessageBox.Show(this, "Workflow complete.", "LARS II");
                // The sender is a new object, not this control.
                this.Finished(new object(), new EventArgs());
            }            
            
        }

        /// <summary>
        /// Stores one task's done flag, disables every row, then enables the next task with a
        /// higher TaskIndex that has controls. If there is no such task and all flags are true, it
        /// completes the workflow. Calls from other threads are re-run synchronously on the UI
        /// thread.
        /// </summary>
        public void EnableNextTask(int currentTaskIndex, bool checkPrevTask)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    delEnableNextTask del = new delEnableNextTask(EnableNextTask);
                    this.Invoke(del, new object[] { currentTaskIndex, checkPrevTask });
                }
                else
                {

                    // disable all tasks
                    DisableAllTasks();

                    // enable next task and return
                    int i = currentTaskIndex;

                    int alreadyEnabled = 0;

                    bool findNext = true;

                    // The flag is stored before the search so that the final completion check sees
                    // it.
                    status[currentTaskIndex] = checkPrevTask;
                    while (findNext)
                    {
                        i++;

                        // The search stops two past the last status index: with status.Length 4
                        // and currentTaskIndex 3, i tries 4 and 5, and 6 ends the loop.
                        if (i > status.Length + 1)
                        {
                            break;
                        }

                        for (int j = 0; j < Controls.Count; j++)
                        {
                            // The current task's checkbox is updated during this scan rather than
                            // in a separate pass.
                            if (Controls[j].GetType() == typeof(System.Windows.Forms.CheckBox))
                            {
                                int taskIndexC = int.Parse(Controls[j].Name.Substring(Controls[j].Name.LastIndexOf('_') + 1));

                                if (taskIndexC == currentTaskIndex)
                                {
                                    ((System.Windows.Forms.CheckBox)Controls[j]).Checked = checkPrevTask;
                                }
                              
                            }

                            // Any row control of task i counts toward the two. In add order the
                            // label and link come before the checkbox, so they are the two found
                            // first.
                            if (Controls[j].Name.StartsWith("TASK"))
                            {
                                int taskIndexA = int.Parse(Controls[j].Name.Substring(Controls[j].Name.LastIndexOf('_') + 1));

                                if (taskIndexA == i)
                                {
                                    Controls[j].Enabled = true;

                                    alreadyEnabled++;

                                    // both label and link have to be enabled
                                    // when both of them are already enabled, break the search cycle
                                    if (alreadyEnabled == 2)
                                    {
                                        findNext = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }


                    // Reached only when no later task index was found and every entry in status
                    // is true.
                    if (i > status.Length + 1 && Array.IndexOf(status, false) < 0)
                    {
                        // mark workflow as done
                        this.allItemsProcessed = true;
                        
                        // show information dialog box and close workflow window

                        XtraMessageBox.Show(this, "Workflow complete.", "LARS II");

                        // Writes each flag to the console before Finished is raised.
                        for (int j = 0; j < status.Length; j++)
                        {
                            System.Console.WriteLine("this.status[{0}]: {1}",j , status[j].ToString());
                        }

                        // Unlike MarkInMotionTask, this raises Finished whenever the condition
                        // holds, even if the workflow was already complete.
                        this.Finished(new object(), new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from a Finished handler, reaches the caller as this
                // exception, with the original as its inner exception.
                throw new Exception("Exception error: EnableNextTask()", ex);
            }            
        }

        /// <summary>
        /// Disables controls by type, so the LabelControl headers are disabled too. EnableNextTask
        /// never re-enables them, because their names lack the "TASK" prefix.
        /// </summary>
        private void DisableAllTasks()
        {
            for (int j = 0; j < Controls.Count; j++)
            {
                if (Controls[j].GetType() == typeof(System.Windows.Forms.CheckBox))
                {
                    Controls[j].Enabled = false;
                }
                else if (Controls[j].GetType() == typeof(System.Windows.Forms.LinkLabel))
                {
                    Controls[j].Enabled = false;
                }
                else if (Controls[j].GetType() == typeof(DevExpress.XtraEditors.LabelControl))
                {
                    Controls[j].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns one entry per row in add order: the description text with a marker appended, for
        /// example "Load data$(Executed)" for a checked row. The marker comes from the checkbox
        /// state, not from the status array.
        /// </summary>
        public List<string> ListAllTasks()
        {
            TaskList.Clear();

            string statusMarker = String.Empty;
            for (int i = 0; i < arrayStatus.Count; i++)
            {
                if(arrayStatus[i].Checked)
                {
                    statusMarker = "$(Executed)";
                }
                else
                {
                    statusMarker = "$(Not executed)";
                }
                TaskList.Add(arrayDescription[i].Text + statusMarker);
            }

            return TaskList;
        }

        /// <summary>
        /// Releases the designer's components, then disposes the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the header row and the Close button. The headers' x positions, 31 and 227, become
        /// the description and status columns for every row that AddWorkflowTask creates.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerNumber = new DevExpress.XtraEditors.LabelControl();
            this.headerDescription = new DevExpress.XtraEditors.LabelControl();
            this.headerStatus = new DevExpress.XtraEditors.LabelControl();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // headerNumber
            // 
            this.headerNumber.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.headerNumber.Appearance.Options.UseBackColor = true;
            this.headerNumber.Appearance.Options.UseTextOptions = true;
            this.headerNumber.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.headerNumber.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.headerNumber.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.headerNumber.Location = new System.Drawing.Point(1, 0);
            this.headerNumber.Name = "headerNumber";
            this.headerNumber.Size = new System.Drawing.Size(24, 19);
            this.headerNumber.TabIndex = 6;
            this.headerNumber.Text = "#";
            // 
            // headerDescription
            // 
            this.headerDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerDescription.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.headerDescription.Appearance.Options.UseBackColor = true;
            this.headerDescription.Appearance.Options.UseTextOptions = true;
            this.headerDescription.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.headerDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.headerDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.headerDescription.Location = new System.Drawing.Point(31, 0);
            this.headerDescription.Name = "headerDescription";
            this.headerDescription.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.headerDescription.Size = new System.Drawing.Size(190, 19);
            this.headerDescription.TabIndex = 7;
            this.headerDescription.Text = "Step";
            // 
            // headerStatus
            // 
            this.headerStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.headerStatus.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.headerStatus.Appearance.Options.UseBackColor = true;
            this.headerStatus.Appearance.Options.UseTextOptions = true;
            this.headerStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.headerStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.headerStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.headerStatus.Location = new System.Drawing.Point(227, 0);
            this.headerStatus.Name = "headerStatus";
            this.headerStatus.Size = new System.Drawing.Size(45, 19);
            this.headerStatus.TabIndex = 8;
            this.headerStatus.Text = "Status";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonClose.Location = new System.Drawing.Point(99, 272);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.ButtonDone_Click);
            // 
            // WorkflowList
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.headerNumber);
            this.Controls.Add(this.headerDescription);
            this.Controls.Add(this.headerStatus);
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LookAndFeel.UseWindowsXPTheme = true;
            this.Name = "WorkflowList";
            this.Size = new System.Drawing.Size(275, 303);
            this.ResumeLayout(false);
        }
    }
}
