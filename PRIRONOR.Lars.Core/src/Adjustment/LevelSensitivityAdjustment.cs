/*
 * Runs a level sensitivity check as a sequence of LevelSensitivityAdjustmentState values that the
 * caller steps through with Execute: Execute advances to the next enum value, Init does that
 * state's work and TestEnd ends the activity. A work state either zeroes the scale, takes a stable
 * weight, or advances at once by calling Execute again. Each valid weight is stored in the next of
 * five positions, one center, two left and two right. After the last turn step those five readings
 * decide which way two rows of screws should be turned. One result object is published through
 * Result.Data from the first call on.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core.Tests;

namespace PRIRONOR.Lars.Core.Adjustment
{
    public class LevelSensitivityAdjustment : TestBase
    {
        /// <summary>
        /// Holds the state, the five weight samples and the screw directions; it is created once in
        /// the constructor and reused across rounds.
        /// </summary>
        private LevelSensitivityAdjustmentResult adjustmentResult;
        /// <summary>
        /// A separate command runner for ZeroAtCenter, whose replies arrive in command_Updated.
        /// </summary>
        private PRIRONOR.DevicePackage.Task.ExecuteCommand command;

        public LevelSensitivityAdjustment()
            : base(GetWeightMode.StableInDisplayUnit, false)
        {
            adjustmentResult = new LevelSensitivityAdjustmentResult();
            adjustmentResult.AdjustmentType = AdjustmentTypes.LevelSensitivity;
            TestResult = new TestResult();
            TestResult.TestParameters = new TestParameters();
            // Starts with empty samples and no screw direction.
            Reset();
        }

        public override bool Execute(params object[] args)
        {
            // The first call publishes the result, runs the base setup with no arguments and hooks
            // up the command runner; the same call still handles its own args if any were passed.
            if (!Result.Initialized)
            {
                Result.Data = adjustmentResult;
                base.Execute(new object[0]);
                Result.Initialized = true;
                this.command = new ExecuteCommand();
                this.command.Updated += new ActivityUpdatedEventHandler(command_Updated);
                this.adjustmentResult.SetState(LevelSensitivityAdjustmentState.Initial);
                this.Update(ActivityEventState.Initial);
            }
            if (args.Length > 0)
            {
                Console.WriteLine("    ***Execute - [{0}]", args[0]);
                switch ((DevicePackageFunction)args[0])
                {
                    case DevicePackageFunction.Execute:
                        // Advances one enum value and announces it as Initial; the caller then
                        // sends Init to run the new state.
                        SetNextState();
                        this.Update(ActivityEventState.Initial);
                        break;
                    case DevicePackageFunction.Init:
                        DoWork();
                        break;
                    case DevicePackageFunction.TestEnd:
                        this.Update(ActivityEventState.Ended);
                        break;
                }
            }
            return true;
        }

        private void SetNextState()
        {
            // Relies on the declaration order of LevelSensitivityAdjustmentState; incrementing
            // past the last member yields a value that matches no case in DoWork.
            LevelSensitivityAdjustmentState nextState = adjustmentResult.TestState;
            nextState++;
            adjustmentResult.SetState(nextState);
            Console.WriteLine("    ***SetNextState - [{0}]", nextState.ToString());
        }

        private void SetNextState(LevelSensitivityAdjustmentState s)
        {
            adjustmentResult.SetState(s);
            LevelSensitivityAdjustmentState nextState = s;
            switch (nextState)
            {
                case LevelSensitivityAdjustmentState.ZeroCenter:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.CenterWeight1;
                    break;
                case LevelSensitivityAdjustmentState.LoadWeight2:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.LeftWeight2;
                    break;
                case LevelSensitivityAdjustmentState.TurnLeft2ndHalfCW:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.LeftWeight3;
                    break;
                case LevelSensitivityAdjustmentState.TurnRight1stHalfCCW:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.RightWeight4;
                    break;
                case LevelSensitivityAdjustmentState.TurnRight2ndHalfCCW:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.RightWeight5;
                    break;
            }
            Console.WriteLine("    ***SetNextState - [{0}]", s.ToString());
        }

        private void DoWork()
        {
            Console.WriteLine("    ***DoWork - [{0}]", adjustmentResult.TestState.ToString());
            // Zero states send ZeroAtCenter and wait for command_Updated, load states request a
            // weight that arrives in OnGetWeightUpdatedEvent, and unload and turn states need no
            // device work and advance at once.
            switch (adjustmentResult.TestState)
            {
                case LevelSensitivityAdjustmentState.Initial:
                    this.Update(ActivityEventState.Initial);
                    break;
                case LevelSensitivityAdjustmentState.ZeroCenter:
                case LevelSensitivityAdjustmentState.ZeroWeight2:
                case LevelSensitivityAdjustmentState.ZeroWeight3:
                case LevelSensitivityAdjustmentState.zeroWeight4:
                case LevelSensitivityAdjustmentState.ZeroWeight5:
                    command.Execute(CommandID.ZeroAtCenter, null);
                    break;
                case LevelSensitivityAdjustmentState.LoadWeight1:
                case LevelSensitivityAdjustmentState.LoadWeight2:
                case LevelSensitivityAdjustmentState.LoadWeight3:
                case LevelSensitivityAdjustmentState.LoadWeight4:
                case LevelSensitivityAdjustmentState.LoadWeight5:
                    this.GetWeight();
                    break;
                case LevelSensitivityAdjustmentState.UnloadWeight1:
                case LevelSensitivityAdjustmentState.UnloadWeight2:
                case LevelSensitivityAdjustmentState.UnloadWeight3:
                case LevelSensitivityAdjustmentState.UnloadWeight4:
                case LevelSensitivityAdjustmentState.UnloadWeight5:
                    // The nested Execute call advances the state and reports Initial, exactly like
                    // a caller request.
                    this.Execute(DevicePackageFunction.Execute);
                    break;
                case LevelSensitivityAdjustmentState.TurnLeft1stHalfCW:
                case LevelSensitivityAdjustmentState.TurnLeftFullCCW:
                case LevelSensitivityAdjustmentState.TurnLeft2ndHalfCW:
                case LevelSensitivityAdjustmentState.TurnRight1stHalfCCW:
                case LevelSensitivityAdjustmentState.TurnRightFullCW:
                    this.Execute(DevicePackageFunction.Execute);
                    break;
                case LevelSensitivityAdjustmentState.TurnRight2ndHalfCCW:
                    // Directions are computed from the five stored samples before the state moves
                    // past the last turn step.
                    this.GetDirectionForScrews();
                    this.Execute(DevicePackageFunction.Execute);
                    break;
                case LevelSensitivityAdjustmentState.CheckDeviation:
                    // Starts another round: a new sample set, the next sample index, then the next
                    // state.
                    this.PrepareNextRound();
                    break;
            }
        }

        private void GetNextWeightPosition()
        {
            // In manual mode the stored position is left unchanged.
            if(this.adjustmentResult.ManualMode)
            {
                return;
            }

            // Cycles None, CenterWeight1, LeftWeight2, LeftWeight3, RightWeight4, RightWeight5 and
            // back to None; because OnGetWeightUpdatedEvent advances before storing, the first
            // valid weight goes to CenterWeight1, and a sixth lands on None and is not stored.
            switch (adjustmentResult.WeightPosition)
            {
                case LevelSensitivityAdjustmentPosition.None:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.CenterWeight1;
                    break;
                case LevelSensitivityAdjustmentPosition.CenterWeight1:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.LeftWeight2;
                    break;
                case LevelSensitivityAdjustmentPosition.LeftWeight2:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.LeftWeight3;
                    break;
                case LevelSensitivityAdjustmentPosition.LeftWeight3:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.RightWeight4;
                    break;
                case LevelSensitivityAdjustmentPosition.RightWeight4:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.RightWeight5;
                    break;
                case LevelSensitivityAdjustmentPosition.RightWeight5:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.None;
                    break;
                default:
                    adjustmentResult.WeightPosition = LevelSensitivityAdjustmentPosition.None;
                    break;
            }
            Console.WriteLine("    ***GetNextWeightPosition - [{0}]", 
                adjustmentResult.WeightPosition.ToString());
        }

        private void GetDirectionForScrews()
        {
            Direction Row2AdjustDirection = Direction.None;
            Direction Row3AdjustDirection = Direction.None;

            double center = adjustmentResult.CenterWeight1.Value;
            double left = adjustmentResult.LeftWeight2.Value;
            double leftcol3 = adjustmentResult.LeftWeight3.Value;
            double rightcol4 = adjustmentResult.RightWeight4.Value;
            double rightcol5 = adjustmentResult.RightWeight5.Value;

            // Each row turns toward the side whose reading is above both its row partner and the
            // center reading; ties or readings not above center give None. Example: center 100.0,
            // RightWeight4 99.9 and RightWeight5 100.0 give Row3 None, because RightWeight5 is
            // higher than RightWeight4 but not higher than center.
            if (rightcol4 > rightcol5 && rightcol4 > center) 
            {
                Row3AdjustDirection = Direction.CounterClockwise;
            } 
            else if (rightcol5 > rightcol4 && rightcol5 > center)
            {
                Row3AdjustDirection = Direction.Clockwise;
            } 
            else 
            {
                Row3AdjustDirection = Direction.None;
            }

            // The left row maps the other way round: LeftWeight2 highest gives Clockwise, whereas
            // RightWeight4 highest gives CounterClockwise. Example: center 100.0, LeftWeight2
            // 100.3 and LeftWeight3 99.8 give Row2 Clockwise.
            if (left > leftcol3 && left > center)
            {
                Row2AdjustDirection = Direction.Clockwise;
            }
            else if (leftcol3 > left && leftcol3 > center)
            {
                Row2AdjustDirection = Direction.CounterClockwise;
            } 
            else 
            {
                Row2AdjustDirection = Direction.None;
            }

            this.adjustmentResult.SetResults(Row2AdjustDirection, Row3AdjustDirection);
        }

        private void command_Updated(object sender, UpdatedEventArgs e)
        {
            Console.WriteLine("    ***command_Updated()");
            CommandResult result = e.Result.Data as CommandResult;

            // Only a Valid reply to ZeroAtCenter reports progress; a DataParseError from any
            // command fails the activity, and other statuses are ignored.
            switch (result.Status)
            {
                case ResponseStatus.Valid:
                    if (result.ID == (int)CommandID.ZeroAtCenter)
                    {
                        Update(ActivityEventState.Executing);
                    }
                    break;
                case ResponseStatus.DataParseError:
                    this.Result.Error = DevicePackageError.DataParseError;
                    this.Update(ActivityEventState.Failed);
                    break;
            }
        }

        protected override void OnGetWeightUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            Console.WriteLine("    ***OnGetWeightUpdatedEvent()");
            PRIRONOR.DevicePackage.DataTypes.Weight weight = e.Result.Data as PRIRONOR.DevicePackage.DataTypes.Weight;

            // Missing or invalid weights go to the base handler and store nothing.
            if (weight == null || !weight.Valid)
            {
                base.OnGetWeightUpdatedEvent(sender, e);
                return;
            }

            if (!Started)
            {
                Started = true;
            }

            //If test mode is manual, this function won't change the position
            GetNextWeightPosition();
            // The sample is stored under the position just chosen; position None matches no case,
            // so that reading is dropped.
            switch (adjustmentResult.WeightPosition)
            {
                case LevelSensitivityAdjustmentPosition.CenterWeight1:
                    adjustmentResult.SetSampleWeight(LevelSensitivityAdjustmentPosition.CenterWeight1, weight);
                    this.Update(ActivityEventState.Executing);
                    break;
                case LevelSensitivityAdjustmentPosition.LeftWeight2:
                    adjustmentResult.SetSampleWeight(LevelSensitivityAdjustmentPosition.LeftWeight2, weight);
                    this.Update(ActivityEventState.Executing);
                    break;
                case LevelSensitivityAdjustmentPosition.LeftWeight3:
                    adjustmentResult.SetSampleWeight(LevelSensitivityAdjustmentPosition.LeftWeight3, weight);
                    this.Update(ActivityEventState.Executing);
                    break;
                case LevelSensitivityAdjustmentPosition.RightWeight4:
                    adjustmentResult.SetSampleWeight(LevelSensitivityAdjustmentPosition.RightWeight4, weight);
                    this.Update(ActivityEventState.Executing);
                    break;
                case LevelSensitivityAdjustmentPosition.RightWeight5:
                    adjustmentResult.SetSampleWeight(LevelSensitivityAdjustmentPosition.RightWeight5, weight);
                    this.Update(ActivityEventState.Executing);
                    break;
            }
        }

        private void PrepareNextRound()
        {
            adjustmentResult.AddNewSample();
            adjustmentResult.SampleIndex++;
            this.Execute(DevicePackageFunction.Execute);
        }

        protected void Reset()
        {
            // Clears all five sample sets and both directions, and marks the result NoTest.
            adjustmentResult.State = (int)AdjustmentTest.ResultState.NoTest;
            adjustmentResult.CenterWeight1.Clear();
            adjustmentResult.LeftWeight2.Clear();
            adjustmentResult.LeftWeight3.Clear();
            adjustmentResult.RightWeight4.Clear();
            adjustmentResult.RightWeight5.Clear();
            adjustmentResult.SetResults(Direction.None, Direction.None);
        }

        /// <summary>
        /// Left empty, so ending the test adds no step of its own here.
        /// </summary>
        protected override void OnPrepareTestEnd()
        {
        }
    }
}
