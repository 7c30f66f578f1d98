/*
 * Gathers device replies for selected store sections in two phases. Execute requests the
 * store-section list, and Command_Updated queues each row whose section number is 2, 3 or 5. When
 * the list is Completed, it subscribes to the device interface and sends the first queued text.
 * InterfaceStringReceivedHandler then stores replies that begin with the text last sent, and sends
 * the next queued text whenever a reply ends the current one. Once the queue is empty, the reply
 * list becomes Result.Data and Done is raised. End ends the command and removes the interface
 * handler.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core
{
    public class HooverReadEAROM:Activity
    {
        #region Private Members
        private ExecuteCommand command;
        /// <summary>
        /// Section texts still to send, with quotes removed. It fills while the section list
        /// arrives and gives up one entry per finished command.
        /// </summary>
        private Queue<string> earomCommandsToSend;
        private List<string> earomReplies;
        /// <summary>
        /// Text last sent. Replies are matched against it by prefix, and it is empty until the
        /// first send.
        /// </summary>
        private string currentCommand;
        #endregion

        #region Constructor
        public HooverReadEAROM()
        {
            command = new ExecuteCommand();
            command.Updated += new ActivityUpdatedEventHandler(Command_Updated);

            earomCommandsToSend = new Queue<string>();
            earomReplies = new List<string>();

            currentCommand = string.Empty;

            // Result reports initialized straight away, so a caller can Execute without a setup
            // step.
            Result.Initialized = true;
        }
        #endregion

        #region Public Methods
        public override void End()
        {
            if (command != null)
            {
                command.End();
            }
            // Removing the handler stops later interface replies from reaching this instance.
            UnsubscribeToInterface();
            base.End();
        }

        public override bool Execute(params object[] args)
        {
            // This only starts the request. Results arrive later through Command_Updated, and the
            // returned true says nothing about them.
            command.Execute(CommandID.GetStoreSections, null);
            return true;
        }
        #endregion

        #region Private Methods
        private void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult result = e.Result.Data as CommandResult;

            switch ((CommandID)result.ID)
            {
                case CommandID.GetStoreSections:
                    if (result.Status == ResponseStatus.Ok || result.Status == ResponseStatus.Completed)
                    {
                        // The section number is the two characters at index 3 of the fourth item,
                        // and the test passes only 2, 3 and 5. For example "05" is queued but "04"
                        // is not. Text that is too short or not numeric makes Substring or
                        // Convert.ToInt16 throw.
                        Int16 sectionNr = Convert.ToInt16(result.Items[3].Item.Substring(3, 2));
                        if (sectionNr > 1 && sectionNr != 4 && sectionNr < 6)
                        {
                            earomCommandsToSend.Enqueue(result.Items[3].Item.Replace("\"", string.Empty));
                        }
                    }

                    // Completed also marks the last row, which the check above has already
                    // handled. An empty queue ends at once with an empty reply list.
                    if (result.Status == ResponseStatus.Completed)
                    {
                        if (earomCommandsToSend.Count == 0)
                        {
                            Result.Data = earomReplies;
                            Update(ActivityEventState.Done);
                            break;
                        }
                        // The interface handler is attached only here, so replies are processed
                        // only after the full section list is known.
                        SubscribeToInterface();
                        // Dequeue is reached only when at least one section qualified.
                        currentCommand = earomCommandsToSend.Dequeue();
                        SentToInterface(currentCommand);
                    }
                    break;
                default:
                    break;
            }
        }

        private void InterfaceStringReceivedHandler(
            object sender, StringReceivedEventArgs e)
        {
            string reply = e.ReceivedString;
            // A reply that does not begin with the current text is not stored, but it can still
            // end the command below.
            if (reply.StartsWith(currentCommand))
            {
                earomReplies.Add(reply);
            }

            // A reply with 'A' at index 7 ends the current command and triggers the next one; a
            // reply shorter than 8 characters is ignored here.
            if (reply.Length > 7 && reply[7] == 'A')
            {
                if (earomCommandsToSend.Count > 0)
                {
                    currentCommand = earomCommandsToSend.Dequeue();
                    SentToInterface(currentCommand);
                }
                else
                {
                    Result.Data = earomReplies;
                    Update(ActivityEventState.Done);
                }
            }
        }

        private void SubscribeToInterface()
        {
            DeviceManager.Instance.Interface.StringReceived +=
                new StringReceivedHandler(InterfaceStringReceivedHandler);
        }

        private void UnsubscribeToInterface()
        {
            DeviceManager.Instance.Interface.StringReceived -=
            new StringReceivedHandler(InterfaceStringReceivedHandler);
        }

        private void SentToInterface(string commandToSend) 
        {
            DeviceManager.Instance.Interface.Send(commandToSend);
        }
        #endregion

    }
}
