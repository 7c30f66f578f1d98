/*
 * Calibration progress, expressed as the reply, confirmation or user input awaited next;
 * TCStatus_Nil is zero and thus the default value.
 */
namespace PRIRONOR.Lars.Core.Adjustment
{
    public enum TaurusCalibrationStatus
    {
        TCStatus_Nil, // nil or finish
        TCStatus_WaitForX5, //Zero calibration
        TCStatus_WaitForCalEnd,
        TCStatus_WaitForX21,
        TCStatus_WaitForCalFactOK,
        TCStatus_WaitForDigitConfirm,
        TCStatus_WaitForUserInput,
        TCStatus_WaitForX11,
        TCStatus_WaitForX29,
        TCStatus_WaitForX30,
        TCStatus_WaitForTYPEOK
    }
}
