/*
 * Runs the height stop adjustment as a chain of device commands: move to the upper stop, read its
 * position, move to the lower stop, read that position, then move to the middle. Execute takes the
 * step from args[0], and ProcessState sends the matching command, with read steps first delayed by
 * a 500 ms timeout. Each completed reply arrives in exeCmd_Updated, which stores read positions in
 * the shared result and calls Execute with the next step. A single call with the first step
 * therefore drives the whole sequence.
 */
using System;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.Lars.Core.Adjustment
{
    public class HeightStopAdjustment : Tests.TestBase
    {
        private HeightStopAdjustmentResult adjustmentResult;
      
        private ExecuteCommand exeCmd;

        /// <summary>
        /// A 500 ms delay before a read command is sent; it is stopped right after creation, so it
        /// only runs when a read step starts it.
        /// </summary>
        private Timeout readPositionTimeout;

        public HeightStopAdjustment() : base(GetWeightMode.StableInDisplayUnit, false) 
        {
            this.adjustmentResult = new HeightStopAdjustmentResult();

            exeCmd = new ExecuteCommand();
            exeCmd.Updated += new ActivityUpdatedEventHandler(exeCmd_Updated);

            readPositionTimeout = Timeout.CreateTimeout(500,"HeightStopAdjustment-ExecuteWithTimeout");
            readPositionTimeout.TimeoutHandler += new TimeoutEventHandler(ReadPositionTimeout_EventHandler);
            readPositionTimeout.StopTimeOut();
        }

        /// <summary>
        /// Ends the command executor and disposes of the timeout; setting the timeout to null makes
        /// repeat calls skip it.
        /// </summary>
        public override void End()
        {
            if (exeCmd != null)
            {
                exeCmd.End();
            }
            if (readPositionTimeout != null)
            {
                readPositionTimeout.StopTimeOut();
                readPositionTimeout.TimeoutHandler -= new TimeoutEventHandler(ReadPositionTimeout_EventHandler);
                readPositionTimeout.DeleteTimeout();
                readPositionTimeout = null;
            }

            base.End();
        }

       

 
        /// <summary>
        /// The first call only publishes the empty result as Completed and marks it initialized,
        /// ignoring args. Later calls require args[0] to be a HeightStopAdjustmentState.
        /// </summary>
        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                Result.Data = adjustmentResult;
                Result.State = ActivityEventState.Completed;
                Result.Error = DevicePackageError.Success;
                Result.Initialized = true;
                this.Update(ActivityEventState.Completed);
            }            
            else 
            {
                adjustmentResult.HeightStopState = (HeightStopAdjustmentState)args[0];
                if (adjustmentResult.HeightStopState == HeightStopAdjustmentState._2ReadUpperPosition 
                    || adjustmentResult.HeightStopState == HeightStopAdjustmentState._4ReadLowerPosition)
                {
                    readPositionTimeout.StartTimeout();
                }
                else
                {
                    ProcessState(adjustmentResult.HeightStopState);
                }
            }

            return true;
        }

        private void exeCmd_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult cmdr = (CommandResult)e.Result.Data;
            // An error reply marks the activity Incorrect and stops the chain; statuses other than
            // ERROR and COMPLETED are ignored.
            switch (cmdr.Status)
            {
                case ResponseStatus.ERROR:
                    this.Update(ActivityEventState.Incorrect);
                    break;
                case ResponseStatus.COMPLETED:
                    switch (adjustmentResult.HeightStopState)
                    {
                        case HeightStopAdjustmentState._1GotoUpperStop:
                            this.Execute(HeightStopAdjustmentState._2ReadUpperPosition);                            
                            break;
                        case HeightStopAdjustmentState._2ReadUpperPosition:                                                        
                            // The position is the fourth item of the reply, parsed as a
                            // float-style decimal with Utilities.NumberFormat; a missing item or
                            // unparsable text throws here.
                            adjustmentResult.UpperLimit = Decimal.Parse(cmdr.Items[3].Item, System.Globalization.NumberStyles.Float, Utilities.NumberFormat);
                            this.Update(ActivityEventState.InProgress);
                            this.Execute(HeightStopAdjustmentState._3GotoLowerStop);
                            break;
                        case HeightStopAdjustmentState._3GotoLowerStop:
                            this.Execute(HeightStopAdjustmentState._4ReadLowerPosition);                            
                            break;
                        case HeightStopAdjustmentState._4ReadLowerPosition:
                            adjustmentResult.LowerLimit = Decimal.Parse(cmdr.Items[3].Item, System.Globalization.NumberStyles.Float, Utilities.NumberFormat);
                            this.Update(ActivityEventState.InProgress);                            
                            this.Execute(HeightStopAdjustmentState._7GotoMiddlePosition);
                            break;
                        case HeightStopAdjustmentState._7GotoMiddlePosition:
                            // The middle move is the last step and reports Finished.
                            this.Update(ActivityEventState.Finished);
                            break;
                        default:
                            break;
                    }

                    break;
                default:
                    break;
            }
        }

        private void ProcessState(HeightStopAdjustmentState inState)
        {
            CommandID cmdI = CommandID.None;
            CommandArgs cmdA = null;
            switch (inState)
            {               
                case HeightStopAdjustmentState._4ReadLowerPosition:
                case HeightStopAdjustmentState._2ReadUpperPosition:
                    // Both reads send the same command; the stored state decides whether the reply
                    // becomes the upper or the lower limit.
                    cmdI = CommandID.REPORT_HEIGHT_STOP_POSITION;
                    cmdA = new CommandArgs(1);
                    break;
                case HeightStopAdjustmentState._1GotoUpperStop:
                    // The three move commands share their first two arguments and differ only in
                    // the last: 1 for upper, -1 for lower, 0 for middle.
                    cmdI = CommandID.ADJUST_UNIT;
                    cmdA = new CommandArgs(11, 0, 1);
                    break;
                case HeightStopAdjustmentState._3GotoLowerStop:
                    cmdI = CommandID.ADJUST_UNIT;
                    cmdA = new CommandArgs(11, 0, -1);
                    break;
                case HeightStopAdjustmentState._7GotoMiddlePosition:
                    cmdI = CommandID.ADJUST_UNIT;
                    cmdA = new CommandArgs(11, 0, 0);
                    break;

            }
            // A state not listed leaves cmdI at None and cmdA null, and the command is sent that way
            // anyway.
            exeCmd.Execute(cmdI, cmdA);
        }

        private void ReadPositionTimeout_EventHandler(object sender, TimeoutEventArgs e)
        {
            // Stopping the timeout first means it fires once per read step.
            readPositionTimeout.StopTimeOut();
            ProcessState(adjustmentResult.HeightStopState);
        }
        
    }

}
