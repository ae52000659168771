using Jalvavel.Rest.FeedbackMobile.LicenceManagement;
using Jalvavel.Rest.FeedbackMobile.Model;
using TeldaRia;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Rest.FeedbackMobile.Tests
{
    public class LicenceAndConfigTests
    {
        // Before a licence context has tried to start the licence server, the service's diagnostic reports it in error.
        [Fact]
        public void LicenceServerStatusIsAnErrorUntilTheLicenceServerWasStarted()
        {
            var status = LicenceContext.GetLicenceServerStatus(null);

            Assert.Equal(ServiceDiagnosticStatus.Error, status.Status);
            Assert.Equal("Licencemanager", status.Message);
        }

        [Fact]
        public void RoundingsTakeTheirTranslationKeys()
        {
            Assert.Equal("FracturedRound", new Round(ImperialRound.None).TranslationKey);
            Assert.Equal("SixteenRound", new Round(ImperialRound.Sixteenth).TranslationKey);
        }
    }
}
