/*
 * Runs the hoovering standard sequence. Each repetition has a zero-load phase, a full-load phase,
 * and a repeatability phase in which the internal weights are lifted and lowered at a fixed
 * interval. The constructor fixes the phase lengths, sets the total run time and cycle count on
 * hooverToolResult, and takes the first step itself. From then on Update drives the sequence: when
 * a medium data event finds the elapsed time at or past durationCheckPoint, GetNextCheckPoint
 * picks the next task and moves the checkpoint, and PerformCurrentTask moves the weights. A new
 * cycle starts when elapsed time reaches CurrentCycle times the cycle length.
 */
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core
{
    public class HooverStandardSequence : HooverBase
    {
        #region Private/Protected Members

        private enum StandardSequenceTasks
        {
            Initialize,
            ZeroLoad,
            FullLoad,
            InternalRepeatabilityZeroLoad,
            InternalRepeatabilityFullLoad,
        }

        private int zeroLoadDurationInSeconds;
        private int fullLoadDurationInSeconds;
        private int internalWeightWeighingDuration;
        /// <summary>
        /// Repeatability phase length: the weighing step times 2 times the count, plus one extra
        /// step.
        /// </summary>
        private int internalRepetatbilityDurationInSeconds;
        private int internalRepeatabiltyCount;
        /// <summary>
        /// Seconds per repetition. Cycle n is due to end at n times this value.
        /// </summary>
        private int repetitionCycleDurationInSeconds;
        /// <summary>
        /// Elapsed-seconds mark for the next step. Each step adds the length of the task it enters.
        /// </summary>
        private int durationCheckPoint;
        private StandardSequenceTasks currentTask;

        #endregion

        #region Constructor/Destructor
        public HooverStandardSequence(
            HooverUserInput inUserInput,
            HooverBalanceParams inBalanceParams)
            : base(inUserInput, inBalanceParams)
        {

            if (inUserInput.FastMode)
            {
                zeroLoadDurationInSeconds = 60;
                fullLoadDurationInSeconds = 60;
                internalWeightWeighingDuration = 10;
                internalRepeatabiltyCount = 3;
                // Fast mode: 10*2*3 + 10 = 70 s. That covers three lift-and-lower pairs and then a
                // final lift, so a cycle lasts 60+60+70 = 190 s.
                internalRepetatbilityDurationInSeconds = internalWeightWeighingDuration * 
                    2 * internalRepeatabiltyCount;
                internalRepetatbilityDurationInSeconds += internalWeightWeighingDuration;
            }
            else
            {
                zeroLoadDurationInSeconds = 1200;
                fullLoadDurationInSeconds = 1200;
                internalWeightWeighingDuration = 30;
                internalRepeatabiltyCount = 20;
                // Normal mode: 30*2*20 + 30 = 1230 s, so a cycle lasts 1200+1200+1230 = 3630 s.
                internalRepetatbilityDurationInSeconds = internalWeightWeighingDuration *
                    2 * internalRepeatabiltyCount;
                internalRepetatbilityDurationInSeconds += internalWeightWeighingDuration;
            }           

            repetitionCycleDurationInSeconds = zeroLoadDurationInSeconds + fullLoadDurationInSeconds + internalRepetatbilityDurationInSeconds;
            // Example: 2 fast repetitions give 380 s. Update takes no step once elapsed time
            // reaches that, so CurrentCycle does not pass Repetitions through this path.
            hooverToolResult.DurationInSeconds = repetitionCycleDurationInSeconds * inUserInput.Repetitions;
            hooverToolResult.TotalCycle = inUserInput.Repetitions;

            currentTask = StandardSequenceTasks.Initialize;

            // The first step runs here. If elapsed time and CurrentCycle are both 0, Initialize
            // takes the cycle branch: CurrentCycle becomes 1, the checkpoint moves to the
            // zero-load length, and ZeroLoad lifts the weights and logs the start of the cycle.
            GetNextCheckPoint();
            PerformCurrentTask();

        }
        #endregion

        #region Overwrited methods from Activity
        /// <summary>
        /// Update method that receive the status of current Activity and send forward to Base class
        /// </summary>
        /// <param name="state">Activity Event State type.</param>
        public override void Update(ActivityEventState state)
        {
            if (state == ActivityEventState.DataAvailableMedium &&
                hooverToolResult.TimeElapsedInSeconds < hooverToolResult.DurationInSeconds &&
                hooverToolResult.TimeElapsedInSeconds >= durationCheckPoint)
            {
                GetNextCheckPoint();
                PerformCurrentTask();
            }
            base.Update(state);
            // This check runs after base.Update. When the log message is the start text, the cycle
            // message is logged right after it.
            if (state == ActivityEventState.LogMessage && hooverToolResult.MessageLog == "Hoovering started")
            {
                string message = "Cycle " + hooverToolResult.GetCycleStatusAsString() + " has started";
                ShowMessageInLog(message);
            }
        }
        #endregion

        #region Helper methods

        private void GetNextCheckPoint()
        {
            // Fast-mode trace for cycle 1: ZeroLoad runs to 60 s and FullLoad to 120 s. The
            // repeatability steps then fall every 10 s. At 190 s the zero-load case finds 190 >=
            // 1*190, sets CurrentCycle to 2, and moves the checkpoint to 250 with ZeroLoad.
            switch (currentTask)
            {
                case StandardSequenceTasks.ZeroLoad:
                    durationCheckPoint += fullLoadDurationInSeconds;
                    currentTask = StandardSequenceTasks.FullLoad;
                    break;
                case StandardSequenceTasks.FullLoad:
                    durationCheckPoint += internalWeightWeighingDuration;
                    currentTask = StandardSequenceTasks.InternalRepeatabilityZeroLoad;
                    break;
                case StandardSequenceTasks.InternalRepeatabilityZeroLoad:
                    if (hooverToolResult.TimeElapsedInSeconds >= hooverToolResult.CurrentCycle * repetitionCycleDurationInSeconds)
                    {
                        hooverToolResult.CurrentCycle++;
                        durationCheckPoint += zeroLoadDurationInSeconds;
                        currentTask = StandardSequenceTasks.ZeroLoad;
                    }
                    else
                    {
                        durationCheckPoint += internalWeightWeighingDuration;
                        currentTask = StandardSequenceTasks.InternalRepeatabilityFullLoad;
                    }
                    break;
                case StandardSequenceTasks.InternalRepeatabilityFullLoad:
                // Initialize shares this branch. The constructor's first call therefore opens a
                // cycle when elapsed time is at the boundary, and otherwise starts with a
                // repeatability zero-load step.
                case StandardSequenceTasks.Initialize:
                    if (hooverToolResult.TimeElapsedInSeconds >= hooverToolResult.CurrentCycle * repetitionCycleDurationInSeconds)
                    {
                        hooverToolResult.CurrentCycle++;
                        durationCheckPoint += zeroLoadDurationInSeconds;
                        currentTask = StandardSequenceTasks.ZeroLoad;
                    }
                    else
                    {
                        durationCheckPoint += internalWeightWeighingDuration;
                        currentTask = StandardSequenceTasks.InternalRepeatabilityZeroLoad;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ZeroLoad lifts the weights with false, while the repeatability zero step passes true.
        /// ZeroLoad also logs the cycle start. FullLoad and the repeatability full-load step both
        /// lower the weights.
        /// </summary>
        private void PerformCurrentTask()
        {
            switch (currentTask)
            {
                case StandardSequenceTasks.ZeroLoad:
                    InternalWeightsUp(false);
                    string message = "Cycle " + hooverToolResult.GetCycleStatusAsString() + " has started";
                    ShowMessageInLog(message);
                    break;
                case StandardSequenceTasks.InternalRepeatabilityZeroLoad:
                    InternalWeightsUp(true);
                    break;
                case StandardSequenceTasks.FullLoad:
                case StandardSequenceTasks.InternalRepeatabilityFullLoad:
                    InternalWeightsDown(true);
                    break;
                default:
                    break;

            }
        }

        #endregion
    }
}
