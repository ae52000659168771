/*
 * Maps a data row of part contour columns to and from the CAM 3D PartContour tooling. Each
 * property reads or writes the column of the same name through the row indexer. SetDefaultValue
 * fills a new row, SetFromCAM3D copies a tooling into the columns, and ToCam3D rebuilds a tooling
 * from them. Geometry is stored as the bytes produced by PathSerializer, and the enum columns are
 * turned back into enums by parsing their string form.
 */
using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartContour
{
    public class PartContour_Row : Row, SOLVEVAN_Cam3DItem
    {
        public object PCE_ID
        {
            get => this["PCE_ID"];
            set => this["PCE_ID"] = value;
        }
        public object PBT_ORD
        {
            get => this["PBT_ORD"];
            set => this["PBT_ORD"] = value;
        }
        public object CTR_TYP
        {
            get => this["CTR_TYP"];
            set => this["CTR_TYP"] = value;
        }
        public object CTR_GEO
        {
            get => this["CTR_GEO"];
            set => this["CTR_GEO"] = value;
        }
        public object CTR_STATUS
        {
            get => this["CTR_STATUS"];
            set => this["CTR_STATUS"] = value;
        }
        public object CTR_PROCESS
        {
            get => this["CTR_PROCESS"];
            set => this["CTR_PROCESS"] = value;
        }
        public object CTR_PLANE
        {
            get => this["CTR_PLANE"];
            set => this["CTR_PLANE"] = value;
        }

        public PartContour_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public PartContour_Row(System.Data.DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// A new row starts with order -1, type In, status Active, process Thermal, plane Down and
        /// no geometry (DBNull).
        /// </summary>
        public override void SetDefaultValue()
        {
            PBT_ORD = -1;
            CTR_TYP = PartContourType.In;
            CTR_GEO = DBNull.Value;
            CTR_STATUS = ToolingStatus.Active;
            CTR_PROCESS = PartContourProcess.Thermal;
            CTR_PLANE = PartPlane.Down;
        }

        public void SetFromCAM3D(Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartContour partContour)
        {
            // PCE_ID ties this contour to its part row, and PBT_ORD takes the tooling Id, which
            // ToCam3D reads back as Id.
            PCE_ID = partRow.PCE_ID;
            PBT_ORD = partContour.Id;
            CTR_TYP = partContour.Type;
            // The geometry is cleared first so that reusing the row for a tooling without a
            // contour leaves no stale geometry from an earlier call; only a non-null Contour is
            // serialized.
            CTR_GEO = DBNull.Value;
            if (partContour.Contour != null)
                CTR_GEO = PathSerializer.GetBytesFromPath3D(partContour.Contour);
            CTR_PLANE = partContour.Plane;
            CTR_STATUS = partContour.Status;
            CTR_PROCESS = partContour.Process;
        }

        public ICam3DItem ToCam3D(params object[] args)
        {
            // An enum column holds either the enum set by SetFromCAM3D or a value read from the
            // database. Enum.Parse accepts both a member name and a numeric string, so a stored 2
            // and that member's name parse to the same member. A null column throws on ToString,
            // and a DBNull column gives an empty string that Enum.Parse rejects. CTR_GEO must be
            // null, DBNull or a byte array, or the cast throws.
            var partContour = new ValvoNia.Cad.Cam3D.Toolings.PartContour
            {
                Id = ObjectExtensions.ToInt32(PBT_ORD),
                Type = (PartContourType)Enum.Parse(typeof(PartContourType), CTR_TYP.ToString()),
                Contour = CompareFunctions.NullOrDbNull(CTR_GEO) ? null : PathSerializer.GetPath3DFromBytes((byte[]) CTR_GEO),
                Plane = (PartPlane)Enum.Parse(typeof(PartPlane), CTR_PLANE.ToString()),
                Status = (ToolingStatus)Enum.Parse(typeof(ToolingStatus), CTR_STATUS.ToString()),
                Process = (PartContourProcess)Enum.Parse(typeof(PartContourProcess), CTR_PROCESS.ToStringValue())
            };
            return partContour;
        }
    }
}
