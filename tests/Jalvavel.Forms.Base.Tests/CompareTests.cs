using DevComponents.AdvTree;
using ElnoRa.Data;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    // The compare screens (FormCompare and its manager) show their two trees through CompareControl;
    // FormStandard itself cannot open under Mono (its background worker asks user32 for the active window).
    public class CompareTests
    {
        private static SpCompareNode Pair(CompareControl compare, NodeCollection left, NodeCollection right, string text, StateNode state)
        {
            var l = new SpCompareNode(text, 1, Level.Part, false);
            var r = new SpCompareNode(text, 1, Level.Part, false);
            l.NodeAttached = r;
            r.NodeAttached = l;
            left.Add(l);
            right.Add(r);
            l.StateNode = state;
            r.StateNode = state;
            return l;
        }

        [Fact]
        public void Diff_hides_the_rows_known_on_neither_side_and_tells_the_screen()
        {
            using (var compare = new CompareControl())
            {
                compare.LoadControl();
                SpCompareNode top = Pair(compare, compare.AdvTreeLeft.Nodes, compare.AdvTreeRight.Nodes, "Project", StateNode.Same);
                SpCompareNode unknown = Pair(compare, top.Nodes, top.NodeAttached.Nodes, "A", StateNode.NotDefined);
                SpCompareNode changed = Pair(compare, top.Nodes, top.NodeAttached.Nodes, "B", StateNode.Different);
                bool told = false;
                compare.AfterDiffClick += (s, e) => told = true;

                compare.BarComparaison.Items["btnDiff"].RaiseClick();

                Assert.True(told);
                Assert.False(unknown.Visible);
                Assert.False(unknown.NodeAttached.Visible);
                Assert.True(changed.Visible);

                compare.BarComparaison.Items["btnDiff"].RaiseClick();

                Assert.True(unknown.Visible);
            }
        }

        [Fact]
        public void A_changed_row_marks_its_unchanged_parents_to_test()
        {
            using (var compare = new CompareControl())
            {
                SpCompareNode top = Pair(compare, compare.AdvTreeLeft.Nodes, compare.AdvTreeRight.Nodes, "Project", StateNode.Same);
                SpCompareNode child = Pair(compare, top.Nodes, top.NodeAttached.Nodes, "A", StateNode.Same);

                child.StateNode = StateNode.Different;

                Assert.Equal(StateNode.ToTest, top.StateNode);
            }
        }

        [Fact]
        public void A_row_is_found_by_its_own_text_or_by_the_text_of_its_pair()
        {
            using (var compare = new CompareControl())
            {
                SpCompareNode a = Pair(compare, compare.AdvTreeLeft.Nodes, compare.AdvTreeRight.Nodes, "A", StateNode.Same);
                a.NodeAttached.Text = "A2";

                Assert.Same(a, CompareControl.GetNodeByText(compare.AdvTreeLeft.Nodes, " A2 "));
                Assert.Null(CompareControl.GetNodeByText(compare.AdvTreeLeft.Nodes, "B"));
            }
        }
    }
}
