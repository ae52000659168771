using System.Data;
using System.Data.Common;
using NormeLin.Plm.Feedback.FeedbackPntCsl;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class FeedbackPntCslSaveTests
    {
        public delegate void UpdatedHandler(object sender, RowUpdatedEventArgs e);
        public delegate void UpdatingHandler(object sender, RowUpdatingEventArgs e);

        class RecordingAdapter : DbDataAdapter
        {
            public event UpdatedHandler RowUpdated;
            public event UpdatingHandler RowUpdating;
            public int RowsSaved;

            protected override int Update(DataRow[] dataRows, System.Data.Common.DataTableMapping tableMapping)
            {
                RowsSaved += dataRows.Length;
                return dataRows.Length;
            }
        }

        [Fact]
        public void Save_writes_through_the_adapter_that_filled_the_table()
        {
            var dt = new SP_DataTable("WIP_FEEDBACK_PNT_CSL");
            dt.Columns.Add("FGC_ID", typeof(int));
            var adapter = new RecordingAdapter();
            dt.ConnectionObject = ConnexionManager.PlmMain;
            dt.DbDataAdapter = adapter;
            var table = new FeedbackPntCsl_Table(dt);
            dt.Rows.Add(dt.NewRow());

            FeedbackPntCsl_Factory.Save(table);

            Assert.Equal(1, adapter.RowsSaved);
        }
    }
}
