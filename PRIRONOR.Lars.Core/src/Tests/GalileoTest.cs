/*
 * Drives a session with the Galileo singleton one step at a time, reporting each step through
 * Update. The first Execute starts the session and answers Accepted; if that fails, it records the
 * exception and answers Error so the next call tries again. Later calls run the step named by
 * result.InternalState, which lives on the same object published as Result.Data, and the step
 * methods also write InternalState themselves. Report retrieval loops over a list of names,
 * raising one Success per report and then EndOfDialog.
 */
using System;
using System.Collections.Generic;

namespace PRIRONOR.Lars.Core.Tests
{
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.IO;
    using PRIRONOR.DevicePackage.Devices;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Task;
    using PRIRONOR.Lance.Platform.Services;
    

    /// <summary>
    /// Galileo Connection Test class.
    /// </summary>
    public class GalileoTest : Activity
    {
        private Galileo GalileoInstance;

        /// <summary>
        /// Holds the shared state and error text for all steps; its InternalState picks the step on
        /// each later Execute.
        /// </summary>
        private GalileoTestResult result;


        public GalileoTest()
        {
            GalileoInstance = Galileo.Instance;
            result = new GalileoTestResult();
        }

        public override void End()
        {
            base.End();
        }

        /// <summary>
        /// Executes this activity
        /// </summary>
        /// <param name="args">arguments</param>
        /// <returns>success</returns>
        public override bool Execute(params Object[] args)
        {
            bool res = true;
            String a;

            // Only the first call, or a call after StartSession failed, enters this block.
            if (!Result.Initialized)
            {
                Result.Initialized = true;
                Result.Data = result;

                try
                {
                    GalileoInstance.StartSession();
                }
                catch(Exception e)
                {
                    // The exception from StartSession is recorded, and the next call opens the
                    // session again.
                    result.ExceptionMessage = e.Message;
                    Result.Initialized = false;
                    Update(ActivityEventState.Error);
                    return false;
                }
                // Accepted only means the session started; no step runs in this call.
                Update(ActivityEventState.Accepted);

                return res;
            }

            switch (result.InternalState)
            {
                case GalileoTestState.GetInstrumentInfo:
                    {
                        GetInstrumentInfo();
                        break;
                    }
                case GalileoTestState.SetTechName:
                    {
                        // In the SetTechName state, args[0] must be the technician name string,
                        // which StartService passes to EnterService.
                        a = (string)args[0];
                        StartService(a);
                        break;
                    }
                case GalileoTestState.GetListReports:
                    {
                        GetListOfReports();
                        break;
                    }
                case GalileoTestState.GetReport:
                    {
                        // args[0] is the DeviceType and args[1] is the list of report names.
                        GetReport((DeviceType)args[0],(List<string>)args[1]);
                        break;
                    }
                case GalileoTestState.Connect:
                    {
                        break;
                    }
                default:
                    break;
            }

            return res;
        }

        private void GetInstrumentInfo()
        {
            try
            {
                // The state is written before the call, so a failure still leaves it at
                // GetInstrumentInfo; the info is stored on the Galileo instance, not in the
                // result.
                result.InternalState = GalileoTestState.GetInstrumentInfo;
                InstrumentInfo info = Galileo.Instance.GetInstrumentInfo();
                GalileoInstance.InstrumentInfo = info;

                Result.Data = result;

                Update(ActivityEventState.Success);
            }
            catch (Exception e)
            {
                result.ExceptionMessage = e.Message;
                Result.Data = result;
                Update(ActivityEventState.Error);
            }
        }

        /// <summary>
        /// Only moves the state to SetTechName and reports Success, so the next Execute expects a
        /// name in args[0].
        /// </summary>
        private void GetTechnicianName()
        {
            try
            {
                result.InternalState = GalileoTestState.SetTechName;
                Result.Data = result;

                Update(ActivityEventState.Success);
            }
            catch (Exception e)
            {
                result.ExceptionMessage = e.Message;
                Result.Data = result;
                Update(ActivityEventState.Error);
            }
        }

        private void StartService(string name)
        {
            try
            {
                // The state moves to StartService, which has no case in Execute's switch, so a
                // further Execute does nothing until InternalState is changed.
                result.InternalState = GalileoTestState.StartService;
                Result.Data = result;
                Galileo.Instance.EnterService(name);
                GalileoInstance.TechnicianName = name;
                Update(ActivityEventState.Success);
            }
            catch (Exception e)
            {
                result.ExceptionMessage = e.Message;
                Result.Data = result;
                Update(ActivityEventState.Error);
            }
        }

        private void GetListOfReports()
        {
            try
            {
                // The report list is not copied into the result here; on success only the state
                // becomes GetListReports.
                GalileoInstance.GetListOfReports();

                Result.Data = result;
                result.InternalState = GalileoTestState.GetListReports;
                Update(ActivityEventState.Success);
            }
            catch (Exception e)
            {
                result.ExceptionMessage = e.Message;
                Result.Data = result;
                Update(ActivityEventState.Error);
            }
        }

        private void GetReport(DeviceType type, List<string> files)
        {
            byte[] data = new byte[0];

            // Each report's bytes overwrite GalileoInstance.Report and its name goes into
            // Result.UserData, so a listener must take each report during its Success event before
            // the next one replaces it.
            foreach( var element in files)
            {
                data = GalileoInstance.GetReport(type, element);
                GalileoInstance.Report = data;

                Result.UserData = element; 
                Result.Data = result;
                Update(ActivityEventState.Success);
            }

            // EndOfDialog follows the last report, and for an empty list it is the only event;
            // this method has no try/catch, so an exception from GetReport stops the loop before
            // EndOfDialog and leaves Execute.
            Update(ActivityEventState.EndOfDialog);
        }
        
        /// <summary>
        /// Sets the flags for every service state that Galileo is in
        /// </summary>
        private void SetFlags(ServiceState state)
        {
            // Sets the bit whose position is the state's integer value, so a state with value 3
            // ORs in 8; bits already set are kept.
            GalileoInstance.Flags |= (1 << (int)state);
        }
    }

    /// <summary>
    /// Results general class.
    /// </summary>
    public class GalileoTestResult : TestResult
    {
        /// <summary>
        /// Current Galileo State.
        /// </summary>
        public GalileoTestState InternalState { get; set; }

        /// <summary>
        /// Exception message for this test.
        /// </summary>
        public string ExceptionMessage { get; set; }
        
        /// <summary>
        /// Default class constructor.
        /// </summary>
        public GalileoTestResult()
        {
        }
    }
}
