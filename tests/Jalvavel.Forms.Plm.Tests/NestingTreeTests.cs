using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using ElnoRa;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class NestingTreeTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static DataTable Table(params string[] columns)
        {
            var table = new DataTable();
            foreach (string column in columns)
                table.Columns.Add(column, typeof(object));
            return table;
        }

        // The MEF tree as the send-to-production screen holds it (its constructor reads the stock types from the
        // database, so it stands uninitialized around its tree); a cutting-order node as its loader makes one (the
        // order number in its Tag; its caption is read under a hidden key, so the node's own constructor is skipped).
        private static TvMef Tree(out NodeBonDebit order)
        {
            var tree = (TvMef)FormatterServices.GetUninitializedObject(typeof(TvMef));
            typeof(TvMef).GetField("spTreeView", Private).SetValue(tree, new SpTreeView());
            order = (NodeBonDebit)FormatterServices.GetUninitializedObject(typeof(NodeBonDebit));
            typeof(Node).GetConstructor(Type.EmptyTypes).Invoke(order, null);
            order.Tag = 12;
            var type = new Node("bars");
            type.Nodes.Add(order);
            tree.Nodes.Add(type);
            return tree;
        }

        private static NestBar_Row Bar(DataTable bars, int id) => new NestBar_Row(bars) { BAR_ID = id };

        // A bar rebuilt in place and the bars put in a bundle, as the send-to-production screen does: the bar's place
        // under its cutting order (found by the nesting's order number, below the type node) is read and the bar
        // taken out; a bundle goes under the same order and a bar moves into it; an order the tree does not hold is
        // refused.
        [Fact]
        public void Bars_and_bundles_go_under_their_cutting_order()
        {
            TvMef tree = Tree(out NodeBonDebit order);
            DataTable bars = Table("BAR_ID");
            var bar5 = new NodeBarreTole(5, Bar(bars, 5));
            var bar6 = new NodeBarreTole(6, Bar(bars, 6));
            order.Nodes.Add(bar5);
            order.Nodes.Add(bar6);
            var nesting = new Nesting_Row(Table("NES_ID", "NES_BON")) { NES_ID = 9, NES_BON = 12 };

            Assert.Equal(1, tree.GetIndexNodeBarreTole(nesting, bar6, true));
            Assert.False(order.Nodes.Contains(bar6));

            DataTable bundles = Table("NES_ID", "BDL_ORD", "BDL_ID");
            bundles.Rows.Add(9, 1, 4);
            var bundleRow = new Bundle_Row(bundles.Rows[0]);
            NodeBundleMef bundle = tree.AddNodeBundle(nesting, bundleRow);
            Assert.Same(order, bundle.Parent);

            tree.MoveBarNodeOnBundleNode(Bar(bars, 5), bundle);
            Assert.Same(bundle, bar5.Parent);
            Assert.False(order.Nodes.Contains(bar5));
            Assert.Same(bar5, tree.GetNodeWithBarId(5));

            var other = new Nesting_Row(Table("NES_ID", "NES_BON")) { NES_ID = 10, NES_BON = 13 };
            Assert.Equal(-1, tree.GetIndexNodeBarreTole(other, bar5, false));
            Assert.Throws<InvalidOperationException>(() => tree.AddNodeBundle(other, bundleRow));
        }

        // The tree's selection rule: a bar becomes the current bar and the preview is refreshed (once: the same bar
        // again changes nothing); a node that is neither a bar nor a part (the cutting order) clears the current bar
        // and refreshes the preview again.
        [Fact]
        public void Selecting_a_bar_makes_it_current_and_another_node_clears_it()
        {
            TvMef tree = Tree(out NodeBonDebit order);
            var bar = new NodeBarreTole(5, Bar(Table("BAR_ID"), 5));
            order.Nodes.Add(bar);
            int selected = 0, previews = 0, unselects = 0;
            tree.SelectedIndexChanged += (s, e) => selected++;
            tree.UpdatePreviewPanel += (s, e) => previews++;
            tree.UnselectEntities += (s, e) => unselects++;
            MethodInfo select = typeof(TvMef).GetMethod("SelectTreeNode", Private);

            select.Invoke(tree, new object[] { bar });
            Assert.Same(bar, tree.CurrentOptimizeCuttingNode);
            Assert.Null(tree.CurrentOptimizeCuttingItemNode);
            Assert.Equal(1, selected);
            Assert.Equal(1, previews);

            select.Invoke(tree, new object[] { bar });
            Assert.Equal(1, selected);

            select.Invoke(tree, new object[] { order });
            Assert.Null(tree.CurrentOptimizeCuttingNode);
            Assert.Equal(2, selected);
            Assert.Equal(2, previews);
            Assert.Equal(0, unselects);
        }
    }
}
