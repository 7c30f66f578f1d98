/*
 * Holds the values a user edits for a comparator calibration, along with which tests to run, their
 * statuses, their results and the assessment dates, all in one object. Almost every value sits in
 * a private backing field and is written through the inherited SetPropertyValue, which takes the
 * property's name and a ref to that field, so those writes share one base-class path. The five
 * test statuses and the online test result are plain auto-properties that skip that path. Nothing
 * here validates, parses or orders calls, and weights, specifications and results are kept as text
 * exactly as assigned.
 */
using System;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;

namespace LARSII.Modules
{
    /// <summary>
    /// Contains the user-editable values for a comparator calibration. 
    /// </summary>
    public class CCSettings : PropertyChangedNotification
    {
        /// <summary>
        /// Creates the online test result up front so CCOnlineTestResult is not null on a new
        /// instance; every other field keeps its type's default (0, false, null or
        /// DateTime.MinValue) until something assigns it.
        /// </summary>
        public CCSettings()
        {
            this.CCOnlineTestResult = new ComparatorOnlineTestResult();
        }

        /// <summary>
        /// Plain auto-property: assigning it replaces the whole result object without going through
        /// SetPropertyValue, and null can be stored, which undoes what the constructor set up.
        /// </summary>
        public ComparatorOnlineTestResult CCOnlineTestResult { get; set; }


        private int doasfoundasleft;
        /// <summary>
        /// Unlike the bool selections below, this is an int, so it can hold any integer; the class
        /// enforces no range on it.
        /// </summary>
        public int DoAsfoundAsLeft
        {
            get => this.doasfoundasleft;
            // The backing field is passed by ref so that SetPropertyValue can write it itself, and
            // nameof ties the name string to the property so a rename changes both together; every
            // setter below follows this same pattern.
            set => this.SetPropertyValue(
                name: nameof(this.DoAsfoundAsLeft),
                backingField: ref this.doasfoundasleft,
                newValue: value);
        }

        private int dorepeatability;
        /// <summary>
        /// Also an int rather than a bool, with no range check here.
        /// </summary>
        public int DoRepeatability
        {
            get => this.dorepeatability;
            set => this.SetPropertyValue(
                name: nameof(this.DoRepeatability),
                backingField: ref this.dorepeatability,
                newValue: value);
        }

        /// <summary>
        /// The explicit false is already the default for a bool, so this starts in the same state
        /// as the other selections.
        /// </summary>
        private bool doeccentricity = false;
        public bool DoEccentricity
        {
            get => this.doeccentricity;
            set => this.SetPropertyValue(
                name: nameof(this.DoEccentricity),
                backingField: ref this.doeccentricity,
                newValue: value);
        }

        private bool dosensitivity;
        public bool DoSensitivity
        {
            get => this.dosensitivity;
            set => this.SetPropertyValue(
                name: nameof(this.DoSensitivity),
                backingField: ref this.dosensitivity,
                newValue: value);
        }

        private bool dolinearity;
        public bool DoLinearity
        {
            get => this.dolinearity;
            set => this.SetPropertyValue(
                name: nameof(this.DoLinearity),
                backingField: ref this.dolinearity,
                newValue: value);
        }


        // CCTestStatuses
        public CCTestStatus RepeatabilityABATestStatus { get; set; }
        /// <summary>
        /// Like RepeatabilityABATestStatus above, these status properties are auto-properties, so
        /// setting them bypasses SetPropertyValue, unlike the settings that follow.
        /// </summary>
        public CCTestStatus RepeatabilityCombinedTestStatus { get; set; }
        public CCTestStatus EccentricityTestStatus { get; set; }
        public CCTestStatus SensitivityTestStatus { get; set; }
        public CCTestStatus LinearityTestStatus { get; set; }


        // Comparator Calibration test settings.

        private string abaNominalWeight;
        /// <summary>
        /// Kept as a string; no conversion happens here, so any text, including empty or null, is
        /// stored as given.
        /// </summary>
        public string ABANominalWeight
        {
            get => this.abaNominalWeight;
            set => this.SetPropertyValue(
                name: nameof(this.ABANominalWeight),
                backingField: ref this.abaNominalWeight,
                newValue: value);
        }

        private int abaStabilizationTime;
        /// <summary>
        /// Stored as a raw int with no lower bound, so zero or negative values are kept as they
        /// are.
        /// </summary>
        public int ABAStabilizationTime
        {
            get => this.abaStabilizationTime;
            set => this.SetPropertyValue(
                name: nameof(this.ABAStabilizationTime),
                backingField: ref this.abaStabilizationTime,
                newValue: value);
        }

