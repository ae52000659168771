using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartFold
{
    public class PartFold_Row : Row, SOLVEVAN_Cam3DItem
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
        public object FLD_TYPE
        {
            get => this["FLD_TYPE"];
            set => this["FLD_TYPE"] = value;
        }
        public object FLD_GEO
        {
            get => this["FLD_GEO"];
            set => this["FLD_GEO"] = value;
        }
        public object FLD_RADIUS
        {
            get => this["FLD_RADIUS"];
            set => this["FLD_RADIUS"] = value;
        }
        public object FLD_ANGLE
        {
            get => this["FLD_ANGLE"];
            set => this["FLD_ANGLE"] = value;
        }
        public object FLD_STATUS
        {
            get => this["FLD_STATUS"];
            set => this["FLD_STATUS"] = value;
        }
        public object FLD_PLANE
        {
            get => this["FLD_PLANE"];
            set => this["FLD_PLANE"] = value;
        }

        public PartFold_Row(System.Data.DataRow dtRow) : base(dtRow)
        {

        }

        public PartFold_Row(System.Data.DataTable dt) : base(dt)
        {

        }

        /// <summary>
        /// A new row starts with order -1, type Fold, zero radius and angle, status Active, plane
        /// Down and no geometry.
        /// </summary>
        public override void SetDefaultValue()
        {
            PBT_ORD = -1;
            FLD_TYPE = PartFoldType.Fold;
            FLD_GEO = DBNull.Value;
            FLD_RADIUS = 0;
            FLD_ANGLE = 0;
            FLD_STATUS = ToolingStatus.Active;
            FLD_PLANE = PartPlane.Down;
        }

        public void SetFromCAM3D(Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartFold partFold)
        {
            PCE_ID = partRow.PCE_ID;
            PBT_ORD = partFold.Id;
            FLD_TYPE = partFold.Type;
            // The geometry is reset first so that an earlier fold line never survives when
            // FoldLine is null.
            FLD_GEO = DBNull.Value;
            if (partFold.FoldLine != null)
                FLD_GEO = PathSerializer.GetBytesFromPath3D(partFold.FoldLine);
            FLD_RADIUS = partFold.Radius;
            FLD_ANGLE = partFold.Angle;
            FLD_STATUS = partFold.Status;
        }

        public ICam3DItem ToCam3D(params object[] args)
        {
            // Enum.Parse accepts either a member name, as stored by SetFromCAM3D, or a numeric
            // string read from the database. A null FLD_TYPE or FLD_STATUS throws on ToString, and
            // DBNull gives an empty string that Enum.Parse rejects. FLD_GEO must be null, DBNull
            // or a byte array, or the cast throws.
            var partFold = new ValvoNia.Cad.Cam3D.Toolings.PartFold
            {
                Id = ObjectExtensions.ToInt32(PBT_ORD),
                Type = (PartFoldType)Enum.Parse(typeof(PartFoldType), FLD_TYPE.ToString()),
                FoldLine = CompareFunctions.NullOrDbNull(FLD_GEO) ? null : PathSerializer.GetPath3DFromBytes((byte[]) FLD_GEO),
                Radius = ObjectExtensions.ToDouble(FLD_RADIUS),
                Angle = ObjectExtensions.ToDouble(FLD_ANGLE),
                Status = (ToolingStatus)Enum.Parse(typeof(ToolingStatus), FLD_STATUS.ToString())
            };
            return partFold;
        }
    }
}
