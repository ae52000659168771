/*
 * Wraps one staged part row on top of Part_Row and copies its values onto a target part. The added
 * accessors read and write BRIDADOR_ID, PCE_ID, COM_NAM and BOO_ADD in the row by column name,
 * while PCE_CHK_IMPORT lives in a plain field outside the row. SetInPartRow overwrites some target
 * columns unconditionally and others only when the staged value is present or positive, so
 * otherwise the target keeps its own value. It also writes PCE_DATC back into this row.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using System;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.Import.Bridador_Part
{
    [DebuggerDisplay("BRIDADOR_ID={this.BRIDADOR_ID} " + "[ COM_NAM={this.COM_NAM}, PCE_ID={this.PCE_ID}, PCE_NAM={this.PCE_NAM}, MAT_ID={this.MAT_ID} ] " + "BOO_ADD={this.BOO_ADD}")]
    public class Bridador_Part_Row : Part_Row
    {
        #region Propriétés

        #region colonnes

        #region code
        public object BRIDADOR_ID
        {
            get
            {
                return this["BRIDADOR_ID"];
            }

            set
            {
                this["BRIDADOR_ID"] = value;
            }
        }
        #endregion // code

        #region Code
        /// <summary>
        /// Filled by the PCE join in Bridador_Part_Factory.GetByImportId; DBNull when no PCE row
        /// matches PCE_NUM.
        /// </summary>
        public object PCE_ID
        {
            get
            {
                return this["PCE_ID"];
            }

            set
            {
                this["PCE_ID"] = value;
            }
        }
        #endregion // Code

        #region code
        public object COM_NAM
        {
            get
            {
                return this["COM_NAM"];
            }

            set
            {
                this["COM_NAM"] = value;
            }
        }
        #endregion // code

        #region Ajout de plan
        public object BOO_ADD
        {
            get
            {
                return this["BOO_ADD"];
            }

            set
            {
                this["BOO_ADD"] = value;
            }
        }
        #endregion // Ajout de plan

        #region Vérification d'import
        /// <summary>
        /// Held in this object only: the property neither reads nor writes the row's PCE_CHK_IMPORT
        /// column. The joined value therefore appears here only if a caller copies it, and changes
        /// do not travel with the row when it is saved.
        /// </summary>
        private string valPCE_CHK_IMPORT;
        public string PCE_CHK_IMPORT
        {
            get
            {
                return valPCE_CHK_IMPORT;
            }

            set
            {
                valPCE_CHK_IMPORT = value;
            }
        }
        #endregion // Vérification d'import

        #endregion // colonnes

        #endregion // Propriétés

        #region Constructeurs
        public Bridador_Part_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Bridador_Part_Row(DataTable dt) : base(dt)
        {
        }
        #endregion // Constructeurs

        #region Méthodes publiques

        /// <summary>
        /// Pass the target part already loaded when its values are to be kept: skipped fields leave
        /// the target untouched rather than clearing it.
        /// </summary>
        public void SetInPartRow(Part_Row partRow)
        {
            partRow.COM_ID = this.COM_ID;

            if (this.GRP_ID != DBNull.Value) // Le groupe peut être vide
            {
                partRow.GRP_ID = this.GRP_ID;
            }

            partRow.MAT_ID = this.MAT_ID;
            partRow.PCE_CAT = this.PCE_CAT;
            // DBNull.ToString() gives an empty string, so DBNull and empty text both leave the
            // target's PCE_DES as it was; the same holds for the comments, PCE_APP and PCE_COD.
            if (!string.IsNullOrEmpty(this.PCE_DES.ToString()))
            {
                partRow.PCE_DES = this.PCE_DES;
            }

            if (!string.IsNullOrEmpty(this.PCE_CMT1.ToString()))
            {
                partRow.PCE_CMT1 = this.PCE_CMT1;
            }

            if (!string.IsNullOrEmpty(this.PCE_CMT2.ToString()))
            {
                partRow.PCE_CMT2 = this.PCE_CMT2;
            }

            if (!string.IsNullOrEmpty(this.PCE_CMT3.ToString()))
            {
                partRow.PCE_CMT3 = this.PCE_CMT3;
            }

            if (!string.IsNullOrEmpty(this.PCE_APP.ToString()))
            {
                partRow.PCE_APP = this.PCE_APP;
            }

            // A staged date equal to DateTime.MinValue counts as missing; the target's PCE_DATC is
            // then copied back into this row, so both end with the same value.
            if (Convert.ToDateTime(this.PCE_DATC) != DateTime.MinValue)
            {
                partRow.PCE_DATC = this.PCE_DATC;
            }
            else
            {
                this.PCE_DATC = partRow.PCE_DATC;
            }

            partRow.PCE_CAM = this.PCE_CAM;
            partRow.PCE_MAN = this.PCE_MAN;
            partRow.PCE_NAM = this.PCE_NAM;
            partRow.PCE_LEN = this.PCE_LEN;
            partRow.PCE_WDT = this.PCE_WDT;

            // Only units converting to 0 or 1 pass; any other value, for example 2, is replaced by
            // Param.Unite cast to int.
            if (this.PCE_UNI.ToInt32(0) == 0 || this.PCE_UNI.ToInt32(0) == 1)
            {
                partRow.PCE_UNI = this.PCE_UNI;
            }
            else
            {
                partRow.PCE_UNI = (int)Param.Unite;
            }

            // Values of 0 or less count as missing: a staged PCE_PDS of 0 leaves the target's
            // value, while 2.5 overwrites it. PCE_PDS_BRUT and PCE_PDS_CAD follow the same rule.
            if (this.PCE_PDS.ToDouble(0) > 0)
            {
                partRow.PCE_PDS = this.PCE_PDS;
            }

            // Copied as they are, DBNull included, so an empty staged value overwrites the
            // target's.
            partRow.PRD_ID = this.PRD_ID;
            partRow.TRT_ID = this.TRT_ID;
            partRow.PRF_ID = this.PRF_ID;

            partRow.PNT_ID = this.PNT_ID;

            if (this.PCE_PDS_BRUT.ToDouble(0) > 0)
            {
                partRow.PCE_PDS_BRUT = this.PCE_PDS_BRUT;
            }

            partRow.PCE_SUR = this.PCE_SUR;

            partRow.PCE_PERI_INT = this.PCE_PERI_INT;
            partRow.PCE_PERI_EXT = this.PCE_PERI_EXT;

            if (!this.PCE_ANL.IsNullOrDbNull())
            {
                partRow.PCE_ANL = this.PCE_ANL;
            }

            partRow.PCE_PRD_UTL = this.PCE_PRD_UTL;
            partRow.PCE_DORREVIK = this.PCE_DORREVIK;
            partRow.PCE_TYP_ID = this.PCE_TYP_ID;
            if (!string.IsNullOrEmpty(this.PCE_COD.ToString()))
            {
                partRow.PCE_COD = this.PCE_COD;
            }

            if (!string.IsNullOrEmpty(this.COM_SRC.ToStringValue()))
            {
                partRow.COM_SRC = this.COM_SRC;
            }

            if (!string.IsNullOrEmpty(this.PCE_SRC.ToStringValue()))
            {
                partRow.PCE_SRC = this.PCE_SRC;
            }

            if (this.PCE_PDS_CAD.ToDouble(0) > 0)
            {
                // Written as a double, whereas the other columns are handed over as the staged
                // object.
                partRow.PCE_PDS_CAD = this.PCE_PDS_CAD.ToDouble(0);
            }

            if (!this.PCE_REF.IsNullOrDbNull())
            {
                partRow.PCE_REF = this.PCE_REF;
            }

        }
        #endregion // Méthodes publiques
    }
}
