using System;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Forms;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The label data of the plate label screen: one row per nested piece, its label count starting
    /// at one label per piece, and the row's button cycling all -> one -> none -> all.
    /// </summary>
    public class LabelNodeTests
    {
        private static NestitemPlateNode Row(int quantity)
        {
            return new NestitemPlateNode(7, quantity, "P-12", "DWG-1", "A1", "p1", 1200.0, 350.0, DBNull.Value, DBNull.Value, 11, 12, 13);
        }

        private static Button RowButton(NestitemPlateNode node)
        {
            return node.Cells.Cast<DevComponents.AdvTree.Cell>().Select(c => c.HostedControl).OfType<Button>().Single();
        }

        [Fact]
        public void APlateRowPrintsOneLabelPerPiece_AndItsButtonCyclesAllOneNone()
        {
            var node = Row(3);

            Assert.Equal(7, node.Id);
            Assert.Equal(13, node.PceId);
            Assert.Equal("P-12", node.Text);
            Assert.Equal(3, node.LabelQuantity);
            // The caption shows what the next click does.
            var button = RowButton(node);
            Assert.Equal("1", button.Text);

            button.PerformClick();
            Assert.Equal(1, node.LabelQuantity);
            Assert.Equal("0", button.Text);

            button.PerformClick();
            Assert.Equal(0, node.LabelQuantity);

            button.PerformClick();
            Assert.Equal(3, node.LabelQuantity);
        }

        [Fact]
        public void ARowOfOnePieceTogglesBetweenOneAndNone()
        {
            var node = Row(1);
            var button = RowButton(node);

            Assert.Equal(1, node.LabelQuantity);
            Assert.Equal("0", button.Text);
            button.PerformClick();
            Assert.Equal(0, node.LabelQuantity);
            button.PerformClick();
            Assert.Equal(1, node.LabelQuantity);
        }
    }
}
