using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Base.Tools;
using ValvoNia.Base;
using Convert = System.Convert;
using DBNull = System.DBNull;

namespace NormeLin.Plm.KeyDwg_Item
{
    /// <summary>
    /// Definit la classe du type KeyDwg_Item_Row
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("KEYDI_ID={this.KEYDI_ID}, DWG_ID={this.DWG_ID}, ASS_ID={this.ASS_ID}, KEYDI_MAT={this.KEYDI_MAT}")]
    public class KeyDwg_Item_Row : KeyDwg_Item_Base_Row, IProjectItem
    {
        /// <summary>
        /// Cette partie est personnalise.
        /// Les utilisateur dont les droits auront été données pourront créer 
        /// des colonnes supplémentaires sur cette table. les programmes utilisateurs 
        /// devront etre capable de gerer cette partie qui ne fait pas partie des colonnes 
        /// standard de l'application Dorlara 
        /// </summary>
        #region Gets/Sets Perso
        /// <summary>
        /// Propriété enrobant l'accesseur pour la colonne KEYDI_REV
        /// </summary>
        public object KEYDI_REV
        {
            set { this["KEYDI_REV"] = value; }
            get { return this["KEYDI_REV"]; }
        }


        #region Pseudo gets sets (may be mapped on multiple columns)

        /// <summary>
        /// Return the instance number when the column exists, DBNull otherwise.
        /// </summary>
        public object INSTANCE_NUMBER { get { return ContainProperty("INSTANCE_NUMBER") ? this["INSTANCE_NUMBER"] : DBNull.Value; } }
        /// <summary>
        /// Test if database value is initialized.
        /// </summary>
        /// <returns></returns>
        public bool HaveMatrix { get { return !KEYDI_MAT.IsNullOrDbNull(); } }
        /// <summary>
        /// Get/Set 3D matrix based on Database KEYDI_MAT field (BLOB)
        /// </summary>
        public Matrix Matrix
        {
            get
            {
                // Stored as a zipped string: the BLOB is unzipped, turned back into text and
                // parsed. This cast throws when KEYDI_MAT is null or DBNull, so check HaveMatrix
                // first.
                var byteode = ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip((byte[])KEYDI_MAT));
                return Matrix.Deserialize(byteode);
            }
            set
            {
                // This is the reverse of the getter: serialize to text, turn it into bytes, then
                // zip. Both directions must keep the same steps and order or stored matrices will
                // no longer read back.
                var code = Matrix.Serialize(value);
                KEYDI_MAT = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(code));
            }
        }

        #endregion

        /// <summary>
        /// Au cas où le WorkGrpup integre la gestion des revisions. on tente de recuperer le dernier numero de revision connu dans la sql view
        /// </summary>
        public int ComNbRev
        {
            set
            {
                // The setter does nothing when the column is absent, so a value written to a row
                // without CPS_LAST_REV is lost.
                if (ContainProperty("CPS_LAST_REV"))
                    this["CPS_LAST_REV"] = value;

            }
            get
            {
                // CPS_LAST_REV is read only when revision management is off. With it on, or when
                // the column is missing, the getter returns 0.
                if (!Param.GestionRevision)
                    if (ContainProperty("CPS_LAST_REV")) return Convert.ToInt32(this["CPS_LAST_REV"]);
                return 0;
            }
        }
        #endregion Gets/Sets Perso

        /// <summary>
        /// default ctor
        /// </summary>
        /// <param name="dtRow"></param>
        public KeyDwg_Item_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }
		
		/// <summary>
        /// Ctor par defaut passant par la table et donnant à la ligne crée un ID
        /// </summary>
        /// <param name="dt">la table de la nouvelle ligne</param>
        public KeyDwg_Item_Row(System.Data.DataTable dt) : base(dt) { }


        /// <summary>
        /// Initialisation des anciennes valeurs par les nouvelles valeurs par defaut
        /// </summary>
        public override void SetDefaultValue()
        {
            // This resets the row to having no matrix, so HaveMatrix becomes false until a new
            // matrix is set.
            KEYDI_MAT = null;
			
            KEYDI_REV = 0;

        }


    }
}
