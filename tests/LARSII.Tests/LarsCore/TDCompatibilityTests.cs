/*
 * Checks how TDCompatibilityTester grades a TDNR against a balance family and a target, with each
 * row giving the expected traffic light and the error written back through the ref argument. In
 * these rows Green comes for an eight-digit number on Eisberg for the Device, or a five-part one
 * for the WorkOrder on Tigris or for Production on Phoenix; a five-part number for the Device is
 * Red, and an Unknown family gives Yellow or Red.
 */
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.TypeDefinition;
using PRIRONOR.Lars.Core.Data.TDNRUtils;
using Xunit;

namespace LARSII.Tests.LarsCore
{
    public class TDCompatibilityTests
    {
        // 1xxxxxxx is an Eisberg TDNR, five parts a Tigris (Nortys) one.
        [Theory]
        [InlineData(Platforms.Eisberg, "10001330", TargetDevice.Device, TDTrafficLight.Green, DevicePackageError.NoError)]
        [InlineData(Platforms.Eisberg, "1.123.123.123.123", TargetDevice.Device, TDTrafficLight.Red, DevicePackageError.BasePlatformsNotEqual)]
        [InlineData(Platforms.Tigris, "1.123.123.123.123", TargetDevice.WorkOrder, TDTrafficLight.Green, DevicePackageError.NoError)]
        [InlineData(Platforms.Tigris, "1.123.123.123.123", TargetDevice.Device, TDTrafficLight.Red, DevicePackageError.BasePlatformsNotEqual)]
        [InlineData(Platforms.Phoenix, "1.123.123.123.123", TargetDevice.Production, TDTrafficLight.Green, DevicePackageError.NoError)]
        [InlineData(Platforms.Unknown, "10001330", TargetDevice.Device, TDTrafficLight.Yellow, DevicePackageError.BalFamNotSetInTDNR)]
        [InlineData(Platforms.Unknown, "1.123.123.123.123", TargetDevice.Device, TDTrafficLight.Red, DevicePackageError.BalPlatformsNotEqual)]
        public void ATdnrFitsOnlyItsOwnFamilyAndTarget(Platforms family, string tdnr, TargetDevice target, TDTrafficLight light, DevicePackageError error)
        {
            // Seeded with Err_Unknown so that a NoError row fails unless the tester writes the
            // code back.
            DevicePackageError found = DevicePackageError.Err_Unknown;

            Assert.Equal(light, new TDCompatibilityTester().CheckTDCompatibility(family, tdnr, target, ref found));
            Assert.Equal(error, found);
        }
    }
}
