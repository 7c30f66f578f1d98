/*
 * Activity result with an extra loader state starting at TCStatus_Nil; the enum names waits for a
 * digit confirm, "X=29", "X=30", "X=11" and TYPE OK.
 */
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices.Taurus
{
	public class TaurusTDLoaderResult : ActivityResult
	{
		public enum TaurusTDState
		{
			TCStatus_Nil,
			TCStatus_WaitForDigitConfirm,
			TCStatus_WaitForX29,
			TCStatus_WaitForX30,
			TCStatus_WaitForX11,
			TCStatus_WaitForTYPEOK
		}

		public TaurusTDLoaderResult.TaurusTDState LoaderState { get; set; }

		public TaurusTDLoaderResult()
		{
			LoaderState = TaurusTDLoaderResult.TaurusTDState.TCStatus_Nil;
		}
	}
}
