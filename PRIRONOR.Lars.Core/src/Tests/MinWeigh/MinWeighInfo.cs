/*
 * Stores the settings for up to five methods in separate numbered fields, one set per method, and
 * reaches them through a cursor, mCurrentMethod. SetCurrentMethod moves the cursor. The other Get
 * and Set methods then read or write only the fields whose suffix matches that cursor, so the
 * cursor must be set before each group of calls. Tares and minimum weights have three slots per
 * method, named by method and then slot, so mTare23 is method 2, slot 3. FillFilters is the one
 * writer that takes the method number as an argument instead of using the cursor. With a cursor
 * outside 1 to 5, reads return mErrStr or -1 and writes do nothing.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public class MinWeighInfo
    {
        /// <summary>
        /// Raising this value alone adds no slots. The fields, every switch and the range check in
        /// SetCurrentMethod are written for exactly five methods.
        /// </summary>
        public const int MAX_METHODS = 5;
        /// <summary>
        /// Text settings start empty, SDF starts at 1, the four filter settings start at -1 and the
        /// cursor starts on method 1. The readability fields are not assigned here, so they hold
        /// the int default 0.
        /// </summary>
        public MinWeighInfo()
        {
            mMethodsCnt = 0;
            mMethodeName1 = string.Empty;
            mMethodeName2 = string.Empty;
            mMethodeName3 = string.Empty;
            mMethodeName4 = string.Empty;
            mMethodeName5 = string.Empty;

            mParams1 = string.Empty;
            mParams2 = string.Empty;
            mParams3 = string.Empty;
            mParams4 = string.Empty;
            mParams5 = string.Empty;

            // An empty tare string counts as unused in GetNumberOfTares. Because all fifteen start
            // empty, that count falls back to 1 for every method until a tare is stored.
            mTare11 = string.Empty;
            mTare12 = string.Empty;
            mTare13 = string.Empty;
            mTare21 = string.Empty;
            mTare22 = string.Empty;
            mTare23 = string.Empty;
            mTare31 = string.Empty;
            mTare32 = string.Empty;
            mTare33 = string.Empty;
            mTare41 = string.Empty;
            mTare42 = string.Empty;
            mTare43 = string.Empty;
            mTare51 = string.Empty;
            mTare52 = string.Empty;
            mTare53 = string.Empty;

            mMinWeight11 = string.Empty;
            mMinWeight12 = string.Empty;
            mMinWeight13 = string.Empty;
            mMinWeight21 = string.Empty;
            mMinWeight22 = string.Empty;
            mMinWeight23 = string.Empty;
            mMinWeight31 = string.Empty;
            mMinWeight32 = string.Empty;
            mMinWeight33 = string.Empty;
            mMinWeight41 = string.Empty;
            mMinWeight42 = string.Empty;
            mMinWeight43 = string.Empty;
            mMinWeight51 = string.Empty;
            mMinWeight52 = string.Empty;
            mMinWeight53 = string.Empty;

            // SDF starts at 1, unlike the filter settings, so GetSDF gives 1 for an untouched
            // method and -1 only for a cursor outside 1 to 5.
            mSDF1 = 1;
            mSDF2 = 1;
            mSDF3 = 1;
            mSDF4 = 1;
            mSDF5 = 1;

            mRelErr1 = string.Empty;
            mRelErr2 = string.Empty;
            mRelErr3 = string.Empty;
            mRelErr4 = string.Empty;
            mRelErr5 = string.Empty;

            // -1 is both the starting value for weighing mode, environment, value release and auto
            // zero, and the value their getters return for an out-of-range cursor. So -1 from
            // those getters means either that nothing has been written yet or that the cursor is
            // out of range.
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

            // Method 1 is selected from the start, so getters and setters act on the first set of
            // fields until SetCurrentMethod picks another.
            mCurrentMethod = 1;
            // The string getters return this when mCurrentMethod lies outside 1 to 5. It is a
            // public field, so callers can replace the text.
            mErrStr = "Error";
        }
        /// <summary>
        /// Writes one filter setting for the method given by number and leaves mCurrentMethod
        /// untouched. parameter picks the field: 0 is weighing mode, 1 environment, 2 value release
        /// and 3 auto zero. For example, FillFilters(3, 1, 7) sets mEnvironment3 to 7. A method
        /// outside 1 to 5 or a parameter outside 0 to 3 is ignored and raises no error.
        /// </summary>
        public void FillFilters(int method, int parameter, int value)
        {
            switch (method)
            {
                case 1:
                    // The inner switches have no default, so a parameter of 4 or more, or a
                    // negative one, matches no case and every field keeps its value.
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
                case 4:
                    switch (parameter)
                    {
                        case 0:
                            mWeighingMode4 = value;
                            break;
                        case 1:
                            mEnvironment4 = value;
                            break;
                        case 2:
                            mValueRelease4 = value;
                            break;
                        case 3:
                            mAutoZero4 = value;
                            break;
                    }
                    break;
                case 5:
                    switch (parameter)
                    {
                        case 0:
                            mWeighingMode5 = value;
                            break;
                        case 1:
                            mEnvironment5 = value;
                            break;
                        case 2:
                            mValueRelease5 = value;
                            break;
                        case 3:
                            mAutoZero5 = value;
                            break;
                    }
                    break;
                // An unknown method number drops the value silently, just as an unknown parameter
                // does.
                default:
                    break;
            }
        }
        /// <summary>
        /// Moves the cursor only for values 1 to 5. Anything else, such as 0 or 6, leaves the
        /// previous method selected, so later calls still act on that method and the caller gets no
        /// sign that the request was refused.
        /// </summary>
        public void SetCurrentMethod(int currentMethod)
        {
            if (1 <= currentMethod && currentMethod <= 5)
            {
                mCurrentMethod = currentMethod;
            }
        }
        /// <summary>
        /// Returns the name stored for the current method. It returns mErrStr only if
        /// mCurrentMethod was pushed outside 1 to 5 by writing the public field directly, since
        /// SetCurrentMethod keeps it in range.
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
                case 4:
                    return mMethodeName4;
                case 5:
                    return mMethodeName5;
                default:
                    return (mErrStr);
            }
        }
        /// <summary>
        /// Uses the same lookup as GetMethodName, but for the parameter text of the current method.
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
                case 4:
                    return mParams4;
                case 5:
                    return mParams5;
                default:
                    return (mErrStr);
            }
        }
        /// <summary>
        /// Returns slot 1 of the current method's tares. In the field name the first digit is the
        /// method and the second is the slot, so method 4 gives mTare41.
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
                case 4:
                    return mTare41;
                case 5:
                    return mTare51;
                default:
                    return (mErrStr);
            }
        }
        /// <summary>
        /// Returns slot 2 of the current method's tares; for example, method 3 gives mTare32.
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
                case 4:
                    return mTare42;
                case 5:
                    return mTare52;
                default:
                    return (mErrStr);
            }
        }
        /// <summary>
        /// Returns slot 3 of the current method's tares; for example, method 5 gives mTare53.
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
                case 4:
                    return mTare43;
                case 5:
                    return mTare53;
                default:
                    return (mErrStr);
            }
        }
        /// <summary>
        /// Minimum weights use the same method-then-slot numbering as tares, so slot 1 of method 2
        /// is mMinWeight21.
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
                case 4:
                    return mMinWeight41;
                case 5:
                    return mMinWeight51;
                default:
                    return (mErrStr);
            }
        }
        /// <summary>
        /// Returns slot 2 of the current method's minimum weights; for example, method 1 gives
        /// mMinWeight12.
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
                case 4:
                    return mMinWeight42;
                case 5:
                    return mMinWeight52;
                default:
                    return (mErrStr);
            }
        }
        /// <summary>
        /// Returns slot 3 of the current method's minimum weights; for example, method 4 gives
        /// mMinWeight43.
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
                case 4:
                    return mMinWeight43;
                case 5:
                    return mMinWeight53;
                default:
                    return (mErrStr);
            }
        }
        /// <summary>
        /// This getter returns an int, so an out-of-range cursor gives -1 rather than mErrStr. With
        /// the constructor's defaults, an untouched method gives 1.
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
                case 4:
                    return mSDF4;
                case 5:
                    return mSDF5;
                default:
                    return (-1);
            }
        }
        /// <summary>
        /// Relative error is kept as text, so an out-of-range cursor returns mErrStr, as the other
        /// string getters do.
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
                case 4:
                    return mRelErr4;
                case 5:
                    return mRelErr5;
                default:
                    return (mErrStr);
            }
        }
        /// <summary>
        /// Returns -1 both before any weighing mode has been written for the current method and
        /// when the cursor is out of range.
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
                case 4:
                    return mWeighingMode4;
                case 5:
                    return mWeighingMode5;
                default:
                    return (-1);
            }
        }
        /// <summary>
        /// Reads the field that FillFilters writes with parameter 1. The value is -1 until
        /// something has been stored for the current method.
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
                case 4:
                    return mEnvironment4;
                case 5:
                    return mEnvironment5;
                default:
                    return (-1);
            }
        }
        /// <summary>
        /// Reads the field that FillFilters writes with parameter 2. The value is -1 until
        /// something has been stored for the current method.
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
                case 4:
                    return mValueRelease4;
                case 5:
                    return mValueRelease5;
                default:
                    return (-1);
            }
        }
        /// <summary>
        /// Reads the field that FillFilters writes with parameter 3. The value is -1 until
        /// something has been stored for the current method.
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
                case 4:
                    return mAutoZero4;
                case 5:
                    return mAutoZero5;
                default:
                    return (-1);
            }
        }
        /// <summary>
        /// Unlike the other int getters, an untouched method gives 0 here, because the constructor
        /// never assigns the readability fields. An out-of-range cursor still gives -1.
        /// </summary>
        public int GetReadability()
        {
            switch (mCurrentMethod)
            {
                case 1:
                    return mReadability1;
                case 2:
                    return mReadability2;
                case 3:
                    return mReadability3;
                case 4:
                    return mReadability4;
                case 5:
                    return mReadability5;
                default:
                    return (-1);
            }
        }
        /// <summary>
        /// Writes only the current method's slot; with mCurrentMethod outside 1 to 5 the value is
        /// discarded. value is stored as given, with no check for null or empty.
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
                case 4:
                    mMethodeName4 = value;
                    break;
                case 5:
                    mMethodeName5 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes the parameter text for the current method only, following the same cursor rule as
        /// SetMethodName.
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
                case 4:
                    mParams4 = value;
                    break;
                case 5:
                    mParams5 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Any non-empty string, even a single space, makes this slot count in GetNumberOfTares,
        /// and an empty string makes it not count. value must not be null, because that count reads
        /// Length without a null check.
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
                case 4:
                    mTare41 = value;
                    break;
                case 5:
                    mTare51 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes slot 2 for the current method; the same non-empty and non-null rule as SetTare1
        /// applies to the tare count.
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
                case 4:
                    mTare42 = value;
                    break;
                case 5:
                    mTare52 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes slot 3 for the current method; the same non-empty and non-null rule as SetTare1
        /// applies to the tare count.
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
                case 4:
                    mTare43 = value;
                    break;
                case 5:
                    mTare53 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes slot 1 of the current method's minimum weights. Nothing ties it to the matching
        /// tare slot, and the tare count ignores these fields.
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
                case 4:
                    mMinWeight41 = value;
                    break;
                case 5:
                    mMinWeight51 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes slot 2 of the current method's minimum weights; for example, with method 5
        /// current it sets mMinWeight52.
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
                case 4:
                    mMinWeight42 = value;
                    break;
                case 5:
                    mMinWeight52 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes slot 3 of the current method's minimum weights; for example, with method 2
        /// current it sets mMinWeight23.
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
                case 4:
                    mMinWeight43 = value;
                    break;
                case 5:
                    mMinWeight53 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The value is stored as given for the current method, with no range check, so 0 or a
        /// negative value replaces the default of 1.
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
                case 4:
                    mSDF4 = value;
                    break;
                case 5:
                    mSDF5 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Stores the relative error text for the current method; an out-of-range cursor discards
        /// it.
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
                case 4:
                    mRelErr4 = value;
                    break;
                case 5:
                    mRelErr5 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes the same field that FillFilters writes with parameter 0, but picks the method
        /// from the cursor instead of an argument.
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
                case 4:
                    mWeighingMode4 = value;
                    break;
                case 5:
                    mWeighingMode5 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes the same field that FillFilters writes with parameter 1, for the method selected
        /// by the cursor.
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
                case 4:
                    mEnvironment4 = value;
                    break;
                case 5:
                    mEnvironment5 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes the same field that FillFilters writes with parameter 2, for the method selected
        /// by the cursor.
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
                case 4:
                    mValueRelease4 = value;
                    break;
                case 5:
                    mValueRelease5 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes the same field that FillFilters writes with parameter 3, for the method selected
        /// by the cursor.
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
                case 4:
                    mAutoZero4 = value;
                    break;
                case 5:
                    mAutoZero5 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// This is the only method that gives readability a value, because FillFilters has no
        /// parameter for it.
        /// </summary>
        public void SetReadability(int value)
        {
            switch (mCurrentMethod)
            {
                case 1:
                    mReadability1 = value;
                    break;
                case 2:
                    mReadability2 = value;
                    break;
                case 3:
                    mReadability3 = value;
                    break;
                case 4:
                    mReadability4 = value;
                    break;
                case 5:
                    mReadability5 = value;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Counts how many of the current method's three tare slots hold a non-empty string, which
        /// gives 0 to 3, then raises 0 to 1. For example, with method 2 current, mTare21 = "5",
        /// mTare22 = "" and mTare23 = "7" give 2, and three empty slots give 1. Slots are counted
        /// rather than read in order, so an empty slot 2 does not stop slot 3 from counting.
        /// </summary>
        public int GetNumberOfTares()
        {
            int result = 0;
            switch (mCurrentMethod)
            {
                case 1:
                    result += mTare11.Length > 0 ? 1 : 0;
                    result += mTare12.Length > 0 ? 1 : 0;
                    result += mTare13.Length > 0 ? 1 : 0;
                    break;
                case 2:
                    result += mTare21.Length > 0 ? 1 : 0;
                    result += mTare22.Length > 0 ? 1 : 0;
                    result += mTare23.Length > 0 ? 1 : 0;
                    break;
                case 3:
                    result += mTare31.Length > 0 ? 1 : 0;
                    result += mTare32.Length > 0 ? 1 : 0;
                    result += mTare33.Length > 0 ? 1 : 0;
                    break;
                case 4:
                    result += mTare41.Length > 0 ? 1 : 0;
                    result += mTare42.Length > 0 ? 1 : 0;
                    result += mTare43.Length > 0 ? 1 : 0;
                    break;
                case 5:
                    result += mTare51.Length > 0 ? 1 : 0;
                    result += mTare52.Length > 0 ? 1 : 0;
                    result += mTare53.Length > 0 ? 1 : 0;
                    break;
                default:
                    break;
            }
            // A result of 0, from three empty slots or from a cursor outside 1 to 5, is reported
            // as 1, so callers always get at least one tare.
            if (result == 0)
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Every field is public, so callers can read or write any method's slot directly and
        /// bypass mCurrentMethod, as well as going through the cursor methods.
        /// </summary>
        public string mMethodeName1;
        public string mMethodeName2;
        public string mMethodeName3;
        public string mMethodeName4;
        public string mMethodeName5;
        public string mParams1;
        public string mParams2;
        public string mParams3;
        public string mParams4;
        public string mParams5;

        /// <summary>
        /// Tare slots: the first digit is the method (1 to 5) and the second the slot (1 to 3),
        /// fifteen fields in all. An empty string marks an unused slot.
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
        /// Minimum-weight slots, numbered by method and then slot like the tares, fifteen fields in
        /// all.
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
        /// One SDF per method, starting at 1.
        /// </summary>
        public int mSDF1;
        public int mSDF2;
        public int mSDF3;
        public int mSDF4;
        public int mSDF5;

        public string mRelErr1;
        public string mRelErr2;
        public string mRelErr3;
        public string mRelErr4;
        public string mRelErr5;

        /// <summary>
        /// Filter settings in four groups of five, one per method. FillFilters or the matching
        /// setters write them, and each starts at -1.
        /// </summary>
        public int mWeighingMode1;
        public int mWeighingMode2;
        public int mWeighingMode3;
        public int mWeighingMode4;
        public int mWeighingMode5;

        public int mEnvironment1;
        public int mEnvironment2;
        public int mEnvironment3;
        public int mEnvironment4;
        public int mEnvironment5;

        public int mValueRelease1;
        public int mValueRelease2;
        public int mValueRelease3;
        public int mValueRelease4;
        public int mValueRelease5;

        public int mAutoZero1;
        public int mAutoZero2;
        public int mAutoZero3;
        public int mAutoZero4;
        public int mAutoZero5;

        /// <summary>
        /// Readability is not set in the constructor, so each field stays 0 until SetReadability
        /// runs with that method current.
        /// </summary>
        public int mReadability1;
        public int mReadability2;
        public int mReadability3;
        public int mReadability4;
        public int mReadability5;

        /// <summary>
        /// The constructor sets this to 0, and no method in this class changes it.
        /// </summary>
        public int mMethodsCnt;
        /// <summary>
        /// This cursor selects which suffix the Get and Set methods use. It is public, so a direct
        /// write can place it outside 1 to 5, which SetCurrentMethod does not allow.
        /// </summary>
        public int mCurrentMethod;
        public string mErrStr;
    }
}
