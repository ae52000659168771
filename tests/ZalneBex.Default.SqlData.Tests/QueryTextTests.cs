using System;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.SqlData.Entities.Stock.StorageThreshold;
using ZalneBex.Default.SqlData.Extensions;
using Xunit;

namespace ZalneBexDefaultSqlDataTests
{
    public class QueryTextTests
    {
        [Fact]
        public void ThresholdFilterAddsOneParameterisedConditionPerPositiveId()
        {
            var where = string.Empty;
            var parameters = new List<DbParameter>();

            new StorageThresholdFilter(CompanyId: 4, StockArticleId: 0, StorageId: null, LocationId: 9)
                .AddToWhereClause(ref where, parameters);

            Assert.Equal(
                "StockArticle.CompanyId = @CompanyIdParameter" + Environment.NewLine +
                "AND StockStorageArticle.LocationId = @LocationParameter" + Environment.NewLine, where);
            Assert.Equal(new[] { "@CompanyIdParameter", "@LocationParameter" }, parameters.ConvertAll(p => p.ParameterName));
            Assert.Equal(9, parameters[1].Value);
        }

        [Fact]
        public void DebugQueryPutsValuesInPlaceOfTheirParameters()
        {
            var parameters = new List<DbParameter>
            {
                new SqlParameter("@Id", 7),
                new SqlParameter("@Id2", 8),
                new SqlParameter("@Name", "bolt"),
            };

            var text = parameters.GetDebugQuery("select * from t where id = @Id or id = @Id2 and name = @Name");

            Assert.Equal(Environment.NewLine + "SELECT * FROM T WHERE ID = 7 OR ID = 8 AND NAME = 'bolt'" + Environment.NewLine + Environment.NewLine, text);
            Assert.Throws<ArgumentNullException>(() => parameters.GetDebugQuery(""));
        }
    }
}
