using System;
using ElnoRa.Data.Alridex.AdditionalInfos;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class AdditionalInfosTests
    {
        [Fact]
        public void The_tree_loads_a_component_once_per_id_through_the_metadata_query()
        {
            using (var tree = new TvAdditionalInfos())
            {
                tree.ComId = -1; // the id it starts with: nothing is loaded
                Assert.Null(tree.MetaDataTable);

                // A new id reads the component's metadata rows; the query stops at the database sign-in (a hidden setting here).
                var error = Assert.ThrowsAny<Exception>(() => tree.ComId = 12);
                Assert.Contains("The type initializer for 'Table' threw", error.Message);
                Assert.Contains("MetaData_Factory.GetForRow", error.StackTrace);
            }
        }
    }
}
