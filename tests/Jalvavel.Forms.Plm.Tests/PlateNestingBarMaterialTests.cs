using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PlateNestingBarMaterialTests
    {
        // The plate screen's bar material combo (LoadCbSelectBarMaterial, which the base manager calls when a cutting is
        // selected and whose false answer makes it disable the combo): the choices left from the previously selected cutting
        // are cleared first, and with no material gap rows for the workstation none is offered and the answer is false.
        [Fact]
        public void Bar_material_combo_drops_the_previous_choices_and_offers_none_without_gap_rows()
        {
            var manager = (FormPlateNestingManager)FormatterServices.GetUninitializedObject(typeof(FormPlateNestingManager));
            var combo = new ComboBoxItem();
            combo.Items.Add("previous cutting's material");

            var load = typeof(FormPlateNestingManager).GetMethod("LoadCbSelectBarMaterial", BindingFlags.Instance | BindingFlags.NonPublic);
            var offered = (bool)load.Invoke(manager, new object[] { combo, (OptimizeCutting)null });

            Assert.False(offered);
            Assert.Empty(combo.Items);
        }
    }
}
