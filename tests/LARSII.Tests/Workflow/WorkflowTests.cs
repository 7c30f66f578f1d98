/*
 * Loads workflow XML through WorkflowItem, both the files shipped under Data/Workflows and small
 * ones written by WriteWorkflow, checks their commands with IsWorkflowValid, and feeds the tasks
 * of one into a WorkflowList control to see which step it enables and how it lists the steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PRIRONOR.Workflow;
using Xunit;

namespace LARSII.Tests.Workflow
{
    public class WorkflowTests
    {
        /// <summary>
        /// Writes a temporary workflow for device type XS with one task per action, each described
        /// as the action followed by " step"; the caller deletes the file.
        /// </summary>
        static string WriteWorkflow(params string[] actions)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<workflow id=\"Test\">\r\n" +
                "  <descriptions><description>Test workflow</description></descriptions>\r\n  <devices devicetypes=\"XS\" />\r\n  <tasks>\r\n" +
                string.Concat(actions.Select(a => "    <task action=\"" + a + "\"><description>" + a + " step</description></task>\r\n")) +
                "  </tasks>\r\n</workflow>\r\n");
            return file;
        }

        [Fact]
        public void ShippedWorkflowsLoadAsPlainXmlAndUseOnlyKnownCommands()
        {
            // Looks in Data/Workflows next to the test assembly, so the workflow files must be
            // copied to the output directory; NotEmpty fails when none were.
            string[] files = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Workflows"), "*.xml");
            Assert.NotEmpty(files);
            foreach (string file in files)
            {
                WorkflowItem item = WorkflowItem.LoadWorkflowFile(file);
                Assert.True(item != null, file);
                Assert.NotEmpty(item.Tasks);
                string error;
                // The message names the file and the validation error, so a failure shows which
                // workflow broke.
                Assert.True(WorkflowItem.IsWorkflowValid(item, out error), file + " " + error);
            }
        }

        [Fact]
        public void UnknownCommandIsReportedWithItsStepNumber()
        {
            // "larsusermode" differs from LARSUserMode only in case and is rejected, so command
            // names are matched with case.
            string file = WriteWorkflow(WorkflowItem.workflowcommands.LARSConnectToDevice, WorkflowItem.workflowcommands.LARSServiceMode, "larsusermode");
            WorkflowItem item = WorkflowItem.LoadWorkflowFile(file);
            // Deleting right after loading is possible because the rest of the test works only on
            // the loaded item.
            File.Delete(file);

            Assert.Equal("XS", item.SupportedDevices);
            // TaskIndex counts from 0 while the error numbers steps from 1, so the third task is
            // reported as "#3".
            Assert.Equal(new[] { 0, 1, 2 }, item.Tasks.Select(t => t.TaskIndex));
            string error;
            Assert.False(WorkflowItem.IsWorkflowValid(item, out error));
            Assert.Equal("#3: larsusermode", error);
        }

        [Fact]
        public void ListStepsToTheNextTaskAndRecordsTheDoneOne()
        {
            string file = WriteWorkflow(WorkflowItem.workflowcommands.LARSConnectToDevice, WorkflowItem.workflowcommands.LARSServiceMode, WorkflowItem.workflowcommands.LARSUserMode);
            WorkflowItem item = WorkflowItem.LoadWorkflowFile(file);
            File.Delete(file);

            // WorkflowList is a control, so the using block disposes it together with its link
            // labels.
            using (WorkflowList list = new WorkflowList())
            {
                foreach (WorkflowTask task in item.Tasks)
                    list.AddWorkflowTask(task);

                // Marking task 0 as done enables only the link of task 1 and records task 0 as
                // executed.
                list.EnableNextTask(0, true);

                // Each link label is named "TASKlinklabel_" followed by its task index.
                Assert.True(list.Controls["TASKlinklabel_1"].Enabled);
                Assert.False(list.Controls["TASKlinklabel_0"].Enabled);
                Assert.False(list.Controls["TASKlinklabel_2"].Enabled);
                // ListAllTasks appends "$(Executed)" or "$(Not executed)" to each task
                // description.
                Assert.Equal(new[] { "LARSConnectToDevice step$(Executed)", "LARSServiceMode step$(Not executed)", "LARSUserMode step$(Not executed)" },
                    list.ListAllTasks());
            }
        }
    }
}
