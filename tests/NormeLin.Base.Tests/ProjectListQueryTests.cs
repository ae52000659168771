using System;
using NormeLin.Base.Project;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class ProjectListQueryTests
    {
        [Fact]
        public void Project_type_condition_comes_before_the_order_by()
        {
            string sql = Project_Factory.RequeteIdNamProjectWithoutStdProject(5);

            int condition = sql.IndexOf("And DEV_TYPE in (0, 1)", StringComparison.Ordinal);
            int orderBy = sql.IndexOf("ORDER BY", StringComparison.Ordinal);

            Assert.True(condition >= 0);
            Assert.True(condition < orderBy, sql);
        }
    }
}
