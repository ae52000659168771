using Jalvavel.Forms.Plm.Import;
using ValvoNia.Base.Configuration;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ComparePartImportTests
    {
        // The part import compare screen, opened where no choice of material update has been saved yet: it opens with
        // the material update on, and its button shows it.
        [Fact]
        public void Compare_part_screen_opens_with_material_update_on_when_no_choice_is_saved()
        {
            SpConfiguration.SetAttribute("ActivationImportMaterial", "", true);

            using (var manager = new FormComparePartImportManager())
            {
                Assert.True(manager.UpdateMaterial);
                Assert.True(manager.Form.btnBarUpdateMaterial.Checked);
            }
        }
    }
}
