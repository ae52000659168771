/*
 * Builds two non-editable, checkable tree nodes for a DevComponents AdvTree. The material node
 * labels a material with its workshop name, thickness, code and name. The equivalence node labels
 * an equivalent material and adds one child project-entity node for each nestdet id it lists,
 * filled from that id's row in the nestdet table. Each constructor does all the setup, and the
 * data object stays reachable through a plain property. Tooltips are set only when debug-tech mode
 * is off.
 */
using System.ComponentModel;
using DevComponents.AdvTree;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Forms.Plm.Nesting
{
    [DesignTimeVisible(false)]
    public class MaterialDataNode : Node
    {
        private UnitConverter _UnitConverter;
        private MaterialData _materialData;

        public MaterialData MaterialData
        {
            get { return _materialData; }
            set { _materialData = value; }
        }

        public MaterialDataNode(MaterialData materialData)
        {
            _UnitConverter = new UnitConverter();
            Editable = false;
            ImageKey = "material-icon";
            MaterialData = materialData;
            Name = materialData.GetName();
            // The unit, measurement type and two decimals are set on the converter before SetVal
            // formats the thickness for the label below.
            _UnitConverter.SP_Unite = ValvoNia.Base.Param.Unite;
            _UnitConverter.SP_Type = ValvoNia.Base.Enums.MeasurementType.None;
            _UnitConverter.SP_Nb_Decimale = 2;
            // The label has four parts joined by " - ": workshop name, formatted thickness,
            // material code and material name.
            Text = string.Format("{0} - {1} - {2} - {3}", materialData.WsName, _UnitConverter.SetVal(materialData.Thickness), materialData.MaterialCode, materialData.MaterialName);
            CheckBoxVisible = true;
            if (!ValvoNia.Base.Variables.IsModeDebugTech)
            {
                Tooltip = Name;
            }
        }
    }

    [DesignTimeVisible(false)]
    public class MaterialEquivNode : Node
    {
        private PnMaterialEquiv _materialEquiv;

        public PnMaterialEquiv MaterialEquiv
        {
            get { return _materialEquiv; }
            set { _materialEquiv = value; }
        }

        public MaterialEquivNode(PnMaterialEquiv materialEquiv, NormeLin.Plm.Nestdet.Nestdet_Table nestdetTable)
        {
            Editable = false;
            ImageKey = "equiv-material-icon";
            MaterialEquiv = materialEquiv;
            // The node name is the material id with a "MatEquiv:" prefix, so id 42 gives
            // "MatEquiv:42".
            Name = @"MatEquiv:" + materialEquiv.MaterialId;
            Text = materialEquiv.MaterialName;
            CheckBoxVisible = true;
            if (!ValvoNia.Base.Variables.IsModeDebugTech)
            {
                Tooltip = Name;
            }
            if (materialEquiv.NedIds.Count > 0)
            {
                foreach (var nedId in materialEquiv.NedIds)
                {
                    // Each id is looked up as a one-column primary key, and the row's fields fill
                    // the entity: ids through ToInt32 and names through ToStringValue.
                    var ned = nestdetTable.FindPrimaryKey(new object[] { nedId });
                    var node = new ElnoRa.Data.Alridex.ProjectEntityNode(new ProjectEntity()
                    {
                        ProjectId = ned.COM_ID.ToInt32(),
                        ProjectName = ned.COM_NAM.ToStringValue(),
                        DrawingId = ned.DWG_ID.ToInt32(),
                        DrawingName = ned.DWG_NAM.ToStringValue(),
                        AssemblyId = ned.ASS_ID.ToInt32(),
                        AssemblyName = ned.ASS_NAM.ToStringValue(),
                        PartId = ned.PCE_ID.ToInt32(),
                        PartName = ned.PCE_NAM.ToStringValue()
                    });
                    // The child's Tag keeps the nestdet id, the only value on the node that links
                    // it back to its table row.
                    node.Tag = nedId;
                    node.CheckBoxVisible = true;
                    if (!ValvoNia.Base.Variables.IsModeDebugTech)
                    {
                        // Child tooltips show the part id instead of the node name, so part 7
                        // gives "PartId:7".
                        node.Tooltip = @"PartId:" + ned.PCE_ID.ToInt32();
                    }
                    Nodes.Add(node);
                }
            }
        }
    }
}
