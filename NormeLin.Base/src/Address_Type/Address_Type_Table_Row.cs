namespace NormeLin.Base.Address_Type
{
    #region Références
#if !NETCOREAPP
using System.Data;
#endif
    #endregion Références

    /// <summary>
    /// Classe fortement typée représentant une Address_Type_Table_Row d'un SP_Table.
    /// </summary>
    public class Address_Type_Table_Row : Row
    {
		#region Constructeurs
        public Address_Type_Table_Row(DataRow dtRow) : base(dtRow) { }

        public Address_Type_Table_Row(DataTable dt) : base(dt) { }
        #endregion Constructeurs

        #region Propriétés trimballée par la ligne
        /// <summary>
        /// Identifiant du type d'adresse
        /// </summary>
        public object ADR_TYP_ID
        {
            get
            {
                return this["ADR_TYP_ID"];
            }
        }
        /// <summary>
        /// Nom du type d'adresse
        /// </summary>
        public object ADR_TYP_NAM
        {
            get
            {
                return this["ADR_TYP_NAM"];
            }
            set
            {
                this["ADR_TYP_NAM"] = value;
            }
        }

        #endregion Propriétés trimballée par la ligne

        #region Méthodes
        /// <summary>
        /// Affecte les valeurs par défaut d'une ligne sp (peut-être surchargé dans les sous-classes)
        /// </summary>
        public override void SetDefaultValue()
        {
		}		
        #endregion Méthodes
    } // class
}
