/*
 * Holds four integer fields and one short flag value, with no behavior.
 */
namespace LARSII
{
	using Modules;
	using Wizard;
	using System;

	public struct DevBroadcastVolume
	{
		public int Size;
		public int DeviceType;
		public int Reserved;
		public int Mask;
		public short Flags;
	}

}
