using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Xunit;

namespace Jalvavel.Solrozo.Base.Tests
{
    public class DprToolReplacementTests
    {
        [Fact]
        public void ATool_ReadFromTheDprFile_IsReplacedByTheNewTool()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(path, new[]
                {
                    SolrozoConstants.Begintools,
                    SolrozoConstants.Commentstartstr + " " + SolrozoConstants.Commentenddelim + " 10002 0 0 0 50 \"MILL_10\" \"K1\"",
                    SolrozoConstants.Tuningstartstr
                });
                var oldTools = SolrozoHelper.GetDprToolList(path).ToList();
                var newTools = new List<GenericTool> { new GenericTool { Description = "MILL_12" } };

                Assert.True(SolrozoHelper.ReplaceDprTool(path, oldTools, newTools));
                Assert.Equal("MILL_12", SolrozoHelper.GetDprToolList(path).Single().Description);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
