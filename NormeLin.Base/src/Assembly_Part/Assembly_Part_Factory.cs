namespace NormeLin.Base.Assembly_Part
{
    #region Using
    using System;
    using System.Data.Common;
    #endregion Using

    /// <summary>
    /// Fonctions utilitaires de la table ASSEMBLY_PART.
    /// </summary>
    public static class Assembly_Part_Factory
    {
        #region Propriétés
        /// <summary>
        /// One adapter shared by every call; each Get passes it by ref so Save can reuse the
        /// adapter made by the last read.
        /// </summary>
        private static DbDataAdapter daAssembly_Part = null;
        #endregion Propriétés

        #region Fonctions
        /// <summary>
        /// Renvoi tous les enregistrements de la table Assembly_Part.
        /// </summary>
        /// <returns>Un Assembly_Part_Table</returns>
        public static Assembly_Part_Table GetAll()
        {
            // Always uses the PlmMain connection, unlike the address factories, which accept a
            // chosen connection.
            return new Assembly_Part_Table(ConnexionManager.PlmMain.GetSPAll("GET_ASS_PCE", ref daAssembly_Part));
        }

        /// <summary>
        /// Renvoi l'enregistrement dont l'id es le paramètre.
        /// </summary>
        /// <param name="id">id recherché</param>
        /// <returns>Un Assembly_Part_Table</returns>
        public static Assembly_Part_Table GetById(Int32 id)
        {
            // Uses the same procedure as GetAll, with the id passed as its parameter.
            return new Assembly_Part_Table(ConnexionManager.PlmMain.GetSPById("GET_ASS_PCE", Assembly_Part_Table.Description.Fields.ASS_PCE_ID, id, ref daAssembly_Part));
        }

        /// <summary>
        /// Renvoi les enregistrements dont l'id est le paramètre pour la colonne ASS_CAT_ID.
        /// </summary>
        /// <param name="id">id recherché</param>
        /// <returns>Un Assembly_Part_Table</returns>
        public static Assembly_Part_Table GetByCategory(Int32 id)
        {
            // Here the id is a category id, so the result can hold several parts.
            return new Assembly_Part_Table(ConnexionManager.PlmMain.GetSPById("GET_ASS_PCE_FOR_CAT", Assembly_Part_Table.Description.Fields.ASS_CAT_ID, id, ref daAssembly_Part));
        }

        /// <summary>
        /// Renvoi un Assembly_Part_Table vide.
        /// </summary>
        /// <returns>Un Assembly_Part_Table</returns>
        public static Assembly_Part_Table GetEmpty()
        {
            // Loads only the column layout, giving a table to fill with new rows before Save.
            return new Assembly_Part_Table(ConnexionManager.PlmMain.GetEmptyDataTable("GET_ASS_PCE_EMPTY", ref daAssembly_Part));
        }

        /// <summary>
        /// Supprime tous les enregistrements de la table Assembly_Part.
        /// </summary>
        public static void DeleteAll()
        {
            // Removes every part on the server, whatever table is loaded.
            ConnexionManager.PlmMain.DeleteAll("DEL_ALL_ASS_PCE");
        }

        /// <summary>
        /// Donne le nombre d'enregistrements de la table Assembly_Part.
        /// </summary>
        /// <returns>Nombre d'enregistrement</returns>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("NB_ASS_PCE");
        }

        /// <summary>
        /// Enregistre les données de la table Assembly_Part.
        /// </summary>
        /// <param name="table"></param>
        public static void Save(Assembly_Part_Table table)
        {
            // Save relies on the adapter left by an earlier Get call on this factory; calling it
            // first passes a null adapter.
            ConnexionManager.PlmMain.SaveTable(daAssembly_Part, table);
        }
        #endregion Fonctions
    } // class
}
