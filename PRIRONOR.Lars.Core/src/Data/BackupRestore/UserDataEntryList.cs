/*
 * Holds four fixed, ordered tables of UserDataEntry values. Each entry is built from a kernel
 * command ID, a short string code and an integer passed as the third constructor argument. Each
 * public static property returns its backing array directly, so every caller shares one array
 * instance per table and no copy is made. The first two tables hold the same five command/code
 * pairs. The last two share a longer set of codes but differ in which entries they include and in
 * the positive value given to the entries coded HA621 to HA651.
 */
using Kernel = PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data.BackupRestore
{
    /// <summary>
    /// Has only static members, so all access goes through the type name and no instance state is
    /// involved.
    /// </summary>
    public class UserDataEntryList
    {
        /// <summary>
        /// Returns the listHR73 array itself; because arrays are reference types, writing an
        /// element through this property changes what every later read of it sees.
        /// </summary>
        public static UserDataEntry[] HR73_LIST
        {
            get
            {
                return listHR73;
            }
        }
        /// <summary>
        /// Five entries. They match listHG53 in command IDs and codes. Only the third argument of
        /// the last two entries differs: -2 here against -3 there.
        /// </summary>
        private static UserDataEntry[] listHR73 = {
            new UserDataEntry(Kernel.CommandID.USER_DATA_04_BEGIN, "HA40", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_05, "HA41", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_06_BEGIN, "HA60", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_07, "HA61", -2),
            new UserDataEntry(Kernel.CommandID.USER_DATA_08, "HA62", -2)
        };

        /// <summary>
        /// Same shared-array behaviour as HR73_LIST, here returning listHG53.
        /// </summary>
        public static UserDataEntry[] HG53_LIST
        {
            get
            {
                return listHG53;
            }
        }
        /// <summary>
        /// Entry order follows listHR73 one for one, so code that indexes both tables by position
        /// sees the same command and code at each index.
        /// </summary>
        private static UserDataEntry[] listHG53 = {
            new UserDataEntry(Kernel.CommandID.USER_DATA_04_BEGIN, "HA40", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_05, "HA41", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_06_BEGIN, "HA60", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_07, "HA61", -3),
            new UserDataEntry(Kernel.CommandID.USER_DATA_08, "HA62", -3)
        };

        /// <summary>
        /// Returns listHR83 itself rather than a copy.
        /// </summary>
        public static UserDataEntry[] HR83_LIST
        {
            get
            {
                return listHR83;
            }
        }
        /// <summary>
        /// 36 entries. USER_DATA_07 and USER_DATA_07_BEGIN (and likewise the 08 pair) are separate
        /// command IDs, paired with HA61/HA62 and HA621/HA622 respectively, so both forms appear.
        /// The entries from HA621 through HA651 carry 40 as the third argument, and every other
        /// entry carries -1 or -2. The last entry, USER_DATA_02_BEGIN with HA02, has no counterpart
        /// in listHG63.
        /// </summary>
        private static UserDataEntry[] listHR83 = {
            new UserDataEntry(Kernel.CommandID.USER_DATA_04_BEGIN, "HA40", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_22_BEGIN, "HA401" , -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_23_BEGIN, "HA402", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_24_BEGIN, "HA403", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_25_BEGIN, "HA411", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_26_BEGIN, "HA412", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_27_BEGIN, "HA413", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_28_BEGIN, "HA414", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_29_BEGIN, "HA415", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_30_BEGIN, "HA416", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_31_BEGIN, "HA417", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_32_BEGIN, "HA418", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_33_BEGIN, "HA419", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_35_BEGIN, "HA421", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_36_BEGIN, "HA422", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_37_BEGIN, "HA423", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_38_BEGIN, "HA424", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_06_BEGIN, "HA60", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_07_BEGIN, "HA621" , 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_08_BEGIN, "HA622", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_09_BEGIN, "HA623", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_10_BEGIN, "HA624", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_11_BEGIN, "HA631", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_12_BEGIN, "HA632", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_13_BEGIN, "HA633", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_14_BEGIN, "HA634", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_15_BEGIN, "HA635", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_16_BEGIN, "HA636", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_17_BEGIN, "HA637", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_18_BEGIN, "HA638", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_19_BEGIN, "HA639", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_20_BEGIN, "HA650", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_21_BEGIN, "HA651", 40),
            new UserDataEntry(Kernel.CommandID.USER_DATA_07, "HA61", -2),
            new UserDataEntry(Kernel.CommandID.USER_DATA_08, "HA62", -2),
            new UserDataEntry(Kernel.CommandID.USER_DATA_02_BEGIN, "HA02", -1)
        };

        /// <summary>
        /// Returns listHG63 itself, shared by all callers.
        /// </summary>
        public static UserDataEntry[] HG63_LIST
        {
            get
            {
                return listHG63;
            }
        }
        /// <summary>
        /// 22 entries. Apart from USER_DATA_34_BEGIN with HA420, which listHR83 lacks, all of its
        /// entries also appear in listHR83. Its HA6xx entries carry 10 where listHR83 uses 40.
        /// HA414 to HA419, HA422 to HA424, HA622 to HA624, HA637, HA638 and HA02 are absent.
        /// </summary>
        private static UserDataEntry[] listHG63 = {
            new UserDataEntry(Kernel.CommandID.USER_DATA_04_BEGIN, "HA40", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_22_BEGIN, "HA401" , -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_23_BEGIN, "HA402", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_24_BEGIN, "HA403", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_25_BEGIN, "HA411", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_26_BEGIN, "HA412", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_27_BEGIN, "HA413", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_34_BEGIN, "HA420", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_35_BEGIN, "HA421", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_06_BEGIN, "HA60", -1),
            new UserDataEntry(Kernel.CommandID.USER_DATA_07_BEGIN, "HA621" , 10),
            new UserDataEntry(Kernel.CommandID.USER_DATA_11_BEGIN, "HA631", 10),
            new UserDataEntry(Kernel.CommandID.USER_DATA_12_BEGIN, "HA632", 10),
            new UserDataEntry(Kernel.CommandID.USER_DATA_13_BEGIN, "HA633", 10),
            new UserDataEntry(Kernel.CommandID.USER_DATA_14_BEGIN, "HA634", 10),
            new UserDataEntry(Kernel.CommandID.USER_DATA_15_BEGIN, "HA635", 10),
            new UserDataEntry(Kernel.CommandID.USER_DATA_16_BEGIN, "HA636", 10),
            new UserDataEntry(Kernel.CommandID.USER_DATA_19_BEGIN, "HA639", 10),
            new UserDataEntry(Kernel.CommandID.USER_DATA_20_BEGIN, "HA650", 10),
            new UserDataEntry(Kernel.CommandID.USER_DATA_21_BEGIN, "HA651", 10),
            new UserDataEntry(Kernel.CommandID.USER_DATA_07, "HA61", -2),
            new UserDataEntry(Kernel.CommandID.USER_DATA_08, "HA62", -2)
        };
    }
}
