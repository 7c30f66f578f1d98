/*
 * Reads the device's service settings and then writes back whichever of them the caller selects,
 * using four sub-activities whose Updated events drive a state machine. The first Execute call
 * starts a fixed read chain: last service date, next service date, default language, then service
 * provider data. Each handler stores what it read and starts the next read. A later Execute call
 * with DevicePackageFunction.WriteServiceData takes a bitmask and a value list, stores the new
 * values on the holders filled by the read phase, and starts a write chain. That chain writes the
 * lowest pending bit first. Each successful write clears its bit and starts the next one.
 * CurrentState tells the shared handlers whether an event belongs to a read or a write.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.Data;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// Class to execute an activity that reads the last service date, the next service date, 
    /// the default language, service provider data from the PRIRONOR device and writes them back.
    /// </summary>
    public class WriteServiceData : Activity
    {
        /// <summary>
        /// Each target is its own bit, so any set of targets fits in one mask; ServiceTech has the
        /// same value, 8, as ServiceTechnician.
        /// </summary>
        public enum WriteServiceDataTargets
        {
            LastServiceDate = 1,
            NextServiceDate = 2,
            DefaultLanguage = 4,
            ServiceTechnician = 8,
            ServiceProvider = 16,
            // Other spellings the callers use, with the values of the members they name.
            ServiceTech = ServiceTechnician,
        }

        /// <summary>
        /// Result.Data points to this object for the whole life of the activity; the handlers
        /// replace its holders with the data objects reported by the sub-activities.
        /// </summary>
        private WriteServiceDataResult activityResult;
        
        private DefaultLanguageSetting defaultLanguage;
        private LastServiceDate lastServiceDate;
        private NextServiceDate nextServiceDate;
        private ServiceProviderActivity serviceProvider;
        
        /// <summary>
        /// The write targets still pending; each bit is cleared once its write succeeds.
        /// </summary>
        private WriteServiceDataTargets targets;


        /// <summary>
        /// Initializes a new instance of the WriteServiceData.
        /// </summary>
        public WriteServiceData()
            : base()
        {
            activityResult = new WriteServiceDataResult();
            Result.Data = activityResult;
        }

        /// <summary>
        /// Called when the activity is over.
        /// </summary>
        public override void End()
        {
            // Ends and releases the four sub-activities that the first Execute call created.
            defaultLanguage.End();
            defaultLanguage = null;
            lastServiceDate.End();
            lastServiceDate = null;
            nextServiceDate.End();
            nextServiceDate = null;
            serviceProvider.End();
            serviceProvider = null;
            base.End();
        }

        /// <summary>
        /// Executes WriteServiceData
        /// 
        /// Parameters:
        /// 0: DevicePackageFunction
        /// 1: WriteServiceDataTargets - the mask describing the data to write
        /// 2: List of objects that has the data to write in the activityResult
        /// 
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public override bool Execute(params object[] args)
        {
            // The first call ignores args, so writing always takes a second call after the read
            // chain has started.
            if (!Result.Initialized)
            {
                if (DeviceContext.Protocol != null)
                {
                    DeviceContext.Protocol.ResetFlags();
                }

                // load and subscribe all activities to execute
                defaultLanguage = new DefaultLanguageSetting();
                defaultLanguage.Updated += new ActivityUpdatedEventHandler(defaultLanguage_Updated);
                lastServiceDate = new LastServiceDate();
                lastServiceDate.Updated += new ActivityUpdatedEventHandler(lastServiceDate_Updated);
                nextServiceDate = new NextServiceDate();
                nextServiceDate.Updated += new ActivityUpdatedEventHandler(nextServiceDate_Updated);
                serviceProvider = new ServiceProviderActivity();
                serviceProvider.Updated += new ActivityUpdatedEventHandler(serviceProvider_Updated);

                // Setting the state before the read starts lets lastServiceDate_Updated recognise
                // events from this read.
                activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.GetLastServiceDate;
                lastServiceDate.Execute();
                Result.Initialized = true;
            }
            else if ((DevicePackageFunction)args[0] == DevicePackageFunction.WriteServiceData)
            {
                // second etry, parameters exist for execution
                targets = (WriteServiceDataTargets)args[1];
                // Values are taken from the list in bit order, one for each set bit, and eight for
                // ServiceProvider. Example: targets 2|16 = 18 reads a DateTime from data[0] and
                // provider strings from data[1] to data[8].
                List<object> data = (List<object>)args[2];

                int index = 0;
                if ((targets & WriteServiceDataTargets.LastServiceDate) != 0)
                {
                    activityResult.LastServiceDateResult.NewDate = (DateTime)data[index++];
                }
                if ((targets & WriteServiceDataTargets.NextServiceDate) != 0)
                {
                    activityResult.NextServiceDateResult.NewDate = (DateTime)data[index++];
                }
                if ((targets & WriteServiceDataTargets.DefaultLanguage) != 0)
                {
                    activityResult.DefaultLanguageResult.SelectedLanguage = (int)data[index++];
                }
                if ((targets & WriteServiceDataTargets.ServiceTechnician) != 0)
                {
                    activityResult.ServiceProviderData.ServiceTechnician = (string)data[index++];
                }
                if ((targets & WriteServiceDataTargets.ServiceProvider) != 0)
                {
                    // length holds the list position where the provider strings start, so index -
                    // length runs 0 to 7 over ServiceProvider.
                    int length = index;
                    // copy 8 strings
                    activityResult.ServiceProviderData.ServiceProvider[index - length] = (string)data[index++];
                    activityResult.ServiceProviderData.ServiceProvider[index - length] = (string)data[index++];
                    activityResult.ServiceProviderData.ServiceProvider[index - length] = (string)data[index++];
                    activityResult.ServiceProviderData.ServiceProvider[index - length] = (string)data[index++];
                    activityResult.ServiceProviderData.ServiceProvider[index - length] = (string)data[index++];
                    activityResult.ServiceProviderData.ServiceProvider[index - length] = (string)data[index++];
                    activityResult.ServiceProviderData.ServiceProvider[index - length] = (string)data[index++];
                    activityResult.ServiceProviderData.ServiceProvider[index - length] = (string)data[index++];
                }
                // Returns false when no target bit is set, since no write is then started.
                return FindNextTargetToWrite();
            }
            // Calls after the first one with any other function value do nothing and report
            // success.
            return true;
        }

        /// <summary>
        /// Returns true when a write was started and false when no target is pending. The new
        /// values must already sit on the holders that Execute filled.
        /// </summary>
        private bool FindNextTargetToWrite()
        {
            // Only the lowest remaining flag is written now; each handler clears its flag when its
            // write has ended and calls this again for the next.
            if ((targets & WriteServiceDataTargets.LastServiceDate) != 0)
            {
                activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.SetLastServiceDate;
                lastServiceDate.Execute(DevicePackageFunction.Preparing7, activityResult.LastServiceDateResult.NewDate);
                return true;
            }
            if ((targets & WriteServiceDataTargets.NextServiceDate) != 0)
            {
                activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.SetNextServiceDate;
                nextServiceDate.Execute(DevicePackageFunction.Preparing7, activityResult.NextServiceDateResult.NewDate);
                return true;
            }
            if ((targets & WriteServiceDataTargets.DefaultLanguage) != 0)
            {
                activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.SetDefaultLanguage;
                defaultLanguage.Execute(DevicePackageFunction.Update, activityResult.DefaultLanguageResult.SelectedLanguage);
                return true;
            }
            if ((targets & WriteServiceDataTargets.ServiceTechnician) != 0)
            {
                activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.SetServiceTechnician;
                // Technician and provider data go through the same sub-activity; these two flags
                // pick which part it writes.
                activityResult.ServiceProviderData.ServiceTechnicianSupported = true;
                activityResult.ServiceProviderData.ServiceProviderSupported = false;
                serviceProvider.Execute(DevicePackageFunction.Function, activityResult.ServiceProviderData);
                return true;
            }
            if ((targets & WriteServiceDataTargets.ServiceProvider) != 0)
            {
                activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.SetServiceProviderData;
                activityResult.ServiceProviderData.ServiceTechnicianSupported = false;
                activityResult.ServiceProviderData.ServiceProviderSupported = true;
                serviceProvider.Execute(DevicePackageFunction.Function, activityResult.ServiceProviderData);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles both the read of the last service date and its write; CurrentState decides
        /// which.
        /// </summary>
        private void lastServiceDate_Updated(object sender, UpdatedEventArgs e)
        {
            if (activityResult.CurrentState == WriteServiceDataResult.WriteServiceDataState.GetLastServiceDate)
            {
                if (e.Result.State == ActivityEventState.Complete)
                {
                    activityResult.LastServiceDateResult = (DateDataResult)e.Result.Data;
                    Update(ActivityEventState.Preliminary);

                    activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.GetNextServiceDate;
                    nextServiceDate.Execute();
                }
                else
                // failure?
                {
                    // Any other state is reported as Failed, but the read chain still moves on to
                    // the next service date.
                    Update(ActivityEventState.Failed);
                    activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.GetNextServiceDate;
                    nextServiceDate.Execute();
                }
            }
            else if (activityResult.CurrentState == WriteServiceDataResult.WriteServiceDataState.SetLastServiceDate)
            {
                // An error stops the write chain: the remaining target bits stay set and no
                // further write starts.
                if (e.Result.State == ActivityEventState.Error)
                {
                    Result.Error = e.Result.Error;
                    Update(ActivityEventState.Failed);
                }
                else if (e.Result.State == ActivityEventState.Successful)
                {
                    // targets still holds this bit, so a value below the next bit means nothing
                    // else is pending and the chain ends as Terminated. Example: with 1|4 = 5, 5
                    // is not below 2, so the result is Successful, the mask becomes 4 and the
                    // language write starts.
                    if ((int)targets < (int)WriteServiceDataTargets.NextServiceDate)
                    {
                        Result.State = ActivityEventState.Terminated;
                    }
                    else
                    {
                        Result.State = ActivityEventState.Successful;
                    }
                    // The bit must be cleared before FindNextTargetToWrite, or the same write
                    // would start again.
                    targets &= ~WriteServiceDataTargets.LastServiceDate;
                    Update();

                    FindNextTargetToWrite();
                }
            }
        }

        /// <summary>
        /// Mirrors the last-date handler: the read moves on to the default language, and the write
        /// ends as Terminated if no bit at or above DefaultLanguage is left.
        /// </summary>
        private void nextServiceDate_Updated(object sender, UpdatedEventArgs e)
        {
            if (activityResult.CurrentState == WriteServiceDataResult.WriteServiceDataState.GetNextServiceDate)
            {
                if (e.Result.State == ActivityEventState.Complete)
                {
                    activityResult.NextServiceDateResult = (DateDataResult)e.Result.Data;
                    Update(ActivityEventState.Preliminary);
                    activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.GetDefaultLanguage;
                    defaultLanguage.Execute();
                }
                else
                // failure?
                {
                    // A failed or unexpected read state is reported, and the chain still moves on
                    // to the language read.
                    Update(ActivityEventState.Failed);
                    activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.GetDefaultLanguage;
                    defaultLanguage.Execute();
                }
            }
            else if (activityResult.CurrentState == WriteServiceDataResult.WriteServiceDataState.SetNextServiceDate)
            {
                if (e.Result.State == ActivityEventState.Error)
                {
                    Result.Error = e.Result.Error;
                    Update(ActivityEventState.Failed);
                }
                else if (e.Result.State == ActivityEventState.Successful)
                {
                    if ((int)targets < (int)WriteServiceDataTargets.DefaultLanguage)
                    {
                        Result.State = ActivityEventState.Terminated;
                    }
                    else
                    {
                        Result.State = ActivityEventState.Successful;
                    }
                    targets &= ~WriteServiceDataTargets.NextServiceDate;
                    Update();

                    FindNextTargetToWrite();
                }
            }
        }

        private void defaultLanguage_Updated(object sender, UpdatedEventArgs e)
        {
            if (activityResult.CurrentState == WriteServiceDataResult.WriteServiceDataState.GetDefaultLanguage)
            {
                // The holder is replaced even when the data is not a DefaultLanguageResult, so it
                // can become null.
                DefaultLanguageResult res = e.Result.Data as DefaultLanguageResult;
                activityResult.DefaultLanguageResult = res;
                if (res != null)
                {
                    switch (e.Result.State)
                    {
                        case ActivityEventState.Complete:
                        case ActivityEventState.Partial:
                            Update(ActivityEventState.Preliminary);
                            // Only Partial (the selected language, the last read) moves on to the
                            // provider data; Complete only passes the language on.
                            if (e.Result.State == ActivityEventState.Partial)
                            {
                                activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.GetServiceProviderData;
                                serviceProvider.Execute();
                            }
                            break;
                    }
                }
                else
                // failure?
                {
                    // With no language data, Failed is reported and the chain still moves on to
                    // reading the provider data.
                    Update(ActivityEventState.Failed);
                    activityResult.CurrentState = WriteServiceDataResult.WriteServiceDataState.GetServiceProviderData;
                    serviceProvider.Execute();
                }
            }
            // This is a separate if, not an else; the read branch above has already switched
            // CurrentState away, so one event never runs both branches.
            if (activityResult.CurrentState == WriteServiceDataResult.WriteServiceDataState.SetDefaultLanguage)
            {
                if (e.Result.State == ActivityEventState.Error)
                {
                    Result.Error = e.Result.Error;
                    Update(ActivityEventState.Failed);
                }
                else if (e.Result.State == ActivityEventState.Successful)
                {
                    // The language write ends as Terminated when neither the technician bit nor
                    // the provider bit is left.
                    if ((int)targets < (int)WriteServiceDataTargets.ServiceTechnician)
                    {
                        Result.State = ActivityEventState.Terminated;
                    }
                    else
                    {
                        Result.State = ActivityEventState.Successful;
                    }
                    targets &= ~WriteServiceDataTargets.DefaultLanguage;
                    Update();

                    FindNextTargetToWrite();
                }
            }
        }

        /// <summary>
        /// called when the service technician or provider are read or written
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void serviceProvider_Updated(object sender, UpdatedEventArgs e)
        {
            // Reading provider data is the last read step. Only a Started event with data is
            // passed on as Preliminary, and no further read follows.
            if (activityResult.CurrentState == WriteServiceDataResult.WriteServiceDataState.GetServiceTechnician ||
                activityResult.CurrentState == WriteServiceDataResult.WriteServiceDataState.GetServiceProviderData)
            {
                ServiceProviderData data = e.Result.Data as ServiceProviderData;
                activityResult.ServiceProviderData = data;
                if (data != null)
                {
                    switch (e.Result.State)
                    {
                        case ActivityEventState.Started:
                            Update(ActivityEventState.Preliminary);
                            break;
                    }
                }
                else
                // failure?
                {
                    // A missing or wrong-typed data object is reported as Failed; the holder has
                    // already been overwritten with null.
                    Update(ActivityEventState.Failed);
                }
            }
            else if (activityResult.CurrentState == WriteServiceDataResult.WriteServiceDataState.SetServiceTechnician ||
                activityResult.CurrentState == WriteServiceDataResult.WriteServiceDataState.SetServiceProviderData)
            {
                // Writes through this sub-activity signal success with Finished, not Successful as
                // the date and language writes do.
                if (e.Result.State == ActivityEventState.Error)
                {
                    Result.Error = e.Result.Error;
                    Update(ActivityEventState.Failed);
                }
                else if (e.Result.State == ActivityEventState.Finished)
                {
                    // Technician is written before provider data; after it the next target is sought.
                    if ((targets & WriteServiceDataTargets.ServiceTechnician) != 0)
                    {
                        if ((int)targets < (int)WriteServiceDataTargets.ServiceProvider)
                        {
                            Result.State = ActivityEventState.Terminated;
                        }
                        else
                        {
                            Result.State = ActivityEventState.Successful;
                        }
                        targets &= ~WriteServiceDataTargets.ServiceTechnician;
                        Update();

                        FindNextTargetToWrite();
                        return;
                    }
                    // Reaching this line means the provider data was written; it is the highest
                    // bit, so the chain always ends here as Terminated.
                    targets &= ~WriteServiceDataTargets.ServiceProvider;
                    Update(ActivityEventState.Terminated);
                }
            }
        }
    }
}
