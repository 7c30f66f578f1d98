/*
 * Presents a device's tolerance settings as an editable object for a property grid, without
 * holding any values of its own: every property reads and writes straight through to the
 * GodotTolerances instance it wraps. A constructor either builds default tolerances for a device
 * type or loads them from a file. If loading fails or yields nothing, it falls back to defaults,
 * so the wrapped object is set before any property is touched. Attributes give each property a
 * resource key, a display name and a category for eccentricity, linearity, repeatability or
 * sensitivity. Setting RangeType also switches whether the fine-range fields Resolution2 and
 * Capacity2 are shown.
 */
#region Using Directives
using System;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.Data.Godot;
using System.ComponentModel;
using System.Reflection;
using PRIRONOR.DevicePackage.Kernel;
#endregion

namespace LARSII.ToleranceEditor
{
    public class TolerancesDefinition : GlobalizedObject
    {
        #region Constructors
        /// <summary>
        /// Starts from fresh tolerances for the given device type, with whatever defaults the
        /// GodotTolerances constructor sets.
        /// </summary>
        public TolerancesDefinition(string deviceType)
        {
            this.GodotTolerances = new GodotTolerances(deviceType);
        }

        /// <summary>
        /// Loads tolerances for the device type from the named file. A read error is logged rather
        /// than thrown, so callers get a usable object and cannot tell from the constructor alone
        /// whether the file was used.
        /// </summary>
        public TolerancesDefinition(string deviceType, string fileName)
        {
            try
            {
                this.GodotTolerances = GodotTolerances.GetFromFile(deviceType, fileName);
            }
            catch (Exception ex)
            {
                ErrorLogger.Instance.LogError(
                    "Error reading Godot xml file:" + ex.Message);
            }

            // Covers two cases: a caught exception, which leaves the property unassigned, and a
            // load that returns null. In either case the editor continues with defaults for the
            // device type.
            if (this.GodotTolerances == null)
                this.GodotTolerances = new GodotTolerances(deviceType);

        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Hidden so the grid does not offer the wrapped object itself for editing. The internal
        /// setter lets only code in this assembly swap it, and each property below forwards to
        /// whichever instance is current.
        /// </summary>
        [Browsable(false)]
        public GodotTolerances GodotTolerances { get; internal set; }
    
        /// <summary>
        /// Resolution or readability
        /// </summary>
        [DisplayName("Readability")]
        [PropertyGridAttribute("IDS_RESOLUTION")]
        public decimal Resolution
        {
            get
            {
                return this.GodotTolerances.Resolution;
            }
            set
            {
                // No setter in this class validates its value; whatever the grid passes is stored
                // unchanged on the wrapped tolerances.
                this.GodotTolerances.Resolution = value;
            }
        }

        #region Eccentricity Properties

        /// <summary>
        /// Eccentricity, linearity, repeatability and sensitivity each reuse resource keys such as
        /// IDS_REFERENCEWEIGHT and IDS_TOLERANCE. The category attribute is what keeps same-named
        /// entries like Test Weight and Tolerance apart in the grid.
        /// </summary>
        [GlobalizedCategoryAttribute("IDS_ECCENTRICITY")]
        [DisplayName("Weighing Pan Shape")]
        [PropertyGridAttribute("IDS_PLATTERSHAPE")]
        public PlatterShape EccentricityPlatterShape
        {
            get
            {
                return this.GodotTolerances.EccentricityPlatterShape;
            }
            set
            {
                this.GodotTolerances.EccentricityPlatterShape = value;
            }
        }

        [PropertyGridAttribute("IDS_REFERENCEWEIGHT")]
        [DisplayName("Test Weight")]
        [GlobalizedCategoryAttribute("IDS_ECCENTRICITY")]
        public decimal EccentricityReferenceWeight
        {
            get
            {
                return this.GodotTolerances.EccentricityReferenceWeight;
            }
            set
            {
                this.GodotTolerances.EccentricityReferenceWeight = value;
            }
        }

        [GlobalizedCategoryAttribute("IDS_ECCENTRICITY")]
        [PropertyGridAttribute("IDS_TOLERANCE")]
        [DisplayName("Tolerance")]
        public decimal EccentricityTolerance
        {
            get
            {
                return this.GodotTolerances.EccentricityTolerance;
            }
            set
            {
                this.GodotTolerances.EccentricityTolerance = value;
            }
        }
        #endregion

        #region Linearity Properties
        [GlobalizedCategoryAttribute("IDS_LINEARITY")]
        [PropertyGridAttribute("IDS_LINEARITYTYPE")]
        [DisplayName("Method")]
        public LinearityType LinearityType
        {
            get
            {
                return this.GodotTolerances.LinearityType;
            }
            set
            {
                this.GodotTolerances.LinearityType = value;
            }
        }

        [GlobalizedCategoryAttribute("IDS_LINEARITY")]
        [PropertyGridAttribute("IDS_INCREMENT")]
        [DisplayName("Increment")]
        public decimal LinearityIncrement
        {
            get
            {
                return this.GodotTolerances.LinearityIncrement;
            }
            set
            {
                this.GodotTolerances.LinearityIncrement = value;
            }
        }

        /// <summary>
        /// Shown as Nominal Capacity under linearity and stored in its own field of the wrapped
        /// tolerances, separate from the Capacity property further down.
        /// </summary>
        [GlobalizedCategoryAttribute("IDS_LINEARITY")]
        [DisplayName("Nominal Capacity")]
        [PropertyGridAttribute("IDS_MAXCAPACITY")]
        public decimal LinearityMaxCapacity
        {
            get
            {
                return this.GodotTolerances.LinearityMaxCapacity;
            }
            set
            {
                this.GodotTolerances.LinearityMaxCapacity = value;
            }
        }

        [PropertyGridAttribute("IDS_REFERENCEWEIGHT")]
        [DisplayName("Test Weight")]
        [GlobalizedCategoryAttribute("IDS_LINEARITY")]
        public decimal LinearityReferenceWeight
        {
            get
            {
                return this.GodotTolerances.LinearityReferenceWeight;
            }
            set
            {
                this.GodotTolerances.LinearityReferenceWeight = value;
            }
        }

        [GlobalizedCategoryAttribute("IDS_LINEARITY")]
        [PropertyGridAttribute("IDS_TOLERANCE")]
        [DisplayName("Tolerance")]
        public decimal LinearityTolerance
        {
            get
            {
                return this.GodotTolerances.LinearityTolerance;
            }
            set
            {
                this.GodotTolerances.LinearityTolerance = value;
            }
        }
        #endregion

        #region Repeatablity Properties
        /// <summary>
        /// Number of samples/points for repeatability
        /// </summary>
        [GlobalizedCategoryAttribute("IDS_REPEATABILITY")]
        [PropertyGridAttribute("IDS_SAMPLES")]
        [DisplayName("No. of Tests")]
        public int RepeatabilityPoints
        {
            get
            {
                return this.GodotTolerances.RepeatabilityPoints;
            }
            set
            {
                this.GodotTolerances.RepeatabilityPoints = value;
            }
        }

        [DisplayName("Test Weight")]
        [GlobalizedCategoryAttribute("IDS_REPEATABILITY")]
        [PropertyGridAttribute("IDS_REFERENCEWEIGHT")]
        public decimal RepeatabilityReferenceWeight
        {
            get
            {
                return this.GodotTolerances.RepeatabilityReferenceWeight;
            }
            set
            {
                this.GodotTolerances.RepeatabilityReferenceWeight = value;
            }
        }

        [DisplayName("Tolerance")]
        [PropertyGridAttribute("IDS_TOLERANCE")]
        [GlobalizedCategoryAttribute("IDS_REPEATABILITY")]
        public decimal RepeatabilityTolerance
        {
            get
            {
                return this.GodotTolerances.RepeatabilityTolerance;
            }
            set
            {
                this.GodotTolerances.RepeatabilityTolerance = value;
            }
        }
        #endregion

        #region Rider

        /// <summary>
        /// Grouped under the sensitivity category even though the enclosing region is named Rider.
        /// </summary>
        [GlobalizedCategoryAttribute("IDS_SENSITIVITY")]
        [PropertyGridAttribute("IDS_REFERENCEWEIGHT")]
        [DisplayName("Reference Weight")]
        public decimal SensitivityReferenceWeight
        {
            get
            {
                return this.GodotTolerances.SensitivityReferenceWeight;
            }
            set
            {
                this.GodotTolerances.SensitivityReferenceWeight = value;
            }
        }
        [PropertyGridAttribute("IDS_TOLERANCE")]
        [GlobalizedCategoryAttribute("IDS_SENSITIVITY")]
        [DisplayName("Tolerance")]
        public decimal SensitivityTolerance
        {
            get
            {
                return this.GodotTolerances.SensitivityTolerance;
            }
            set
            {
                this.GodotTolerances.SensitivityTolerance = value;
            }
        }
        [PropertyGridAttribute("IDS_WEIGHTCLASS")]
        [GlobalizedCategoryAttribute("IDS_SENSITIVITY")]
        [DisplayName("Reference Weight Class")]
        public string SensitivityWeightClass
        {
            get
            {
                return this.GodotTolerances.SensitivityWeightClass;
            }
            set
            {
                this.GodotTolerances.SensitivityWeightClass = value;
            }
        }
        #endregion

        /// <summary>
        /// Resolution or readability for the fine range
        /// </summary>
        [PropertyGridAttribute("IDS_RESOLUTION2")]
        [Browsable(true)]
        [DisplayName("Readability Fine Range")]
        public decimal Resolution2
        {
            // Declared browsable, so both fine-range fields show until RangeType is first
            // assigned; the RangeType setter then rewrites this attribute's flag.
            get
            {
                return this.GodotTolerances.Resolution2;
            }
            set
            {
                this.GodotTolerances.Resolution2 = value;
            }
        }
        /// <summary>
        /// Weighing capacity
        /// </summary>
        [PropertyGridAttribute("IDS_CAPACITY")]
        [DisplayName("Max. Capacity")]
        public decimal Capacity
        {
            get
            {
                return this.GodotTolerances.Capacity;
            }
            set
            {
                this.GodotTolerances.Capacity = value;
            }
        }
        /// <summary>
        /// Capacity in the fine range
        /// </summary>
        [PropertyGridAttribute("IDS_CAPACITY2")]
        [DisplayName("Capacity Fine Range")]
        [Browsable(true)]
        public decimal Capacity2
        {
            get
            {
                return this.GodotTolerances.Capacity2;
            }
            set
            {
                this.GodotTolerances.Capacity2 = value;
            }
        }
        /// <summary>
        /// Number of Ranges
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DisplayName("Range Type")]
        [PropertyGridAttribute("IDS_RANGETYPE")]
        public RangeType RangeType
        {
            get
            {
                return this.GodotTolerances.RangeType;
            }
            // Stores the value first, because the visibility check below reads RangeType back from
            // the wrapped object. RefreshProperties.All on this property makes the grid re-read
            // all descriptors, which is how the flag change below shows up.
            set
            {
                this.GodotTolerances.RangeType = value;

                // BrowsableAttribute has no public setter, so the attribute is taken from the
                // type's property descriptor and its private browsable field is overwritten by
                // reflection. The descriptor belongs to the type, not to this instance, so the
                // change applies to every TolerancesDefinition shown afterwards.
                PropertyDescriptor descriptor = TypeDescriptor.GetProperties(GetType())[
                "Resolution2"];
                BrowsableAttribute attribute = (BrowsableAttribute)descriptor.Attributes[
                typeof(BrowsableAttribute)];
                FieldInfo fieldToChange = attribute.GetType().GetField("browsable",
                    BindingFlags.Instance |
                    BindingFlags.NonPublic);
                // For example, SingleRange stores false and hides the fine-range readability; any
                // other RangeType stores true and shows it.
                fieldToChange.SetValue(attribute, (GodotTolerances.RangeType != RangeType.SingleRange));

                // Repeats the same steps for Capacity2, so both fine-range fields are shown or
                // hidden together.
                descriptor = TypeDescriptor.GetProperties(GetType())[
                "Capacity2"];
                attribute = (BrowsableAttribute)descriptor.Attributes[
                typeof(BrowsableAttribute)];
                fieldToChange = attribute.GetType().GetField("browsable",
                    BindingFlags.Instance |
                    BindingFlags.NonPublic);
                fieldToChange.SetValue(attribute, (GodotTolerances.RangeType != RangeType.SingleRange));
            }
        }
        #endregion

    }
}
