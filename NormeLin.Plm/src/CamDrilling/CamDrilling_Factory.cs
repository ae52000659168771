using System;
using NormeLin;

namespace NormeLin.Plm.CamDrilling
{
    /// <summary>
    /// Proxy di CamDrilling_Factory
    /// </summary>
    public static class CamDrilling_Factory
    {
        /// <summary>
        /// Seleziona le righe di cam_Drilling in base a un'insieme di ID composante
        /// </summary>
        /// <param name="comIdList">Un'insieme di interi</param>
        /// <returns>Un'istanza di un oggetto CamDrilling_Table</returns>
        public static CamDrilling_Table GetByComIdList(params int[] comIdList)
        {
            // Dichiarazione variabili
            String queryMsSql = String.Empty;
            // The variable starts as null and is filled through the ref argument of
            // GetSPTableEtDataAdapter before it is wrapped in a CamDrilling_Table.
            SP_DataTable dtCamDrilling = null;

            // Aggiunta spazi e codice custom workflow MSSQL Server
            queryMsSql += "/* Start CamDrilling_Factory.GetByComIdList */" + Environment.NewLine;
            // The Header and Footer comment lines only mark the script sections; SQL Server
            // ignores them.
            queryMsSql += "--- Header 1" + Environment.NewLine;
            // The {0} placeholder is filled by String.Format with the quoted ID list. The template
            // must contain no other braces, or String.Format will throw a FormatException.
            queryMsSql += "    EXEC privoVik_DrillingCalcOne_ByComIdList {0}" + Environment.NewLine;
            queryMsSql += "--- Footer 1" + Environment.NewLine;
            queryMsSql += "/* End CamDrilling_Factory.GetByComIdList */" + Environment.NewLine;
            queryMsSql += Environment.NewLine;

            // Se la connessione è andata a buon fine scorro tutti i risultati
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(AddSQLWhere(String.Format(queryMsSql, ConvertListIntToString(comIdList))), ref dtCamDrilling);

            // Converto i risultati in oggetti
            return new CamDrilling_Table(dtCamDrilling);
        }
        /// <summary>
        /// Seleziona le righe di cam_Drilling in base a un'insieme di ID dichiarazioni
        /// </summary>
        /// <param name="dwgIdList">Un'insieme di interi</param>
        /// <returns>Un'istanza di un oggetto CamDrilling_Table</returns>
        public static CamDrilling_Table GetByDwgIdList(params int[] dwgIdList)
        {
            // Dichiarazione variabili
            string queryMsSql = string.Empty;
            SP_DataTable dtCamDrilling = null;

            // Aggiunta spazi e codice custom workflow MSSQL Server
            queryMsSql += "/* Start CamDrilling_Factory.GetByDwgIdList */" + Environment.NewLine;
            queryMsSql += "--- Header 1" + Environment.NewLine;
            // The drawing IDs are formatted exactly as in the other three methods; only the
            // procedure name changes.
            queryMsSql += "    EXEC privoVik_DrillingCalcOne_ByDwgIdList {0}" + Environment.NewLine;
            queryMsSql += "--- Footer 1" + Environment.NewLine;
            queryMsSql += "/* End CamDrilling_Factory.GetByDwgIdList */" + Environment.NewLine;
            queryMsSql += Environment.NewLine;

            // Se la connessione è andata a buon fine scorro tutti i risultati
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(AddSQLWhere(String.Format(queryMsSql, ConvertListIntToString(dwgIdList))), ref dtCamDrilling);

            // Converto i risultati in oggetti
            return new CamDrilling_Table(dtCamDrilling);
        }
        /// <summary>
        /// Seleziona le righe di cam_Drilling in base a un'insieme di ID assiemi
        /// </summary>
        /// <param name="assIdList">Un'insieme di interi</param>
        /// <returns>Un'istanza di un oggetto CamDrilling_Table</returns>
        public static CamDrilling_Table GetByAssIdList(params int[] assIdList)
        {
            // Dichiarazione variabili
            String queryMsSql = String.Empty;
            SP_DataTable dtCamDrilling = null;

            // Aggiunta spazi e codice custom workflow MSSQL Server
            queryMsSql += "/* Start CamDrilling_Factory.GetByAssIdList */" + Environment.NewLine;
            queryMsSql += "--- Header 1" + Environment.NewLine;
            // The assembly IDs are formatted exactly as in the other three methods; only the
            // procedure name changes.
            queryMsSql += "    EXEC privoVik_DrillingCalcOne_ByAssIdList {0}" + Environment.NewLine;
            queryMsSql += "--- Footer 1" + Environment.NewLine;
            queryMsSql += "/* End CamDrilling_Factory.GetByAssIdList */" + Environment.NewLine;
            queryMsSql += Environment.NewLine;

            // Se la connessione è andata a buon fine scorro tutti i risultati
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(AddSQLWhere(String.Format(queryMsSql, ConvertListIntToString(assIdList))), ref dtCamDrilling);

            // Converto i risultati in oggetti
            return new CamDrilling_Table(dtCamDrilling);
        }
        /// <summary>
        /// Seleziona le righe di cam_Drilling in base a un'insieme di ID pezzi
        /// </summary>
        /// <param name="pceIdList">Un'insieme di interi</param>
        /// <returns>Un'istanza di un oggetto CamDrilling_Table</returns>
        public static CamDrilling_Table GetByPceIdList(params int[] pceIdList)
        {
            // Dichiarazione variabili
            String queryMsSql = String.Empty;
            SP_DataTable dtCamDrilling = null;

            // Aggiunta spazi e codice custom workflow MSSQL Server
            queryMsSql += "/* Start CamDrilling_Factory.GetByPceIdList */" + Environment.NewLine;
            queryMsSql += "--- Header 1" + Environment.NewLine;
            // The part IDs are formatted exactly as in the other three methods; only the procedure
            // name changes.
            queryMsSql += "    EXEC privoVik_DrillingCalcOne_ByPceIdList {0}" + Environment.NewLine;
            queryMsSql += "--- Footer 1" + Environment.NewLine;
            queryMsSql += "/* End CamDrilling_Factory.GetByPceIdList */" + Environment.NewLine;
            queryMsSql += Environment.NewLine;

            // Se la connessione è andata a buon fine scorro tutti i risultati
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(AddSQLWhere(String.Format(queryMsSql, ConvertListIntToString(pceIdList))), ref dtCamDrilling);

            // Converto i risultati in oggetti
            return new CamDrilling_Table(dtCamDrilling);
        }
        /// <summary>
        /// Aggiungo codice custom workflow attorno al comando
        /// </summary>
        private static String AddSQLWhere(String sqlCommand)
        {
            // Dichiarazione variabili
            String queryMsSql = String.Empty;

            // Cartigliando aggiungo blocco where
            queryMsSql += "/* Start Add SQL Where */" + Environment.NewLine;
            queryMsSql += "--- Header 1" + Environment.NewLine;
            queryMsSql += "    IF (@cdcTable = 'cam_drilling' " + Environment.NewLine;
            queryMsSql += "        AND @cdcCoordId > 0) " + Environment.NewLine;
            queryMsSql += Environment.NewLine;
            queryMsSql += "--- Footer 1" + Environment.NewLine;
            queryMsSql += "    " + Environment.NewLine;
            queryMsSql += "--- Header 2" + Environment.NewLine;
            // The caller's EXEC block is placed right after the IF condition, so it runs only when
            // the condition holds, and the ELSE branch that follows takes every other case.
            queryMsSql += sqlCommand + Environment.NewLine;
            queryMsSql += "    ELSE" + Environment.NewLine;
            queryMsSql += "--- Footer 2" + Environment.NewLine;
            queryMsSql += "    " + Environment.NewLine;
            queryMsSql += "--- Header 3" + Environment.NewLine;
            queryMsSql += "        BEGIN" + Environment.NewLine;

            // Controllo pezzo e utensile
            if (ValvoNia.Base.Param.PartChecking && ValvoNia.Base.Param.CheckTool)
                queryMsSql += "            SET @cdcCheckTool = 1" + Environment.NewLine;
            else
                queryMsSql += "            SET @cdcCheckTool = 0" + Environment.NewLine;

            // The INSERT targets the temporary table #cdcResult and reads the variables @cdcTable,
            // @cdcCoordId, @cdcCheckTool and @cdcError, none of which are declared in this script,
            // so they must already exist in the session that runs it.
            queryMsSql += "            INSERT INTO #cdcResult ([Command]) SELECT " + Environment.NewLine;
            queryMsSql += "Command = (SELECT Command FROM cam_drilling WHERE (cam_drilling.row_version = cam_drilling.drillId)" + Environment.NewLine;
            queryMsSql += "                             AND (cam_drilling.coordId = @cdcCoordId))" + Environment.NewLine;

            // Blocco aggiuntivo controllo utensile
            if (ValvoNia.Base.Param.PartChecking && ValvoNia.Base.Param.CheckTool)
            {
                // This block is emitted only under the same parameter check that set @cdcCheckTool
                // to 1, so inside the generated script the IF test always passes.
                queryMsSql += "            IF (@cdcCheckTool = 1)" + Environment.NewLine;
                queryMsSql += "                BEGIN" + Environment.NewLine;
                queryMsSql += "                    EXEC privoVik_DrillingCheckTool @cdcCoordId" + Environment.NewLine;
                queryMsSql += "                END" + Environment.NewLine;
            }

            // Codici di errore
            queryMsSql += "        END" + Environment.NewLine;
            queryMsSql += "--- Footer 3" + Environment.NewLine;
            // These return codes are hard-coded into the script; any caller that reads the return
            // value depends on the mapping 1→20000, 2→20001, 3→20002.
            queryMsSql += "    IF (@cdcError = 1) RETURN " + 20000.ToString() + Environment.NewLine;
            queryMsSql += "    IF (@cdcError = 2) RETURN " + 20001.ToString() + Environment.NewLine;
            queryMsSql += "    IF (@cdcError = 3) RETURN " + 20002.ToString() + Environment.NewLine;
            queryMsSql += "/* End Add SQL Where */" + Environment.NewLine;

            // Ritorno codice custom workflow
            return queryMsSql;
        }
        /// <summary>
        /// Converto un'insieme di interi in una stringa per il comando SQL
        /// </summary>
        private static String ConvertListIntToString(params int[] intList)
        {
            // An empty list yields the bare SQL literal NULL, unquoted, so the procedure receives
            // NULL rather than an empty string.
            if (intList.Length == 0)
                return "NULL";

            // A single ID is passed as a quoted string, e.g. 42 becomes '42', the same shape as
            // the multi-ID case, so the procedure always receives one string argument.
            if (intList.Length == 1)
                return String.Format("'{0}'", intList[0]);

            // Dichiarazione variabili
            String result = String.Empty;

            // Concateno i valori
            foreach (int value in intList)
            {
                // The comma goes before every value except the first, so no leading or trailing
                // separator appears: {3, 7, 9} gives "3,7,9" and then '3,7,9'. Duplicates are kept
                // as given.
                if (result != String.Empty)
                    result += ",";
                // int.ToString() can produce only digits and an optional minus sign, so the quoted
                // literal contains no quote characters.
                result += value.ToString();
            }

            // The whole list is wrapped in a single pair of quotes, so the stored procedure gets
            // one comma-separated string parameter, not a list of integer arguments.
            return String.Format("'{0}'", result);
        }
    }
}