        private string abaTargetRepeatability;
        public string ABATargetRepeatability
        {
            get => this.abaTargetRepeatability;
            set => this.SetPropertyValue(
                name: nameof(this.ABATargetRepeatability),
                backingField: ref this.abaTargetRepeatability,
                newValue: value);
        }

        /// <summary>
        /// A separate field from ABATargetRepeatability, so setting one leaves the other unchanged.
        /// </summary>
        private string absTargetRepeatability;
        public string AbsTargetRepeatability
        {
            get => this.absTargetRepeatability;
            set => this.SetPropertyValue(
                name: nameof(this.AbsTargetRepeatability),
                backingField: ref this.absTargetRepeatability,
                newValue: value);
        }

        private int abaNumberOfWeighings;
        /// <summary>
        /// No check is made here that the count is positive.
        /// </summary>
        public int ABANumberOfWeighings
        {
            get => this.abaNumberOfWeighings;
            set => this.SetPropertyValue(
                name: nameof(this.ABANumberOfWeighings),
                backingField: ref this.abaNumberOfWeighings,
                newValue: value);
        }

        /// <summary>
        /// Backing fields for RepeatablityCombinedResult and RepeatabilityABAResult, which are
        /// declared here but wrapped by those properties near the end of the class.
        /// </summary>
        private string repCombinedResult;
        private string repAbaResult;
        
        private string eccentricityTestWeight;
        public string EccentricityTestWeight
        {
            get => this.eccentricityTestWeight;
            set => this.SetPropertyValue(
                name: nameof(this.EccentricityTestWeight),
                backingField: ref this.eccentricityTestWeight,
                newValue: value);
        }

        private int eccentricityStabilizationTime;
        public int EccentricityStabilizationTime
        {
            get => this.eccentricityStabilizationTime;
            set => this.SetPropertyValue(
                name: nameof(this.EccentricityStabilizationTime),
                backingField: ref this.eccentricityStabilizationTime,
                newValue: value);
        }

        private string eccentricitySpecification;
        public string EccentricitySpecification
        {
            get => this.eccentricitySpecification;
            set => this.SetPropertyValue(
                name: nameof(this.EccentricitySpecification),
                backingField: ref this.eccentricitySpecification,
                newValue: value);
        }

        private bool eccentricityUsePan;
        /// <summary>
        /// EccentricityPanShape is stored whatever this flag holds; the class neither clears nor
        /// checks one against the other.
        /// </summary>
        public bool EccentricityUsePan
        {
            get => this.eccentricityUsePan;
            set => this.SetPropertyValue(
                name: nameof(this.EccentricityUsePan),
                backingField: ref this.eccentricityUsePan,
                newValue: value);
        }

        private PanShapeEnum eccentricityPanShape;
        /// <summary>
        /// Until it is assigned, this holds the enum's zero value, whichever member that is.
        /// </summary>
        public PanShapeEnum EccentricityPanShape
        {
            get => this.eccentricityPanShape;
            set => this.SetPropertyValue(
                name: nameof(this.EccentricityPanShape),
                backingField: ref this.eccentricityPanShape,
                newValue: value);
        }

        private string eccentricityResult;
        /// <summary>
        /// The result is text written by whatever runs the test; nothing in this class computes it
        /// or compares it with EccentricitySpecification.
        /// </summary>
        public string EccentricityResult
        {
            get => this.eccentricityResult;
            set => this.SetPropertyValue(
                name: nameof(this.EccentricityResult),
                backingField: ref this.eccentricityResult,
                newValue: value);
        }

        private string sensitivityRefWeightNominal;
        /// <summary>
        /// The nominal value and the conventional value below are stored independently, and no
        /// relation between them is computed or enforced here.
        /// </summary>
        public string SensitivityRefWeightNominal
        {
            get => this.sensitivityRefWeightNominal;
            set => this.SetPropertyValue(
                name: nameof(this.SensitivityRefWeightNominal),
                backingField: ref this.sensitivityRefWeightNominal,
                newValue: value);
        }

        private string sensitivityRefWeightConventional;
        public string SensitivityRefWeightConventional
        {
            get => this.sensitivityRefWeightConventional;
            set => this.SetPropertyValue(
                name: nameof(this.SensitivityRefWeightConventional),
                backingField: ref this.sensitivityRefWeightConventional,
                newValue: value);
        }

        private string sensitivitySpecification;
        /// <summary>
        /// Kept as text alongside SensitivityResult, with no comparison between the two made in
        /// this class.
        /// </summary>
        public string SensitivitySpecification
        {
            get => this.sensitivitySpecification;
            set => this.SetPropertyValue(
                name: nameof(this.SensitivitySpecification),
                backingField: ref this.sensitivitySpecification,
                newValue: value);
        }

