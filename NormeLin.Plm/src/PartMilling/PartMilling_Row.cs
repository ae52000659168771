/*
 * Converts between one PART_MILLING row and a PartMilling tooling object. SetFromCAM3D copies the
 * part's PCE_ID and the milling's fields into the columns, serialising the 3D path to bytes.
 * ToCam3D goes the other way: it builds a fresh PartMilling by parsing the enum columns from their
 * string form, deserialising the path bytes and parsing depth and offset. SetDefaultValue seeds a
 * new row, with PBT_ORD at -1 until SetFromCAM3D writes the milling Id.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using Microsoft.SqlServer.Server;
using System;
using System.Data;
using System.Data.SqlClient;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D.Toolings;
// -------------------------------------------------------------------------------------------------
// Base de code généré par un outil
// Version du moteur d'exécution :4.0.30319.42000
//
// Les changements apportés à ce fichier peuvent provoquer un comportement incorrect et seront perdus si
// le code est régénéré.
// -------------------------------------------------------------------------------------------------
namespace NormeLin.Plm.PartMilling {
    using System;

    using NormeLin;

    public partial class PartMilling_Row : NormeLin.Row, SOLVEVAN_Cam3DItem {


        #region PROPERTIES
        public object PCE_ID {
            get {
                return this["PCE_ID"];
            }
            set {
                this["PCE_ID"] = value;
            }
        }
        public object PBT_ORD {
            get {
                return this["PBT_ORD"];
            }
            set {
                this["PBT_ORD"] = value;
            }
        }
        public object MIL_TYPE {
            get {
                return this["MIL_TYPE"];
            }
            set {
                this["MIL_TYPE"] = value;
            }
        }
        public object MIL_GEO {
            get {
                return this["MIL_GEO"];
            }
            set {
                this["MIL_GEO"] = value;
            }
        }
        public object MIL_PLANE {
            get {
                return this["MIL_PLANE"];
            }
            set {
                this["MIL_PLANE"] = value;
            }
        }
        public object MIL_DEPTH {
            get {
                return this["MIL_DEPTH"];
            }
            set {
                this["MIL_DEPTH"] = value;
            }
        }
        public object MIL_OFFSET {
            get {
                return this["MIL_OFFSET"];
            }
            set {
                this["MIL_OFFSET"] = value;
            }
        }
        public object MIL_STATUS {
            get {
                return this["MIL_STATUS"];
            }
            set {
                this["MIL_STATUS"] = value;
            }
        }


        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructeur fort Row Classe PartMilling_Row
        /// </summary>
        public PartMilling_Row(System.Data.DataRow dtRow) : 
                base(dtRow) {
        }

        public PartMilling_Row(System.Data.DataTable dt) : 
                base(dt) {
        }

        #endregion

        #region METHODES ABSTRAITES IMPLEMENTEES 

        /// <summary>
        /// The enum columns start as enum values, and MIL_GEO starts as DBNull, meaning no path.
        /// ToCam3D can read a row holding only these defaults once PCE_ID is set.
        /// </summary>
        public override void SetDefaultValue() {
            this.PBT_ORD = -1;
            this.MIL_DEPTH = 0;
            this.MIL_PLANE = PartPlane.Side1;
            this.MIL_TYPE = PartMillingType.Line;
            this.MIL_GEO = DBNull.Value;
            this.MIL_OFFSET = 0;
            this.MIL_STATUS = ToolingStatus.Valid;
        }

        public void SetFromCAM3D(Part.Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartMilling partMilling)
        {
            this.PCE_ID = partRow.PCE_ID;
            // The milling Id becomes PBT_ORD, which forms the table key together with PCE_ID. Two
            // millings of one part that share an Id therefore map to the same key.
            this.PBT_ORD = partMilling.Id;
            this.MIL_TYPE = partMilling.Type;

            // A missing path is stored as DBNull rather than an empty byte array, and ToCam3D
            // turns DBNull back into a null path.
            if (partMilling.Path != null)
                this.MIL_GEO = partMilling.Path.GetBytesFromPath3D();
            else
                this.MIL_GEO = DBNull.Value;

            this.MIL_PLANE = partMilling.Plane;
            this.MIL_DEPTH = partMilling.Depth;
            this.MIL_OFFSET = partMilling.Offset;
            this.MIL_STATUS = partMilling.Status;
        }

        public ICam3DItem ToCam3D(params object[] args)
        {
            ValvoNia.Cad.Cam3D.Toolings.PartMilling milling = new ValvoNia.Cad.Cam3D.Toolings.PartMilling();

            int partOrder = PBT_ORD.ToInt32();
            // Parsing the ToString form accepts both an enum name such as Line and a numeric value
            // such as 0. A DBNull column yields an empty string, and Enum.Parse throws on it; the
            // same holds for the plane and status parses below.
            PartMillingType type = (PartMillingType)Enum.Parse(typeof(PartMillingType), MIL_TYPE.ToString());
            Path3D path = null;

            if (!MIL_GEO.NullOrDbNull())
            {
                // The cast requires MIL_GEO to hold a byte array, which is the form SetFromCAM3D
                // writes.
                path = ((byte[])MIL_GEO).GetPath3DFromBytes();
            }
            PartPlane plane = (PartPlane)Enum.Parse(typeof(PartPlane), MIL_PLANE.ToString());

            double depth = 0.0;

            // The TryParse result is ignored. An unparseable or DBNull depth leaves 0.0, because
            // TryParse sets the out value to 0 on failure; offset below behaves the same way.
            double.TryParse(MIL_DEPTH.ToString(), out depth);

            double offset = 0.0;

            double.TryParse(MIL_OFFSET.ToString(), out offset);

            ToolingStatus status = (ToolingStatus)Enum.Parse(typeof(ToolingStatus), MIL_STATUS.ToString());

            // Each call returns a new object, so edits to the returned milling do not change this
            // row until SetFromCAM3D is called again.
            milling.Id = partOrder;
            milling.Type = type;
            milling.Path = path;
            milling.Plane = plane;
            milling.Depth = depth;
            milling.Offset = offset;
            milling.Status = status;

            return milling;
        }
        #endregion
    }
}
