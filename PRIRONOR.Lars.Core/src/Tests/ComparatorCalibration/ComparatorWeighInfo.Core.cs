/*
 * Stores the settings of up to three weighing methods as parallel numbered fields, one field per
 * setting per method. A cursor field, mCurrentMethod, picks which method the accessors act on.
 * Callers select a method with SetCurrentMethod, then read or write through the Get and Set pairs,
 * each of which switches on the cursor to reach the field with that number. FillFilters instead
 * takes the method number as an argument. Tare and minimum-weight values exist three times per
 * method, addressed by a second digit. A cursor outside 1 to 3 makes string getters return "Error"
 * and int getters return -1.
 */
using System.Windows.Forms;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// This class provides a model for the weigh test results returned by the firmware
    /// </summary>
    public class ComparatorWeighInfo
    {
        //Firmware only support a max of 3 methods
        public const int MAX_METHODS = 3;

        /// <summary>
        /// Method name per method; the digit is the method number 1 to 3 that mCurrentMethod
        /// selects.
        /// </summary>
        public string mMethodeName1;
        public string mMethodeName2;
        public string mMethodeName3;

        /// <summary>
        /// Parameter text per method, read and written through GetParams and SetParams.
        /// </summary>
        public string mParams1;
        public string mParams2;
        public string mParams3;

        /// <summary>
        /// Tare values of method 1: the first digit is the method and the second the tare slot, so
        /// mTare12 is method 1's second tare, returned by GetTare2 when the current method is 1.
        /// </summary>
        public string mTare11;
        public string mTare12;
        public string mTare13;

        /// <summary>
        /// Tare slots of method 2, reached through GetTare1 to GetTare3 once the current method is
        /// 2.
        /// </summary>
        public string mTare21;
        public string mTare22;
        public string mTare23;

        /// <summary>
        /// Tare slots of method 3; an empty string marks an unused slot for GetNumberOfTares.
        /// </summary>
        public string mTare31;
        public string mTare32; 
        public string mTare33;

        /// <summary>
        /// Minimum weights use the same method-then-slot numbering as the tares: mMinWeight12 is
        /// method 1, slot 2, read by GetMinWeight2.
        /// </summary>
        public string mMinWeight11;
        public string mMinWeight12;
        public string mMinWeight13;

        public string mMinWeight21;
        public string mMinWeight22;
        public string mMinWeight23;

        public string mMinWeight31;
        public string mMinWeight32;
        public string mMinWeight33;

        /// <summary>
        /// One integer per method, defaulting to 1 rather than the -1 the filter fields below start
        /// with.
        /// </summary>
        public int mSDF1;
        public int mSDF2;
        public int mSDF3;

        /// <summary>
        /// Relative error per method, kept as text like the other firmware values.
        /// </summary>
        public string mRelErr1;
        public string mRelErr2;
        public string mRelErr3;
        
        /// <summary>
        /// The four filter groups (weighing mode, environment, value release, auto zero) start at
        /// -1 until FillFilters or a setter writes them; FillFilters maps parameters 0 to 3 onto
        /// them in this order.
        /// </summary>
        public int mWeighingMode1;
        public int mWeighingMode2;
        public int mWeighingMode3;

        public int mEnvironment1;
        public int mEnvironment2;
        public int mEnvironment3;

        public int mValueRelease1;
        public int mValueRelease2;
        public int mValueRelease3;

        public int mAutoZero1;
        public int mAutoZero2;
        public int mAutoZero3;

        public int mMethodsCnt;
        /// <summary>
        /// Cursor selecting which method, 1 to 3, every Get and Set call acts on. SetCurrentMethod
        /// keeps it in range, but the field is public, so a direct assignment outside 1 to 3 sends
        /// every accessor to its default branch.
        /// </summary>
        public int mCurrentMethod;

        /// <summary>
        /// Returned by the string getters when the cursor is out of range; the int getters return
        /// -1 instead.
        /// </summary>
        public string mErrStr;


        /// <summary>
        /// Gives every string field an empty value, so the Length checks in GetNumberOfTares don't
        /// meet null on a fresh object.
        /// </summary>
        public ComparatorWeighInfo()
        {
            mMethodsCnt = 0;
            mMethodeName1 = string.Empty; mMethodeName2 = string.Empty; mMethodeName3 = string.Empty;
            mParams1 = string.Empty; mParams2 = string.Empty; mParams3 = string.Empty;
            mTare11 = string.Empty; mTare12 = string.Empty; mTare13 = string.Empty;
            mTare21 = string.Empty; mTare22 = string.Empty; mTare23 = string.Empty;
            mTare31 = string.Empty; mTare32 = string.Empty; mTare33 = string.Empty;
            mMinWeight11 = string.Empty; mMinWeight12 = string.Empty; mMinWeight13 = string.Empty;
            mMinWeight21 = string.Empty; mMinWeight22 = string.Empty; mMinWeight23 = string.Empty;
            mMinWeight31 = string.Empty; mMinWeight32 = string.Empty; mMinWeight33 = string.Empty;
            mSDF1 = 1; mSDF2 = 1; mSDF3 = 1;
            mRelErr1 = string.Empty; mRelErr2 = string.Empty; mRelErr3 = string.Empty;
            // Filter fields start at -1, the same value their getters return for an out-of-range
            // cursor, so -1 can mean either unset or invalid method.
            mWeighingMode1 = -1; mWeighingMode2 = -1; mWeighingMode3 = -1;
            mEnvironment1 = -1; mEnvironment2 = -1; mEnvironment3 = -1;
            mValueRelease1 = -1; mValueRelease2 = -1; mValueRelease3 = -1;
            mAutoZero1 = -1; mAutoZero2 = -1; mAutoZero3 = -1;
            // Method 1 stays selected until SetCurrentMethod chooses another.
            mCurrentMethod = 1;
            mErrStr = "Error";
        }

        /// <summary>
        /// Writes one filter value addressed by method and parameter number, independent of
        /// mCurrentMethod. Example: FillFilters(2, 1, 5) sets mEnvironment2 to 5. A method other
        /// than 1 to 3, or a parameter other than 0 to 3, changes nothing.
        /// </summary>
        public void FillFilters(int method, int parameter, int value)
        {
            switch (method)
            {
                case 1:
                    // Parameter numbers are 0 weighing mode, 1 environment, 2 value release and 3
                    // auto zero; the same mapping repeats for methods 2 and 3.
                    switch (parameter)
                    {
                        case 0:
                            mWeighingMode1 = value;
                            break;
                        case 1:
                            mEnvironment1 = value;
                            break;
                        case 2:
                            mValueRelease1 = value;
                            break;
                        case 3:
                            mAutoZero1 = value;
                            break;
                    }
                    break;
                case 2:
                    switch (parameter)
                    {
                        case 0:
                            mWeighingMode2 = value;
                            break;
                        case 1:
                            mEnvironment2 = value;
                            break;
                        case 2:
                            mValueRelease2 = value;
                            break;
                        case 3:
                            mAutoZero2 = value;
                            break;
                    }
                    break;
                case 3:
                    switch (parameter)
                    {
                        case 0:
                            mWeighingMode3 = value;
                            break;
                        case 1:
                            mEnvironment3 = value;
                            break;
                        case 2:
                            mValueRelease3 = value;
                            break;
                        case 3:
                            mAutoZero3 = value;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Numbers such as 0 or 4 are ignored without any error signal, leaving the previous method
        /// selected.
        /// </summary>
        public void SetCurrentMethod(int currentMethod)
        {
            if(currentMethod >= 1 && currentMethod <= 3)
            {
                mCurrentMethod = currentMethod;
            }
        }

        /// <summary>
        /// Returns the selected method's name, or mErrStr if the cursor was assigned outside 1 to 3
        /// directly.
        /// </summary>
        public string GetMethodName()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mMethodeName1;
                case 2:
                    return mMethodeName2;
                case 3:
                    return mMethodeName3;
                default:
                    return mErrStr;
            }
        }

        /// <summary>
        /// Same selection as GetMethodName, for the parameter text.
        /// </summary>
        public string GetParams()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mParams1;
                case 2:
                    return mParams2;
                case 3:
                    return mParams3;
                default:
                    return mErrStr;
            }
        }

        /// <summary>
        /// First tare slot of the selected method: mTare11, mTare21 or mTare31.
        /// </summary>
        public string GetTare1()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mTare11;
                case 2:
                    return mTare21;
                case 3:
                    return mTare31;
                default:
                    return mErrStr;
            }
        }
        /// <summary>
        /// Second tare slot: mTare12, mTare22 or mTare32.
        /// </summary>
        public string GetTare2()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mTare12;
                case 2:
                    return mTare22;
                case 3:
                    return mTare32;
                default:
                    return mErrStr;
            }
        }

        /// <summary>
        /// Third tare slot: mTare13, mTare23 or mTare33.
        /// </summary>
        public string GetTare3()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mTare13;
                case 2:
                    return mTare23;
                case 3:
                    return mTare33;
                default:
                    return mErrStr;
            }
        }

        /// <summary>
        /// First minimum-weight slot of the selected method: mMinWeight11, mMinWeight21 or
        /// mMinWeight31.
        /// </summary>
        public string GetMinWeight1()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mMinWeight11;
                case 2:
                    return mMinWeight21;
                case 3:
                    return mMinWeight31;
                default:
                    return mErrStr;
            }
        }

        /// <summary>
        /// Second minimum-weight slot: mMinWeight12, mMinWeight22 or mMinWeight32.
        /// </summary>
        public string GetMinWeight2()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mMinWeight12;
                case 2:
                    return mMinWeight22;
                case 3:
                    return mMinWeight32;
                default:
                    return mErrStr;
            }
        }

        /// <summary>
        /// Third minimum-weight slot: mMinWeight13, mMinWeight23 or mMinWeight33.
        /// </summary>
        public string GetMinWeight3()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mMinWeight13;
                case 2:
                    return mMinWeight23;
                case 3:
                    return mMinWeight33;
                default:
                    return mErrStr;
            }
        }

        /// <summary>
        /// The -1 for a bad cursor is a value the constructor never gives SDF, so it stands apart
        /// from the default of 1.
        /// </summary>
        public int GetSDF()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mSDF1;
                case 2:
                    return mSDF2;
                case 3:
                    return mSDF3;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Relative error text of the selected method, or mErrStr for a bad cursor.
        /// </summary>
        public string GetRelErr()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mRelErr1;
                case 2:
                    return mRelErr2;
                case 3:
                    return mRelErr3;
                default:
                    return mErrStr;
            }
        }

        /// <summary>
        /// Weighing mode of the selected method; -1 means either not yet set or an out-of-range
        /// cursor.
        /// </summary>
        public int GetWeighingMode()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mWeighingMode1;
                case 2:
                    return mWeighingMode2;
                case 3:
                    return mWeighingMode3;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Environment filter of the selected method, -1 under the same two conditions.
        /// </summary>
        public int GetEnvironment()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mEnvironment1;
                case 2:
                    return mEnvironment2;
                case 3:
                    return mEnvironment3;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Value-release filter of the selected method; parameter 2 in FillFilters writes the same
        /// field.
        /// </summary>
        public int GetValueRelease()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mValueRelease1;
                case 2:
                    return mValueRelease2;
                case 3:
                    return mValueRelease3;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Auto-zero filter of the selected method; parameter 3 in FillFilters writes the same
        /// field.
        /// </summary>
        public int GetAutoZero()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mAutoZero1;
                case 2:
                    return mAutoZero2;
                case 3:
                    return mAutoZero3;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Setters write only the selected method's field; with an out-of-range cursor the default
        /// branch drops the value.
        /// </summary>
        public void SetMethodName(string value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mMethodeName1 = value;
                    break;
                case 2:
                    mMethodeName2 = value;
                    break;
                case 3:
                    mMethodeName3 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores parameter text for the selected method only; the other methods' text is
        /// untouched.
        /// </summary>
        public void SetParams(string value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mParams1 = value;
                    break;
                case 2:
                    mParams2 = value;
                    break;
                case 3:
                    mParams3 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clearing a slot means writing an empty string; GetNumberOfTares reads the Length of
        /// every slot, so it expects no nulls.
        /// </summary>
        public void SetTare1(string value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mTare11 = value;
                    break;
                case 2:
                    mTare21 = value;
                    break;
                case 3:
                    mTare31 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes tare slot 2 of the selected method (mTare12, mTare22 or mTare32).
        /// </summary>
        public void SetTare2(string value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mTare12 = value;
                    break;
                case 2:
                    mTare22 = value;
                    break;
                case 3:
                    mTare32 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes tare slot 3 of the selected method (mTare13, mTare23 or mTare33).
        /// </summary>
        public void SetTare3(string value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mTare13 = value;
                    break;
                case 2:
                    mTare23 = value;
                    break;
                case 3:
                    mTare33 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes minimum-weight slot 1 of the selected method; these slots play no part in
        /// GetNumberOfTares.
        /// </summary>
        public void SetMinWeight1(string value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mMinWeight11 = value;
                    break;
                case 2:
                    mMinWeight21 = value;
                    break;
                case 3:
                    mMinWeight31 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes minimum-weight slot 2 of the selected method.
        /// </summary>
        public void SetMinWeight2(string value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mMinWeight12 = value;
                    break;
                case 2:
                    mMinWeight22 = value;
                    break;
                case 3:
                    mMinWeight32 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes minimum-weight slot 3 of the selected method.
        /// </summary>
        public void SetMinWeight3(string value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mMinWeight13 = value;
                    break;
                case 2:
                    mMinWeight23 = value;
                    break;
                case 3:
                    mMinWeight33 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Any int is accepted, including values below the default of 1.
        /// </summary>
        public void SetSDF(int value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mSDF1 = value;
                    break;
                case 2:
                    mSDF2 = value;
                    break;
                case 3:
                    mSDF3 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores relative error text for the selected method.
        /// </summary>
        public void SetRelErr(string value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mRelErr1 = value;
                    break;
                case 2:
                    mRelErr2 = value;
                    break;
                case 3:
                    mRelErr3 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same effect as FillFilters(mCurrentMethod, 0, value) while the cursor is valid.
        /// </summary>
        public void SetWeighingMode(int value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mWeighingMode1 = value;
                    break;
                case 2:
                    mWeighingMode2 = value;
                    break;
                case 3:
                    mWeighingMode3 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same effect as FillFilters(mCurrentMethod, 1, value) while the cursor is valid.
        /// </summary>
        public void SetEnvironment(int value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mEnvironment1 = value;
                    break;
                case 2:
                    mEnvironment2 = value;
                    break;
                case 3:
                    mEnvironment3 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same effect as FillFilters(mCurrentMethod, 2, value) while the cursor is valid.
        /// </summary>
        public void SetValueRelease(int value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mValueRelease1 = value;
                    break;
                case 2:
                    mValueRelease2 = value;
                    break;
                case 3:
                    mValueRelease3 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same effect as FillFilters(mCurrentMethod, 3, value) while the cursor is valid.
        /// </summary>
        public void SetAutoZero(int value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mAutoZero1 = value;
                    break;
                case 2:
                    mAutoZero2 = value;
                    break;
                case 3:
                    mAutoZero3 = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Counts the non-empty tare slots of the selected method but never returns less than 1.
        /// Example: with method 2 selected, mTare21 = "5", mTare22 = "" and mTare23 = "7" give 2.
        /// </summary>
        public int GetNumberOfTares()
        {
            int cnt = 0;

            switch (mCurrentMethod)
            {
                case 1:
                    // Slots are counted independently, so a gap doesn't stop the count: filled
                    // slots 1 and 3 still count 2.
                    cnt += (mTare11.Length > 0)? 1 : 0;
                    cnt += (mTare12.Length > 0) ? 1 : 0;
                    cnt += (mTare13.Length > 0) ? 1 : 0;
                    break;
                case 2:
                    cnt += (mTare21.Length > 0) ? 1 : 0;
                    cnt += (mTare22.Length > 0) ? 1 : 0;
                    cnt += (mTare23.Length > 0) ? 1 : 0;
                    break;
                case 3:
                    cnt += (mTare31.Length > 0) ? 1 : 0;
                    cnt += (mTare32.Length > 0) ? 1 : 0;
                    cnt += (mTare33.Length > 0) ? 1 : 0;
                    break;
                default:
                    break;
            }
            // All three slots empty, or an out-of-range cursor, gives 0 here, which is raised to
            // 1.
            if (cnt == 0) cnt = 1;
            return cnt;
        }
    }
}
