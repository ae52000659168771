using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics.Cad;
using Xunit;

namespace ElnoRa.Graphics.Tests
{
    public class EntityViewTests
    {
        [Fact]
        public void A_by_block_entity_in_a_by_block_reference_takes_the_reference_colour()
        {
            var reference = new BlockReference("Frame") { ColorMethod = colorMethodType.byBlock, Color = Color.Blue };
            var line = new Line(0, 0, 0, 10, 0, 0) { ColorMethod = colorMethodType.byBlock, LayerName = "A" };
            var view = new EntityLineView(line, new Dictionary<string, Color> { { "A", Color.Red }, { "B", Color.Green } },
                new Tuple<string, BlockReference>("Frame", reference));

            view.LayerName = "B";

            Assert.Equal(Color.Blue, view.Color);
        }
    }
}
