using System;
using System.IO;
using System.Xml.Serialization;
using JalvoFen.Licensing;
using Xunit;

namespace JalvoFen.Tests
{
    public class LicensingTests
    {
        [Fact]
        public void ProtectedStartRunsNotWhenTheServiceRefuses()
        {
            bool checkedLicence = false, started = false;
            var shown = Dialogs.Handle(() => LicencingValidation.StartIfValid(() => started = true, () => checkedLicence = true));
            Assert.True(checkedLicence);
            Assert.False(started);
            Assert.Empty(shown);
        }

        [Fact]
        public void AThrowingCheckIsShownAndNotRethrown()
        {
            var started = false;
            var shown = Dialogs.Handle(() => LicencingValidation.StartIfValid(() => started = true,
                () => throw new InvalidOperationException("no activation")));
            Assert.False(started);
            Assert.Equal(new[] { nameof(InvalidOperationException) }, shown);
        }

        [Fact]
        public void DistributorConfigurationIsReadFromItsFile()
        {
            var configuration = (DistributorConfiguration)new XmlSerializer(typeof(DistributorConfiguration)).Deserialize(new StringReader(
                "<configuration><appSettings><add key=\"Distributor\" value=\"North\"/><add key=\"Region\" value=\"EU\"/></appSettings></configuration>"));
            Assert.Equal(new[] { "Distributor=North", "Region=EU" }, configuration.AppSettings.Adds.ConvertAll(a => a.Key + "=" + a.Value));
        }
    }
}
