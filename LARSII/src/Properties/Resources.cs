/*
 * Supplies every picture the program asks for as a new blank Bitmap: each property getter passes
 * its fixed width and height to Blank, which constructs the bitmap, so nothing is loaded, cached
 * or shared between calls. Because each read creates a separate GDI+ object, the caller owns what
 * it receives and is responsible for disposing it. Reading the same property twice yields two
 * distinct bitmaps.
 */
using System.Drawing;

namespace LARSII.Properties
{
	/// <summary>
	/// The images of the program's buttons and pictures. They are blank placeholders of the
	/// named size; each call gives a new bitmap, as a resource manager does.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Arguments are width then height. The Bitmap constructor rejects a zero or negative size
		/// with an ArgumentException, which every getter here avoids by passing positive constants.
		/// </summary>
		private static Bitmap Blank(int width, int height)
		{
			return new Bitmap(width, height);
		}

		/// <summary>
		/// Where a name ends in a size, the size passed matches it; for example, Info_16x16 gives
		/// 16 by 16 while Info gives 32 by 32.
		/// </summary>
		internal static Bitmap Abort_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap Failed_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap Passed_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap Info { get { return Blank(32, 32); } }
		internal static Bitmap Info_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap Next_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap Reset_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap Save_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap Select_All_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap Test_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap Protect_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap Unprotect_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap Warning_32x32 { get { return Blank(32, 32); } }
		internal static Bitmap Module_48x48 { get { return Blank(48, 48); } }
		internal static Bitmap LARSII_Orb { get { return Blank(32, 32); } }
		internal static Bitmap Inclination_Center { get { return Blank(100, 100); } }
		internal static Bitmap Inclination_Empty { get { return Blank(100, 100); } }
		internal static Bitmap Inclination_Error { get { return Blank(100, 100); } }
		internal static Bitmap Inclination_Inclined { get { return Blank(100, 100); } }
		internal static Bitmap Inclination_RearRight { get { return Blank(100, 100); } }
		internal static Bitmap Inclination_Sensor { get { return Blank(100, 100); } }
		internal static Bitmap Inclination_Success { get { return Blank(100, 100); } }
		internal static Bitmap Inclination_Wait { get { return Blank(100, 100); } }
		internal static Bitmap Inclinometer_Light { get { return Blank(32, 32); } }
		internal static Bitmap Indicator_Gray_32x32 { get { return Blank(32, 32); } }
		internal static Bitmap Indicator_Green_24x24 { get { return Blank(24, 24); } }
		internal static Bitmap Indicator_Green_32x32 { get { return Blank(32, 32); } }
		internal static Bitmap Indicator_Red_24x24 { get { return Blank(24, 24); } }
		internal static Bitmap Indicator_Red_32x32 { get { return Blank(32, 32); } }
		internal static Bitmap Rotate_CCW_80 { get { return Blank(80, 80); } }
		internal static Bitmap Rotate_CW_80 { get { return Blank(80, 80); } }
		/// <summary>
		/// This arrow is 100 wide and 25 high, and the vertical arrow below is the reverse, so the
		/// two are not interchangeable in the same space.
		/// </summary>
		internal static Bitmap arrow_hor_green_100x25 { get { return Blank(100, 25); } }
		internal static Bitmap arrow_vert_blue_25x100 { get { return Blank(25, 100); } }
		internal static Bitmap Test_Door_Open_Right_16x16 { get { return Blank(16, 16); } }
		internal static Bitmap top_door_16 { get { return Blank(16, 16); } }
	}
}
