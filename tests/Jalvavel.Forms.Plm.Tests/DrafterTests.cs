using System;
using System.Linq;
using Jalvavel.Forms.Plm.Drafter;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;
using PartToolings = Jalvavel.Forms.Plm.Drafter.PartToolings;

namespace Jalvavel.Forms.Plm.Tests
{
    public class DrafterTests
    {
        // The drafter's tree shows a part's toolings as the drafter screen sets its Part: the part node, a node per face
        // (grouped by face), the lead cuts and drafts under it, and each tooling's curves; deleting a selected curve takes
        // it out of its tooling's path.
        [Fact]
        public void Part_toolings_tree_shows_the_toolings_by_face_and_removes_a_selected_curve()
        {
            var part = NewPart();
            var leadcut = new PartLeadcut { Plane = PartPlane.Front, Path3D = Square() };
            var draft = new PartDraft(PartPlane.Top, Square());
            part.AddTooling(leadcut);
            part.AddTooling(draft);

            using (var tree = new PartToolings { GroupByFace = true })
            {
                tree.Part = part.GetView();

                var root = Assert.IsType<PartNode>(tree.treeview.Nodes[0]);
                Assert.Equal(new[] { PartPlane.Front, PartPlane.Top }, root.Nodes.Cast<FaceNode>().Select(f => f.Plane).ToArray());
                var leadcutNode = Assert.IsType<PartLeadcutNode>(root.Nodes[0].Nodes[0]);
                var draftNode = Assert.IsType<PartDraftNode>(root.Nodes[1].Nodes[0]);
                Assert.Equal(4, leadcutNode.Nodes.Count);
                Assert.All(draftNode.Nodes.Cast<object>(), n => Assert.IsType<SegmentNode>(n));
                Assert.Same(root, ((SegmentNode)draftNode.Nodes[2]).PartNode);
                Assert.Equal(PartPlane.Top, ((SegmentNode)draftNode.Nodes[2]).Plane);
                Assert.Same(tree, ((SegmentNode)draftNode.Nodes[2]).Control);

                // (The tree is not shown, so selecting raises no selection change: the tooling property views that
                // it hands on stop under Mono, whose attributes lack the private field "browsable" they set.)
                tree.treeview.SelectedNode = draftNode.Nodes[2];
                Assert.Same(draftNode.Nodes[2], Assert.Single(tree.treeview.SelectedNodes.Cast<object>()));

                var third = draft.Path3D.Curves[3];
                tree.RemoveSelectedNodes();
                Assert.Equal(3, draft.Path3D.Curves.Count);
                Assert.Same(third, draft.Path3D.Curves[2]);
                Assert.Equal(2, part.GetToolings().Count);
            }
        }

        // A draft's curve offers the lead-cut conversion; converting the selected draft leaves a lead cut on its plane
        // with its path in the part's place of the draft.
        [Fact]
        public void Selected_draft_is_converted_to_a_lead_cut()
        {
            var part = NewPart();
            var draft = new PartDraft(PartPlane.Back, Square());
            part.AddTooling(draft);

            using (var tree = new PartToolings())
            {
                tree.Part = part.GetView();
                var draftNode = Assert.IsType<PartDraftNode>(tree.treeview.Nodes[0].Nodes[0]);
                Assert.True(draftNode.HasAction(NodeActionType.ConvertToLeadcut));
                tree.treeview.SelectedNode = draftNode;

                tree.ConvertTooling(ToolingType.Leadcut);

                var converted = Assert.IsType<PartLeadcut>(Assert.Single(part.GetToolings()));
                Assert.Equal(PartPlane.Back, converted.Plane);
                Assert.Equal(4, converted.Path3D.Curves.Count);
            }
        }

        // A node keeps one error a property; the tree's error is the worst its nodes hold, and setting a property back
        // to None clears it.
        [Fact]
        public void Tree_error_is_the_worst_node_error_and_clears_with_the_property()
        {
            var part = NewPart();
            part.AddTooling(new PartDraft(PartPlane.Top, Square()));

            using (var tree = new PartToolings())
            {
                tree.Part = part.GetView();
                var draftNode = (PartDraftNode)tree.treeview.Nodes[0].Nodes[0];
                var curveNode = (SegmentNode)draftNode.Nodes[0];

                Assert.Equal(CheckingErrorType.None, tree.HasError());
                curveNode.SetError("Path3D", CheckingErrorType.Warning, "w");
                draftNode.SetError("Plane", CheckingErrorType.Error, "e");
                Assert.Equal(CheckingErrorType.Error, tree.HasError());
                Assert.Equal(new IDrafterNode[] { draftNode, curveNode }, tree.GetNodesWithErrors());
                Assert.False(draftNode.HasErrors(CheckingErrorType.Warning));

                draftNode.SetError("Plane", CheckingErrorType.None);
                Assert.Equal(CheckingErrorType.Warning, tree.HasError());
                Assert.Equal(new IDrafterNode[] { curveNode }, tree.GetNodesWithErrors());
            }
        }

        private static Part NewPart()
        {
            var cam = new ValvoNia.Cad.Cam3D.Cam3D(Cam3DType.Part);
            var part = new Part("P1");
            cam.ProjectStructure.Parts.Add(part);
            return part;
        }

        private static Path3D Square()
        {
            var path = new Path3D();
            path.Curves.Add(new Segment3D(new Point3D(0, 0, 0), new Point3D(10, 0, 0)));
            path.Curves.Add(new Segment3D(new Point3D(10, 0, 0), new Point3D(10, 10, 0)));
            path.Curves.Add(new Segment3D(new Point3D(10, 10, 0), new Point3D(0, 10, 0)));
            path.Curves.Add(new Segment3D(new Point3D(0, 10, 0), new Point3D(0, 0, 0)));
            return path;
        }
    }
}
