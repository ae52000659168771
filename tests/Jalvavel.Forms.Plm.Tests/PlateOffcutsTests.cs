using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using NormeLin.Plm.Plate_Offcut;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PlateOffcutsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static PlateOffcut_Row Offcut(PlateOffcutStatus status)
        {
            var offcuts = new DataTable();
            offcuts.Columns.Add("PLO_REUSABLE", typeof(object));
            return new PlateOffcut_Row(offcuts) { PLO_REUSABLE = (int)status };
        }

        private static PlateOffcutStatus Click(string handler, PlateOffcutStatus status)
        {
            // The screen is a FormStandard, which Mono cannot create (user32 GetActiveWindow): its handlers are run without it.
            var manager = (FormPlateOffcutsManager)FormatterServices.GetUninitializedObject(typeof(FormPlateOffcutsManager));
            PlateOffcut_Row offcut = Offcut(status);
            typeof(FormPlateOffcutsManager).GetField("m_CurrentPofCutRow", Private).SetValue(manager, offcut);
            typeof(FormPlateOffcutsManager).GetMethod(handler, Private).Invoke(manager, new object[] { null, EventArgs.Empty });
            return (PlateOffcutStatus)Convert.ToInt32(offcut.PLO_REUSABLE);
        }

        // The offcut screen's "used" button (as its manager handles it): an offcut in stock or of undefined status becomes
        // used; a deleted one stays as it is.
        [Fact]
        public void Set_used_moves_a_stock_or_undefined_offcut_only()
        {
            Assert.Equal(PlateOffcutStatus.Used, Click("BtnSetUsedOffcut_Click", PlateOffcutStatus.Stock));
            Assert.Equal(PlateOffcutStatus.Used, Click("BtnSetUsedOffcut_Click", PlateOffcutStatus.Undefined));
            Assert.Equal(PlateOffcutStatus.Delete, Click("BtnSetUsedOffcut_Click", PlateOffcutStatus.Delete));
        }

        // Its "stock" button puts a deleted or undefined offcut back in stock; a used one stays used.
        [Fact]
        public void Set_stock_moves_a_deleted_or_undefined_offcut_only()
        {
            Assert.Equal(PlateOffcutStatus.Stock, Click("BtnSetStockOffcut_Click", PlateOffcutStatus.Delete));
            Assert.Equal(PlateOffcutStatus.Stock, Click("BtnSetStockOffcut_Click", PlateOffcutStatus.Undefined));
            Assert.Equal(PlateOffcutStatus.Used, Click("BtnSetStockOffcut_Click", PlateOffcutStatus.Used));
        }
    }
}
