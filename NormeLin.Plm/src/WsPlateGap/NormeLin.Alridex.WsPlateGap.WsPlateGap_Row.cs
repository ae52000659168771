/*
 * Wraps one WS_PLATE_GAP data row and exposes its columns as untyped properties, read and written
 * through the base row indexer. These include values joined from material and machine thickness.
 * The six gap values (part, left, right, top and bottom margins, and common cut) are handled as a
 * group: one method tests them, one clears them to DBNull and one restores them from the row's
 * original version. The remaining members fill defaults for a new row and answer the read-only and
 * deletion questions of the property-object interface.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.WsPlateGap
{
    [System.Diagnostics.DebuggerDisplay("WS_ID={this.WS_ID}, MCTH_ID={this.MCTH_ID}, MCTH_THK={this.MCTH_THK}, MAT_COD_NAM={this.MAT_COD_NAM}, {this.WSPG_PART} | ({this.WSPG_LEFT}, {this.WSPG_RIGHT}, {this.WSPG_TOP}, {this.WSPG_BOTTOM})")]
    public partial class WsPlateGap_Row : Row, IReadOnlyPropertyObject
    {
        #region Propriétés

        /// <summary>
        /// Each getter returns whatever object the base indexer gives for the column of the same
        /// name, with no conversion, so callers cast the value themselves.
        /// </summary>
        public object WS_ID
        {
            get
            {
                return this["WS_ID"];
            }
            set
            {
                this["WS_ID"] = value;
            }
        }

        public object MCTH_ID
        {
            get
            {
                return this["MCTH_ID"];
            }
            set
            {
                this["MCTH_ID"] = value;
            }
        }

        public object MAT_COD_ID
        {
            get
            {
                return this["MAT_COD_ID"];
            }
            set
            {
                this["MAT_COD_ID"] = value;
            }
        }

        /// <summary>
        /// Filled from the material join. IsReadOnlyProperty reports it as read-only even though
        /// this setter exists.
        /// </summary>
        public object MAT_COD_NAM
        {
            get
            {
                return this["MAT_COD_NAM"];
            }
            set
            {
                this["MAT_COD_NAM"] = value;
            }
        }

        /// <summary>
        /// Comes from the machine thickness join, not from WS_PLATE_GAP itself.
        /// </summary>
        public object MCTH_THK
        {
            get
            {
                return this["MCTH_THK"];
            }
            set
            {
                this["MCTH_THK"] = value;
            }
        }

        // The gap's anchor (Nestdet_Row compares it with its own ANC_ID).
        public object WP_ANC_ID
        {
            get { return this["WP_ANC_ID"]; }
            set { this["WP_ANC_ID"] = value; }
        }

        public object WSPG_PART
        {
            get
            {
                return this["WSPG_PART"];
            }
            set
            {
                this["WSPG_PART"] = value;
            }
        }

        public object WSPG_LEFT
        {
            get
            {
                return this["WSPG_LEFT"];
            }
            set
            {
                this["WSPG_LEFT"] = value;
            }
        }


        public object WSPG_RIGHT
        {
            get
            {
                return this["WSPG_RIGHT"];
            }
            set
            {
                this["WSPG_RIGHT"] = value;
            }
        }

        public object WSPG_TOP
        {
            get
            {
                return this["WSPG_TOP"];
            }
            set
            {
                this["WSPG_TOP"] = value;
            }
        }

        public object WSPG_BOTTOM
        {
            get
            {
                return this["WSPG_BOTTOM"];
            }
            set
            {
                this["WSPG_BOTTOM"] = value;
            }
        }

        public object WSPG_COMMON_CUT
        {
            get
            {
                return this["WSPG_COMMON_CUT"];
            }
            set
            {
                this["WSPG_COMMON_CUT"] = value;
            }
        }

        /// <summary>
        /// WSPG_SKELETON and WSPG_3D_MACHINE sit outside the six gap values, so the null test,
        /// clear and revert methods leave them alone.
        /// </summary>
        public object WSPG_SKELETON
        {
            get
            {
                return this["WSPG_SKELETON"];
            }
            set
            {
                this["WSPG_SKELETON"] = value;
            }
        }

        public object WSPG_3D_MACHINE
        {
            get
            {
                return this["WSPG_3D_MACHINE"];
            }
            set
            {
                this["WSPG_3D_MACHINE"] = value;
            }
        }

        #endregion

        #region Constructeurs

        public WsPlateGap_Row(DataRow dtRow) : base(dtRow) { }

        public WsPlateGap_Row(DataTable dt) : base(dt) { }

        #endregion
        #region Methodes

        /// <summary>
        /// Renvoie true si toutes les valeurs utilisées dans les règles sont placés à NULL
        /// Permet de savoir si une ligne est complètement vide pour éviter de stocker des NULL dans la base de données
        /// </summary>
        /// <returns></returns>
        public bool IsAllNull()
        {
            // Only the six gap values are passed. WSPG_SKELETON, WSPG_3D_MACHINE and the ids play
            // no part in the result.
            return CompareFunctions.NullOrDbNull(WSPG_PART, WSPG_LEFT, WSPG_RIGHT, WSPG_TOP, WSPG_BOTTOM, WSPG_COMMON_CUT);
        }

        /// <summary>
        /// Met à null toutes les valeurs pouvant statuer sur le faux cadre
        /// </summary>
        public void NullGapValues()
        {
            // The chained assignment runs right to left and gives each property DBNull.Value, so
            // the same six values that IsAllNull inspects end up cleared.
            WSPG_COMMON_CUT = WSPG_BOTTOM = WSPG_TOP = WSPG_RIGHT = WSPG_LEFT = WSPG_PART = DBNull.Value;
        }

        /// <summary>
        /// Retablie les valeurs du DataRow à ce qu'il étaient à l'origine avant la modification
        /// </summary>
        public void RevertGapValues()
        {
            // A row with no original version, such as one added since the last accept, reverts to
            // DBNull. Otherwise each value goes back to what was loaded: a WSPG_LEFT loaded as 5
            // and edited to 8 becomes 5 again. Columns outside the six keep their edits.
            WSPG_PART = DataRow.HasVersion(DataRowVersion.Original) ? DataRow["WSPG_PART", DataRowVersion.Original] : DBNull.Value;
            WSPG_LEFT = DataRow.HasVersion(DataRowVersion.Original) ? DataRow["WSPG_LEFT", DataRowVersion.Original] : DBNull.Value;
            WSPG_RIGHT = DataRow.HasVersion(DataRowVersion.Original) ? DataRow["WSPG_RIGHT", DataRowVersion.Original] : DBNull.Value;
            WSPG_TOP = DataRow.HasVersion(DataRowVersion.Original) ? DataRow["WSPG_TOP", DataRowVersion.Original] : DBNull.Value;
            WSPG_BOTTOM = DataRow.HasVersion(DataRowVersion.Original) ? DataRow["WSPG_BOTTOM", DataRowVersion.Original] : DBNull.Value;
            WSPG_COMMON_CUT = DataRow.HasVersion(DataRowVersion.Original) ? DataRow["WSPG_COMMON_CUT", DataRowVersion.Original] : DBNull.Value;
        }

        #region IPropertyObject

        /// <summary>
        /// Initialise les valeurs par défaut
        /// </summary>
        public override void SetDefaultValue()
        {
            // Only the ids, user stamps and 3D flag get defaults here. The six gap values are not
            // set by this method.
            this.WS_ID = 0;
            this.MCTH_ID = 0;
            // The creator and modifier both take the current user's id.
            this.USR_IDC = CurrentUser.ID;
            this.USR_IDM = CurrentUser.ID;


            WSPG_3D_MACHINE = 0;
        }

        /// <summary>
        /// Renvoie si la propriété désignée dans propertyName est une propriété en lecture seule
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public bool IsReadOnlyProperty(string propertyName)
        {
            // A new list is built on each call and compared with case-sensitive string equality,
            // so "wspg_id" is not reported as read-only.
            return (new List<string> { "WSPG_ID", "MAT_COD_NAM" }.Contains(propertyName));
        }

        /// <summary>
        /// Renvoie si l'objet peut etre détruit.
        /// </summary>
        /// <returns></returns>
        public bool CanDeleteObject()
        {
            // Every row is reported as deletable, with no check on its contents.
            return true;
        }

        #endregion
        #endregion
    }
}
