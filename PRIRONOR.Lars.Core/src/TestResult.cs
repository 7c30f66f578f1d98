using System.Linq;

using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.Lars.Core
{
    /*! \defgroup ResultStructures Result Structures
     * Provided below are data enclosures returned within instances of 
     * TestResult, by the implementations of TestBase.
     */

    //! Parameters for the repeatability test
    /*! \ingroup ResultStructures */
    public class RepeatabilityTestParameters : TestParameters
    {
        #region "Properties"
        //! Number of points to weigh
        public int Points
        {
            get;
            set;
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// Points stays 0 until set.
        /// </summary>
        public RepeatabilityTestParameters()
        {
        }
        #endregion
    }

    //! Result from balance (used for all types of test)
    /*! \ingroup ResultStructures */
    public class Result : LevelSensorStateResult
    {
        #region "Constructors"
        /// <summary>
        /// Adds no members; gives LevelSensorStateResult the name shared by all test types.
        /// </summary>
        public Result()
        {
        }
        #endregion
    }
}
