/*
 * Carries an earom check's state, termination status, count of pages to clear, and Done and
 * Success flags. The caller sets every value.
 */
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.DevicePackage.Devices.Lotus
{
    public class LotusCheckEaromResult
    {
        public ClearEaromStates State { get; set; }
        public ClearEaromResultType TermStatus { get; set; }
        public int PagesToClear { get; set; }
        public bool Done { get; set; }
        public bool Success { get; set; }
    }
}
