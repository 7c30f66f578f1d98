using DeviceAdapter;

namespace inMotionService
{
	/// <summary>
	/// Shared process-wide flag with no locking; every access sees the same value.
	/// </summary>
	internal static class connectionstate { internal static bool connected = false; }

	/// <summary>
	/// Motor and parameter identifiers sent to the device; values must stay as they are, and the
	/// gaps separate motors from rack bases and oven settings.
	/// </summary>
	internal static class motors
	{
		internal const uint rack = 0;		// rack position
		internal const uint armA = 1;		// arm position
		internal const uint towerA = 2;		// tower position
		internal const uint armB = 3;		// arm position
		internal const uint towerB = 4;		// tower position
		internal const uint Rack_0 = 5;		// 1st rack position
		internal const uint RackCenter = 100;  	// base of segment rack
		internal const uint RotationKF_TowerA = 200;// rotation for KF (oven)
		internal const uint KF_GasFlowFactor = 201;	// gas flow factor
		internal const uint KF_GasFlowOffset = 202;	// gas flow offset
	}

}
