// DbTvStdProject, the standard-project tree of 053's project composer, in no part: written from its callers (FormProjectComposer and its manager).
using System;
using System.Windows.Forms;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;

namespace ElnoRa.Data.Alridex
{
    public class DbTvStdProject : UserControl
    {
        /// <summary>Raised when the checked standard projects change (the composer marks its record modified).</summary>
        public event EventHandler ConfigChanged;

        /// <summary>Loads the company's standard projects into the tree.</summary>
        public void LoadData(int cpyId)
        {
            throw new NotImplementedException("DbTvStdProject.LoadData: no piece shows the tree's loading (its nodes, StdProjectnNode, are out in 141: their texts class GlobalResource is in no part)");
        }

        /// <summary>Writes the checked standard projects' drawings, assemblies, packages and shipments into the composed project's tables.</summary>
        public bool BuildTable(Project_Row projectRow, Drawing_Table drawingTable, Assembly_Table assemblyTable, KeyDwg_Table keyDwgTable, KeyDwg_Item_Table keyDwgItemTable, Package_Table packageTable, PackageDet_Table packageDetTable, Shipment_Table shipmentTable, ShipmentDet_Table shipmentDetTable, bool prefixWithProjectName)
        {
            throw new NotImplementedException("DbTvStdProject.BuildTable: no piece shows the tree's nodes (StdProjectnNode, whose BuildTable does this per node, is out in 141)");
        }
    }
}
