using System;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using Jalvavel.Forms.Plm.Analysis;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class FeedbackTypeDatesTests
    {
        // The feedback-type dates tree (nothing opens it yet): a total-hours cell edited to a zero duration ends as an
        // empty cell, as the save treats it as absent; with no table loaded the save does nothing.
        [Fact]
        public void A_zero_duration_edit_leaves_the_total_hours_cell_empty()
        {
            using (var tree = new TvFeedbackTypeDates())
            {
                var node = new Node();
                var cell = new Cell("01:00:00");
                node.Cells.Add(cell);
                tree.Nodes.Add(node);

                var editor = (EditTimeSpanInput)FormatterServices.GetUninitializedObject(typeof(EditTimeSpanInput));
                var args = new CellEditEventArgs(cell, eTreeAction.Keyboard, "00:00:00") { Editor = editor };
                typeof(AdvTree).GetMethod("OnCellEditEnding", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { args });

                Assert.Equal(string.Empty, args.NewText);
            }
        }
    }
}
