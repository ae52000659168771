/*
 * Wraps one BLUEPRINT_TIER data row, exposing its id, name and description columns as untyped
 * properties through the Row indexer. Applying defaults fills the creator and modifier audit
 * columns.
 */
using System;
using System.Data;
using NormeLin;
using ValvoNia.Base;

namespace NormeLin.Plm.BlueprintTier
{
    //hériter de row permet d'avoir la grande majorité des méthodes d'ouvertures de table
    public class BlueprintTier_Row : Row
    {
        #region Propriétés

        public object BPT_ID
        {
            get
            {
                return this["BPT_ID"];
            }
            set
            {
                this["BPT_ID"] = value;
            }
        }

        public object BPT_NAM
        {
            get
            {
                return this["BPT_NAM"];
            }
            set
            {
                this["BPT_NAM"] = value;
            }
        }

        public object BPT_DES
        {
            get
            {
                return this["BPT_DES"];
            }
            set
            {
                this["BPT_DES"] = value;
            }
        }

        #endregion

        #region Fonctions Publiques

        public BlueprintTier_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        public BlueprintTier_Row(DataTable dt)
            : base(dt)
        {
        }

        #endregion

        /// <summary>
        /// Writes the four audit columns directly and does not call base.SetDefaultValue. Both user
        /// columns get CurrentUser.ID, and the creation and modification dates each read
        /// DateTime.Now separately.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["CRO_ID_Creator"] = CurrentUser.ID;
            this["CR_DATE_Creation"] = DateTime.Now;
            this["MR_DATE_Modification"] = DateTime.Now;
            this["MRO_ID_Modifyer"] = CurrentUser.ID;
        }
    }

}
