// DbTvStdProject, the standard-project tree of 053's project composer, in no part: written from its callers (FormProjectComposer
// and its manager) over its nodes, StdProjectnNode (one a standard project, its drawings, packages and shipments below it).
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Revision;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;

namespace ElnoRa.Data.Alridex
{
    public class DbTvStdProject : UserControl
    {
        private readonly AdvTree tree = new AdvTree();

        // The context menus of the nodes by level (project, drawing, assembly, packages and shipments folders).
        private readonly ButtonItem cmProject = new ButtonItem("cmProject");
        private readonly ButtonItem cmDrawing = new ButtonItem("cmDrawing");
        private readonly ButtonItem cmAssembly = new ButtonItem("cmAssembly");
        private readonly ButtonItem cmPkg = new ButtonItem("cmPkg");
        private readonly ButtonItem cmShp = new ButtonItem("cmShp");

        public DbTvStdProject()
        {
            tree.Dock = DockStyle.Fill;
            tree.AfterCheck += (sender, e) =>
            {
                // A project's packages and shipments stay checked only while all they hold is checked (its copy could not map them otherwise).
                Node project = e.Cell.Parent;
                while (project.Parent != null)
                    project = project.Parent;
                (project as StdProjectnNode)?.TestPackAndShip(true);
                ConfigChanged?.Invoke(this, EventArgs.Empty);
            };
            tree.AfterCellEdit += (sender, e) => ConfigChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(tree);
        }

        /// <summary>Raised when the checked standard projects change (the composer marks its record modified).</summary>
        public event EventHandler ConfigChanged;

        /// <summary>Loads the company's standard projects into the tree, each with its revisions when revisions are managed.</summary>
        public void LoadData(int cpyId)
        {
            tree.BeginUpdate();
            tree.Nodes.Clear();
            Project_Table projects = Project_Factory.GetByCpyId(cpyId);
            if (projects != null)
            {
                foreach (Project_Row row in projects)
                {
                    if (row.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standard)
                        continue;
                    int comId = row.COM_ID.ToInt32(0);
                    var node = new StdProjectnNode(comId, row.COM_NAM.ToString(), row.COM_DES.ToString(), cmProject, cmDrawing, cmAssembly, cmPkg, cmShp);
                    if (Param.GestionRevision)
                    {
                        foreach (Revision_Row revision in Revision_Factory.GetForProject(comId))
                            node.AddRev(revision.REV_NUM.ToInt32(0), revision.REV_DES.ToString());
                    }
                    tree.Nodes.Add(node);
                }
            }
            tree.EndUpdate();
        }

        /// <summary>Writes the checked standard projects' drawings, assemblies, packages and shipments into the composed project's tables; false at the first project that fails.</summary>
        public bool BuildTable(Project_Row projectRow, Drawing_Table drawingTable, Assembly_Table assemblyTable, KeyDwg_Table keyDwgTable, KeyDwg_Item_Table keyDwgItemTable, Package_Table packageTable, PackageDet_Table packageDetTable, Shipment_Table shipmentTable, ShipmentDet_Table shipmentDetTable, bool prefixWithProjectName)
        {
            foreach (Node node in tree.Nodes)
            {
                if (node is StdProjectnNode project && project.Checked
                    && !project.BuildTable(projectRow, drawingTable, assemblyTable, keyDwgTable, keyDwgItemTable, packageTable, packageDetTable, shipmentTable, shipmentDetTable, prefixWithProjectName))
                    return false;
            }
            return true;
        }
    }
}
