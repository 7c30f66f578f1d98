/*
 * Runs an internal-weight repeatability test that waits out an optional start delay and then
 * lowers and lifts the internal weights in turn at a fixed interval. Update drives it. On each
 * medium data event, or on ActivityEnded while the status is Start, it checks whether the elapsed
 * time has reached durationCheckPoint. If so, it calls GetNextCheckPoint to advance the task and
 * the checkpoint, and then PerformCurrentTask, which acts on the task just entered. Elapsed time,
 * run length and status all come from the hooverToolResult held by the base class.
 */
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core
{
    internal class HooverInternalRepeatability : HooverBase
    {
        #region Internal enums
        private enum InternalRepeatabilityTasks
        {
            Initialize,
            StartDelay,
            InternalRepeatabilityZeroLoad,
            InternalRepeatabilityFullLoad,        
        }
        #endregion

        #region private/internal members
        private int internalWeightWeighingDuration;
        /// <summary>
        /// Elapsed-seconds mark that the next step waits for. It starts at 0, so the first
        /// qualifying Update acts at once, and each step adds the length of the task it enters.
        /// </summary>
        private int durationCheckPoint;
        private int startDelayDurationInSeconds;
        private InternalRepeatabilityTasks currentTask;
        #endregion

        #region Constructor/Destructor
        public HooverInternalRepeatability(
            HooverUserInput inUserInput,
            HooverBalanceParams inBalanceParams)
            : base(inUserInput, inBalanceParams)
        {
            if (inUserInput.FastMode)
            { internalWeightWeighingDuration = 3; }
            else
            { internalWeightWeighingDuration = 30; }

            // The delay extends DurationInSeconds, so steps keep running for the delay plus the
            // base length. A 2-minute delay adds 120 s.
            startDelayDurationInSeconds = inUserInput.StartDelayInMinutes * 60;
            hooverToolResult.DurationInSeconds += startDelayDurationInSeconds;

            currentTask = InternalRepeatabilityTasks.Initialize;
        }
        #endregion

        #region Overwrited methods from Activity
        /// <summary>
        /// Update method that receive the status of current Activity and send forward to Base class
        /// </summary>
        /// <param name="state">Activity Event State type.</param>
        public override void Update(ActivityEventState state)
        {
            switch (state)
            {
                case ActivityEventState.DataAvailableMedium:
                    // Steps run only while elapsed time is below the run length and at or past the
                    // checkpoint, so no weights move once the run time is used up.
                    if (hooverToolResult.TimeElapsedInSeconds < hooverToolResult.DurationInSeconds &&
                        hooverToolResult.TimeElapsedInSeconds >= durationCheckPoint)
                    {
                        GetNextCheckPoint();
                        PerformCurrentTask();
                    }
                    break;
                // The base reports ActivityEnded with the status still Start once the recording
                // has started; the sequence then takes its first step.
                case ActivityEventState.ActivityEnded:
                    if (hooverToolResult.Status == HooverActivityAction.Start)
                    {
                        GetNextCheckPoint();
                        PerformCurrentTask();
                    }
                    break;
                default:
                    break;
            }

            base.Update(state);
        }
        #endregion

        #region Helper methods
        private void GetNextCheckPoint()
        {
            // Trace in normal mode with a 2-minute delay: Initialize sets the checkpoint to 120
            // and enters StartDelay. At 120 s it becomes 150 with FullLoad, at 150 s it becomes
            // 180 with ZeroLoad, and from then on full and zero load swap every 30 s. With no
            // delay the checkpoint stays 0, so the weights go down on the next data event.
            switch (currentTask)
            {
                case InternalRepeatabilityTasks.Initialize:
                    durationCheckPoint += startDelayDurationInSeconds;
                    currentTask = currentTask = InternalRepeatabilityTasks.StartDelay;
                    break;
                case InternalRepeatabilityTasks.StartDelay:
                case InternalRepeatabilityTasks.InternalRepeatabilityZeroLoad:
                    durationCheckPoint += internalWeightWeighingDuration;
                    currentTask = InternalRepeatabilityTasks.InternalRepeatabilityFullLoad;
                    break;
                case InternalRepeatabilityTasks.InternalRepeatabilityFullLoad:
                    durationCheckPoint += internalWeightWeighingDuration;
                    currentTask = InternalRepeatabilityTasks.InternalRepeatabilityZeroLoad;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Entering StartDelay falls to default and moves nothing. FullLoad lowers the internal
        /// weights and ZeroLoad lifts them.
        /// </summary>
        private void PerformCurrentTask()
        {
            switch (currentTask)
            {
                case InternalRepeatabilityTasks.Initialize:
                case InternalRepeatabilityTasks.InternalRepeatabilityFullLoad:
                    InternalWeightsDown(true);
                    break;
                case InternalRepeatabilityTasks.InternalRepeatabilityZeroLoad:
                    InternalWeightsUp(true);
                    break;
                default:
                    break;

            }
        }
        #endregion

    }
}
