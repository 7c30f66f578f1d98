/*
 * Keeps one shared set of tolerance and range parameters (ModelParams) for the device
 * DeviceManager reports, looked up by model name through DsmService.Instance.ArmClient. Initialize
 * must fill the model list first; until then Update returns without doing anything and leaves
 * triggerUpdate set. Reading ModelParams runs Update while triggerUpdate is set, and Update
 * searches again only when the detected model name differs from the last one used. Reset clears
 * the cached name and parameters so the next Update searches again, while SetModelParams
 * overwrites the parameters from a GodotTolerances object instead.
 */
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.Data.Godot;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;
using System;
using System.Collections.Generic;

namespace PRIRONOR.Lars.Core
{
	public class ToleranceTable
	{
		#region private properties
		
		/// <summary>
		/// Filled by Initialize; Update does nothing while this is still null.
		/// </summary>
		private List<string> godotListOfModels;
		private bool isGODOTDataAvailable;
		/// <summary>
		/// Manufacturer passed to every ArmClient lookup. GetModelParams(string, string) replaces
		/// it with the first device's manufacturer when the configuration lookup fails, and the new
		/// value stays for all later calls.
		/// </summary>
		private string manufacturer_default = "SYNEREX ALNOLOR";
		private ModelParams modelParams;
		private string serialNumber = string.Empty;
		/// <summary>
		/// Last model name a lookup was tried with; Update compares the detected name against it to
		/// skip repeated lookups.
		/// </summary>
		private string activeModelName;
		/// <summary>
		/// Starts true, so the first ModelParams read runs Update.
		/// </summary>
		private bool triggerUpdate = true;

        #endregion

        #region public properties

        public bool IsGODOTDataAvailable { get { return isGODOTDataAvailable; } }

        public ModelParams ModelParams
		{
			get
			{
				if (triggerUpdate)
				{
					Update();
				}
				return modelParams;
			}
		}

		#endregion

		/// <summary>
		/// Object instance for Singleton Pattern
		/// </summary>
		private static ToleranceTable instance = null;

		/// <summary>
		/// Created on first access and shared by all callers.
		/// </summary>
		public static ToleranceTable Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ToleranceTable();
				}

