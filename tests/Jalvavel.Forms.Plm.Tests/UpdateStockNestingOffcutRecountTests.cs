using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using ValvoNia.Base.Extensions;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The nesting stock update rebuilds a nesting's cutting view from the database and then recounts the offcuts its stock
    // rows draw on, before saving them with the nesting (UpdatePlateOffcutVolume, on both of its paths). With no database
    // here, the recount is run on a view standing over its stock rows and the update's offcut table.
    public class UpdateStockNestingOffcutRecountTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static SP_DataTable Table(string name, params string[] columns)
        {
            var table = new SP_DataTable(name) { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in columns)
                table.Columns.Add(column, typeof(int));
            return table;
        }

        // Each offcut a stock row names is recounted from it: used = the offcut's quantity less the row's quantity plus the
        // row's used quantity, and what is left available never goes below 0; an offcut no row names and a row with no
        // offcut are left as they are.
        [Fact]
        public void The_offcuts_the_stock_rows_draw_on_are_recounted_from_them()
        {
            SP_DataTable offcuts = Table("PLATE_OFFCUT", "PLO_ID", "PLO_QTY", "PLO_USED_QTY");
            offcuts.Rows.Add(5, 10, 0);
            offcuts.Rows.Add(6, 3, 0);
            offcuts.Rows.Add(7, 4, 1);
            offcuts.AcceptChanges();
            // The stock table stands without its constructor (its column names are hidden strings), over its rows.
            var stockRows = new DataTable("NST_NESTSTOCK");
            foreach (string column in new[] { "PLO_ID", "NST_QTY", "NST_USED_QTY" })
                stockRows.Columns.Add(column, typeof(object));
            var stock = (Neststk_Table)FormatterServices.GetUninitializedObject(typeof(Neststk_Table));
            typeof(Collection<Neststk_Row>).GetField("items", Private).SetValue(stock, new List<Neststk_Row>
            {
                Stock(stockRows, 5, 4, 1), Stock(stockRows, 6, 0, 12), Stock(stockRows, System.DBNull.Value, 2, 2)
            });

            var view = (OptimizeCuttingViewTable)FormatterServices.GetUninitializedObject(typeof(OptimizeCuttingViewTable));
            view.NestDorrevikTable = stock;
            var plateOffcuts = new PlateOffcut_Table(offcuts);
            var update = new UpdateStockNesting(5) { OptimizeCuttingViewTable = view, PlateOffcutTable = plateOffcuts };

            typeof(UpdateStockNesting).GetMethod("UpdatePlateOffcutVolume", Private).Invoke(update, new object[] { null });

            PlateOffcut_Row recounted = plateOffcuts.First(o => o.PLO_ID.ToInt32(0) == 5);
            Assert.Equal(7, recounted.PLO_USED_QTY.ToInt32(0));
            Assert.Equal(3d, recounted.AVAILABLE_QTY);
            PlateOffcut_Row overUsed = plateOffcuts.First(o => o.PLO_ID.ToInt32(0) == 6);
            Assert.Equal(15, overUsed.PLO_USED_QTY.ToInt32(0));
            Assert.Equal(0d, overUsed.AVAILABLE_QTY);
            Assert.Equal(1, plateOffcuts.First(o => o.PLO_ID.ToInt32(0) == 7).PLO_USED_QTY.ToInt32(0));
        }

        private static Neststk_Row Stock(DataTable stock, object offcutId, int qty, int usedQty)
        {
            var row = new Neststk_Row(stock);
            row["PLO_ID"] = offcutId;
            row["NST_QTY"] = qty;
            row["NST_USED_QTY"] = usedQty;
            return row;
        }
    }
}
