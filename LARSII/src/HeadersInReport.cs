/*
 * Holds four flags recording which report sections have been output, and Reset clears all of them
 * to false.
 */
using LARSII;
using PRIRONOR.DevicePackage.Kernel;

namespace LARSII
{
	internal struct HeadersInReport
	{
		public bool ReportHeader { get; set; }
		public bool TypeInfo { get; set; }
		public bool Adjustments { get; set; }
		public bool CellParameters { get; set; }
		public void Reset()
		{
			ReportHeader = false;
			TypeInfo = false;
			Adjustments = false;
			CellParameters = false;
		}
	}
}
