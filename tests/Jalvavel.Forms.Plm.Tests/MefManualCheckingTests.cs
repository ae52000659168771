using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Nesting.MefManualChecking;
using Jalvavel.Processes.Plm.Nesting;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class MefManualCheckingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The manual MEF check dialog (the nesting screen opens it): its manager's constructor reads the tree's column
        // names from a table with a hidden name, so it is built without it. Rejecting in the tree hands back each part
        // that differs from its bar once (a part on two bars too); accepting hands back none.
        [Fact]
        public void Rejected_changes_list_each_differing_part_once()
        {
            var checker = new MefManualChecker();
            checker.AddManualCheckerItem(Item(7, 30), null, null, null, null, false);
            checker.AddManualCheckerItem(Item(7, 31), null, null, null, null, false);
            checker.AddManualCheckerItem(Item(8, 31), null, null, null, null, false);
            checker.MefList[0].SetExpectedValue(MefPartManualChecking.MefPartDifference.Profile, 12);
            checker.MefList[1].SetExpectedValue(MefPartManualChecking.MefPartDifference.Profile, 12);

            var manager = (FormMefManualCheckingManager)FormatterServices.GetUninitializedObject(typeof(FormMefManualCheckingManager));
            typeof(FormMefManualCheckingManager).GetField("_mefManualChecker", Private).SetValue(manager, checker);

            Raise(manager, "tvMefManualChecking_RejectChanges");
            List<MefPartManualChecking> rejected = manager.GetRejectedModifications();
            Assert.Single(rejected);
            Assert.Equal(7, rejected[0].PceId);
            Assert.Equal(12, rejected[0].BarProfileId);
            Assert.Equal(MefPartManualChecking.MefPartDifference.Profile, Assert.Single(rejected[0].Differences));

            Raise(manager, "tvMefManualChecking_AcceptChanges");
            Assert.Empty(manager.GetRejectedModifications());
        }

        // The check tree of a job whose nestings' bars interleave (nesting 1 on bars 30 and 32, nesting 2 on bar 31): each
        // nesting gets one node holding all its bars.
        [Fact]
        public void The_check_tree_gives_each_nesting_one_node_with_all_its_bars()
        {
            var checker = new MefManualChecker();
            foreach (var (nesId, barId) in new[] { (1, 30), (2, 31), (1, 32) })
            {
                var item = Item(7, barId);
                typeof(MefManualCheckerItem).GetField("NesId", Private).SetValue(item, nesId);
                checker.AddManualCheckerItem(item, null, null, null, null, false);
            }
            var manager = (FormMefManualCheckingManager)FormatterServices.GetUninitializedObject(typeof(FormMefManualCheckingManager));
            typeof(FormMefManualCheckingManager).GetField("_mefManualChecker", Private).SetValue(manager, checker);

            typeof(FormMefManualCheckingManager).GetMethod("BuildNodes", Private).Invoke(manager, null);

            var job = Assert.Single((List<FabJobNode>)typeof(FormMefManualCheckingManager).GetField("fabJobNodeList", Private).GetValue(manager));
            Assert.Equal(2, job.Nodes.Count);
            Assert.Equal(new[] { 2, 1 }, new[] { job.Nodes[0].Nodes.Count, job.Nodes[1].Nodes.Count });
        }

        private static void Raise(FormMefManualCheckingManager manager, string handler)
        {
            typeof(FormMefManualCheckingManager).GetMethod(handler, Private).Invoke(manager, new object[] { null, EventArgs.Empty });
        }

        // An item of a part on a bar, without its rows (their column names are hidden strings).
        private static MefManualCheckerItem Item(int pceId, int barId)
        {
            var item = (MefManualCheckerItem)FormatterServices.GetUninitializedObject(typeof(MefManualCheckerItem));
            typeof(MefPartManualChecking).GetField("<Differences>k__BackingField", Private).SetValue(item, new List<MefPartManualChecking.MefPartDifference>());
            item.PceId = pceId;
            typeof(MefManualCheckerItem).GetField("BarId", Private).SetValue(item, barId);
            return item;
        }
    }
}