        private int sensitivityStabilizationTime;
        public int SensitivityStabilizationTime
        {
            get => this.sensitivityStabilizationTime;
            set => this.SetPropertyValue(
                name: nameof(this.SensitivityStabilizationTime),
                backingField: ref this.sensitivityStabilizationTime,
                newValue: value);
        }

        private string sensitivityResult;
        public string SensitivityResult
        {
            get => this.sensitivityResult;
            set => this.SetPropertyValue(
                name: nameof(this.SensitivityResult),
                backingField: ref this.sensitivityResult,
                newValue: value);
        }

        private string linearityTestWeight;
        /// <summary>
        /// Like the other weights, this is a string with no unit or number parsing applied.
        /// </summary>
        public string LinearityTestWeight
        {
            get => this.linearityTestWeight;
            set => this.SetPropertyValue(
                name: nameof(this.LinearityTestWeight),
                backingField: ref this.linearityTestWeight,
                newValue: value);
        }

        private string linearitySpecification;
        public string LinearitySpecification
        {
            get => this.linearitySpecification;
            set => this.SetPropertyValue(
                name: nameof(this.LinearitySpecification),
                backingField: ref this.linearitySpecification,
                newValue: value);
        }

        private int linearityStabilizationTime;
        public int LinearityStabilizationTime
        {
            get => this.linearityStabilizationTime;
            set => this.SetPropertyValue(
                name: nameof(this.LinearityStabilizationTime),
                backingField: ref this.linearityStabilizationTime,
                newValue: value);
        }

        private string linearityResult;
        public string LinearityResult
        {
            get => this.linearityResult;
            set => this.SetPropertyValue(
                name: nameof(this.LinearityResult),
                backingField: ref this.linearityResult,
                newValue: value);
        }

        private string technician;
        /// <summary>
        /// The backing field is named technician, but the name passed to SetPropertyValue is
        /// ServiceTechnician through nameof.
        /// </summary>
        public string ServiceTechnician
        {
            get => this.technician;
            set => this.SetPropertyValue(
                name:nameof(this.ServiceTechnician),
                backingField: ref this.technician,
                newValue: value);
        }

        private TestWeightSet weightSet;
        /// <summary>
        /// The set is stored as assigned, and no check links it to the nominal or test weight
        /// strings.
        /// </summary>
        public TestWeightSet WeightSet
        {
            get => this.weightSet;
            set => this.SetPropertyValue(
                name: nameof(this.WeightSet),
                backingField: ref this.weightSet,
                newValue: value);
        }

        private bool useCMV;
        /// <summary>
        /// A stored flag only; nothing in this class reads it.
        /// </summary>
        public bool UseCMV
        {
            get => this.useCMV;
            set => this.SetPropertyValue(
                name: nameof(this.UseCMV),
                backingField: ref this.useCMV,
                newValue: value);
        }

        /// <summary>
        /// Writes repAbaResult, which is declared near the top with the other repeatability result
        /// field.
        /// </summary>
        public string RepeatabilityABAResult
        {
            get => this.repAbaResult;
            set => this.SetPropertyValue(
                name: nameof(this.RepeatabilityABAResult),
                backingField: ref this.repAbaResult,
                newValue: value);
        }

        /// <summary>
        /// Writes repCombinedResult; the name passed on is this property's name exactly as it is
        /// spelled here.
        /// </summary>
        public string RepeatablityCombinedResult
        {
            get => this.repCombinedResult;
            set => this.SetPropertyValue(
                name: nameof(this.RepeatablityCombinedResult),
                backingField: ref this.repCombinedResult,
                newValue: value);
        }


        private DateTime assessmentDate;
        /// <summary>
        /// Holds DateTime.MinValue until it is assigned, so a never-set date shows up as that
        /// value.
        /// </summary>
        public DateTime AssessmentDate
        {
            get => this.assessmentDate;
            set => this.SetPropertyValue(
                name: nameof(this.AssessmentDate),
                backingField: ref this.assessmentDate,
                newValue: value);
        }

        private DateTime nextDate;
        /// <summary>
        /// Set independently of AssessmentDate; nothing here derives it from the assessment date or
        /// checks that it falls later.
        /// </summary>
        public DateTime NextAssessmentDate
        {
            get => this.nextDate;
            set => this.SetPropertyValue(
                name: nameof(this.NextAssessmentDate),
                backingField: ref this.nextDate,
                newValue: value);
        }
    }
}
