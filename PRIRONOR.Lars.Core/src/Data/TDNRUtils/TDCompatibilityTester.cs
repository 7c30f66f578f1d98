/*
 * Decides whether a type definition number (TDNR) or a full type definition fits the connected
 * device, and reports a traffic light (Green, Yellow or Red) with error codes returned through ref
 * parameters. The first CheckTDCompatibility overload only compares platform families and the
 * target device. The second overload dispatches on the family in the TD's TDNR to a per-platform
 * check that reads DeviceManager.Instance.CurrentDevice. On Green, the Tigris and Lotus checks
 * write the DO number and type name through ModifyDataBlock, which records each field's first
 * value so Revert can restore it on the same instance.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.Lotus;
using PRIRONOR.DevicePackage.Devices.Tigris;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.TypeDefinition;

namespace PRIRONOR.Lars.Core.Data.TDNRUtils
{
	public class TDCompatibilityTester
	{
		/// <summary>
		/// The first data block passed to ModifyDataBlock; every later write and Revert use this
		/// block, even if a different source is passed.
		/// </summary>
		private DeviceDataBlock modifiedDataBlock;

		/// <summary>
		/// Holds each DataID's value from before its first modification; later modifications of the
		/// same ID do not overwrite it.
		/// </summary>
		private Dictionary<DataID, object> dataBackup;

		/// <summary>
		/// Set true by ModifyDataBlock; nothing in this class sets it back to false.
		/// </summary>
		public bool DataWasModified
		{
			get;
			set;
		}

		public TDCompatibilityTester()
		{
		}

		/// <summary>
		/// Compares the caller's balance family with the family parsed from the tdnr string. error
		/// is reset to NoError first, so it only carries a code on Red or Yellow. Example: Phoenix
		/// with a Tigris TDNR gives Green for TargetDevice.Device but Red for WorkOrder.
		/// </summary>
		public TDTrafficLight CheckTDCompatibility(Platforms balanceFamily, string tdnr, TargetDevice targetDevice, ref DevicePackageError error)
		{
			TDTrafficLight trafficLight = TDTrafficLight.Green;
			PRIRONOR.DevicePackage.TypeDefinition.TDNR tDNR = new PRIRONOR.DevicePackage.TypeDefinition.TDNR(tdnr);
			error = DevicePackageError.NoError;
			Platforms platform = balanceFamily;
			switch (platform)
			{
				// An unknown family is Yellow with BalFamNotSetInTDNR only when the TDNR names
				// Vulkan2 or Eisberg; any other TDNR family is Red.
				case Platforms.Unknown:
					{
						if (tDNR.BalFamOfTDNR != Platforms.Vulkan2 && tDNR.BalFamOfTDNR != Platforms.Eisberg)
						{
							trafficLight = TDTrafficLight.Red;
							error = DevicePackageError.BalPlatformsNotEqual;
						}
						else
						{
							trafficLight = TDTrafficLight.Yellow;
							error = DevicePackageError.BalFamNotSetInTDNR;
						}
						break;
					}
				case Platforms.Eisberg:
					{
						if (tDNR.BalFamOfTDNR != Platforms.Eisberg)
						{
							trafficLight = TDTrafficLight.Red;
							error = DevicePackageError.BasePlatformsNotEqual;
						}
						else
						{
							trafficLight = TDTrafficLight.Green;
						}
						break;
					}
				case Platforms.Vulkan2:
				// Vulkan and Vulkan2 devices both accept only a Vulkan2 TDNR.
				case Platforms.Vulkan:
					{
						if (tDNR.BalFamOfTDNR != Platforms.Vulkan2)
						{
							trafficLight = TDTrafficLight.Red;
							error = DevicePackageError.BasePlatformsNotEqual;
						}
						else
						{
							trafficLight = TDTrafficLight.Green;
						}
						break;
					}
				case Platforms.Leo:
					{
						if (tDNR.BalFamOfTDNR != Platforms.Leo)
						{
							trafficLight = TDTrafficLight.Red;
							error = DevicePackageError.BasePlatformsNotEqual;
						}
						else
						{
							trafficLight = TDTrafficLight.Green;
						}
						break;
					}
				// Phoenix takes Tigris-family TDNRs, but only for Device or Production targets.
				case Platforms.Phoenix:
					{
						if (tDNR.BalFamOfTDNR != Platforms.Tigris)
						{
							trafficLight = TDTrafficLight.Red;
							error = DevicePackageError.BasePlatformsNotEqual;
						}
						else
						{
							switch (targetDevice)
							{
								case TargetDevice.Device:
								case TargetDevice.Production:
								{
									trafficLight = TDTrafficLight.Green;
									break;
								}
								default:
								{
									trafficLight = TDTrafficLight.Red;
									error = DevicePackageError.BasePlatformsNotEqual;
									break;
								}
							}
						}
						break;
					}
				case Platforms.Tigris:
					{
						// Tigris takes only WorkOrder targets, so Tigris and Phoenix split the
						// Tigris-family target devices between them.
						if (tDNR.BalFamOfTDNR != Platforms.Tigris || targetDevice != TargetDevice.WorkOrder)
						{
							trafficLight = TDTrafficLight.Red;
							error = DevicePackageError.BasePlatformsNotEqual;
						}
						else
						{
							trafficLight = TDTrafficLight.Green;
						}
						break;
					}
				// Families without a case pass as Green with NoError.
				default:
				{
					trafficLight = TDTrafficLight.Green;
					break;
				}
			}
			return trafficLight;
		}

		/// <summary>
		/// Resets both error codes, cuts the type name at its first backslash and dispatches on the
		/// TD's own TDNR family. The Eisberg path and an unlisted family leave disBal as the caller
		/// passed it. An unlisted family gives Red with both errors still NoError.
		/// </summary>
		public TDTrafficLight CheckTDCompatibility(PRIRONOR.DevicePackage.TypeDefinition.TD typeDef, string typeName, ref DevicePackageError error1, ref DevicePackageError error2, ref bool disBal)
		{
			TDTrafficLight trafficLight = TDTrafficLight.Red;
			error1 = DevicePackageError.NoError;
			error2 = DevicePackageError.NoError;
			string baseTypeName = typeName;
			// Example: a type name of AT123 followed by a backslash and more text becomes AT123.
			baseTypeName = this.RemoveBackslashAddOns(baseTypeName);
			switch (typeDef.TDNR.BalFamOfTDNR)
			{
				case Platforms.Eisberg:
				{
					trafficLight = this.CheckEisberg(typeDef, ref error1, ref error2, ref disBal);
					break;
				}
				case Platforms.Vulkan2:
				{
					trafficLight = this.CheckVulkan(typeDef, ref error1, ref error2, ref disBal);
					break;
				}
				case Platforms.Leo:
				{
					trafficLight = this.CheckTaurus(typeDef, baseTypeName, ref error1, ref error2, ref disBal);
					break;
				}
				case Platforms.Tigris:
				{
					trafficLight = this.CheckTigris(typeDef, baseTypeName, ref error1, ref error2, ref disBal);
					break;
				}
				default:
				{
					trafficLight = TDTrafficLight.Red;
					break;
				}
			}
			return trafficLight;
		}

		/// <summary>
		/// Every Eisberg TD is Red with BasePlatformsNotEqual, whatever device is connected; error2
		/// stays NoError.
		/// </summary>
		private TDTrafficLight CheckEisberg(PRIRONOR.DevicePackage.TypeDefinition.TD typeDef, ref DevicePackageError error1, ref DevicePackageError error2, ref bool disBal)
		{
			error1 = DevicePackageError.BasePlatformsNotEqual;
			return TDTrafficLight.Red;
		}

		/// <summary>
		/// Builds a virtual device when none is usable, checks the TDNR against a real device's
		/// EAROM and then pastes the TD. A Red TDNR check returns before the paste, and the paste
		/// result decides the final colour.
		/// </summary>
		private TDTrafficLight CheckVulkan(PRIRONOR.DevicePackage.TypeDefinition.TD typeDef, ref DevicePackageError error1, ref DevicePackageError error2, ref bool disBal)
		{
			PRIRONOR.DevicePackage.Devices.Vulkan.VulkanEarom vulkanEarom = null;
			PRIRONOR.DevicePackage.Devices.Vulkan.VulkanData currentDevice = null;
			TDTrafficLight trafficLight = TDTrafficLight.Red;
			disBal = false;
			// A virtual device left from an earlier call also counts as unusable, so each call
			// replaces it with a new one.
			if (DeviceManager.Instance.CurrentDevice == null || DeviceManager.Instance.CurrentDevice.Platform == Platforms.Unknown || DeviceManager.Instance.CurrentDevice.Virtual)
			{
				error1 = DevicePackageError.BalFamNotSetInTDNR;
				trafficLight = TDTrafficLight.Yellow;
				// CreateDevice replaces CurrentDevice, so the following lines act on the new
				// device, which gets a fresh EAROM with checksums and stickers.
				DeviceManager.Instance.CreateDevice(typeDef.TDNR.BalFamOfTDNR, DeviceManager.Instance.Interface);
				DeviceManager.Instance.CurrentDevice.Virtual = true;
				vulkanEarom = new PRIRONOR.DevicePackage.Devices.Vulkan.VulkanEarom();
				vulkanEarom.BuildChecksums();
				vulkanEarom.UpdateAllStickers(true);
				((PRIRONOR.DevicePackage.Devices.Vulkan.VulkanData)DeviceManager.Instance.CurrentDevice.GetDataBlock()).SetEarom(vulkanEarom);
				disBal = true;
			}
			// Applies to a device just created here as well as to a real one.
			if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Vulkan2)
			{
				error1 = DevicePackageError.BasePlatformsNotEqual;
				return TDTrafficLight.Red;
			}
			currentDevice = (PRIRONOR.DevicePackage.Devices.Vulkan.VulkanData)DeviceManager.Instance.CurrentDevice.GetDataBlock();
			vulkanEarom = currentDevice.Earom;
			// For a virtual device the TDNR check is skipped and the Yellow set above carries into
			// the paste step.
			if (!disBal)
			{
				error1 = currentDevice.CheckTDNR(typeDef.TDNR);
				switch (error1)
				{
					// The EAROM is cleared and rebuilt and EaromSet marked, so the paste below can
					// fill it; the result stays Yellow.
					case DevicePackageError.BalPlatformsNotEqual:
					{
						trafficLight = TDTrafficLight.Yellow;
						vulkanEarom.Clear();
						vulkanEarom.BuildChecksums();
						vulkanEarom.UpdateAllStickers(true);
						currentDevice.EaromSet = true;
						break;
					}
					case DevicePackageError.TDNRCheckCore1WithTDNRCoverage1:
					{
						trafficLight = TDTrafficLight.Yellow;
						break;
					}
					case DevicePackageError.TDNRCheckCore2WithTDNRCoverage1:
					{
						trafficLight = TDTrafficLight.Yellow;
						break;
					}
					// Accepted as Green although error1 keeps this code; after a clean paste the
					// default branch below then leaves the colour Green.
					case DevicePackageError.TDNRCheckLeastSignificant1WithTDNRCoverageNot1:
					{
						trafficLight = TDTrafficLight.Green;
						break;
					}
					case DevicePackageError.TDNRCheckFunktionalitaetsIndex1WithTDNRCoverage1:
					{
						trafficLight = TDTrafficLight.Yellow;
						break;
					}
					case DevicePackageError.TDNRCheckCore5WithTDNRCoverage1:
					{
						trafficLight = TDTrafficLight.Yellow;
						break;
					}
					case DevicePackageError.TDNRCheckCore4WithTDNRCoverage1:
					{
						trafficLight = TDTrafficLight.Yellow;
						break;
					}
					case DevicePackageError.TDNRCheckCore3WithTDNRCoverage1:
					{
						trafficLight = TDTrafficLight.Yellow;
						break;
					}
					case DevicePackageError.TypeNameHasWrongFormat:
					{
						trafficLight = TDTrafficLight.Red;
						break;
					}
					// Same EAROM reset as for BalPlatformsNotEqual, except EaromSet is not marked.
					case DevicePackageError.BalTypeNotCoveredByTDNR:
					{
						trafficLight = TDTrafficLight.Yellow;
						vulkanEarom.Clear();
						vulkanEarom.BuildChecksums();
						vulkanEarom.UpdateAllStickers(true);
						break;
					}
					case DevicePackageError.MinAPCheckWithTDNRCoverage1:
					{
						trafficLight = TDTrafficLight.Yellow;
						break;
					}
					// Any other non-NoError code is Red and leaves before the paste.
					default:
					{
						if (error1 == DevicePackageError.NoError)
						{
							trafficLight = TDTrafficLight.Green;
							break;
						}
						else
						{
							trafficLight = TDTrafficLight.Red;
							break;
						}
					}
				}
				// Only Red stops here; Yellow and Green both go on to the paste.
				if (trafficLight == TDTrafficLight.Red)
				{
					return trafficLight;
				}
			}
			// PasteTD runs only when the TDNR check did not fail, and its result can replace the
			// colour chosen above.
			error2 = currentDevice.PasteTD(typeDef);
			switch (error2)
			{
				case DevicePackageError.BalPlatformsNotEqual:
				{
					trafficLight = TDTrafficLight.Red;
					break;
				}
				case DevicePackageError.TypeNameHasWrongFormat:
				{
					trafficLight = TDTrafficLight.Red;
					break;
				}
				case DevicePackageError.ObjectNotEnabled:
				{
					trafficLight = TDTrafficLight.Red;
					break;
				}
				case DevicePackageError.BalTypeNotCoveredByTDNR:
				{
					// The EAROM is cleared and the type definition pasted again; a failed second
					// paste is reported as Red.
					vulkanEarom.Clear();
					vulkanEarom.BuildChecksums();
					DevicePackageError retryError = currentDevice.PasteTD(typeDef);
					if (retryError != DevicePackageError.NoError)
					{
						error2 = retryError;
						trafficLight = TDTrafficLight.Red;
						break;
					}
					// After a successful retry error2 still reports BalTypeNotCoveredByTDNR, with
					// the colour Yellow.
					trafficLight = TDTrafficLight.Yellow;
					break;
				}
				case DevicePackageError.BalTypeIsForMaintenance:
				{
					trafficLight = TDTrafficLight.Red;
					break;
				}
				case DevicePackageError.WrongBalType:
				{
					trafficLight = TDTrafficLight.Red;
					break;
				}
				default:
				{
					// A clean paste keeps the colour from the TDNR step when error1 carries a code
					// (Yellow, or Green for the least-significant case) and gives Green only when
					// both errors are NoError.
					if (error2 == DevicePackageError.NoError)
					{
						if (error1 != DevicePackageError.NoError)
						{
							break;
						}
						trafficLight = TDTrafficLight.Green;
						break;
					}
					else
					{
						trafficLight = TDTrafficLight.Red;
						break;
					}
				}
			}
			return trafficLight;
		}

		/// <summary>
		/// Requires a connected Leo device, then validates only the type name's format; typeDef is
		/// not used and error2 is untouched. Example: "AT12 3" is Green, "AT1A" and "AT" are Red.
		/// </summary>
		private TDTrafficLight CheckTaurus(PRIRONOR.DevicePackage.TypeDefinition.TD typeDef, string typeName, ref DevicePackageError error1, ref DevicePackageError error2, ref bool disBal)
		{
			TDTrafficLight trafficLight = TDTrafficLight.Red;
			disBal = false;
			if (DeviceManager.Instance.CurrentDevice == null)
			{
				error1 = DevicePackageError.NoDeviceConnected;
				return TDTrafficLight.Red;
			}
			if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Leo)
			{
				error1 = DevicePackageError.BasePlatformsNotEqual;
				return TDTrafficLight.Red;
			}
			// A valid type name starts with "AT", "UT" or "PRIRONOR", its third character is a
			// digit, and every later character is a digit or a space. For a "PRIRONOR" name the
			// third character is a letter, so it always fails.
			if (!typeName.StartsWith("AT") && !typeName.StartsWith("PRIRONOR") && !typeName.StartsWith("UT"))
			{
				error1 = DevicePackageError.TypeNameHasWrongFormat;
			}
			else if (typeName.Length < 3 || !char.IsDigit(typeName[2]))
			{
				error1 = DevicePackageError.TypeNameHasWrongFormat;
			}
			else
			{
				int length = typeName.Length;
				for (int i = 3; i < length; i++)
				{
					if (!char.IsDigit(typeName[i]) && typeName[i] != ' ')
					{
						error1 = DevicePackageError.TypeNameHasWrongFormat;
						break;
					}
				}
			}
			// error1 is still the NoError set by the public overload unless the format checks
			// above set it, so a valid name gives Green.
			switch (error1)
			{
				case DevicePackageError.TypeNameHasWrongFormat:
				{
					trafficLight = TDTrafficLight.Red;
					break;
				}
				case DevicePackageError.NoError:
				{
					trafficLight = TDTrafficLight.Green;
					break;
				}
				default:
				{
					trafficLight = TDTrafficLight.Red;
					break;
				}
			}
			return trafficLight;
		}

		/// <summary>
		/// Devices on the Phoenix base platform go to CheckLotus. Otherwise a connected Tigris
		/// device and a WorkOrder target are required, and the state of the quality number decides
		/// the result.
		/// </summary>
		private TDTrafficLight CheckTigris(PRIRONOR.DevicePackage.TypeDefinition.TD typeDef, string typeName, ref DevicePackageError error1, ref DevicePackageError error2, ref bool disBal)
		{
			string qualityNumber = string.Empty;
			TDTrafficLight trafficLight = TDTrafficLight.Red;
			disBal = false;
			if (DeviceManager.Instance.CurrentDevice != null && DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Phoenix)
			{
				return this.CheckLotus(typeDef, typeName, ref error1, ref error2, ref disBal);
			}
			if (DeviceManager.Instance.CurrentDevice == null || DeviceManager.Instance.CurrentDevice.Platform == Platforms.Unknown)
			{
				error1 = DevicePackageError.NoDeviceConnected;
				return TDTrafficLight.Red;
			}
			// This Green survives only when the quality-number status matches none of the cases
			// below.
			if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Tigris)
			{
				if (typeDef.TDNR.BalFamOfTDNR != Platforms.Tigris || typeDef.TargetDevice != TargetDevice.WorkOrder)
				{
					error1 = DevicePackageError.BasePlatformsNotEqual;
					return TDTrafficLight.Red;
				}
				trafficLight = TDTrafficLight.Green;
			}
			// Any base platform other than Tigris is rejected here.
			if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Tigris)
			{
				error1 = DevicePackageError.BasePlatformsNotEqual;
				return TDTrafficLight.Red;
			}
			DataItem dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.QualNumber);
			// Data is cast to string before its status is examined.
			qualityNumber = (string)dataItem.Data;
			switch (dataItem.Status)
			{
				case DataItemState.MODIFIED:
				{
					error1 = DevicePackageError.BalNumberQNrWrong;
					trafficLight = TDTrafficLight.Red;
					break;
				}
				// An empty quality number is written back as an empty string and disBal set, but
				// the result is still Red.
				case DataItemState.EMPTY:
				{
					DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(DataID.QualNumber, string.Empty);
					disBal = true;
					error1 = DevicePackageError.BalNumberQNrWrong;
					trafficLight = TDTrafficLight.Red;
					break;
				}
				case DataItemState.READ:
				{
					// On Green the TD is stored on the data block, and the DO number and type name
					// are written through ModifyDataBlock so Revert can undo them.
					trafficLight = this.CheckQCode(typeDef.TDNR.Quality, qualityNumber, ref error1);
					if (trafficLight == TDTrafficLight.Green)
					{
						TigrisData currentDevice = (TigrisData)(DeviceManager.Instance.CurrentDevice.GetDataBlock());
						currentDevice.TypeDef = typeDef;
						this.ModifyDataBlock(currentDevice, DataID.DoNumber, typeDef.TDNR.GetTDNR());
						this.ModifyDataBlock(currentDevice, DataID.TypeName, typeName);
					}
					break;
				}
			}
			return trafficLight;
		}

		/// <summary>
		/// Handles Phoenix devices with Tigris-family TDs for the WorkOrder, Device and Production
		/// targets. On Green it copies the TD into the device's TypeDef and writes the DO number
		/// and type name to the fields of that target.
		/// </summary>
		private TDTrafficLight CheckLotus(PRIRONOR.DevicePackage.TypeDefinition.TD typeDef, string typeName, ref DevicePackageError error1, ref DevicePackageError error2, ref bool disBal)
		{
			string qualityNumber = string.Empty;
			TDTrafficLight trafficLight = TDTrafficLight.Red;
			disBal = false;
			if (DeviceManager.Instance.CurrentDevice == null || DeviceManager.Instance.CurrentDevice.Platform == Platforms.Unknown)
			{
				error1 = DevicePackageError.NoDeviceConnected;
				return TDTrafficLight.Red;
			}
			if (DeviceManager.Instance.CurrentDevice.BasePlatform == Platforms.Phoenix)
			{
				if (typeDef.TDNR.BalFamOfTDNR != Platforms.Tigris)
				{
					error1 = DevicePackageError.BasePlatformsNotEqual;
					return TDTrafficLight.Red;
				}
				switch (typeDef.TargetDevice)
				{
					case TargetDevice.WorkOrder:
					{
						trafficLight = TDTrafficLight.Green;
						break;
					}
					case TargetDevice.Device:
					{
						trafficLight = TDTrafficLight.Green;
						break;
					}
					case TargetDevice.Production:
					{
						trafficLight = TDTrafficLight.Green;
						break;
					}
					default:
					{
						error1 = DevicePackageError.BasePlatformsNotEqual;
						return TDTrafficLight.Red;
					}
				}
			}
			if (DeviceManager.Instance.CurrentDevice.BasePlatform != Platforms.Phoenix)
			{
				error1 = DevicePackageError.BasePlatformsNotEqual;
				return TDTrafficLight.Red;
			}
			LotusData currentDevice = (LotusData)(DeviceManager.Instance.CurrentDevice.GetDataBlock());
			DataItem qualityNumberItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.QualNumber);
			switch (qualityNumberItem.Status)
			{
				case DataItemState.MODIFIED:
				{
					error1 = DevicePackageError.BalNumberQNrWrong;
					trafficLight = TDTrafficLight.Red;
					break;
				}
				case DataItemState.EMPTY:
				{
					DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(DataID.QualNumber, string.Empty);
					disBal = true;
					error1 = DevicePackageError.BalNumberQNrWrong;
					trafficLight = TDTrafficLight.Red;
					break;
				}
				case DataItemState.READ:
				{
					qualityNumber = (string)qualityNumberItem.Data;
					trafficLight = this.CheckQCode(typeDef.TDNR.Quality, qualityNumber, ref error1);
					if (trafficLight == TDTrafficLight.Green)
					{
						// Neither this copy nor the TypeDef assignment in CheckTigris goes through
						// ModifyDataBlock, so Revert does not undo them.
						currentDevice.TypeDef.Copy(typeDef);
						switch (typeDef.TargetDevice)
						{
							case TargetDevice.WorkOrder:
							{
								this.ModifyDataBlock(currentDevice, DataID.TypeNameWorkOrder, typeName);
								this.ModifyDataBlock(currentDevice, DataID.DoNumberWorkOrder, typeDef.TDNR.GetTDNR());
								break;
							}
							case TargetDevice.Device:
							{
								this.ModifyDataBlock(currentDevice, DataID.DoNumberDevice, typeDef.TDNR.GetTDNR());
								this.ModifyDataBlock(currentDevice, DataID.TypeNameDevice, typeName);
								break;
							}
							case TargetDevice.Production:
							{
								this.ModifyDataBlock(currentDevice, DataID.DoNumberProduction, typeDef.TDNR.GetTDNR());
								this.ModifyDataBlock(currentDevice, DataID.TypeNameProduction, typeName);
								break;
							}
						}
					}
					break;
				}
			}
			return trafficLight;
		}

		/// <summary>
		/// Parses the device's quality number and tests one of its bits chosen by the TDNR's
		/// quality code. A failed parse, zero or ulong.MaxValue gives BalNumberHasNoQNumber. A code
		/// above 64 shifts the number to zero, so it always ends Red.
		/// </summary>
		private TDTrafficLight CheckQCode(long tdnrQCode, string balanceQNumber, ref DevicePackageError error)
		{
			bool qCodeBitSet = false;
			ulong qualityNumber = 0;
			TDTrafficLight trafficLight = TDTrafficLight.Red;
			try
			{
				// ulong.Parse throws on null, empty, negative or overflowing text, and the bare
				// catch turns all of these into Red.
				qualityNumber = ulong.Parse(balanceQNumber);
			}
			catch
			{
				error = DevicePackageError.BalNumberHasNoQNumber;
				return TDTrafficLight.Red;
			}
			if (qualityNumber == 0 || qualityNumber == ulong.MaxValue || qualityNumber == 0)
			{
				error = DevicePackageError.BalNumberHasNoQNumber;
				return TDTrafficLight.Red;
			}
			// With a code of zero or below the loop never runs, so any valid quality number
			// passes.
			if (tdnrQCode <= 0)
			{
				qCodeBitSet = true;
			}
			for (long i = 1; i <= tdnrQCode; i += 1)
			{
				// Each pass keeps the low bit and shifts qualityNumber right, so after tdnrQCode passes
				// qCodeBitSet holds bit (tdnrQCode - 1) of the quality number. Example: qualityNumber 10
				// (binary 1010) and tdnrQCode 2 give qCodeBitSet true, tdnrQCode 3 gives false.
				qCodeBitSet = qualityNumber % 2 != 0;
				qualityNumber = qualityNumber / 2;
			}
			if (qCodeBitSet)
			{
				trafficLight = TDTrafficLight.Green;
				error = DevicePackageError.NoError;
			}
			else
			{
				error = DevicePackageError.BalNumberIllegalQNrForTDNR;
				trafficLight = TDTrafficLight.Red;
			}
			return trafficLight;
		}

		/// <summary>
		/// Returns the text before the first backslash; a name without one comes back unchanged.
		/// </summary>
		private string RemoveBackslashAddOns(string typeName)
		{
			int backslashIndex = typeName.IndexOf('\\');
			if (backslashIndex >= 0)
			{
				typeName = typeName.Remove(backslashIndex, typeName.Length - backslashIndex);
			}
			return typeName;
		}

		/// <summary>
		/// Creates the backup lazily and fixes the first block it is given as the target. It saves
		/// only the first value seen for each ID before writing, and sets DataWasModified.
		/// </summary>
		private void ModifyDataBlock(DeviceDataBlock source, DataID dataID, object data)
		{
			if (this.dataBackup == null)
			{
				this.dataBackup = new Dictionary<DataID, object>();
			}
			if (this.modifiedDataBlock == null)
			{
				this.modifiedDataBlock = source;
			}
			if (!this.dataBackup.ContainsKey(dataID))
			{
				// Example: writing TypeName as "A" and then "B" keeps the value from before "A" in
				// the backup, so Revert restores that value, not "A".
				this.dataBackup.Add(dataID, this.modifiedDataBlock.GetData(dataID).Data);
			}
			this.modifiedDataBlock.SetData(dataID, data);
			this.DataWasModified = true;
		}

		/// <summary>
		/// Writes every saved original value back; this does nothing if ModifyDataBlock never ran.
		/// The backup and DataWasModified are kept, so a second call writes the same values again.
		/// </summary>
		public void Revert()
		{
			if (this.modifiedDataBlock != null && this.dataBackup != null)
			{
				foreach (KeyValuePair<DataID, object> keyValuePair in this.dataBackup)
				{
					this.modifiedDataBlock.SetData(keyValuePair.Key, keyValuePair.Value);
				}
			}
		}
	}
}
