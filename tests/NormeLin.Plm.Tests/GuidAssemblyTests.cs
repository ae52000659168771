using System.Collections.ObjectModel;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class GuidAssemblyTests
    {
        private static GuidPart Part(GuidAssembly assembly, int id)
        {
            return new GuidPart(assembly, id, "P" + id, 1, "HEA200", "S235", 1000, 200, false, Unite.Metrique);
        }

        [Fact]
        public void A_part_put_in_place_of_another_relays_its_guid_changes_and_the_old_one_no_longer_does()
        {
            var assembly = new GuidAssembly(1, "A1");
            GuidPart oldPart = Part(assembly, 5);
            GuidPart newPart = Part(assembly, 6);
            assembly.Add(oldPart);
            int raised = 0;
            assembly.SelectedGuidChanged += (s, e) => raised++;

            ((Collection<GuidPart>)assembly)[0] = newPart;
            oldPart[0].SelectedGuid = new GuidPartValue(1, 2, "G-OLD");
            Assert.Equal(0, raised);

            newPart[0].SelectedGuid = new GuidPartValue(3, 4, "G-NEW");
            Assert.Equal(1, raised);
        }
    }
}
