namespace NormeLin.Base.Address_Type
{
    #region Using
    using System.Data.Common;
    #endregion Using

    /// <summary>
    /// Fonctions utilitaires de la table ADDRESS_TYPE.
    /// </summary>
    public static class Address_Type_Table_Factory
    {
        #region Champs privés
        /// <summary>
        /// One adapter shared by every call and every connection; the last Get leaves it set for
        /// Save.
        /// </summary>
        private static DbDataAdapter daAddress_Type = null;
        #endregion Champs privés

        #region Fonctions
        /// <summary>
        /// Renvoi un Address_Type_Table vide.
        /// </summary>
        /// <returns>Un Address_Type_Table</returns>
        public static Address_Type_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
			// A null connection falls back to the default connection; every method here follows
			// the same rule.
			if (cnxObject == null)
			    cnxObject = ConnexionManager.Default;
            return new Address_Type_Table(cnxObject.GetEmptyDataTable("GET_ADR_TYP_EMPTY", ref daAddress_Type));
        }

        /// <summary>
        /// Renvoi tous les enregistrements de la table Address_Type.
        /// </summary>
        /// <returns>Un Address_Type_Table</returns>
        public static Address_Type_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
			if (cnxObject == null)
			    cnxObject = ConnexionManager.Default;
            return new Address_Type_Table(cnxObject.GetSPAll("GET_ADR_TYP", ref daAddress_Type));
        }

        /// <summary>
        /// Renvoi l'enregistrement dont l'id es le paramètre.
        /// </summary>
        /// <param name="id">id recherché</param>
        /// <returns>Un Address_Type_Table</returns>
        public static Address_Type_Table GetById(int idAddress_Type_Table, ConnectionFlavorBase cnxObject = null)
        {
			if (cnxObject == null)
			    cnxObject = ConnexionManager.Default;
            // Unlike Assembly_Part_Factory, this passes separate procedure names for the full read
            // and for the id lookup, plus an empty last argument.
            return new Address_Type_Table(cnxObject.GetSPById("GET_ADR_TYP", "GET_ADR_TYP_FOR_ID", idAddress_Type_Table, ref daAddress_Type, ""));
        }

        /// <summary>
        /// Supprime tous les enregistrements de la table Address_Type.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
			if (cnxObject == null)
			    cnxObject = ConnexionManager.Default;
            // Removes every address type on that connection.
            cnxObject.DeleteAll("DEL_ALL_ADR_TYP");
        }

        /// <summary>
        /// Donne le nombre d'enregistrements de la table Address_Type.
        /// </summary>
        /// <returns>Nombre d'enregistrement</returns>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
			if (cnxObject == null)
			    cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount("NB_ADR_TYP");
        }

        /// <summary>
        /// Enregistre les données de la table Address_Type.
        /// </summary>
        /// <param name="table"></param>
        public static void Save(Address_Type_Table tblAddress_Type_Table, ConnectionFlavorBase cnxObject = null)
        {
			if (cnxObject == null)
			    cnxObject = ConnexionManager.Default;
            // The adapter may come from a Get run on another connection, so read and save on the
            // same connection.
            cnxObject.SaveTable(daAddress_Type, tblAddress_Type_Table);
        }
        #endregion Fonctions
    } // class
}
