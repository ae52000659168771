/*
 * Maps one PART_DEFORMATION_ITEM row to and from a CAM3D PartDeformationItem, with each column
 * exposed as an untyped object over the row indexer. SetFromCAM3D copies the part id from a
 * Part_Base_Row and the item's fields. It stores the parent deformation's Id in PDEF_ORD and
 * writes DBNull for a ToolingId of -1. ToCam3D builds a new item from the columns and parses
 * PDI_TYPE as a PartDeformationNodeType.
 */
using System;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartDeformationItem
{
    using PartDeformation = ValvoNia.Cad.Cam3D.PartData.PartDeformation;
    using PartDeformationItem = ValvoNia.Cad.Cam3D.PartData.PartDeformationItem;

    public class PartDeformationItem_Row : Row, SOLVEVAN_Cam3DItem
    {
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }

        public object PDEF_ORD
        {
            get { return this["PDEF_ORD"]; }
            set { this["PDEF_ORD"] = value; }
        }

        public object PDI_ORD
        {
            get { return this["PDI_ORD"]; }
            set { this["PDI_ORD"] = value; }
        }

        public object PBT_ORD
        {
            get { return this["PBT_ORD"]; }
            set { this["PBT_ORD"] = value; }
        }

        public object PDI_TYPE
        {
            get { return this["PDI_TYPE"]; }
            set { this["PDI_TYPE"] = value; }
        }

        public object PDI_X
        {
            get { return this["PDI_X"]; }
            set { this["PDI_X"] = value; }
        }

        public object PDI_ANGLE
        {
            get { return this["PDI_ANGLE"]; }
            set { this["PDI_ANGLE"] = value; }
        }

        public object PDI_ORIENT
        {
            get { return this["PDI_ORIENT"]; }
            set { this["PDI_ORIENT"] = value; }
        }
        public PartDeformationItem_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public PartDeformationItem_Row(DataTable dt) : base(dt)
        {
        }

        public override void SetDefaultValue()
        {
            // The numeric columns start at 0, PDI_TYPE at the enum member valued 0, PDI_ORD at -1,
            // and the two link columns PDEF_ORD and PBT_ORD at DBNull.
            PDEF_ORD = DBNull.Value;
            PDI_X = (double)0;
            PDI_ORIENT = (double)0;
            PDI_TYPE = default(PartDeformationNodeType);
            PDI_ANGLE = (double)0;
            PBT_ORD = DBNull.Value;
            this.PDI_ORD = -1;

        }

        /// <summary>
        /// Transforme un objet PartDeformationItem en ligne de PART_DEFORMATION_ITEM
        /// </summary>
        /// <param name="partRow"></param>
        /// <param name="partDeformationItem"></param>
        public void SetFromCAM3D(Part_Base_Row partRow, PartDeformationItem partDeformationItem)
        {
            this.PCE_ID = partRow.PCE_ID;
            PartDeformation deformation;
            // An item without a parent stores DBNull in PDEF_ORD; one with a parent stores that
            // parent's Id after an as cast to PartDeformation.
            if (partDeformationItem.ItemObjectParent != null)
            {
                deformation = partDeformationItem.ItemObjectParent as PartDeformation;
                this.PDEF_ORD = deformation.Id;
            }
            else PDEF_ORD = DBNull.Value;
            this.PDI_ORD = partDeformationItem.Id;
            // A ToolingId of -1 becomes DBNull and any other value is kept, so 4 stays 4; the
            // object cast lets both branches of the conditional share one type.
            this.PBT_ORD = partDeformationItem.ToolingId != -1 ? partDeformationItem.ToolingId : (object)DBNull.Value;
            this.PDI_TYPE = partDeformationItem.NodeType;
            this.PDI_X = partDeformationItem.X;
            this.PDI_ANGLE = partDeformationItem.Angle;
            this.PDI_ORIENT = partDeformationItem.Orientation;
        }

        public ICam3DItem ToCam3D(params object[] args)
        {
            PartDeformationItem pd = new PartDeformationItem();
            int id = this.PDEF_ORD.ToInt32();
            int deformationId = this.PDI_ORD.ToInt32();
            // Parsing the cell's text accepts both a member name and its number, and a DBNull cell
            // makes Enum.Parse throw ArgumentException.
            PartDeformationNodeType nodetype = (PartDeformationNodeType)Enum.Parse(typeof(PartDeformationNodeType), PDI_TYPE.ToString());
            double x = this.PDI_X.ToDouble();
            double angle = this.PDI_ANGLE.ToDouble();
            int tooling = this.PBT_ORD.ToInt32();
            double orientation =this.PDI_ORIENT.ToDouble();
            // pd.Id is filled from PDI_ORD, the column SetFromCAM3D wrote the item's Id into, and
            // no parent is set on the new item.
            pd.Id = deformationId;
            pd.NodeType = nodetype;
            pd.X = x;
            pd.Angle = angle;
            // What comes back here for a DBNull PBT_ORD is decided by the ToInt32 extension, not
            // by this method.
            pd.ToolingId = tooling;
            pd.Orientation = orientation;
            return pd;
        }
    }
}
