// Cam3DTreeviewControl: in no part; written from its callers (053's project viewer and its manager): the tree of a Cam3D's project structure whose nodes carry (project, drawing, assembly, part) ids.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ElnoRa.Data.Cad
{
    public class Cam3DTreeviewControl : UserControl
    {
        private readonly TreeView treeView = new TreeView();

        public Cam3DTreeviewControl()
        {
            treeView.Dock = DockStyle.Fill;
            treeView.HideSelection = false;
            treeView.AfterSelect += (sender, e) => SelectedNodeChanged?.Invoke(this, EventArgs.Empty);
            treeView.NodeMouseDoubleClick += (sender, e) => ZoomFitRequested?.Invoke(this, EventArgs.Empty);
            Controls.Add(treeView);
        }

        /// <summary>Raised when the selected node changes.</summary>
        public event EventHandler SelectedNodeChanged;

        /// <summary>Raised when a node is double-clicked: the viewer zooms on the entities of the selection.</summary>
        public event EventHandler ZoomFitRequested;

        public Cam3D Cam3D { get; private set; }

        /// <summary>The unit the model's lengths are read in (116's Excel BOM options screen keeps it in step with its options).</summary>
        public ValvoNia.Base.Enums.Unite Unit { get; set; }

        /// <summary>The deepest level (Level1 the projects, Level2 their drawings ...) whose nodes SetCam3D shows expanded.</summary>
        public ValvoNia.Base.Enums.Level ExpandingLevel { get; set; } = ValvoNia.Base.Enums.Level.Level1;

        // The tree's display choices that 116's Excel BOM options screen sets (the plain tree has no context menu, error
        // marks or extra information to show).
        public bool ShowAdditionnalInformations { get; set; }
        public bool ShowContextMenu { get; set; }
        public bool ShowErrors { get; set; }

        /// <summary>Whether the nodes are listed sorted by name.</summary>
        public bool Sorting
        {
            get { return treeView.Sorted; }
            set { treeView.Sorted = value; }
        }

        /// <summary>Fills the tree from a model (null empties it).</summary>
        public void SetCam3D(Cam3D cam3D)
        {
            SetCam3D(cam3D, null);
            int depth = (int)ExpandingLevel - (int)ValvoNia.Base.Enums.Level.Level1 + 1;
            foreach (TreeNode node in treeView.Nodes)
            {
                Expand(node, depth);
            }
        }

        private static void Expand(TreeNode node, int depth)
        {
            if (depth <= 0)
            {
                return;
            }
            node.Expand();
            foreach (TreeNode child in node.Nodes)
            {
                Expand(child, depth - 1);
            }
        }

        /// <summary>
        /// Fills the tree: project, drawing, assembly and part nodes (as 030's drawing row manager pairs them for
        /// the viewer's entities). The second argument: no caller passes anything but null, and no piece shows it.
        /// </summary>
        public void SetCam3D(Cam3D cam3D, object options)
        {
            Cam3D = cam3D;
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            if (cam3D != null && cam3D.ProjectStructure != null)
            {
                foreach (Drawing drawing in cam3D.ProjectStructure.Drawings)
                {
                    Project project = drawing.GetProject();
                    TreeNode projectNode = null;
                    foreach (TreeNode node in treeView.Nodes)
                    {
                        if (((Tuple<int, int, int, int>)node.Tag).Item1 == drawing.ProjectId)
                        {
                            projectNode = node;
                        }
                    }
                    if (projectNode == null)
                    {
                        projectNode = treeView.Nodes.Add(project != null ? project.Name : drawing.ProjectId.ToString());
                        projectNode.Tag = new Tuple<int, int, int, int>(drawing.ProjectId, -1, -1, -1);
                    }
                    TreeNode drawingNode = projectNode.Nodes.Add(drawing.Name);
                    drawingNode.Tag = new Tuple<int, int, int, int>(drawing.ProjectId, drawing.Id, -1, -1);
                    List<Assembly> assemblies = drawing.GetAssemblies() ?? new List<Assembly>();
                    foreach (Assembly assembly in assemblies)
                    {
                        TreeNode assemblyNode = drawingNode.Nodes.Add(assembly.Name);
                        assemblyNode.Tag = new Tuple<int, int, int, int>(drawing.ProjectId, drawing.Id, assembly.Id, -1);
                        foreach (Part part in drawing.GetParts(assembly.Name) ?? new List<Part>())
                        {
                            TreeNode partNode = assemblyNode.Nodes.Add(part.Name);
                            partNode.Tag = new Tuple<int, int, int, int>(drawing.ProjectId, drawing.Id, assembly.Id, part.Id);
                        }
                    }
                }
            }
            treeView.EndUpdate();
        }

        /// <summary>The (project, drawing, assembly, part) ids of the parts under the selected node; null when none is selected.</summary>
        public List<Tuple<int, int, int, int>> GetSelectedNodeInfos()
        {
            if (treeView.SelectedNode == null)
            {
                return null;
            }
            List<Tuple<int, int, int, int>> infos = new List<Tuple<int, int, int, int>>();
            AddPartInfos(treeView.SelectedNode, infos);
            return infos;
        }

        /// <summary>Selects the part node of the given ids (the tree holds one selected node: the first found).</summary>
        public void SelectNode(List<Tuple<int, int, int, int>> ids)
        {
            TreeNode found = null;
            if (ids != null)
            {
                foreach (Tuple<int, int, int, int> id in ids)
                {
                    found = FindNode(treeView.Nodes, id);
                    if (found != null)
                    {
                        break;
                    }
                }
            }
            treeView.SelectedNode = found;
        }

        private static void AddPartInfos(TreeNode node, List<Tuple<int, int, int, int>> infos)
        {
            Tuple<int, int, int, int> info = (Tuple<int, int, int, int>)node.Tag;
            if (info.Item4 > -1)
            {
                infos.Add(info);
            }
            foreach (TreeNode child in node.Nodes)
            {
                AddPartInfos(child, infos);
            }
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, Tuple<int, int, int, int> id)
        {
            foreach (TreeNode node in nodes)
            {
                if (id.Equals(node.Tag))
                {
                    return node;
                }
                TreeNode found = FindNode(node.Nodes, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
