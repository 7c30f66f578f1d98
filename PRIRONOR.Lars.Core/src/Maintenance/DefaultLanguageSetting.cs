/*
 * Reads the device's default language and lets the caller select a language to write back, using
 * one ExecuteCommand and a timeout. The mode field records which request is pending: Initialize
 * for the default language query, Read for the follow-up next-language query, and Write for the
 * selection. ExecuteCommand_Updated stops the timeout on every reply, fills the shared
 * DefaultLanguageResult according to mode, may send the next request and restart the timeout, then
 * raises an update. If the timeout fires first, OnTimeout reports a UART read timeout error.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class DefaultLanguageSetting : Activity
    {
        DefaultLanguageResult activityResult;
        ExecuteCommand command;

        DevicePackageFunction mode;

        /// <summary>
        /// Created in the first Execute and restarted after each command that expects a reply, and
        /// End unsubscribes from it and deletes it.
        /// </summary>
        Timeout timeout;

        public DefaultLanguageSetting()
        {                        
        }

        public override void End()
        {
            if (timeout != null)
            {
                timeout.TimeoutHandler -= new TimeoutEventHandler(OnTimeout);
                timeout.DeleteTimeout();
            }

            command.End();
                
            base.End();
        }

        void OnTimeout(object sender, TimeoutEventArgs e)
        {
            timeout.StopTimeOut();

            Result.State = ActivityEventState.Error;
            Result.Error = DevicePackageError.UART_READ_TIMEOUT_ERROR;
            Update();
        }

        public override bool Execute(params object[] args)
        {  
            bool executeOK = true;
            if (!Result.Initialized)
            {      
                if(DeviceContext.Protocol != null)                
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                activityResult = new DefaultLanguageResult();

                command = new ExecuteCommand();
                command.Updated += new ActivityUpdatedEventHandler(ExecuteCommand_Updated);

                // The same timeout object, created with 1000 and a fixed name, is reused for every
                // request of this activity.
                timeout = Timeout.CreateTimeout(1000, "defaultlanguage");
                timeout.TimeoutHandler += new TimeoutEventHandler(OnTimeout);

                mode = DevicePackageFunction.Initialize;
                // An exception from the first command reports Error and leaves Result.Initialized
                // false, so the timeout is never started.
                try
                {
                    executeOK = command.Execute(CommandID.STRING_DEFAULT_LANGUAGE, null);
                }
                catch
                {
                    Update(ActivityEventState.Error);
                    return false;
                }

                Result.Initialized = true;
                timeout.StartTimeout();
            }
            else                        
            {
                // Later calls act only when args[0] is DevicePackageFunction.Update, and then
                // args[1] must be a boxed int used as the selected language.
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Update)
                {
                    activityResult.SelectedLanguage = (int)args[1];
                    mode = DevicePackageFunction.Write;
                    executeOK = command.Execute(CommandID.STRING_LANGUAGE_NAME, new CommandArgs(activityResult.SelectedLanguage));
                    timeout.StartTimeout();
                }
            }

            return executeOK;
        }

        private void ExecuteCommand_Updated(object sender, UpdatedEventArgs e)
        {
            timeout.StopTimeOut();
            CommandResult result = (CommandResult)e.Result.Data;
            // Error replies end the activity, while Partial and unrecognised statuses are skipped
            // with no update. Acknowledged and Complete fall through to the mode handling.
            switch (result.Status)
            {
                default:
                    return;

                case ResponseStatus.Error:                    
                    Result.State = ActivityEventState.Error;
                    Result.Error = DevicePackageError.COMMAND_NOT_EXECUTABLE_ERROR;
                    Update();
                    return;
                case ResponseStatus.Acknowledged:
                    break;
                case ResponseStatus.Complete:
                    break;

                case ResponseStatus.Partial:
                    return;
            }

            Result.Data = activityResult;
            switch (mode)
            {
                case DevicePackageFunction.Initialize:
                    {                        
                        // Minus one marks that no selected language has been read yet.
                        activityResult.SelectedLanguage = -1;
                        activityResult.LanguageName = result.Items[3].Item;
                        activityResult.LanguageCode = int.Parse(result.Items[2].Item);
                        Result.State = ActivityEventState.Complete;
                        // Item 2 is parsed as the language code and item 3 is the name.
                        // Surrounding double quotes are trimmed from the name before the pair is
                        // added to SupportedLanguages, although LanguageName keeps them.
                        activityResult.SupportedLanguages.Add(new LanguageNameCodePair(int.Parse(result.Items[2].Item), result.Items[3].Item.Trim(new char[] { '"' })));

                        // Only a Complete reply moves on to the next-language query, and an
                        // Acknowledged reply stops after reporting Complete.
                        if (result.Status == ResponseStatus.Complete)
                        {                            
                            mode = DevicePackageFunction.Read;
                            command.Execute(CommandID.STRING_NEXT_LANGUAGE_NAME, null);
                            timeout.StartTimeout();
                        }
                        break;
                    }
                case DevicePackageFunction.Read:
                    {
                        // In Read mode, item 2 of the reply is taken as the selected language and
                        // reported as Partial.
                        activityResult.SelectedLanguage = int.Parse(result.Items[2].Item);
                        Result.State = ActivityEventState.Partial;
                        break;
                    }
                case DevicePackageFunction.Write:
                    {
                        // The write is reported as Successful on either an Acknowledged or a
                        // Complete reply.
                        Result.State = ActivityEventState.Successful;
                        break;
                    }
            }

            Update();            
        }
    }
}
