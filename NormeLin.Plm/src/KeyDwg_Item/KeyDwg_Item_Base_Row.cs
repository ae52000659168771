using System.Data;
// ReSharper disable ConvertIfStatementToNullCoalescingAssignment
// ReSharper disable CoVariantArrayConversion
// ReSharper disable once CheckNamespace

namespace NormeLin.Plm.KeyDwg_Item
{
    /// <summary>
    /// Definit la classe des lignes abstraites KeyDwg_Item_Base_Row
    /// </summary>
    public abstract class KeyDwg_Item_Base_Row : Row
    {
        /// <summary>
        /// Propriété enrobant l'accesseur pour la colonne KEYDI_ID
        /// </summary>
        public object KEYDI_ID
        {
            set { this["KEYDI_ID"] = value; }
            get { return this["KEYDI_ID"]; }
        }
        /// <summary>
        /// Propriété enrobant l'accesseur pour la colonne DWG_ID
        /// </summary>
        public object DWG_ID
        {
            set { this["DWG_ID"] = value; }
            get { return this["DWG_ID"]; }
        }
        /// <summary>
        /// Propriété enrobant l'accesseur pour la colonne ASS_ID
        /// </summary>
        public object ASS_ID
        {
            set { this["ASS_ID"] = value; }
            get { return this["ASS_ID"]; }
        }
        /// <summary>
        /// Propriété enrobant l'accesseur pour la colonne KEYDI_MAT
        /// </summary>
        public object KEYDI_MAT
        {
            set { this["KEYDI_MAT"] = value; }
            get { return this["KEYDI_MAT"]; }
        }



        /// <summary>
        /// Ctor prenant une ligne existante (utilisé notamment par les objets typées)   
        /// </summary>
        /// <param name="dtRow"></param>
        public KeyDwg_Item_Base_Row(DataRow dtRow) : base(dtRow) { }

        /// <summary>
        /// Ctor par defaut passant par la table et donnant à la ligne crée un ID
        /// </summary>
        /// <param name="dt">la table de la nouvelle ligne</param>
        public KeyDwg_Item_Base_Row(DataTable dt) : base(dt) { }

		/// <summary>
        /// Ctor create based on an existing object. Beware of primary keys...
        /// </summary>
        /// <param name="dt">the tqble</param>
        /// <param name="obj">the existing obj</param>
        public KeyDwg_Item_Base_Row(DataTable dt, KeyDwg_Item_Base_Row obj) : base(dt)
		{			
			// The Original version is copied, not the current one, so edits not yet accepted on
			// obj are left out. This throws if obj's row has no original version, for example when
			// it was just added. The key column is copied too, so the new row shares obj's
			// KEYDI_ID.
			KEYDI_ID = obj.DataRow["KEYDI_ID", DataRowVersion.Original];
            DWG_ID = obj.DataRow["DWG_ID", DataRowVersion.Original];
            ASS_ID = obj.DataRow["ASS_ID", DataRowVersion.Original];
            KEYDI_MAT = obj.DataRow["KEYDI_MAT", DataRowVersion.Original];
		}


    }


}
