/*
 * Checks that validating the program's VelriFen.Program type through LicenseManager throws
 * LicenseException when no licence is present.
 */
using System;
using System.ComponentModel;
using Xunit;

namespace VelriFen.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void TheStartStopsAtTheLicenceCheckWithoutALicence()
        {
            Type program = typeof(Arguments).Assembly.GetType("VelriFen.Program", true);

            Assert.Throws<LicenseException>(() => LicenseManager.Validate(program));
        }
    }
}
