/*
 * Maps one PART_PB_GEOMETRY row to and from a CAM3D part error. SetFromCAM3D copies a part's key
 * and an error's fields into the columns, and ToCam3D builds a new PartError back from them. Each
 * column is exposed as an untyped object keyed by the table's KEY_ constants. Enum columns are
 * written as enum values and read back by parsing their text. Because of this, a row built by
 * SetFromCAM3D round-trips through ToCam3D to equal field values.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using SpPart = NormeLin.Plm.Part;
using LeCam3D = ValvoNia.Cad.Cam3D.PartData;
using static NormeLin.Plm.PartPbGeometry.PartPbGeometry_Table;

namespace NormeLin.Plm.PartPbGeometry
{
    public partial class PartPbGeometry_Row  :Row, SOLVEVAN_Cam3DItem
    {
        /// <summary>
        /// Accessors return the raw cell, which may be DBNull for a loaded row, so readers convert
        /// and null-check as ToCam3D does.
        /// </summary>
        public object PCE_ID
        {
            get { return (this[KEY_PCE_ID]); }
            set { this[KEY_PCE_ID]=value; }
        }

        public object PBG_ORD
        {
            get { return (this[KEY_PBG_ORD]); }
            set { this[KEY_PBG_ORD]=value; }
        }

        public object PBT_ORD
        {
            get { return (this[KEY_PBT_ORD]); }
            set { this[KEY_PBT_ORD]=value; }
        }

        public object PBG_SRC
        {
            get { return (this[KEY_PBG_SRC]); }
            set { this[KEY_PBG_SRC]=value; }
        }

        public object PBG_TYP
        {
            get { return (this[KEY_PBG_TYP]); }
            set { this[KEY_PBG_TYP]=value; }
        }

        public object PBG_DET
        {
            get { return (this[KEY_PBG_DET]); }
            set { this[KEY_PBG_DET]=value; }
        }

        public object PBG_MSG
        {
            get { return (this[KEY_PBG_MSG]); }
            set { this[KEY_PBG_MSG]=value; }
        }

        public PartPbGeometry_Row(DataRow dtRow) : base(dtRow)
        { }

        /// <summary>
        /// The factory's GetDataRow creates rows through this overload and then fills them with
        /// SetFromCAM3D.
        /// </summary>
        public PartPbGeometry_Row(DataTable dt) : base(dt)
        { }

        public override void SetDefaultValue()
        {
            // -1 marks an order that has not been assigned yet.
            PBG_ORD = -1;
            PBG_TYP = PartErrorType.None;           // défaut
            PBT_ORD = -1;
            // MODEL is the default source, while type and detail start at None.
            PBG_SRC = PartErrorSourceType.MODEL;
            PBG_DET = PartDetailedErrorType.None;   // défaut
        }

        public void SetFromCAM3D(SpPart.Part_Base_Row partRow, LeCam3D.PartError partError)
        {
            // PCE_ID and PBG_ORD together form the table key, so two errors of one part with the
            // same Id collide.
            PCE_ID = partRow.PCE_ID;
            PBG_ORD = partError.Id;
            // A ToolingId of -1 means there is no tool and is stored as DBNull; ToCam3D turns
            // DBNull back into -1.
            PBT_ORD = (partError.ToolingId!=-1? partError.ToolingId : (object) DBNull.Value);

            PBG_TYP = partError.Error;
            PBG_DET = partError.DetailedError;
            PBG_SRC = partError.Source;
            PBG_MSG = partError.Message;
        }

        /// <summary>
        /// The args are not read, and each call returns a fresh PartError.
        /// </summary>
        public ICam3DItem ToCam3D(params object[] args)
        {
            LeCam3D.PartError partpbinfo = new LeCam3D.PartError();

            // A value that cannot be converted falls back to 0.
            int id = ((object) PBG_ORD).ToInt32(0);
            int toolingid=-1;
            // A null or DBNull PBT_ORD leaves toolingid at -1. For example, a stored 4 yields 4,
            // and an empty cell yields -1.
            if (!CompareFunctions.NullOrDbNull(PBT_ORD))
                toolingid = ((object)PBT_ORD).ToInt32(0);

            // Enum.Parse accepts either the stored name or the number as text, and throws if the
            // value is null or unknown.
            PartErrorSourceType pbgsource = (PartErrorSourceType)Enum.Parse(typeof(PartErrorSourceType), PBG_SRC.ToString());
            PartErrorType pbgtype = (PartErrorType)Enum.Parse(typeof(PartErrorType), PBG_TYP.ToString());
            PartDetailedErrorType pbgdetetype=(PartDetailedErrorType)Enum.Parse(typeof(PartDetailedErrorType), PBG_DET.ToString());
            string pbgmsg = null;
            // An empty message cell gives a null Message rather than an empty string.
            if (!CompareFunctions.NullOrDbNull(PBG_MSG))
                pbgmsg = PBG_MSG.ToString();

            // PBG_ORD becomes the Id of the returned error.
            partpbinfo.Id = id;
            partpbinfo.ToolingId = toolingid;
            partpbinfo.Source = pbgsource;
            partpbinfo.Error = pbgtype;
            partpbinfo.DetailedError = pbgdetetype;
            partpbinfo.Message = pbgmsg;

            return partpbinfo;
        }
    }
}
