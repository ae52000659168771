/*
 * Wraps one staged drawing row on top of KeyDwg_Row, adding accessors that read and write the
 * row's BRIDADOR_ID, COM_NAM, DWG_NAM, ASS_NAM, BOO_ADD and BOO_BOLT values by column name.
 */
using NormeLin.Plm.KeyDwg;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.Import.Bridador_KeyDwg
{
    [DebuggerDisplay("BRIDADOR_ID={this.BRIDADOR_ID} " + "[ COM_NAM={this.COM_NAM}, DWG_NAM={this.DWG_NAM}, ASS_NAM={this.ASS_NAM} ] " + "BOO_ADD={this.BOO_ADD}")]
    public class Bridador_KeyDwg_Row : KeyDwg_Row
    {
        #region Propriétés

        #region colonnes

        #region code
        /// <summary>
        /// Each accessor here returns and takes object, so DBNull passes through unchanged and
        /// callers do their own conversions.
        /// </summary>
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

        #region code
        /// <summary>
        /// Filled by the COM join in Bridador_KeyDwg_Factory.GetByImportId; the TOP 0 query of
        /// GetTblEmpty selects BRIDADOR_KEYDWG columns only.
        /// </summary>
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

        #region code
        /// <summary>
        /// One of the five columns of the table's composite key, together with BRIDADOR_ID, COM_ID,
        /// CAD_ID and BLR_ID.
        /// </summary>
        public object DWG_NAM
        {
            get
            {
                return this["DWG_NAM"];
            }

            set
            {
                this["DWG_NAM"] = value;
            }
        }
        #endregion // code

        #region code
        public object ASS_NAM
        {
            get
            {
                return this["ASS_NAM"];
            }

            set
            {
                this["ASS_NAM"] = value;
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

        #region Boulon
        public object BOO_BOLT
        {
            get
            {
                return this["BOO_BOLT"];
            }

            set
            {
                this["BOO_BOLT"] = value;
            }
        }
        #endregion // Boulon
        #endregion // colonnes

        #endregion // Propriétés

        #region Constructeurs
        /// <summary>
        /// Hands an existing DataRow, such as one loaded by the factory, to the KeyDwg_Row base.
        /// </summary>
        public Bridador_KeyDwg_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Takes a whole table instead of a row; which row ends up wrapped is decided by the
        /// KeyDwg_Row base constructor.
        /// </summary>
        public Bridador_KeyDwg_Row(DataTable dt) : base(dt)
        {
        }
        #endregion // Constructeurs
    }
}
