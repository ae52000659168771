/*
 * Maps one marking of a part between a row with MRK_* columns and the CAM 3D PartMarking object.
 * Each property reads or writes the underlying row by column name, and MRK_TEXT caps the length of
 * its text. SetFromCAM3D copies a marking and its part's id into the row. ToCam3D rebuilds a
 * marking from the stored values, parsing numbers and enums from their text form. SetDefaultValue
 * gives every column except PCE_ID a starting value.
 */
using System;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartMarking
{
    public class PartMarking_Row : Row, SOLVEVAN_Cam3DItem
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

        public object MRK_TEXT
        {
            get { return this["MRK_TEXT"]; }
            set
            {
                // Text of 200 characters or more is cut to its first 199. For example, a
                // 250-character text is stored as 199 characters, while a 199-character text is
                // kept whole; null is stored unchanged.
                if (value != null && value.ToString().Length >= 200)
                {
                    this["MRK_TEXT"] = value.ToString().Substring(0, 199);
                }
                else
                {
                    this["MRK_TEXT"] = value;
                }
            }
        }

        public object MRK_PLANE
        {
            get { return this["MRK_PLANE"]; }
            set { this["MRK_PLANE"] = value; }
        }

        public object MRK_X
        {
            get { return this["MRK_X"]; }
            set { this["MRK_X"] = value; }
        }

        public object MRK_Y
        {
            get { return this["MRK_Y"]; }
            set { this["MRK_Y"] = value; }
        }

        public object MRK_Z
        {
            get { return this["MRK_Z"]; }
            set { this["MRK_Z"] = value; }
        }

        public object MRK_ANGLE
        {
            get { return this["MRK_ANGLE"]; }
            set { this["MRK_ANGLE"] = value; }
        }

        public object MRK_PROCESS
        {
            get { return this["MRK_PROCESS"]; }
            set { this["MRK_PROCESS"] = value; }
        }

        public object MRK_DEPTH
        {
            get { return this["MRK_DEPTH"]; }
            set { this["MRK_DEPTH"] = value; }
        }

        public object MRK_HEIGHT
        {
            get { return this["MRK_HEIGHT"]; }
            set { this["MRK_HEIGHT"] = value; }
        }

        public object MRK_TYPE
        {
            get { return this["MRK_TYPE"]; }
            set { this["MRK_TYPE"] = value; }
        }

        public object MRK_STATUS
        {
            get { return this["MRK_STATUS"]; }
            set { this["MRK_STATUS"] = value; }
        }

        public object MRK_QUALITY
        {
            get { return this["MRK_QUALITY"]; }
            set { this["MRK_QUALITY"] = value; }
        }


        public PartMarking_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public PartMarking_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Enum columns get the enum's zero value and MRK_TYPE gets the int 0; both give the text
        /// "0" or a member name, which Enum.Parse in ToCam3D accepts, so a defaulted row converts
        /// without throwing.
        /// </summary>
        public override void SetDefaultValue()
        {
            PBT_ORD = -1;
            MRK_TEXT = string.Empty;
            MRK_PLANE = default(PartPlane);
            MRK_X = 0;
            MRK_Y = 0;
            MRK_Z = 0;
            MRK_ANGLE = 0;
            MRK_PROCESS = default(PartMarkingProcess);
            MRK_DEPTH = 0;
            MRK_HEIGHT = 0;
            MRK_STATUS = default(ToolingStatus);
            MRK_TYPE = 0;
            MRK_QUALITY = default(Mark3DProcessQuality);
        }


        /// <summary>
        /// The marking's point is split across the three coordinate columns, and its Id is stored
        /// as PBT_ORD.
        /// </summary>
        public void SetFromCAM3D(NormeLin.Plm.Part.Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartMarking partMarking)
        {
            PCE_ID = partRow.PCE_ID;
            MRK_X = partMarking.Point.X;
            MRK_Y = partMarking.Point.Y;
            MRK_Z = partMarking.Point.Z;
            MRK_ANGLE = partMarking.Angle;
            MRK_PROCESS = partMarking.Process;
            MRK_DEPTH = partMarking.Depth;
            MRK_HEIGHT = partMarking.Height;
            MRK_STATUS = partMarking.Status;
            MRK_TYPE = partMarking.Type;
            MRK_QUALITY = partMarking.ProcessQuality;
            MRK_PLANE = partMarking.Plane;
            PBT_ORD = partMarking.Id;
            // Assigned through the property setter, so long marking text is truncated here as
            // well.
            MRK_TEXT = partMarking.Text;
        }

        public ICam3DItem ToCam3D(params object[] args)
        {
            var partMarking = new ValvoNia.Cad.Cam3D.Toolings.PartMarking();
            var id = PBT_ORD.ToInt32(0);
            var text = MRK_TEXT.ToString();
            // Enum columns are parsed from their text, which may be a member name or a number.
            // Text matching neither makes Enum.Parse throw, so the whole conversion fails.
            var plane = (PartPlane) Enum.Parse(typeof(PartPlane), MRK_PLANE.ToString());
            var x = 0.0;
            // Numeric columns use TryParse, so text that is not a number leaves the value at 0
            // instead of throwing; a stored 12.5 comes back as 12.5.
            double.TryParse(MRK_X.ToString(), out x);
            var y = 0.0;
            double.TryParse(MRK_Y.ToString(), out y);
            var z = 0.0;
            double.TryParse(MRK_Z.ToString(), out z);
            var angle = 0.0;
            double.TryParse(MRK_ANGLE.ToString(), out angle);

            var process =
                (PartMarkingProcess) Enum.Parse(typeof(PartMarkingProcess), MRK_PROCESS.ToString());
            var depth = 0.0;
            double.TryParse(MRK_DEPTH.ToString(), out depth);
            var height = 0.0;
            double.TryParse(MRK_HEIGHT.ToString(), out height);
            var status =
                (ToolingStatus) Enum.Parse(typeof(ToolingStatus), MRK_STATUS.ToString());
            var type =
                (PartMarkingType) Enum.Parse(typeof(PartMarkingType), MRK_TYPE.ToString());
            var processQuality =
                (Mark3DProcessQuality) Enum.Parse(typeof(Mark3DProcessQuality), MRK_QUALITY.ToString());
            partMarking.Id = id;
            partMarking.Text = text;
            partMarking.Plane = plane;
            // Joins the three coordinate columns back into the single point that SetFromCAM3D
            // split apart.
            partMarking.Point = new Point3D(x, y, z);
            partMarking.Angle = angle;
            partMarking.Process = process;
            partMarking.Depth = depth;
            partMarking.Height = height;
            partMarking.Status = status;
            partMarking.Type = type;
            partMarking.ProcessQuality = processQuality;
            return partMarking;
        }
    }
}
