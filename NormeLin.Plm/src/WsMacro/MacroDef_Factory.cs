namespace NormeLin.Plm.WsMacro
{
    using System;
    using System.Data.Common;

    public static class MacroDef_Factory
    {
        /// <summary>
        /// This one adapter is shared by every loader and by Save. Each Get call overwrites it, so
        /// saving a table after another table has been loaded uses the later query's adapter.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Retourne la table contenant les macro fonctions.
        /// </summary>
        /// <param name="cnxObject">Objet connexion - Optionnel, si non fourni les options de connexions par défaut sont utilisées </param>
        /// <returns>Un objet MacroDefTable pour manipuler les données</returns>
        public static MacroDef_Table GetAll(ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            // GetSPAll fills the shared adapter through the ref parameter, and later calls to Save
            // depend on that.
            return new MacroDef_Table(cnxObject.GetSPAll("[MACF_MACRO_DEF]", ref dataAdapter));
        }

        /// <summary>
        /// Retourne la table contenant les macro fonctions associées à un poste spécifié.
        /// </summary>
        public static MacroDef_Table GetByWsId(int wsId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable databaseTable = null;
            string sqlQuery = "";

            // The workstation filter is applied inside the CTE, so the left join still returns
            // every definition. Definitions not linked to this workstation come back with null
            // WS_MACRO columns.
            sqlQuery += String.Format(" with tmp_macri as (select * from WS_MACRO where WS_MACRO.WS_ID = @wsId)" + Environment.NewLine);
            sqlQuery += String.Format("" + Environment.NewLine);
            // select * returns the columns of both sides. Because of this, MACF_ID appears once
            // from the definition and once from tmp_macri.
            sqlQuery += String.Format(" select * from WSMAC_MACRO_DEF left join tmp_macri on WSMAC_MACRO_DEF.MACF_ID = tmp_macri.MACF_ID" + Environment.NewLine);

            var cmd = cnxObject.GetCommand(sqlQuery);
            cnxObject.AddIntParameter(cmd, "@wsId",wsId);
            // This replaces the shared adapter with one built on this command, so a following Save
            // goes through this joined query.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref databaseTable);
            
            return new MacroDef_Table(databaseTable);
        }

        /// <summary>
        /// Retourne la table contenant les macro fonctions associées aux postes d'une société spécifiée.
        /// </summary>
        public static MacroDef_Table GetByCpyId(int cpyId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable databaseTable = null;
            string sqlQuery = "";

            // A company's workstations are reached through WS_SIDE. A workstation with several
            // WS_SIDE rows appears once per side, which multiplies the joined rows.
            sqlQuery += String.Format(" with tmp_side as (select side.WS_ID from WORKSHOP ws join WS_SIDE side on ws.WS_ID = side.WS_ID where WS_CPY_ID = @cpyId)" + Environment.NewLine);
            sqlQuery += String.Format("" + Environment.NewLine);
            sqlQuery += String.Format(" , tmp_macri as (select * from WS_MACRO JOIN tmp_side side on WS_MACRO.WS_ID = side.WS_ID)" + Environment.NewLine);
            sqlQuery += String.Format("" + Environment.NewLine);
            // As in GetByWsId, the left join keeps every definition. A definition used by N
            // company workstations (or sides) comes back N times.
            sqlQuery += String.Format(" select * from WSMAC_MACRO_DEF left join tmp_macri ws_macro on ws_Macro.MACF_ID = WSMAC_MACRO_DEF.MACF_ID" + Environment.NewLine);

            var cmd = cnxObject.GetCommand(sqlQuery);
            cnxObject.AddIntParameter(cmd, "@cpyId", cpyId);
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref databaseTable);

            return new MacroDef_Table(databaseTable);
        }

        /// <summary>
        /// Supprime toutes les lignes de la table.
        /// </summary>
        public static void DeleteAll(ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            // This clears the whole table without any filter.
            cnxObject.DeleteAll("[MACF_MACRO_DEF]");
        }

        /// <summary>
        /// Retourne un DataTable vide basé sur la requete de selection de la commande lié au DataAdapter associé
        /// </summary>
        /// <returns>Un objet MacroDefTable pour manipuler les données</returns>
        public static MacroDef_Table GetEmptyTable(ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            // The empty table takes the adapter from the full select, so rows added to it can be
            // saved with Save.
            return new MacroDef_Table(cnxObject.GetEmptyDataTable("[MACF_MACRO_DEF]", ref dataAdapter));
        }

        /// <summary>
        ///     Recupere une ligne par sa clé primaire
        /// </summary>
        /// <param name="macfId"> clé primaire avec la quelle la requete est effectué </param>
        public static MacroDef_Table GetById(int macfId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            // The key is passed as the @MACFID procedure parameter. An id that does not exist
            // gives an empty table.
            return new MacroDef_Table(cnxObject.GetSPById("[MACF_MACRO_DEF_getbymacfid]", "@MACFID", macfId, ref dataAdapter));
        }


        /// <summary>
        ///     Sauvegarde les lignes crées ou modifiées dans la base de donnée
        ///     <remarks>
        ///         Pour pouvoir sauvegarder il faut que le constructeur de la table ait spécifiée un DataAdapter
        ///         Il est possible de n'avoir que les en-têtes des colonnes sans avoir spécifié de DataAdapter
        ///         Dans ce cas créer un Row ou lire un fichier ne fonctionne pas !
        ///     </remarks>
        /// </summary>
        /// <param name="tbl">à sauvegarder</param>
        public static void Save(MacroDef_Table tbl, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            // Save always uses the static adapter. It needs some earlier Get call to have set that
            // adapter, and it does not check whether the adapter belongs to tbl.
            cnxObject.SaveTable(dataAdapter, tbl);
        }

        /// <summary>
        /// Delete all unused macro definitions
        /// </summary>
        public static int DeleteUnusedMacroDefinitions(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            string sqlQueryString = GetDeleteUnusedMacroDefinitionsQueryString();
            DbCommand comamand = cnxObject.GetCommand(sqlQueryString);
            // The result is what ExecDbCommandNonQuery returns for the combined two-statement
            // batch.
            return cnxObject.ExecDbCommandNonQuery(comamand, false);
        }

        /// <summary>
        /// Returns the query deleting all unused macro definitions
        /// </summary>
        public static string GetDeleteUnusedMacroDefinitionsQueryString()
        {
            // The batch runs two DELETE statements in order, the first joined to MC_SIDES
            // and the second to MC_FRAME. Each row referenced through the ID1 and ID2 columns
            // is tested separately.
            string sqlQuery = "";
            sqlQuery += String.Format($"delete FROM [MACF_MACRO_DEF]" + Environment.NewLine);
            sqlQuery += String.Format($"from [MACF_MACRO_DEF]" + Environment.NewLine);
            sqlQuery += String.Format($"	left join MC_SIDES s1 on s1.MC_SIDES_MACF_ID1 = MACF_MACRO_DEF.MACF_ID" + Environment.NewLine);
            sqlQuery += String.Format($"	left join MC_SIDES s2 on s2.MC_SIDES_MACF_ID2 = MACF_MACRO_DEF.MACF_ID" + Environment.NewLine);
            sqlQuery += String.Format($"where (s1.MC_SIDES_MACF_ID1  is null)and(s2.MC_SIDES_MACF_ID2  is null ) and not exists (select 1 from MC_FRAME where MC_FRAME.MC_FRAME_MACF_ID1 = MACF_MACRO_DEF.MACF_ID or MC_FRAME.MC_FRAME_MACF_ID2 = MACF_MACRO_DEF.MACF_ID)" + Environment.NewLine);
            sqlQuery += String.Format($"" + Environment.NewLine);
            // This statement runs after the MC_SIDES delete, so it only sees the definitions that
            // the first statement left in place.
            sqlQuery += String.Format($"delete FROM [MACF_MACRO_DEF]" + Environment.NewLine);
            sqlQuery += String.Format($"from [MACF_MACRO_DEF]" + Environment.NewLine);
            sqlQuery += String.Format($"	left join MC_FRAME f1 on f1.MC_FRAME_MACF_ID1 = MACF_MACRO_DEF.MACF_ID" + Environment.NewLine);
            sqlQuery += String.Format($"	left join MC_FRAME f2 on f2.MC_FRAME_MACF_ID2 = MACF_MACRO_DEF.MACF_ID" + Environment.NewLine);
            sqlQuery += String.Format($"where (f1.MC_FRAME_MACF_ID1  is null)and(f2.MC_FRAME_MACF_ID2  is null) and not exists (select 1 from MC_SIDES where MC_SIDES.MC_SIDES_MACF_ID1 = MACF_MACRO_DEF.MACF_ID or MC_SIDES.MC_SIDES_MACF_ID2 = MACF_MACRO_DEF.MACF_ID) " + Environment.NewLine);
            sqlQuery += String.Format($"" + Environment.NewLine);

            return sqlQuery;
        }
    }
}
