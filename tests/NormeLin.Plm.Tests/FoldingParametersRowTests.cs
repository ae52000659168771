using System;
using System.ComponentModel;
using System.Data;
using NormeLin.Plm.FoldingParameters;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class FoldingParametersRowTests
    {
        [Fact]
        public void A_row_with_no_fold_type_reports_the_empty_field()
        {
            var dt = new DataTable("FOLDING_PARAMETERS");
            dt.Columns.Add("FPA_TYP", typeof(int));
            DataRow stored = dt.Rows.Add(DBNull.Value);
            IDataErrorInfo row = new FoldingParameters_Row(stored);

            Assert.NotNull(row["FPA_TYP"]);

            stored["FPA_TYP"] = 2;
            Assert.Null(row["FPA_TYP"]);
        }
    }
}
