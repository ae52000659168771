using System.Collections.Generic;
using NormeLin.Plm.MefBuilder;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class MefBuilderViewSaveTests
    {
        // Runs the table's own save step, which hands each group of modified rows of one name to a builder.
        private class SavingTable : MefBuilderView_Table
        {
            public SavingTable(SP_DataTable dt) : base(dt) { }
            public void Save() => GoFactorySave();
        }

        // Answers a group with one selection id per row: the row's ID.
        private class RowIdBuilder : INamedMefBuilder, INamedMefBuilderResult
        {
            private readonly List<MefBuilderView_Row> rows;
            public RowIdBuilder(List<MefBuilderView_Row> rows) { this.rows = rows; }
            public string MefName { get; set; }
            public List<int> SlcIds { get; } = new List<int>();
            public INamedMefBuilderResult Run()
            {
                foreach (var row in rows)
                    SlcIds.Add((int)row["ID"]);
                return this;
            }
            public void Dispose() { }
        }

        [Fact]
        public void Saving_rows_of_two_names_selects_each_built_id_once()
        {
            var dt = new SP_DataTable("MEF_BUILDER");
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("QTY", typeof(int));
            dt.Rows.Add(1, "CUT", 1);
            dt.Rows.Add(2, "DRILL", 1);
            var table = new SavingTable(dt);
            table.AcceptChanges();
            table[0]["QTY"] = 2;
            table[1]["QTY"] = 2;
            table.INamedMefBuidlerRequired += (sender, e) => e.INamedMefBuilder = new RowIdBuilder(e.MefBuilderViewRows);

            table.Save();

            Assert.Equal(new List<int> { 1, 2 }, table.BradavanSelect);
        }
    }
}
