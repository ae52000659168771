using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using NormeLin.Plm.Feedback.FeedbackPntCsl;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Feedback.Processing_Monitor_Man;
using NormeLin.Plm.Part_Rev;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class FeedbackFactorySaveTests
    {
        // An adapter that keeps the rows it is asked to write instead of sending them to a database.
        private class RecordingAdapter : DbDataAdapter
        {
#pragma warning disable 67
            public event EventHandler<RowUpdatingEventArgs> RowUpdating;
            public event EventHandler<RowUpdatedEventArgs> RowUpdated;
#pragma warning restore 67
            public List<DataRow> Written { get; } = new List<DataRow>();

            protected override int Update(DataRow[] dataRows, DataTableMapping tableMapping)
            {
                Written.AddRange(dataRows);
                return dataRows.Length;
            }
        }

        // A loaded table of one row, with what its load leaves on it.
        private static SP_DataTable Loaded(string name, string idColumn, RecordingAdapter adapter)
        {
            var dt = new SP_DataTable(name) { Schema = true, ConnectionObject = ConnexionManager.PlmMain };
            dt.Columns.Add(idColumn, typeof(int));
            dt.Columns.Add("NAM", typeof(string));
            dt.Rows.Add(1, "A");
            dt.AcceptChanges();
            dt.DbDataAdapter = adapter;
            return dt;
        }

        [Fact]
        public void A_feedback_type_table_is_saved_through_the_adapter_that_loaded_it()
        {
            var adapter = new RecordingAdapter();
            var table = new Feedback_Type_Table(Loaded("FEEDBACK_TYPE", "FDB_TYP_ID", adapter));
            table[0]["NAM"] = "B";

            Feedback_Type_Factory.Save(table);

            Assert.Single(adapter.Written);
        }

        [Fact]
        public void A_manual_monitor_table_is_saved_through_the_adapter_that_loaded_it()
        {
            var adapter = new RecordingAdapter();
            var table = new Processing_Monitor_Man_Table(Loaded("VIEW_PROCESSING_MONITORING_MANUAL", "PARENT_ID", adapter));
            table[0]["NAM"] = "B";

            Processing_Monitor_Man_Factory.Save(table);

            Assert.Single(adapter.Written);
        }

        [Fact]
        public void A_point_consolidation_table_is_saved_through_the_adapter_that_loaded_it()
        {
            var adapter = new RecordingAdapter();
            var table = new FeedbackPntCsl_Table(Loaded("WIP_FEEDBACK_PNT_CSL", "FGC_ID", adapter));
            table[0]["NAM"] = "B";

            FeedbackPntCsl_Factory.Save(table);

            Assert.Single(adapter.Written);
        }

        [Fact]
        public void A_part_revision_table_is_saved_through_the_adapter_that_loaded_it()
        {
            var adapter = new RecordingAdapter();
            var table = new Part_Rev_Table(Loaded("PCE_REV", "PCE_REV_ID", adapter));
            table[0]["NAM"] = "B";

            Part_Rev_Factory.Save(table);

            Assert.Single(adapter.Written);
        }
    }
}
