using System;
using System.Data;
using Jalvavel.Pni;
using Xunit;

namespace Jalvavel.Pni.Tests
{
    public class SubAssemblyTreeTests
    {
        private readonly DataTable table = new DataTable();

        public SubAssemblyTreeTests()
        {
            table.Columns.Add("LMF_ID", typeof(int));
            table.Columns.Add("PARTTYPE_id", typeof(int));
            table.Columns.Add("NEST_DP_LENGTH", typeof(double));
        }

        private SubAssemblyTree Node(int id, int partType, double length, SubAssemblyTree parent = null)
        {
            var node = new SubAssemblyTree(table.Rows.Add(id, partType, length)) { Parent = parent };
            parent?.Children.Add(node);
            return node;
        }

        [Fact]
        public void VirtualPartSplitsRunInnermostFirstWithTheirCuts()
        {
            // 1000 cut into 600 and 390; the 390 piece passes through a level and is cut into 200 and 180.
            var production = Node(1, 0, 1000);
            var split1 = Node(2, 1, 1000, production);
            var first = Node(3, 1, 600, split1);
            var rest = Node(4, 1, 390, split1);
            var split2 = Node(5, 1, 390, rest);
            Node(6, 1, 200, split2);
            var last = Node(7, 1, 180, split2);

            var splits = split1.GetAllChildrenForVirtualPart();

            Assert.Equal(new[] { split2, split1 }, splits);
            Assert.Equal(10, split1.CutWidth);
            Assert.Equal(605, split1.CutLength);
            Assert.Equal(10, split2.CutWidth);
            Assert.Equal(205, split2.CutLength);
            Assert.Equal(0, first.SubAssemblyPartId);
            Assert.Equal(1, rest.SubAssemblyPartId);
            Assert.Equal(2, last.SubAssemblyPartId);
        }

        [Fact]
        public void PartUnderANonProductionParentIsRefused()
        {
            var parent = Node(1, 1, 1000);
            var child = Node(2, 1, 1000, parent);

            var ex = Assert.Throws<Exception>(() => child.GetAllChildrenForVirtualPart());
            Assert.Equal("Parent or parent is not production.", ex.Message);
        }
    }
}
