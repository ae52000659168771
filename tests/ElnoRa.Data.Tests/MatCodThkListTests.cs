using System.Collections.Generic;
using ElnoRa.Data.MatCodThk;
using Xunit;

namespace ElnoRa.Data.Tests
{
    public class MatCodThkListTests
    {
        [Fact]
        public void Removing_the_last_material_code_drops_its_pairs_and_empties_the_thicknesses()
        {
            var list = new MatCodThkList();
            list.AddMatCod(new MatCod { Id = 7, Name = "S235" });
            list.AddThickness(5.0);
            list.AddThickness(8.0);
            list.ToggleSelection(7, 5.0);
            list.ToggleSelection(7, 8.0);
            list.ToggleSelection(7, 8.0);
            Assert.Equal(1, list.GetSelectionValue(7, 5.0));
            Assert.Equal(0, list.GetSelectionValue(7, 8.0));

            var deleted = new List<int>();
            list.MatCodDeleted += (s, id) => deleted.Add(id);
            list.RemoveMatCod(7);

            Assert.Equal(new[] { 7 }, deleted);
            Assert.Empty(list.Selection);
            Assert.Empty(list.Thicknesses);
        }

        [Fact]
        public void A_copy_onto_a_selected_pair_reports_the_copy_but_no_change()
        {
            var list = new MatCodThkList();
            list.AddSelection(2, 10.0);
            int changes = 0, copies = 0;
            list.HasChanged += (s, e) => changes++;
            list.AfterCopy += (s, sm, st, tm, tt) => copies++;

            list.Copy(1, 10.0, 2, 10.0);
            Assert.Equal(0, changes);
            list.Copy(1, 10.0, 3, 12.0);

            Assert.Equal(2, copies);
            Assert.Equal(1, changes);
            Assert.True(list.IsSelected(3, 12.0));
        }
    }
}
