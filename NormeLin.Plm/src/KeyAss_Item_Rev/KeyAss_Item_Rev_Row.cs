using System.Data;

namespace NormeLin.Plm.KeyAss_Item_Rev
{
    /// <summary>
    /// This is a history row for a KEYASS_ITEM link. KEYRI_REV_DEB and KEYRI_REV_FIN give the
    /// revision range in which the link held.
    /// </summary>
    public class KeyAss_Item_Rev_Row : KeyAss_Item.KeyAss_Item_Base_Row
    {
        #region Public Properties

        public object KEYRI_REV_DEB
        {
            get { return this["KEYRI_REV_DEB"]; }
            set { this["KEYRI_REV_DEB"] = value; }
        }

        /// <summary>
        /// While this value is null, the row is the open, current entry. The insert and delete SQL
        /// depends on this.
        /// </summary>
        public object KEYRI_REV_FIN
        {
            get { return this["KEYRI_REV_FIN"]; }
            set { this["KEYRI_REV_FIN"] = value; }
        }
        #endregion
        /// <summary>
        /// Ctor prenant une ligne existante (utilisé notamment par les objets typées)   
        /// </summary>
        /// <param name="dtRow"></param>
        public KeyAss_Item_Rev_Row(DataRow dtRow) : base(dtRow) { }
        /// <summary>
        /// Default ctor
        /// </summary>
        /// <param name="dt">the table to create the row in</param>
        public KeyAss_Item_Rev_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// Ctor par defaut passant par la table et donnant à la ligne crée un ID
        /// </summary>
        /// <param name="dt">la table de la nouvelle ligne</param>
        /// <param name="KeyAssItemrow">l'objet KeyAssItemrow 
        /// à recopier dans ces propriétés</param>
        public KeyAss_Item_Rev_Row(DataTable dt, KeyAss_Item.KeyAss_Item_Row KeyAssItemrow)
            : base(dt, KeyAssItemrow)
		{
		}
		
    }
}
