using System;

namespace PRIRONOR.Workflow
{
    /// <summary>
    /// One step of a workflow, holding the command name, the text shown for it and its position.
    /// </summary>
    public class WorkflowTask
    {
        #region Properties
        /// <summary>
        /// Name of the LARSFunction for this step.
        /// </summary>
        public string LarsAction
        {
            get;
            internal set;
        }

        /// <summary>
        /// Description for the LARSFunction for this step.
        /// </summary>
        public string Description
        {
            get;
            internal set;
        }

        /// <summary>
        /// Index of this task in workflow.
        /// </summary>
        public int TaskIndex
        {
            // Zero-based position within the workflow, given by LoadWorkflowFile in file order.
            get;
            internal set;
        }
        #endregion

        /// <summary>
        /// The values are stored without any check. A command name is only tested later by
        /// IsWorkflowValid.
        /// </summary>
        public WorkflowTask( string action, string description, int index )
        {
            LarsAction = action;
            Description = description;
            TaskIndex = index;
        }
    }
}
