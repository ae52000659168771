using ValvoNia.Cad.Robot;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class LeadcutOptionsTests
    {
        // A nil LeadIns element, as XmlSerializer may set it, leaves the lead-ins empty.
        [Fact]
        public void LeadIns_CanBeSetToNull()
        {
            var options = new LeadcutOptions();

            options.LeadIns = null;

            Assert.Null(options.LeadIns);
        }
    }
}
