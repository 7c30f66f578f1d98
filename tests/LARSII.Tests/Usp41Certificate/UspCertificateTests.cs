/*
 * Checks the USP41 certificate: the test selection read from the technician's rights, the XML that
 * UspCertificate writes for an as-found result set, the numbering of repeatability tests after
 * Reset, and how a dual-range device becomes multi-range. The certificate is filled through its
 * setters and Add calls, CreateXmlFile writes it, and the test reads the file back with LINQ to
 * XML. Device and customer data come from the ArmClient of the DSM agent that the collection
 * shares.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Usp41Certificate;
using Xunit;
using ArmDevice = PRIRONOR.Lars.Core.ArmService.Device;

namespace LARSII.Tests.Usp41Certificate
{
    // Shares the DSM agent stand-in that the "DSM agent" collection (Dsm/DsmServiceTests.cs) starts.
    [Collection("DSM agent")]
    public class UspCertificateTests
    {
        [Fact]
        public void TestSelectionIsReadFromTheTechniciansRights()
        {
            // GetTechnicianSettings has to run before the Selected flags are read, since they come
            // from the rights it loads.
            AccuracyTestSelection.Instance.GetTechnicianSettings();

            // The stand-in's rights select eccentricity and linearity, not sensitivity.
            Assert.True(AccuracyTestSelection.Instance.EccentricitySelected);
            Assert.True(AccuracyTestSelection.Instance.LinearitySelected);
            Assert.False(AccuracyTestSelection.Instance.SensitivitySelected);
        }

        [Fact]
        public void CertificateOfAnAsFoundResultSetCarriesTheDrmFormNumberAndTheResults()
        {
            // GetTempFileName already creates the file; the finally block deletes it even when an
            // assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                // As USP41TareSettings and USP41TestLinearity fill it.
                ArmDevice device = DsmService.Instance.ArmClient.GetDevices("1234567890")[0];
                UspCertificate certificate = new UspCertificate();
                certificate.SetDevice(device, "", "", "");
                certificate.SetCustomer(DsmService.Instance.ArmClient.GetCustomerById(device.CustomerId));
                certificate.SaveSelectedWeights(new WeightEquipment { EquipmentNumber = "WS-1", Class = "E2", DateOfIssue = new DateTime(2026, 1, 5), CalibrationDue = new DateTime(2027, 1, 5) });
                certificate.OptionsPerformed = OptionsPerformed.AsFound;
                // Two as-found repeatability tests; the certificate numbers them 1 and 2 in the
                // order they are added, which the Order check below expects.
                certificate.AddRepeatabilityTest(true, new RepeatabilityTestBase());
                certificate.AddRepeatabilityTest(true, new RepeatabilityTestBase());
                // The failing as-found tolerance result is what the summary later reports as Fail
                // for the as-found error of indication.
                ErrorOfIndicationTestBase linearity = new ErrorOfIndicationTestBase { AsFoundToleranceResult = ResultValuesType.Fail, AsFoundToleranceResultSpecified = true };
                linearity.ErrorOfIndicationReadings = new[] { new ErrorOfIndicationReadingBase { TestPoint = 1, TestLoad = "100", Cmv = "-", Tolerance = "0.02",
                    ErrorOfIndicationAsFound = new ErrorOfIndicationReadingPoint { Value = "100.03", Deviation = "0.03", ToleranceResult = ResultValuesType.Fail, ToleranceResultSpecified = true } } };
                certificate.SetLinearityTest(linearity);
                // A deviation result of NotApplicable is written as "Na" in the summary.
                certificate.SetSensitivity(new SensitivityTest { TestLoad = "200", SensitivityAsFound = new SensitivityReadingBase { Value = "200.01", DeviationResult = ResultValuesType.NotApplicable } });

                Assert.True(certificate.CreateXmlFile(file));

                // MinWeigh.xsd describes the min-weigh data file only; it has no UspCertificate element.
                XElement root = XDocument.Load(file).Root;
                Assert.Equal("UspCertificate", root.Name.LocalName);
                Assert.Equal("USP41-F01", (string)root.Element("FormNumber"));
                // The AsFound option is written as "AsFoundOnly".
                Assert.Equal("AsFoundOnly", (string)root.Element("OptionsPerformed"));
                // SingleRange and the capacity of 220 come from the device the agent returned, not
                // from anything set in this test.
                Assert.Equal("SingleRange", (string)root.Element("Device").Element("InstrumentType"));
                Assert.Equal("220", (string)root.Element("Device").Element("Ranges").Element("Range").Element("MaxCapacity"));
                // The building comes from the customer looked up by the device's CustomerId.
                Assert.Equal("B2", (string)root.Element("Customer").Element("Building"));
                XElement summary = root.Element("AccuracySummary");
                Assert.Equal("Fail", (string)summary.Element("AsFoundErrorOfIndicationResult"));
                Assert.Equal("Na", (string)summary.Element("AsFoundSensitivityResult"));
                // No as-left data was added, so the as-left result is also written as "Na".
                Assert.Equal("Na", (string)summary.Element("AsLeftErrorOfIndicationResult"));
                Assert.Equal(new[] { "1", "2" }, root.Element("Repeatability").Element("RepeatabilityAsFoundTests").Elements("RepeatabilityTest").Select(t => (string)t.Element("Order")));
                // Single() also proves that only one as-found reading was written.
                Assert.Equal("0.03", (string)root.Descendants("ErrorOfIndicationAsFound").Single().Element("Deviation"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ANewCertificateAfterResetHoldsOnlyItsOwnRepeatabilityTests()
        {
            UspCertificate certificate = new UspCertificate();
            certificate.AddRepeatabilityTest(true, new RepeatabilityTestBase());
            // Reset drops the first test and restarts the numbering; without it the second test
            // would be numbered 2.
            certificate.Reset();
            certificate.AddRepeatabilityTest(true, new RepeatabilityTestBase());

            Assert.Equal(new[] { 1 }, certificate.Repeatability.RepeatabilityAsFoundTests.Select(t => t.Order));
        }

        [Fact]
        public void DualRangeDeviceGivesOneRangeEachAndMultiRange()
        {
            // Two ranges of type "Dual Range" must map to MultiRange, with one range each numbered
            // from 1 and capacities written without decimals.
            ArmDevice device = new ArmDevice { DeviceConfigurationWeighingData = new PRIRONOR.Lars.Core.ArmService.DeviceConfigurationWeighing {
                Ranges = 2, RangeType = "Dual Range", Capacity1 = 220, D1 = 0.1m, Capacity2 = 81, D2 = 0.01m } };
            UspCertificate certificate = new UspCertificate();
            // The single-argument SetDevice is enough to build the device part.
            certificate.SetDevice(device);

            Assert.Equal(InstrumentType.MultiRange, certificate.Device.InstrumentType);
            Assert.Equal(new[] { "220", "81" }, certificate.Device.Ranges.Select(r => r.MaxCapacity));
            Assert.Equal(new[] { 1, 2 }, certificate.Device.Ranges.Select(r => r.Number));
        }
    }
}
