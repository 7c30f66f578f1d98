/*
 * Holds the data a test collects from the balance: calibration, minimum-weigh and
 * tolerance-profile lists, service weighing settings, maximum weight with its unit, and a
 * selectable-units value. The three lists are created once in the constructor and exposed only
 * through getters, so callers fill and clear them in place rather than replacing them.
 * GetMinWeighDataOfToleranceProfile reads the minimum-weigh list to pick the entries that belong
 * to one tolerance profile.
 */
using System;
using System.Collections.Generic;

using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.Data;

namespace PRIRONOR.Lars.Core.Tests
{
    public class DaVinciManagerTestResult : TestResult
    {
        #region Fields

        private List<CalibrationData> listCalibrationData;
        private List<MinWeighData> listMinWeighData;
        private List<ToleranceProfileData> listToleranceProfileData;
        private WeighingSettings serviceWeighingSettings;
        private double maxWeight;
        private Unit maxWeightUnit;
        private UInt32 balanceSelectableUnits;

        #endregion

        #region Constructor

        public DaVinciManagerTestResult()
        {
            // The lists are never reassigned after this point, so the list properties never return
            // null.
            listCalibrationData = new List<CalibrationData>();
            listMinWeighData = new List<MinWeighData>();
            listToleranceProfileData = new List<ToleranceProfileData>();
            serviceWeighingSettings = new WeighingSettings();
            maxWeight = 0;
            maxWeightUnit = Unit.Gram;
            balanceSelectableUnits = 471859199;
        }

        #endregion

        #region Properties

        public List<CalibrationData> ListCalibrationData
        {
            get { return listCalibrationData; }
        }


        public List<MinWeighData> ListMinWeighData
        {
            get { return listMinWeighData; }
        }

        public List<ToleranceProfileData> ListToleranceProfileData
        {
            get { return listToleranceProfileData; }
        }

        public Double MaxWeight
        {
            get { return maxWeight; }
            set { maxWeight = value; }
        }

        public Unit MaxWeightUnit
        {
            get { return maxWeightUnit; }
            set { maxWeightUnit = value; }
        }

        public UInt32 BalanceSelectableUnits
        {
            get { return balanceSelectableUnits; }
            set { balanceSelectableUnits = value; }
        }

        public WeighingSettings ServiceWeighingSettings
        {
            get { return serviceWeighingSettings; }
            // Stores a new WeighingSettings constructed from the given value, not the caller's
            // reference itself.
            set { serviceWeighingSettings = new WeighingSettings(value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Walks the whole minimum-weigh list in order and returns a fresh list holding a new
        /// MinWeighData built from each entry whose ToleranceProfileID equals the argument; with no
        /// match or an empty source list the result is an empty list, never null.
        /// </summary>
        public List<MinWeighData> GetMinWeighDataOfToleranceProfile(int inToleranceProfileID)
        {
            List<MinWeighData> outMWData = new List<MinWeighData>();

            foreach (MinWeighData mwData in listMinWeighData)
            {
                if (mwData.ToleranceProfileID == inToleranceProfileID)
                    outMWData.Add(new MinWeighData(mwData));
            }

            return outMWData;
        }

        #endregion
    }
}