				return instance;
			}
		}

		/// <summary>
		/// Setting true runs Update at once; setting false only stops the ModelParams getter from
		/// calling Update.
		/// </summary>
		public bool TriggerUpdate
		{
			set
			{
				triggerUpdate = value;
				if (triggerUpdate)
				{
					Update();
				}
			}

		}

		/// <summary>
		/// A failing first call is retried once; an exception from the second call reaches the
		/// caller.
		/// </summary>
		public void Initialize()
		{
			try
			{
				godotListOfModels = new List<string>(PRIRONOR.Lars.Core.DSMTools.DsmService.Instance.ArmClient.GetModelListByGodot());
			}
			catch
			{
				godotListOfModels = new List<string>(PRIRONOR.Lars.Core.DSMTools.DsmService.Instance.ArmClient.GetModelListByGodot());
			}
		}

		/// <summary>
		/// Updates the tolerances by reading the needed information from the active device and the ISFS database.
		/// </summary>
		public void Update()
		{
			// With no current device or no model list, triggerUpdate stays true, so the next
			// ModelParams read tries again.
			if (DeviceManager.Instance.CurrentDevice != null && godotListOfModels != null)
			{
				string detectedModelName = DeviceManager.Instance.CurrentDevice.MasterDeviceType;
				bool success = false;

				DataItem item = null;
				// Lookups run only for a new name. Each fallback below runs only when all earlier
				// ones failed and replaces activeModelName with the name it tried, so after a
				// fallback a later Update for the same device compares unequal and searches again.
				if (activeModelName == null || activeModelName != detectedModelName)
				{
					activeModelName = detectedModelName;

					success = GetModelParams(activeModelName);

					if (!success)
					{
						// Second try: the ProductType item from the device data block, used only
						// when its status is not None.
						item = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.ProductType);

						if (item != null && item.Status != DataItemState.None)
						{
							detectedModelName = (string)item.Data;
							activeModelName = detectedModelName;
							success = GetModelParams(activeModelName);
						}
					}

					if (!success)
					{
						int idx = activeModelName.IndexOf('/');
                        // sometimes we get something like "ML204/1B", but wne need only the first part before "/" 
                        if (idx > 1 && idx < activeModelName.Length - 1 && char.IsNumber(activeModelName[idx+1]))
                        {
							activeModelName = activeModelName.Substring(0, idx);
							success = GetModelParams(activeModelName);
						}
					}

					if (!success)
					{
                        // then use device commercial type
						item = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.CommercialType);
                        // Fourth try: the CommercialType item, under the same status rule as
                        // ProductType.
                        if(item != null && item.Status != DataItemState.None)
                        {
							detectedModelName = (string)item.Data;
							activeModelName = detectedModelName;
							success = GetModelParams(activeModelName);
						}
					}

					if (!success)
					{
						int idx = activeModelName.IndexOf('/');
						// Last try cuts at any slash past index 1, with no check on the character
						// after it, e.g. AB/X gives AB.
						if (idx > 1)
						{
							activeModelName = activeModelName.Substring(0, idx);
							success = GetModelParams(activeModelName);
						}
					}

				}

                // Cleared whether or not a lookup succeeded, so the getter will not search again
                // until the name changes or TriggerUpdate is set.
                triggerUpdate = false;
            }
        }

        public void SetSerialNumber(string snr) { serialNumber = snr; }

		/// <summary>
		/// Looks up the model with the given configuration, retrying once with the manufacturer of
		/// the first device registered for serialNumber (set by SetSerialNumber). The parameters
		/// are copied from the last element of GetConfigurationsByModel's result. When the model is
		/// found but no configurations come back, modelParams and isGODOTDataAvailable keep their
		/// earlier values and that earlier flag is returned.
		/// </summary>
		public bool GetModelParams(string modelName, string configuration)
		{
			Model model = PRIRONOR.Lars.Core.DSMTools.DsmService.Instance.ArmClient.GetModelWeighingConfiguration(modelName, configuration, manufacturer_default);
			if (model == null)
			{
				ArmService.Device[] dev = PRIRONOR.Lars.Core.DSMTools.DsmService.Instance.ArmClient.GetDevices(this.serialNumber);
				manufacturer_default = dev[0].Manufacturer;
				model = PRIRONOR.Lars.Core.DSMTools.DsmService.Instance.ArmClient.GetModelWeighingConfiguration(modelName, configuration, manufacturer_default);
			}

			if (model != null)
			{
				ConfigurationWeighing[] allConfigsByModel = PRIRONOR.Lars.Core.DSMTools.DsmService.Instance.ArmClient.GetConfigurationsByModel(modelName, manufacturer_default);
				if (allConfigsByModel != null && allConfigsByModel.Length > 0)
				{
					isGODOTDataAvailable = true;
					int lastAddedConfigurationIndex = allConfigsByModel.Length - 1;

					modelParams = new ModelParams();

					modelParams.Repeatability = allConfigsByModel[lastAddedConfigurationIndex].Repeatability;
					modelParams.Eccentricity = allConfigsByModel[lastAddedConfigurationIndex].Eccentricity;
					modelParams.Sensitivity = allConfigsByModel[lastAddedConfigurationIndex].Sensitivity;
					modelParams.Linearity = allConfigsByModel[lastAddedConfigurationIndex].Linearity;
					modelParams.Unit = Unit.Parse(allConfigsByModel[lastAddedConfigurationIndex].UnitOfMeasure);
					modelParams.Capacity1 = allConfigsByModel[lastAddedConfigurationIndex].Capacity1;
					modelParams.Resolution1 = allConfigsByModel[lastAddedConfigurationIndex].D1;

					// Capacity2 and D2 are optional and copied only when present.
					if (allConfigsByModel[lastAddedConfigurationIndex].Capacity2 != null)
						modelParams.Capacity2 = (decimal)allConfigsByModel[lastAddedConfigurationIndex].Capacity2;

					if (allConfigsByModel[lastAddedConfigurationIndex].D2 != null)
						modelParams.Resolution2 = (decimal)allConfigsByModel[lastAddedConfigurationIndex].D2;

					// Range type is matched by substring; Delta is checked last, so a text
					// containing both Dual and Delta yields DeltaRange.
					modelParams.RangeType = RangeType.SingleRange;
					if (allConfigsByModel[lastAddedConfigurationIndex].RangeType.Contains("Dual"))
					{
						modelParams.RangeType = RangeType.DualRange;
					}
					if (allConfigsByModel[lastAddedConfigurationIndex].RangeType.Contains("Delta"))
					{
						modelParams.RangeType = RangeType.DeltaRange;
					}
				}
			}
			else
			{
				// Only a model missing under both manufacturers clears the parameters.
				isGODOTDataAvailable = false;
				modelParams = null;
			}


			return isGODOTDataAvailable;
		}

		/// <summary>
		/// Chooses the first configuration that has eccentricity data, or the last one if none has;
		/// e.g. of three configurations where only the second has it, the second is used, and with
		/// none the third. No configurations, or a model GetModel cannot find, returns false
		/// without touching modelParams, so parameters from an earlier model can remain.
		/// </summary>
		public bool GetModelParams(string modelName)
		{
			Model model = PRIRONOR.Lars.Core.DSMTools.DsmService.Instance.ArmClient.GetModel(modelName, manufacturer_default);

			if (model != null)
			{
				string activeConfiguration = string.Empty;

				ConfigurationWeighing[] allConfigsByModel = PRIRONOR.Lars.Core.DSMTools.DsmService.Instance.ArmClient.GetConfigurationsByModel(modelName, manufacturer_default);

				for (int idx = 0; idx < allConfigsByModel.Length; idx++)
				{
					ConfigurationWeighing configWeighing = allConfigsByModel[idx];
					if (configWeighing.Eccentricity != null || allConfigsByModel.Length == (idx + 1))
					{
						activeConfiguration = configWeighing.Configuration;
						break;
					}
				}

                if(activeConfiguration.Length > 0)
				    return GetModelParams(modelName, activeConfiguration);
			}

			return false;
		}

        /// <summary>
        /// Copies the tolerances into the current parameters, creating ModelParams and each section
        /// only when missing. The unit is always gram; Capacity2 and Resolution2 are copied only
        /// for non-single ranges, so a single range keeps earlier values; isGODOTDataAvailable is
        /// not changed.
        /// </summary>
        public void SetModelParams(GodotTolerances tolerances)
        {
            if (modelParams == null)
                modelParams = new ModelParams();

            modelParams.Unit = DevicePackage.DataTypes.Unit.Gram;
            modelParams.Capacity1 = tolerances.Capacity;
            modelParams.Resolution1 = tolerances.Resolution;
            modelParams.RangeType = tolerances.RangeType;
            if (modelParams.RangeType != RangeType.SingleRange)
            {
                modelParams.Resolution2 = tolerances.Resolution2;
                modelParams.Capacity2 = tolerances.Capacity2;
            }
            if (modelParams.Repeatability == null)
                modelParams.Repeatability = new Repeatability();
            modelParams.Repeatability.Points = tolerances.RepeatabilityPoints;
            modelParams.Repeatability.ReferenceWeight = tolerances.RepeatabilityReferenceWeight;
            modelParams.Repeatability.Tolerance = tolerances.RepeatabilityTolerance;
            if (modelParams.Eccentricity == null)
                modelParams.Eccentricity = new Eccentricity();
            modelParams.Eccentricity.PlatterShape = tolerances.EccentricityPlatterShape.ToString();
            modelParams.Eccentricity.ReferenceWeight = tolerances.EccentricityReferenceWeight;
            modelParams.Eccentricity.Tolerance = tolerances.EccentricityTolerance;
            if (modelParams.Linearity == null)
                modelParams.Linearity = new Linearity();
            modelParams.Linearity.Increment = tolerances.LinearityIncrement;
            modelParams.Linearity.MaxCap = tolerances.LinearityMaxCapacity;
            modelParams.Linearity.ReferenceWeight = tolerances.LinearityReferenceWeight;
            modelParams.Linearity.Tolerance = tolerances.LinearityTolerance;
            modelParams.Linearity.Absolute = (tolerances.LinearityType == Data.Godot.LinearityType.Absolute);
            if (modelParams.Sensitivity == null)
                modelParams.Sensitivity = new Sensitivity();
            modelParams.Sensitivity.ReferenceWeight = tolerances.SensitivityReferenceWeight;
            modelParams.Sensitivity.Tolerance = tolerances.SensitivityTolerance;
            modelParams.Sensitivity.WeightClass = tolerances.SensitivityWeightClass;
        }

        /// <summary>
        /// An empty activeModelName differs from any non-empty detected name, so the next Update
        /// searches again; triggerUpdate is left as it is.
        /// </summary>
        public void Reset()
		{
			if (modelParams != null)
			{
				modelParams = null;
			}
			activeModelName = string.Empty;
            isGODOTDataAvailable = false;
        }


        /// <summary>
        /// False when there are no parameters or the asked-for section is null; types not handled
        /// in the switch return true whenever parameters exist.
        /// </summary>
        public bool IsToleranceDataAvailable(ToleranceDataType ttype)
        {
            if (modelParams == null)
                return false;

            switch (ttype)
            {
                case ToleranceDataType.Eccentricity:
                    if (modelParams.Eccentricity == null)
                        return false;
                    break;
                case ToleranceDataType.Linearity:
                    if (modelParams.Linearity == null)
                        return false;
                    break;
                case ToleranceDataType.Repeatability:
                    if (modelParams.Repeatability == null)
                        return false;
                    break;
                case ToleranceDataType.Sensitivity:
                    if (modelParams.Sensitivity == null)
                        return false;
                    break;

            }

            return true;
        }
    }
}
