/*
 * Wraps one PART_DRAFT data row and maps it to and from a CAM3D PartDraft. The draft's Id goes to
 * PBT_ORD, its Plane to DFT_PLANE, and its Path, serialized to bytes, to DFT_GEO. SetFromCAM3D and
 * ToCam3D are the two directions of this mapping and must stay in step when a column is added.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using System;
using System.Data;
namespace NormeLin.Plm.PartDraft
{
    public class PartDraft_Row : Row, SOLVEVAN_Cam3DItem
    {
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }
        public object PBT_ORD
        {
            get { return this["PBT_ORD"]; }
            set { this["PBT_ORD"] = value; }
        }
        public object DFT_PLANE
        {
            get { return this["DFT_PLANE"]; }
            set { this["DFT_PLANE"] = value; }
        }
        public object DFT_GEO
        {
            get { return this["DFT_GEO"]; }
            set { this["DFT_GEO"] = value; }
        }

        public PartDraft_Row(DataRow dtRow) : base(dtRow) { }
        public PartDraft_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// A fresh row starts with PBT_ORD -1, no geometry and the Center plane.
        /// </summary>
        public override void SetDefaultValue()
        {
            PBT_ORD = -1;
            DFT_GEO = DBNull.Value;
            DFT_PLANE = PartPlane.Center;
        }
        public void SetFromCAM3D(Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartDraft partDraft)
        {
            PCE_ID = partRow.PCE_ID;
            PBT_ORD = partDraft.Id;
            DFT_PLANE = partDraft.Plane;
            // A missing path is stored as DBNull, so ToCam3D skips deserialization and leaves Path
            // null.
            DFT_GEO = partDraft.Path == null ? DBNull.Value : PathSerializer.GetBytesFromPath3D(partDraft.Path);
        }
        public ICam3DItem ToCam3D(params object[] args)
        {
            int id = PBT_ORD.ToInt32(0);
            Path3D path = null;

            if (!CompareFunctions.NullOrDbNull(DFT_GEO))
            {
                path = PathSerializer.GetPath3DFromBytes((byte[])DFT_GEO);
            }
            // Enum.Parse accepts either the member name or its numeric text, so a stored 0 read
            // back as "0" maps to the member whose value is 0. A DBNull plane gives an empty
            // string, and Parse throws.
            PartPlane plane = (PartPlane)Enum.Parse(typeof(PartPlane), DFT_PLANE.ToString());
            return new ValvoNia.Cad.Cam3D.Toolings.PartDraft
            {
                Id = id,
                Plane = plane,
                Path = path,
            };
        }
    }
}
