/*
 * Describes, for XmlSerializer, the shape of a mass comparator certificate. The root class holds
 * the customer and device data, the selected tests and weights, one branch per test and a summary.
 * Each nested class maps one child element. Every public property becomes a child element named
 * after the property and written in declaration order, unless an attribute renames it. The classes
 * hold only data: a caller fills the tree and serializes it, or deserializes a document back into
 * it. Value-type members are always written, while null reference members are left out.
 */
using System;
using System.Xml.Serialization;

// The mass comparator certificate: the XML document the comparator calibration report writes and
// uploads (one element per class, in the style of the schema classes beside it).

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
public class MassComparatorCertificate {
    /// <summary>
    /// No ElementName is given, so the root element takes the class name and is in no namespace;
    /// Name, Code, DocumentTypeCode and OptionsPerformed are the first children written.
    /// </summary>
    public string Name { get; set; }
    public string Code { get; set; }
    public string DocumentTypeCode { get; set; }
    public string OptionsPerformed { get; set; }
    /// <summary>
    /// Each section below is written only when its property is set; left null, its element is
    /// omitted, and reading a document without that element leaves the property null.
    /// </summary>
    public MassComparatorCertificateCustomer Customer { get; set; }
    public MassComparatorCertificateDevice Device { get; set; }
    public MassComparatorCertificateSelectedTests SelectedTests { get; set; }
    public MassComparatorCertificateSelectedWeights SelectedWeights { get; set; }
    public MassComparatorCertificateRepeatabilityABA RepeatabilityABA { get; set; }
    public MassComparatorCertificateRepeatabilityCombi RepeatabilityCombi { get; set; }
    public MassComparatorCertificateEccentricity Eccentricity { get; set; }
    public MassComparatorCertificateSensitivity Sensitivity { get; set; }
    public MassComparatorCertificateLinearity Linearity { get; set; }
    public MassComparatorCertificateSummary Summary { get; set; }
}

