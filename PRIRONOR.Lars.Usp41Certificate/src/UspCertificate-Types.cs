namespace PRIRONOR.Lars.Usp41Certificate
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System;

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum Code
    {
        /// <remarks/>
        USPL,
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum DocumentTypeCode
    {
        /// <remarks/>
        USPL,
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum OptionsPerformed
    {
        /// <remarks/>
        AsFoundOnly,

        /// <remarks/>
        AsLeftOnly,

        // Other spelling used by the callers.
        [XmlIgnoreAttribute()]
        AsFound = AsFoundOnly,

        // Other spelling used by the callers.
        [XmlIgnoreAttribute()]
        AsLeft = AsLeftOnly,
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum ResultValuesType
    {
        /// <remarks/>
        Pass,

        /// <remarks/>
        Fail,

        /// <remarks/>
        Na,

        // Other spelling used by the callers.
        [XmlIgnoreAttribute()]
        NotApplicable = Na,
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum InstrumentType
    {
        /// <remarks/>
        SingleRange,

        /// <remarks/>
        MultiRange,

        /// <remarks/>
        MultiInterval,
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class SelectedAccuracyTests
    {

        private bool eccentricityAccuracyTestField;

        private bool eccentricityAccuracyTestSpecifiedField;

        private bool errorOfIndicationAccuracyTestField;

        private bool errorOfIndicationAccuracyTestSpecifiedField;

        private bool sensitivityAccuracyTestField;

        private bool sensitivityAccuracyTestSpecifiedField;

        /// <remarks/>
        public bool EccentricityAccuracyTest
        {
            get
            {
                return this.eccentricityAccuracyTestField;
            }
            set
            {
                this.eccentricityAccuracyTestField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool EccentricityAccuracyTestSpecified
        {
            get
            {
                return this.eccentricityAccuracyTestSpecifiedField;
            }
            set
            {
                this.eccentricityAccuracyTestSpecifiedField = value;
            }
        }

        /// <remarks/>
        public bool ErrorOfIndicationAccuracyTest
        {
            get
            {
                return this.errorOfIndicationAccuracyTestField;
            }
            set
            {
                this.errorOfIndicationAccuracyTestField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool ErrorOfIndicationAccuracyTestSpecified
        {
            get
            {
                return this.errorOfIndicationAccuracyTestSpecifiedField;
            }
            set
            {
                this.errorOfIndicationAccuracyTestSpecifiedField = value;
            }
        }

        /// <remarks/>
        public bool SensitivityAccuracyTest
        {
            get
            {
                return this.sensitivityAccuracyTestField;
            }
            set
            {
                this.sensitivityAccuracyTestField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool SensitivityAccuracyTestSpecified
        {
            get
            {
                return this.sensitivityAccuracyTestSpecifiedField;
            }
            set
            {
                this.sensitivityAccuracyTestSpecifiedField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class SelectedWeights
    {

        private WeightEquipment weightEquipmentField;

        /// <remarks/>
        public WeightEquipment WeightEquipment
        {
            get
            {
                return this.weightEquipmentField;
            }
            set
            {
                this.weightEquipmentField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class WeightEquipment
    {

        private string equipmentNumberField;

        private string classField;

        private string certificateNumberField;

        private DateTime dateOfIssueField;

        private DateTime calibrationDueField;

        private string weightSetTypeField;

        /// <remarks/>
        public string EquipmentNumber
        {
            get
            {
                return this.equipmentNumberField;
            }
            set
            {
                this.equipmentNumberField = value;
            }
        }

        /// <remarks/>
        public string Class
        {
            get
            {
                return this.classField;
            }
            set
            {
                this.classField = value;
            }
        }

        /// <remarks/>
        public string CertificateNumber
        {
            get
            {
                return this.certificateNumberField;
            }
            set
            {
                this.certificateNumberField = value;
            }
        }

        /// <remarks/>
        public DateTime DateOfIssue
        {
            get
            {
                return this.dateOfIssueField;
            }
            set
            {
                this.dateOfIssueField = value;
            }
        }

        /// <remarks/>
        public DateTime CalibrationDue
        {
            get
            {
                return this.calibrationDueField;
            }
            set
            {
                this.calibrationDueField = value;
            }
        }

        /// <remarks/>
        public string WeightSetType
        {
            get
            {
                return this.weightSetTypeField;
            }
            set
            {
                this.weightSetTypeField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Repeatability
    {

        private RepeatabilityTestBase[] repeatabilityAsFoundTestsField;

        private RepeatabilityTestBase[] repeatabilityAsLeftTestsField;

        /// <remarks/>
        [XmlArrayItemAttribute("RepeatabilityTest", IsNullable = false)]
        public RepeatabilityTestBase[] RepeatabilityAsFoundTests
        {
            get
            {
                return this.repeatabilityAsFoundTestsField;
            }
            set
            {
                this.repeatabilityAsFoundTestsField = value;
            }
        }

        /// <remarks/>
        [XmlArrayItemAttribute("RepeatabilityTest", IsNullable = false)]
        public RepeatabilityTestBase[] RepeatabilityAsLeftTests
        {
            get
            {
                return this.repeatabilityAsLeftTestsField;
            }
            set
            {
                this.repeatabilityAsLeftTestsField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class RepeatabilityTestBase
    {

        private int orderField;

        /// <remarks/>
        public int Order
        {
            get
            {
                return this.orderField;
            }
            set
            {
                this.orderField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Eccentricity
    {

        private EccentricityTestBase eccentricityTestField;

        /// <remarks/>
        public EccentricityTestBase EccentricityTest
        {
            get
            {
                return this.eccentricityTestField;
            }
            set
            {
                this.eccentricityTestField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class EccentricityTestBase
    {

        private int orderField;

        private ResultValuesType asFoundDeviationResultField;

        private ResultValuesType asLeftDeviationResultField;

        /// <remarks/>
        public int Order
        {
            get
            {
                return this.orderField;
            }
            set
            {
                this.orderField = value;
            }
        }

        /// <remarks/>
        public ResultValuesType AsFoundDeviationResult
        {
            get
            {
                return this.asFoundDeviationResultField;
            }
            set
            {
                this.asFoundDeviationResultField = value;
            }
        }

        /// <remarks/>
        public ResultValuesType AsLeftDeviationResult
        {
            get
            {
                return this.asLeftDeviationResultField;
            }
            set
            {
                this.asLeftDeviationResultField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ErrorOfIndication
    {

        private ErrorOfIndicationTestBase errorOfIndicationTestField;

        /// <remarks/>
        public ErrorOfIndicationTestBase ErrorOfIndicationTest
        {
            get
            {
                return this.errorOfIndicationTestField;
            }
            set
            {
                this.errorOfIndicationTestField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ErrorOfIndicationTestBase
    {

        private int orderField;

        private ResultValuesType asFoundToleranceResultField;

        private bool asFoundToleranceResultSpecifiedField;

        private ResultValuesType asLeftToleranceResultField;

        private bool asLeftToleranceResultSpecifiedField;

        private ErrorOfIndicationReadingBase[] errorOfIndicationReadingsField;

        /// <remarks/>
        public int Order
        {
            get
            {
                return this.orderField;
            }
            set
            {
                this.orderField = value;
            }
        }

        /// <remarks/>
        public ResultValuesType AsFoundToleranceResult
        {
            get
            {
                return this.asFoundToleranceResultField;
            }
            set
            {
                this.asFoundToleranceResultField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool AsFoundToleranceResultSpecified
        {
            get
            {
                return this.asFoundToleranceResultSpecifiedField;
            }
            set
            {
                this.asFoundToleranceResultSpecifiedField = value;
            }
        }

        /// <remarks/>
        public ResultValuesType AsLeftToleranceResult
        {
            get
            {
                return this.asLeftToleranceResultField;
            }
            set
            {
                this.asLeftToleranceResultField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool AsLeftToleranceResultSpecified
        {
            get
            {
                return this.asLeftToleranceResultSpecifiedField;
            }
            set
            {
                this.asLeftToleranceResultSpecifiedField = value;
            }
        }

        /// <remarks/>
        [XmlArrayItemAttribute("ErrorOfIndicationReading", IsNullable = false)]
        public ErrorOfIndicationReadingBase[] ErrorOfIndicationReadings
        {
            get
            {
                return this.errorOfIndicationReadingsField;
            }
            set
            {
                this.errorOfIndicationReadingsField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ErrorOfIndicationReadingBase
    {

        private int testPointField;

        private string testLoadField;

        private string cmvField;

        private string toleranceField;

        private ErrorOfIndicationReadingPoint errorOfIndicationAsFoundField;

        private ErrorOfIndicationReadingPoint errorOfIndicationAsLeftField;

        /// <remarks/>
        public int TestPoint
        {
            get
            {
                return this.testPointField;
            }
            set
            {
                this.testPointField = value;
            }
        }

        /// <remarks/>
        public string TestLoad
        {
            get
            {
                return this.testLoadField;
            }
            set
            {
                this.testLoadField = value;
            }
        }

        /// <remarks/>
        public string Cmv
        {
            get
            {
                return this.cmvField;
            }
            set
            {
                this.cmvField = value;
            }
        }

        /// <remarks/>
        public string Tolerance
        {
            get
            {
                return this.toleranceField;
            }
            set
            {
                this.toleranceField = value;
            }
        }

        /// <remarks/>
        public ErrorOfIndicationReadingPoint ErrorOfIndicationAsFound
        {
            get
            {
                return this.errorOfIndicationAsFoundField;
            }
            set
            {
                this.errorOfIndicationAsFoundField = value;
            }
        }

        /// <remarks/>
        public ErrorOfIndicationReadingPoint ErrorOfIndicationAsLeft
        {
            get
            {
                return this.errorOfIndicationAsLeftField;
            }
            set
            {
                this.errorOfIndicationAsLeftField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ErrorOfIndicationReadingPoint
    {

        private string valueField;

        private string deviationField;

        private ResultValuesType toleranceResultField;

        private bool toleranceResultSpecifiedField;

        /// <remarks/>
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <remarks/>
        public string Deviation
        {
            get
            {
                return this.deviationField;
            }
            set
            {
                this.deviationField = value;
            }
        }

        /// <remarks/>
        public ResultValuesType ToleranceResult
        {
            get
            {
                return this.toleranceResultField;
            }
            set
            {
                this.toleranceResultField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool ToleranceResultSpecified
        {
            get
            {
                return this.toleranceResultSpecifiedField;
            }
            set
            {
                this.toleranceResultSpecifiedField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Sensitivity
    {

        private SensitivityTest sensitivityTestField;

        /// <remarks/>
        public SensitivityTest SensitivityTest
        {
            get
            {
                return this.sensitivityTestField;
            }
            set
            {
                this.sensitivityTestField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class SensitivityTest
    {

        private string testLoadField;

        private string toleranceField;

        private string cmvField;

        private SensitivityReadingBase sensitivityAsFoundField;

        private SensitivityReadingBase sensitivityAsLeftField;

        /// <remarks/>
        public string TestLoad
        {
            get
            {
                return this.testLoadField;
            }
            set
            {
                this.testLoadField = value;
            }
        }

        /// <remarks/>
        public string Tolerance
        {
            get
            {
                return this.toleranceField;
            }
            set
            {
                this.toleranceField = value;
            }
        }

        /// <remarks/>
        public string Cmv
        {
            get
            {
                return this.cmvField;
            }
            set
            {
                this.cmvField = value;
            }
        }

        /// <remarks/>
        public SensitivityReadingBase SensitivityAsFound
        {
            get
            {
                return this.sensitivityAsFoundField;
            }
            set
            {
                this.sensitivityAsFoundField = value;
            }
        }

        /// <remarks/>
        public SensitivityReadingBase SensitivityAsLeft
        {
            get
            {
                return this.sensitivityAsLeftField;
            }
            set
            {
                this.sensitivityAsLeftField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class SensitivityReadingBase
    {

        private string valueField;

        private string deviationField;

        private ResultValuesType deviationResultField;

        /// <remarks/>
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <remarks/>
        public string Deviation
        {
            get
            {
                return this.deviationField;
            }
            set
            {
                this.deviationField = value;
            }
        }

        /// <remarks/>
        public ResultValuesType DeviationResult
        {
            get
            {
                return this.deviationResultField;
            }
            set
            {
                this.deviationResultField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class AccuracySummary
    {

        private ResultValuesType asFoundEccentricityResultField;

        private ResultValuesType asLeftEccentricityResultField;

        private ResultValuesType asFoundErrorOfIndicationResultField;

        private ResultValuesType asLeftErrorOfIndicationResultField;

        private ResultValuesType asFoundSensitivityResultField;

        private ResultValuesType asLeftSensitivityResultField;

        /// <remarks/>
        public ResultValuesType AsFoundEccentricityResult
        {
            get
            {
                return this.asFoundEccentricityResultField;
            }
            set
            {
                this.asFoundEccentricityResultField = value;
            }
        }

        /// <remarks/>
        public ResultValuesType AsLeftEccentricityResult
        {
            get
            {
                return this.asLeftEccentricityResultField;
            }
            set
            {
                this.asLeftEccentricityResultField = value;
            }
        }

        /// <remarks/>
        public ResultValuesType AsFoundErrorOfIndicationResult
        {
            get
            {
                return this.asFoundErrorOfIndicationResultField;
            }
            set
            {
                this.asFoundErrorOfIndicationResultField = value;
            }
        }

        /// <remarks/>
        public ResultValuesType AsLeftErrorOfIndicationResult
        {
            get
            {
                return this.asLeftErrorOfIndicationResultField;
            }
            set
            {
                this.asLeftErrorOfIndicationResultField = value;
            }
        }

        /// <remarks/>
        public ResultValuesType AsFoundSensitivityResult
        {
            get
            {
                return this.asFoundSensitivityResultField;
            }
            set
            {
                this.asFoundSensitivityResultField = value;
            }
        }

        /// <remarks/>
        public ResultValuesType AsLeftSensitivityResult
        {
            get
            {
                return this.asLeftSensitivityResultField;
            }
            set
            {
                this.asLeftSensitivityResultField = value;
            }
        }
    }
}
