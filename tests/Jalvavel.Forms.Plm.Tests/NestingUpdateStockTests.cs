using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class NestingUpdateStockTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static Nesting_Row Nesting(int status)
        {
            var nestings = new DataTable();
            foreach (string column in new[] { "NES_ID", "NES_BON", "NES_STA", "MEF_ID" })
                nestings.Columns.Add(column, typeof(object));
            return new Nesting_Row(nestings) { NES_ID = 9, NES_BON = 12, NES_STA = status, MEF_ID = 3 };
        }

        // The stock update of the nesting screen's own nesting (the worker's job, as Start runs it, with no MEF list):
        // with drawing status on, a nesting of status 10 (released) is left as it is: nothing is reloaded or saved and no
        // export is asked for.
        [Fact]
        public void Stock_update_leaves_a_released_nesting_alone_when_drawing_status_is_on()
        {
            bool drawingStatus = Param.DrawingStatus;
            try
            {
                Param.DrawingStatus = true;
                var plan = (OptimizeCuttingViewTable)FormatterServices.GetUninitializedObject(typeof(OptimizeCuttingViewTable));
                plan.NestingRow = Nesting(10);
                var update = new UpdateStockNesting(0) { OptimizeCuttingViewTable = plan };

                typeof(UpdateStockNesting).GetMethod("BackgroundWorker_DoWork", Private).Invoke(update, new object[] { null, new DoWorkEventArgs(null) });

                Assert.False(update.NeedExport);
                Assert.Same(plan, update.OptimizeCuttingViewTable);
            }
            finally
            {
                Param.DrawingStatus = drawingStatus;
            }
        }

        // The link's save of one nesting of the MEF list (SaveResult, for a link id above 0) skips a released nesting
        // in the same way: its view is not rebuilt.
        [Fact]
        public void Link_save_skips_a_released_nesting_when_drawing_status_is_on()
        {
            bool drawingStatus = Param.DrawingStatus;
            try
            {
                Param.DrawingStatus = true;
                var update = new UpdateStockNesting(5);

                typeof(UpdateStockNesting).GetMethod("SaveResult", Private).Invoke(update, new object[] { null, Nesting(10) });

                Assert.Null(update.OptimizeCuttingViewTable);
                Assert.False(update.NeedExport);
            }
            finally
            {
                Param.DrawingStatus = drawingStatus;
            }
        }
    }
}
