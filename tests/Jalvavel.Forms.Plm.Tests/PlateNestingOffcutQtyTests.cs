using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Plate_Offcut;
using ValvoNia.Base.Extensions;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PlateNestingOffcutQtyTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // When the plate nesting screen fills its cutting view from a plate nesting cut from an offcut (FillOptimizeCuttingView),
        // it recounts that offcut through UpdatePartialQuantity: the stock row names its offcut by PLO_ID; the offcut's used
        // quantity is its quantity less the stock row's quantity plus the stock row's used quantity, and what is left available
        // never goes below 0; a stock row with no offcut leaves the offcuts as they are. The manager stands uninitialized
        // (its standard form cannot be made under Mono) over its offcut table.
        [Fact]
        public void The_offcut_a_stock_row_names_is_recounted_from_the_stock_quantities_and_never_left_negative()
        {
            var offcuts = new SP_DataTable("PLATE_OFFCUT") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            offcuts.Columns.Add("PLO_ID", typeof(int));
            offcuts.Columns.Add("PLO_QTY", typeof(int));
            offcuts.Columns.Add("PLO_USED_QTY", typeof(int));
            offcuts.Rows.Add(5, 10, 0);
            offcuts.Rows.Add(6, 3, 0);
            offcuts.AcceptChanges();
            var manager = (FormPlateNestingManager)FormatterServices.GetUninitializedObject(typeof(FormPlateNestingManager));
            System.Type type = manager.GetType();
            while (type.GetField("plateOffcutTable", Private) == null)
                type = type.BaseType;
            var table = new PlateOffcut_Table(offcuts);
            type.GetField("plateOffcutTable", Private).SetValue(manager, table);
            MethodInfo recount = typeof(FormPlateNestingManager).GetMethod("UpdatePartialQuantity", Private);
            var stock = new DataTable("NST_NESTSTOCK");
            stock.Columns.Add("PLO_ID", typeof(int));
            stock.Columns.Add("NST_QTY", typeof(int));
            stock.Columns.Add("NST_USED_QTY", typeof(int));

            recount.Invoke(manager, new object[] { Stock(stock, 5, 4, 1), 0 });
            PlateOffcut_Row offcut = table.First(o => o.PLO_ID.ToInt32(0) == 5);
            Assert.Equal(7, offcut.PLO_USED_QTY.ToInt32(0));
            Assert.Equal(3d, offcut.AVAILABLE_QTY);

            recount.Invoke(manager, new object[] { Stock(stock, 6, 0, 12), 0 });
            offcut = table.First(o => o.PLO_ID.ToInt32(0) == 6);
            Assert.Equal(15, offcut.PLO_USED_QTY.ToInt32(0));
            Assert.Equal(0d, offcut.AVAILABLE_QTY);

            recount.Invoke(manager, new object[] { Stock(stock, null, 1, 1), 0 });
            Assert.Equal(7, table.First(o => o.PLO_ID.ToInt32(0) == 5).PLO_USED_QTY.ToInt32(0));
        }

        private static Neststk_Row Stock(DataTable stock, int? offcutId, int qty, int usedQty)
        {
            var row = new Neststk_Row(stock);
            row["PLO_ID"] = offcutId.HasValue ? (object)offcutId.Value : System.DBNull.Value;
            row["NST_QTY"] = qty;
            row["NST_USED_QTY"] = usedQty;
            return row;
        }
    }
}
