using System.Drawing;
using System.Linq;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class VentilationTests
    {
        private static ContractElementDef DrawingSelected(int id) =>
            new ContractElementDef(null, null, new ContractElement(Level.Drawing, id), null, null, Level.Drawing, TopLevel.Contract);

        [Fact]
        public void Opening_the_button_with_nothing_selected_cancels_the_popup_and_leaves_one_empty_item()
        {
            var button = new VentilationButton { ShowShipping = true };
            button.PopupLoading += (s, e) => e.Element = new ContractElementDef(null, null, null, null, null, Level.Null, TopLevel.Contract);
            bool? cancelled = null;
            button.PopupOpen += (s, e) => cancelled = e.Cancel;

            button.Popup(Point.Empty);

            Assert.True(cancelled);
            Assert.IsType<ButtonItem>(Assert.Single(button.SubItems.Cast<BaseItem>()));
        }

        [Fact]
        public void Without_rows_only_the_bar_nesting_ventilation_builds_a_table_with_its_external_row()
        {
            // A drawing has no contract ventilation rows of its own: no table.
            Assert.Null(VentilationTable.GetVentilation(DrawingSelected(5), VentilationType.ContractVentilation));
            // Nothing selected: no table either.
            Assert.Null(VentilationTable.GetVentilation(DrawingSelected(-1), VentilationType.NestbarVentilation));

            var table = VentilationTable.GetVentilation(DrawingSelected(5), VentilationType.NestbarVentilation);
            Assert.Equal(VentilationType.NestbarVentilation, table.VentilationType);
            var gallery = Assert.IsType<GalleryContainer>(table.SubItems[2]);
            var row = Assert.IsType<VentilationRow>(Assert.Single(((ItemContainer)gallery.SubItems[0]).SubItems.Cast<BaseItem>()));
            Assert.Equal("Externe", row.Level2.Name);
        }
    }
}