/// <summary>
/// AnonymousType = true keeps these long class names out of the XML: each element is named after
/// the property that holds it, so renaming a class does not change the document.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateCustomer {
    /// <summary>
    /// All customer fields are strings, so values such as postal codes keep leading zeros and are
    /// written exactly as set.
    /// </summary>
    public string LocationNumber { get; set; }
    public string Name { get; set; }
    public string Name2 { get; set; }
    public string Name3 { get; set; }
    public string Name4 { get; set; }
    public string Address1 { get; set; }
    public string Address2 { get; set; }
    public string Address3 { get; set; }
    public string Address4 { get; set; }
    public string Address5 { get; set; }
    public string City { get; set; }
    public string Country { get; set; }
    public string PostalCode { get; set; }
    public string Building { get; set; }
    public string Room { get; set; }
    public string Floor { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateDevice {
    public string Model { get; set; }
    public string Manufacturer { get; set; }
    public string SerialNumber { get; set; }
    public string AssetNumber { get; set; }
    public string TerminalModel { get; set; }
    public string TerminalSerialNumber { get; set; }
    public string TerminalAssetNumber { get; set; }
    /// <summary>
    /// Written as a Ranges wrapper element with one Range child per entry; IsNullable = false on
    /// the item means a null entry is not written as a nil element.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("Range", IsNullable = false)]
    public MassComparatorCertificateDeviceRange[] Ranges { get; set; }
    public string UnitOfMeasure { get; set; }
    public string Class { get; set; }
    public string InstrumentType { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateDeviceRange {
    /// <summary>
    /// Number is a byte, so deserializing a value below 0 or above 255 fails.
    /// </summary>
    public byte Number { get; set; }
    /// <summary>
    /// Decimals are written through XmlConvert with the invariant culture and keep their scale, so
    /// 0.0010 stays 0.0010 and the separator is always a dot.
    /// </summary>
    public decimal MaxCapacity { get; set; }
    public decimal Readability { get; set; }
    public decimal Verification { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateSelectedTests {
    /// <summary>
    /// Plain bools with no Specified companion, so every flag is written, as true or false, even
    /// when it was never set.
    /// </summary>
    public bool RepeatabilityABATest { get; set; }
    public bool RepeatabilityCombiTest { get; set; }
    public bool EccentricityTest { get; set; }
    public bool SensitivityTest { get; set; }
    public bool LinearityTest { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateSelectedWeights {
    public MassComparatorCertificateSelectedWeightsWeightEquipment WeightEquipment { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateSelectedWeightsWeightEquipment {
    public string EquipmentNumber { get; set; }
    public string Class { get; set; }
    public string CertificateNumber { get; set; }
    public string WeightSetType { get; set; }
    /// <summary>
    /// DataType = "date" writes only the calendar part, year-month-day, and drops the time of day;
    /// an unset DateTime is written as DateTime.MinValue.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public DateTime DateOfIssue { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public DateTime CalibrationDue { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateRepeatabilityABA {
    public MassComparatorCertificateRepeatabilityABARepeatabilityABAAsFoundTest RepeatabilityABAAsFoundTest { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateRepeatabilityABARepeatabilityABAAsFoundTest {
    public MassComparatorCertificateRepeatabilityABARepeatabilityABAAsFoundTestRepeatabilityABATest RepeatabilityABATest { get; set; }
}

/// <summary>
/// This class has no members. When set, it is written as an empty RepeatabilityABATest element, and
/// anything found inside that element is skipped when reading.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateRepeatabilityABARepeatabilityABAAsFoundTestRepeatabilityABATest {
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateRepeatabilityCombi {
    public MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTest RepeatabilityCombiAsFoundTest { get; set; }
}

/// <summary>
/// Pairs a Combi and a CombiABA value for the standard deviation, spec and result; the Result
/// strings are stored as given and are not checked against the Specs values here.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTest {
    public string Order { get; set; }
    public decimal TestLoadCombi { get; set; }
    /// <summary>
    /// A byte, so the stabilization time must lie between 0 and 255 for a document to deserialize.
    /// </summary>
    public byte StabilizationTimeCombi { get; set; }
    public decimal StandardDeviationCombi { get; set; }
    public decimal StandardDeviationCombiABA { get; set; }
    public decimal SpecsCombi { get; set; }
    public decimal SpecsCombiABA { get; set; }
    public string ResultCombi { get; set; }
    public string ResultCombiABA { get; set; }
    public MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTestRepeatabilityCombiReadings RepeatabilityCombiReadings { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTestRepeatabilityCombiReadings {
    /// <summary>
    /// XmlElement on an array flattens it: each reading is a RepeatabilityCombiReading element
    /// placed directly inside RepeatabilityCombiReadings, with no extra wrapper, unlike Ranges.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("RepeatabilityCombiReading")]
    public MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTestRepeatabilityCombiReadingsRepeatabilityCombiReading[] RepeatabilityCombiReading { get; set; }
    /// <summary>
    /// Ten fixed deviation elements are written after all reading elements because they are
    /// declared later. Each is always written, as 0 when unset, whatever the number of readings.
    /// </summary>
    public decimal DeviationCombiABA1 { get; set; }
    public decimal DeviationCombiABA2 { get; set; }
    public decimal DeviationCombiABA3 { get; set; }
    public decimal DeviationCombiABA4 { get; set; }
    public decimal DeviationCombiABA5 { get; set; }
    public decimal DeviationCombiABA6 { get; set; }
    public decimal DeviationCombiABA7 { get; set; }
    public decimal DeviationCombiABA8 { get; set; }
    public decimal DeviationCombiABA9 { get; set; }
    public decimal DeviationCombiABA10 { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTestRepeatabilityCombiReadingsRepeatabilityCombiReading {
    public string TestPoint { get; set; }
    public decimal ValueNoLoad { get; set; }
    public decimal ValueLoad { get; set; }
    public decimal ValueDeviation { get; set; }
    /// <summary>
    /// Written as true or false.
    /// </summary>
    public bool ValueGotFocus { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateEccentricity {
    public MassComparatorCertificateEccentricityEccentricityAsFoundTest EccentricityAsFoundTest { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateEccentricityEccentricityAsFoundTest {
    public MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTest EccentricityTest { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTest {
    /// <summary>
    /// Unlike the Combi and Sensitivity classes, eccentricity holds its numbers as strings, so
    /// values appear exactly as the caller formatted them, without invariant-culture conversion.
    /// </summary>
    public string Order { get; set; }
    public string TestLoadECC { get; set; }
    public string StabilizationTimeECC { get; set; }
    public string TestPan { get; set; }
    public string PanShape { get; set; }
    /// <summary>
    /// The property name is plural but the attribute sets the element name, so each reading is a
    /// sibling EccentricityReading element with no wrapper; renaming the property leaves the XML
    /// unchanged.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("EccentricityReading")]
    public MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTestEccentricityReading[] EccentricityReadings { get; set; }
    public string EccentricityFinalResult { get; set; }
    public string SpecsEccentricity { get; set; }
    public string ResultEccentricity { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTestEccentricityReading {
    public string TestPoint { get; set; }
    public string Value { get; set; }
    /// <summary>
    /// A string here but a bool in the Combi and Sensitivity readings, so the text is not limited
    /// to true or false.
    /// </summary>
    public string ValueGotFocus { get; set; }
    public string DeviationEccentricityLF { get; set; }
    public string DeviationEccentricityLR { get; set; }
    public string DeviationEccentricityRR { get; set; }
    public string DeviationEccentricityRF { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateSensitivity {
    public MassComparatorCertificateSensitivitySensitivityTest SensitivityTest { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateSensitivitySensitivityTest {
    public MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFound SensitivityTestAsFound { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFound {
    public decimal TestLoad { get; set; }
    public decimal Cmv { get; set; }
    public byte StabilizationTimeSe { get; set; }
    /// <summary>
    /// Flattened like the Combi readings: one SensitivityReading element per entry, placed before
    /// SensitivityOffset because of declaration order.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("SensitivityReading")]
    public MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFoundSensitivityReading[] SensitivityReading { get; set; }
    public decimal SensitivityOffset { get; set; }
    public decimal SpecsSensitivity { get; set; }
    public string ResultSensitivity { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFoundSensitivityReading {
    public string TestPoint { get; set; }
    public decimal Value { get; set; }
    public bool ValueGotFocus { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateLinearity {
    public MassComparatorCertificateLinearityLinearityAsFoundTest LinearityAsFoundTest { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateLinearityLinearityAsFoundTest {
    public MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTest LinearityTest { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTest {
    public string Order { get; set; }
    /// <summary>
    /// Test load and stabilization time are strings here, while the Sensitivity test holds them as
    /// decimal and byte.
    /// </summary>
    public string TestLoad { get; set; }
    public string StabilizationTimeLin { get; set; }
    /// <summary>
    /// The readings sit inside a LinearityReadings element, together with the final result, spec
    /// and verdict, which follow the readings in the XML.
    /// </summary>
    public MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTestLinearityReadings LinearityReadings { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTestLinearityReadings {
    [System.Xml.Serialization.XmlElementAttribute("LinearityReading")]
    public MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTestLinearityReadingsLinearityReading[] LinearityReading { get; set; }
    public string LinearityFinalResult { get; set; }
    public string SpecsLinearity { get; set; }
    public string ResultLinearity { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTestLinearityReadingsLinearityReading {
    public string TestPoint { get; set; }
    public string Value { get; set; }
    public string ValueGotFocus { get; set; }
    public string LinDeviation1 { get; set; }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class MassComparatorCertificateSummary {
    /// <summary>
    /// Four as-found and four as-left results, each a free string; nothing in these classes ties
    /// them to the verdicts inside the test sections.
    /// </summary>
    public string AsFoundRepeatabilityResult { get; set; }
    public string AsFoundEccentricityResult { get; set; }
    public string AsFoundSensitivityResult { get; set; }
    public string AsFoundLinearityResult { get; set; }
    public string AsLeftRepeatabilityResult { get; set; }
    public string AsLeftEccentricityResult { get; set; }
    public string AsLeftSensitivityResult { get; set; }
    public string AsLeftLinearityResult { get; set; }
    /// <summary>
    /// Same date-only format as the weight equipment dates; an unset value is written as
    /// DateTime.MinValue.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public DateTime CalibrationDate { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public DateTime NextCalibrationDate { get; set; }
    public string FormNumber { get; set; }
}
