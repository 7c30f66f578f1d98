/*
 * Stores the settings of up to five weighing methods in parallel numbered fields, one set per
 * method, with three tare slots and three minimum-weight slots each. The field mCurrentMethod acts
 * as a cursor: every Get and Set accessor below switches on it to pick which method's field it
 * reads or writes. Callers therefore call SetCurrentMethod before using those accessors.
 * FillFilters does not use the cursor; it writes one of four integer settings straight into the
 * method it is given. When the cursor is outside 1..5, string getters return mErrStr, int getters
 * return -1 and setters write nothing.
 */
using System;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// One instance holds all five methods at once. Individual values are reached either through
    /// the public fields directly or through the cursor-driven accessors, which map "current method
    /// plus slot" onto a single numbered field.
    /// </summary>
    public class USP41MinWeighInfo
    {
        // Constants
        public const int MAX_METHODS = 5;

        // Attributes
        public string mMethodeName1;
        /// <summary>
        /// Method names, one per method number. GetMethodName and SetMethodName reach the one whose
        /// suffix matches mCurrentMethod.
        /// </summary>
        public string mMethodeName2;
        public string mMethodeName3;
        public string mMethodeName4;
        public string mMethodeName5;
        /// <summary>
        /// Free-text parameter string per method. The constructor starts it empty, and
        /// GetParams/SetParams address it through the cursor.
        /// </summary>
        public string mParams1;
        public string mParams2;
        public string mParams3;
        public string mParams4;
        public string mParams5;
        /// <summary>
        /// Tare fields are named method digit, then slot digit: mTare23 is method 2, slot 3.
        /// GetTare1..3 and SetTare1..3 choose the slot, and the cursor chooses the method.
        /// GetNumberOfTares counts the non-empty ones.
        /// </summary>
        public string mTare11;
        public string mTare12;
        public string mTare13;
        public string mTare21;
        public string mTare22;
        public string mTare23;
        public string mTare31;
        public string mTare32;
        public string mTare33;
        public string mTare41;
        public string mTare42;
        public string mTare43;
        public string mTare51;
        public string mTare52;
        public string mTare53;
        /// <summary>
        /// Same method-then-slot naming as the tare fields: mMinWeight52 is method 5, slot 2.
        /// GetMinWeight1..3 and SetMinWeight1..3 pick the slot.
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
        public string mMinWeight41;
        public string mMinWeight42;
        public string mMinWeight43;
        public string mMinWeight51;
        public string mMinWeight52;
        public string mMinWeight53;
        /// <summary>
        /// Integer per method that the constructor starts at 1, unlike the other integer settings,
        /// which start at -1. GetSDF and SetSDF reach it through the cursor.
        /// </summary>
        public int mSDF1;
        public int mSDF2;
        public int mSDF3;
        public int mSDF4;
        public int mSDF5;
        /// <summary>
        /// Relative error per method, held as a string and starting empty. It is read and written
        /// only through the cursor accessors or directly.
        /// </summary>
        public string mRelErr1;
        public string mRelErr2;
        public string mRelErr3;
        public string mRelErr4;
        public string mRelErr5;
        /// <summary>
        /// Integer setting codes for each method. The constructor starts them at -1, the same value
        /// the int getters return for an out-of-range cursor. Slot 0 in FillFilters writes these.
        /// </summary>
        public int mWeighingMode1;
        public int mWeighingMode2;
        public int mWeighingMode3;
        public int mWeighingMode4;
        public int mWeighingMode5;
        /// <summary>
        /// Environment code per method. It starts at -1 and is written by FillFilters with
        /// parameter 1 or by SetEnvironment.
        /// </summary>
        public int mEnvironment1;
        public int mEnvironment2;
        public int mEnvironment3;
        public int mEnvironment4;
        public int mEnvironment5;
        /// <summary>
        /// Value-release code per method. It starts at -1 and is written by FillFilters with
        /// parameter 2 or by SetValueRelease.
        /// </summary>
        public int mValueRelease1;
        public int mValueRelease2;
        public int mValueRelease3;
        public int mValueRelease4;
        public int mValueRelease5;
        /// <summary>
        /// Auto-zero code per method. It starts at -1 and is written by FillFilters with parameter
        /// 3 or by SetAutoZero.
        /// </summary>
        public int mAutoZero1;
        public int mAutoZero2;
        public int mAutoZero3;
        public int mAutoZero4;
        public int mAutoZero5;
        /// <summary>
        /// The constructor does not assign these, so they start at the int default 0 rather than
        /// -1. FillFilters has no parameter index for them; SetReadability or direct assignment are
        /// the ways to change them.
        /// </summary>
        public int mReadability1;
        public int mReadability2;
        public int mReadability3;
        public int mReadability4;
        public int mReadability5;
        public int mMethodsCnt; // Methods count. Should less or equal to 5.
        /// <summary>
        /// Public, so it can also be assigned directly, bypassing the range check in
        /// SetCurrentMethod. Every accessor below switches on it, and values outside 1..5 fall into
        /// each switch's default branch.
        /// </summary>
        public int mCurrentMethod; // Current method, from 1 to 5.
        /// <summary>
        /// Returned by every string getter when the cursor is outside 1..5. The constructor sets it
        /// to "Error", so a stored value of "Error" cannot be told apart from that fallback.
        /// </summary>
        public string mErrStr;

        /// <summary>
        /// Starts every string field empty, not null, so GetNumberOfTares can read .Length on tare
        /// fields without a null check. It sets SDF to 1, most integer settings to -1, and points
        /// the cursor at method 1.
        /// </summary>
        public USP41MinWeighInfo()
        {
            mMethodsCnt = 0;
            mMethodeName1 = String.Empty;
            mMethodeName2 = String.Empty;
            mMethodeName3 = String.Empty;
            mMethodeName4 = String.Empty;
            mMethodeName5 = String.Empty;

            mParams1 = String.Empty;
            mParams2 = String.Empty;
            mParams3 = String.Empty;
            mParams4 = String.Empty;
            mParams5 = String.Empty;

            // All fifteen tare slots start empty. With the floor in GetNumberOfTares, a fresh
            // object reports one tare for every method.
            mTare11 = String.Empty;
            mTare12 = String.Empty;
            mTare13 = String.Empty;
            mTare21 = String.Empty;
            mTare22 = String.Empty;
            mTare23 = String.Empty;
            mTare31 = String.Empty;
            mTare32 = String.Empty;
            mTare33 = String.Empty;
            mTare41 = String.Empty;
            mTare42 = String.Empty;
            mTare43 = String.Empty;
            mTare51 = String.Empty;
            mTare52 = String.Empty;
            mTare53 = String.Empty;

            mMinWeight11 = String.Empty;
            mMinWeight12 = String.Empty;
            mMinWeight13 = String.Empty;
            mMinWeight21 = String.Empty;
            mMinWeight22 = String.Empty;
            mMinWeight23 = String.Empty;
            mMinWeight31 = String.Empty;
            mMinWeight32 = String.Empty;
            mMinWeight33 = String.Empty;
            mMinWeight41 = String.Empty;
            mMinWeight42 = String.Empty;
            mMinWeight43 = String.Empty;
            mMinWeight51 = String.Empty;
            mMinWeight52 = String.Empty;
            mMinWeight53 = String.Empty;

            // SDF starts at 1 for every method, so GetSDF returns 1 until SetSDF changes it.
            mSDF1 = 1;
            mSDF2 = 1;
            mSDF3 = 1;
            mSDF4 = 1;
            mSDF5 = 1;

            mRelErr1 = String.Empty;
            mRelErr2 = String.Empty;
            mRelErr3 = String.Empty;
            mRelErr4 = String.Empty;
            mRelErr5 = String.Empty;

            // The four integer settings reachable from FillFilters all start at -1 for every
            // method.
            mWeighingMode1 = -1;
            mWeighingMode2 = -1;
            mWeighingMode3 = -1;
            mWeighingMode4 = -1;
            mWeighingMode5 = -1;

            mEnvironment1 = -1;
            mEnvironment2 = -1;
            mEnvironment3 = -1;
            mEnvironment4 = -1;
            mEnvironment5 = -1;

            mValueRelease1 = -1;
            mValueRelease2 = -1;
            mValueRelease3 = -1;
            mValueRelease4 = -1;
            mValueRelease5 = -1;

            mAutoZero1 = -1;
            mAutoZero2 = -1;
            mAutoZero3 = -1;
            mAutoZero4 = -1;
            mAutoZero5 = -1;

            // The cursor starts at 1, so accessors used before any SetCurrentMethod call address
            // method 1.
            mCurrentMethod = 1;
            mErrStr = "Error";
        }

        /// <summary>
        /// Writes value into the setting chosen by parameter for the method numbered method: 0
        /// weighing mode, 1 environment, 2 value release, 3 auto zero. It ignores the cursor and
        /// leaves it unchanged. Unknown parameter or method numbers write nothing and report
        /// nothing. Example: FillFilters(3, 2, 7) sets mValueRelease3 to 7, whatever the current
        /// method is.
        /// </summary>
        public void FillFilters(int method, int parameter, int value)
        {
            // The outer switch selects the method by its number 1..5. Each inner switch repeats
            // the same four-way parameter mapping for that method's fields.
            switch (method)
            {
                case 1: // m1
                    switch (parameter)
                    {
                        case 0: // Weighing mode
                            this.mWeighingMode1 = value;
                            break;
                        case 1: // Environment
                            this.mEnvironment1 = value;
                            break;
                        case 2: // Value release
                            this.mValueRelease1 = value;
                            break;
                        case 3: // Auto zero
                            this.mAutoZero1 = value;
                            break;
                        default:
                            break;
                    }
                    break;
                case 2: // m2
                    switch (parameter)
                    {
                        case 0: // Weighing mode
                            this.mWeighingMode2 = value;
                            break;
                        case 1: // Environment
                            this.mEnvironment2 = value;
                            break;
                        case 2: // Value release
                            this.mValueRelease2 = value;
                            break;
                        case 3: // Auto zero
                            this.mAutoZero2 = value;
                            break;
                        default:
                            break;
                    }
                    break;
                case 3: // m3
                    switch (parameter)
                    {
                        case 0: // Weighing mode
                            this.mWeighingMode3 = value;
                            break;
                        case 1: // Environment
                            this.mEnvironment3 = value;
                            break;
                        case 2: // Value release
                            this.mValueRelease3 = value;
                            break;
                        case 3: // Auto zero
                            this.mAutoZero3 = value;
                            break;
                        default:
                            break;
                    }
                    break;
                case 4: // m4
                    switch (parameter)
                    {
                        case 0: // Weighing mode
                            this.mWeighingMode4 = value;
                            break;
                        case 1: // Environment
                            this.mEnvironment4 = value;
                            break;
                        case 2: // Value release
                            this.mValueRelease4 = value;
                            break;
                        case 3: // Auto zero
                            this.mAutoZero4 = value;
                            break;
                        default:
                            break;
                    }
                    break;
                case 5: // m5
                    switch (parameter)
                    {
                        case 0: // Weighing mode
                            this.mWeighingMode5 = value;
                            break;
                        case 1: // Environment
                            this.mEnvironment5 = value;
                            break;
                        case 2: // Value release
                            this.mValueRelease5 = value;
                            break;
                        case 3: // Auto zero
                            this.mAutoZero5 = value;
                            break;
                        default:
                            break;
                    }
                    break;
                // Method numbers outside 1..5 fall here and leave every field unchanged.
                default:
                    break;
            }            
        }

        /// <summary>
        /// Moves the cursor only for 1..5. Other values are ignored and the previous cursor stays.
        /// Example: after SetCurrentMethod(2), calling SetCurrentMethod(6) leaves mCurrentMethod at
        /// 2, so later accessors still address method 2.
        /// </summary>
        public void SetCurrentMethod(int currentMethod)
        {
            if (1 <= currentMethod && currentMethod <= 5)
            {
                this.mCurrentMethod = currentMethod;
            }
        }

        // GETTERS

        /*
         * Function name: GetMethodName
         * Description  : Return first field
         * Returns      : string
        */
        public string GetMethodName()
        {
            // Picks the name stored for the cursor's method. Example: a cursor of 4 returns
            // mMethodeName4.
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mMethodeName1;
                case 2:
                    return this.mMethodeName2;
                case 3:
                    return this.mMethodeName3;
                case 4:
                    return this.mMethodeName4;
                case 5:
                    return this.mMethodeName5;
                // Reached only when mCurrentMethod was assigned outside 1..5 directly, since
                // SetCurrentMethod refuses such values.
                default:
                    return this.mErrStr;
            }
        }

        /*
         * Function name: GetParams
         * Description  : Return second field
         * Returns      : string
        */
        public string GetParams()
        {
            // Cursor 1..5 selects mParams1..mParams5. Any other cursor returns mErrStr.
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mParams1;

                case 2:
                    return this.mParams2;

                case 3:
                    return this.mParams3;

                case 4:
                    return this.mParams4;

                case 5:
                    return this.mParams5;

                default:
                    return this.mErrStr;
            }
        }

        /// <summary>
        /// Slot 1 of the current method. Example: a cursor of 4 returns mTare41. GetTare2 and
        /// GetTare3 follow the same pattern for slots 2 and 3.
        /// </summary>
        public string GetTare1()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mTare11;

                case 2:
                    return this.mTare21;

                case 3:
                    return this.mTare31;

                case 4:
                    return this.mTare41;

                case 5:
                    return this.mTare51;

                default:
                    return this.mErrStr;
            }
        }

        /// <summary>
        /// Returns slot 2 of the current method, the second digit of the field name. Example: a
        /// cursor of 3 returns mTare32.
        /// </summary>
        public string GetTare2()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mTare12;

                case 2:
                    return this.mTare22;

                case 3:
                    return this.mTare32;

                case 4:
                    return this.mTare42;

                case 5:
                    return this.mTare52;

                default:
                    return this.mErrStr;
            }
        }

        /// <summary>
        /// Returns slot 3 of the current method. Example: a cursor of 5 returns mTare53.
        /// </summary>
        public string GetTare3()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mTare13;

                case 2:
                    return this.mTare23;

                case 3:
                    return this.mTare33;

                case 4:
                    return this.mTare43;

                case 5:
                    return this.mTare53;

                default:
                    return this.mErrStr;
            }
        }

        /// <summary>
        /// Returns minimum-weight slot 1 of the current method. Example: a cursor of 2 returns
        /// mMinWeight21. Slots 2 and 3 follow in the next two getters.
        /// </summary>
        public string GetMinWeight1()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mMinWeight11;

                case 2:
                    return this.mMinWeight21;

                case 3:
                    return this.mMinWeight31;

                case 4:
                    return this.mMinWeight41;

                case 5:
                    return this.mMinWeight51;

                default:
                    return this.mErrStr;
            }
        }

        /// <summary>
        /// Returns minimum-weight slot 2 for the cursor's method. Example: a cursor of 1 returns
        /// mMinWeight12.
        /// </summary>
        public string GetMinWeight2()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mMinWeight12;

                case 2:
                    return this.mMinWeight22;

                case 3:
                    return this.mMinWeight32;

                case 4:
                    return this.mMinWeight42;

                case 5:
                    return this.mMinWeight52;

                default:
                    return this.mErrStr;
            }
        }

        /// <summary>
        /// Returns minimum-weight slot 3 for the cursor's method, or mErrStr for an out-of-range
        /// cursor.
        /// </summary>
        public string GetMinWeight3()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mMinWeight13;

                case 2:
                    return this.mMinWeight23;

                case 3:
                    return this.mMinWeight33;

                case 4:
                    return this.mMinWeight43;

                case 5:
                    return this.mMinWeight53;

                default:
                    return this.mErrStr;
            }
        }

        /// <summary>
        /// Returns the SDF of the current method, which is 1 unless changed. An out-of-range cursor
        /// yields -1.
        /// </summary>
        public int GetSDF()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mSDF1;

                case 2:
                    return this.mSDF2;

                case 3:
                    return this.mSDF3;

                case 4:
                    return this.mSDF4;

                case 5:
                    return this.mSDF5;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns the relative-error string of the current method, empty until set, or mErrStr for
        /// an out-of-range cursor.
        /// </summary>
        public string GetRelErr()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mRelErr1;

                case 2:
                    return this.mRelErr2;

                case 3:
                    return this.mRelErr3;

                case 4:
                    return this.mRelErr4;

                case 5:
                    return this.mRelErr5;

                default:
                    return this.mErrStr;
            }
        }

        /// <summary>
        /// Returns -1 both when the setting was never written and when the cursor is outside 1..5.
        /// </summary>
        public int GetWeighingMode()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mWeighingMode1;

                case 2:
                    return this.mWeighingMode2;

                case 3:
                    return this.mWeighingMode3;

                case 4:
                    return this.mWeighingMode4;

                case 5:
                    return this.mWeighingMode5;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Same pattern as GetWeighingMode for the environment code. Unset values and a bad cursor
        /// both read as -1.
        /// </summary>
        public int GetEnvironment()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mEnvironment1;

                case 2:
                    return this.mEnvironment2;

                case 3:
                    return this.mEnvironment3;

                case 4:
                    return this.mEnvironment4;

                case 5:
                    return this.mEnvironment5;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns the value-release code for the current method. -1 covers both an unset value and
        /// an invalid cursor.
        /// </summary>
        public int GetValueRelease()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mValueRelease1;

                case 2:
                    return this.mValueRelease2;

                case 3:
                    return this.mValueRelease3;

                case 4:
                    return this.mValueRelease4;

                case 5:
                    return this.mValueRelease5;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns the auto-zero code for the current method, or -1.
        /// </summary>
        public int GetAutoZero()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mAutoZero1;

                case 2:
                    return this.mAutoZero2;

                case 3:
                    return this.mAutoZero3;

                case 4:
                    return this.mAutoZero4;

                case 5:
                    return this.mAutoZero5;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// An unset readability reads as 0, because the constructor leaves these fields at their
        /// default, while an invalid cursor gives -1.
        /// </summary>
        public int GetReadability()
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    return this.mReadability1;

                case 2:
                    return this.mReadability2;

                case 3:
                    return this.mReadability3;

                case 4:
                    return this.mReadability4;

                case 5:
                    return this.mReadability5;

                default:
                    return -1;
            }
        }

        // SETTERS

        public void SetMethodName(string value)
        {
            // Stores the name for the cursor's method. There is no default branch, so with an
            // out-of-range cursor the value is silently discarded.
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mMethodeName1 = value;
                    break;
                case 2:
                    this.mMethodeName2 = value;
                    break;
                case 3:
                    this.mMethodeName3 = value;
                    break;
                case 4:
                    this.mMethodeName4 = value;
                    break;
                case 5:
                    this.mMethodeName5 = value;
                    break;
            }
        }

        /// <summary>
        /// Writes mParams1..mParams5 according to the cursor. An invalid cursor drops the value.
        /// </summary>
        public void SetParams(string value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mParams1 = value;
                    break;
                case 2:
                    this.mParams2 = value;
                    break;
                case 3:
                    this.mParams3 = value;
                    break;
                case 4:
                    this.mParams4 = value;
                    break;
                case 5:
                    this.mParams5 = value;
                    break;
            }
        }

        /// <summary>
        /// Writes slot 1 for the cursor's method. Storing an empty string makes GetNumberOfTares
        /// stop counting that slot. Storing null makes GetNumberOfTares throw on .Length when it
        /// reaches that method.
        /// </summary>
        public void SetTare1(string value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mTare11 = value;
                    break;
                case 2:
                    this.mTare21 = value;
                    break;
                case 3:
                    this.mTare31 = value;
                    break;
                case 4:
                    this.mTare41 = value;
                    break;
                case 5:
                    this.mTare51 = value;
                    break;
            }
        }

        /// <summary>
        /// Writes tare slot 2 for the cursor's method. The same empty-string and null effects on
        /// GetNumberOfTares apply.
        /// </summary>
        public void SetTare2(string value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mTare12 = value;
                    break;
                case 2:
                    this.mTare22 = value;
                    break;
                case 3:
                    this.mTare32 = value;
                    break;
                case 4:
                    this.mTare42 = value;
                    break;
                case 5:
                    this.mTare52 = value;
                    break;
            }
        }

        /// <summary>
        /// Writes tare slot 3 for the cursor's method, with the same effects on GetNumberOfTares.
        /// </summary>
        public void SetTare3(string value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mTare13 = value;
                    break;
                case 2:
                    this.mTare23 = value;
                    break;
                case 3:
                    this.mTare33 = value;
                    break;
                case 4:
                    this.mTare43 = value;
                    break;
                case 5:
                    this.mTare53 = value;
                    break;
            }
        }

        /// <summary>
        /// Writes minimum-weight slot 1 for the cursor's method. No counter depends on these slots.
        /// </summary>
        public void SetMinWeight1(string value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mMinWeight11 = value;
                    break;
                case 2:
                    this.mMinWeight21 = value;
                    break;
                case 3:
                    this.mMinWeight31 = value;
                    break;
                case 4:
                    this.mMinWeight41 = value;
                    break;
                case 5:
                    this.mMinWeight51 = value;
                    break;
            }
        }

        /// <summary>
        /// Writes minimum-weight slot 2 for the cursor's method, or nothing for an invalid cursor.
        /// </summary>
        public void SetMinWeight2(string value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mMinWeight12 = value;
                    break;
                case 2:
                    this.mMinWeight22 = value;
                    break;
                case 3:
                    this.mMinWeight32 = value;
                    break;
                case 4:
                    this.mMinWeight42 = value;
                    break;
                case 5:
                    this.mMinWeight52 = value;
                    break;
            }
        }

        /// <summary>
        /// Writes minimum-weight slot 3 for the cursor's method, or nothing for an invalid cursor.
        /// </summary>
        public void SetMinWeight3(string value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mMinWeight13 = value;
                    break;
                case 2:
                    this.mMinWeight23 = value;
                    break;
                case 3:
                    this.mMinWeight33 = value;
                    break;
                case 4:
                    this.mMinWeight43 = value;
                    break;
                case 5:
                    this.mMinWeight53 = value;
                    break;
            }
        }

        /// <summary>
        /// Replaces the starting value of 1 for the cursor's method. Any int is accepted without a
        /// range check.
        /// </summary>
        public void SetSDF(int value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mSDF1 = value;
                    break;
                case 2:
                    this.mSDF2 = value;
                    break;
                case 3:
                    this.mSDF3 = value;
                    break;
                case 4:
                    this.mSDF4 = value;
                    break;
                case 5:
                    this.mSDF5 = value;
                    break;
            }
        }

        /// <summary>
        /// Writes the relative-error string for the cursor's method, unchecked.
        /// </summary>
        public void SetRelErr(string value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mRelErr1 = value;
                    break;
                case 2:
                    this.mRelErr2 = value;
                    break;
                case 3:
                    this.mRelErr3 = value;
                    break;
                case 4:
                    this.mRelErr4 = value;
                    break;
                case 5:
                    this.mRelErr5 = value;
                    break;
            }
        }

        /// <summary>
        /// The cursor-based counterpart of FillFilters parameter 0. It writes the same
        /// mWeighingModeN fields.
        /// </summary>
        public void SetWeighingMode(int value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mWeighingMode1 = value;
                    break;
                case 2:
                    this.mWeighingMode2 = value;
                    break;
                case 3:
                    this.mWeighingMode3 = value;
                    break;
                case 4:
                    this.mWeighingMode4 = value;
                    break;
                case 5:
                    this.mWeighingMode5 = value;
                    break;
            }
        }

        /// <summary>
        /// The cursor-based counterpart of FillFilters parameter 1.
        /// </summary>
        public void SetEnvironment(int value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mEnvironment1 = value;
                    break;
                case 2:
                    this.mEnvironment2 = value;
                    break;
                case 3:
                    this.mEnvironment3 = value;
                    break;
                case 4:
                    this.mEnvironment4 = value;
                    break;
                case 5:
                    this.mEnvironment5 = value;
                    break;
            }
        }

        /// <summary>
        /// The cursor-based counterpart of FillFilters parameter 2.
        /// </summary>
        public void SetValueRelease(int value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mValueRelease1 = value;
                    break;
                case 2:
                    this.mValueRelease2 = value;
                    break;
                case 3:
                    this.mValueRelease3 = value;
                    break;
                case 4:
                    this.mValueRelease4 = value;
                    break;
                case 5:
                    this.mValueRelease5 = value;
                    break;
            }
        }

        /// <summary>
        /// The cursor-based counterpart of FillFilters parameter 3.
        /// </summary>
        public void SetAutoZero(int value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mAutoZero1 = value;
                    break;
                case 2:
                    this.mAutoZero2 = value;
                    break;
                case 3:
                    this.mAutoZero3 = value;
                    break;
                case 4:
                    this.mAutoZero4 = value;
                    break;
                case 5:
                    this.mAutoZero5 = value;
                    break;
            }
        }

        /// <summary>
        /// Sets readability for the cursor's method. FillFilters has no index for readability, so
        /// this and direct assignment are the only ways to move it off 0.
        /// </summary>
        public void SetReadability(int value)
        {
            switch (this.mCurrentMethod)
            {
                case 1:
                    this.mReadability1 = value;
                    break;
                case 2:
                    this.mReadability2 = value;
                    break;
                case 3:
                    this.mReadability3 = value;
                    break;
                case 4:
                    this.mReadability4 = value;
                    break;
                case 5:
                    this.mReadability5 = value;
                    break;
            }
        }

        /// <summary>
        /// Counts the non-empty tare slots of the current method and never returns less than 1, so
        /// the result is always 1, 2 or 3.
        /// </summary>
        public int GetNumberOfTares()
        {
            int retArg = 0;

            // With a cursor outside 1..5 no case matches, retArg stays 0, and the floor below
            // turns it into 1.
            switch (this.mCurrentMethod)
            {
                case 1:
                    // Each slot is tested on its own, so gaps count correctly. Example: with a
                    // cursor of 1, mTare11 = "5", mTare12 = "" and mTare13 = "7" give 2.
                    retArg += (mTare11.Length > 0) ? 1 : 0;
                    retArg += (mTare12.Length > 0) ? 1 : 0;
                    retArg += (mTare13.Length > 0) ? 1 : 0;
                    break;
                case 2:
                    retArg += (mTare21.Length > 0) ? 1 : 0;
                    retArg += (mTare22.Length > 0) ? 1 : 0;
                    retArg += (mTare23.Length > 0) ? 1 : 0;
                    break;
                case 3:
                    retArg += (mTare31.Length > 0) ? 1 : 0;
                    retArg += (mTare32.Length > 0) ? 1 : 0;
                    retArg += (mTare33.Length > 0) ? 1 : 0;
                    break;
                case 4:
                    retArg += (mTare41.Length > 0) ? 1 : 0;
                    retArg += (mTare42.Length > 0) ? 1 : 0;
                    retArg += (mTare43.Length > 0) ? 1 : 0;
                    break;
                case 5: 
                    retArg += (mTare51.Length > 0) ? 1 : 0;
                    retArg += (mTare52.Length > 0) ? 1 : 0;
                    retArg += (mTare53.Length > 0) ? 1 : 0;
                    break;
            }

            // Raises a count of 0 to 1. As a result, a method with no tare text and a method with
            // one filled slot both report 1.
            if (retArg == 0)
            {
                retArg = 1;
            }

            return retArg;
        }
    }
}
