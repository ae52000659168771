using System.Collections.Generic;
using System.Drawing;
using Jalvavel.Graphics;
using Xunit;

namespace ElnoRa.Graphics.Tests
{
    public class GraphicLegendItemTests
    {
        [Fact]
        public void Equal_legend_items_are_one_key_in_a_hash_set()
        {
            var first = new GraphicLegendItem { Label = "Holes", Color = Color.Red, Symbol = LegendSymbol.Circle };
            var second = new GraphicLegendItem { Label = "Holes", Color = Color.Red, Symbol = LegendSymbol.Circle };

            var items = new HashSet<GraphicLegendItem> { first };

            Assert.True(items.Contains(second));
        }
    }
}
