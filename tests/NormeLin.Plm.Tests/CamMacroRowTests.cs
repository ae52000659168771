using System.Collections.Generic;
using System.Data;
using NormeLin.Plm.CamMacro;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class CamMacroRowTests
    {
        [Fact]
        public void Setting_the_macro_technology_notifies_the_property_bound_to_it()
        {
            var row = new CamMacro_Row(new DataTable("CAM_MACRO")) { NotifyChangedWhenDetached = true };
            var changed = new List<string>();
            row.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            row.MacroTechnology = CamMacroTechnology.Oxycutting;

            Assert.Equal(CamMacroTechnology.Oxycutting, row.MacroTechnology);
            Assert.Contains(nameof(CamMacro_Row.MacroTechnology), changed);
        }
    }
}
