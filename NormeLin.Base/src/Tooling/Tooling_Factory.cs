/*
 * Builds SQL text and runs queries against the TOOLING table and its link tables, returning
 * results as Tooling_Table objects, open readers, id lists, counts or localized name lists. Every
 * method that returns a Tooling_Table stores the data adapter it used in the shared static
 * odaTooling field. Save and iIdUsiAvecCorrespondance later write through that adapter, so a table
 * should be saved before any other loader in this class runs. Several queries read CurrentCompany
 * to choose between a single-company form and a multi-company form. Methods that take a
 * ConnectionFlavorBase fall back to ConnexionManager.Default, while the rest use
 * ConnexionManager.PlmMain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Properties;
using NormeLin.Base.Trad;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Base.Tooling
{
    public static class Tooling_Factory
    {
        /// <summary>
        /// Holds the adapter from the latest load and is null until the first one. Each loader
        /// overwrites it and Save reuses it, so every caller of this static class shares it.
        /// </summary>
        private static DbDataAdapter odaTooling = null;

        /// <summary>
        /// The company id is concatenated into the text; an int renders as digits only, so 12 gives
        /// SELECT * FROM TOOLING WHERE (CPY_ID = 12). The two methods below append AND clauses
        /// directly after the closing parenthesis.
        /// </summary>
        public static string sRequeteToolingForCompany(int iIdCompany)
        {
            return "SELECT * FROM TOOLING WHERE (CPY_ID = " + iIdCompany.ToString() + ")";
        }

        /// <summary>
        /// Keeps only rows with TOL_COR set, the complement of
        /// sRequeteToolingSansCorrespondanceForCompany for the same company.
        /// </summary>
        public static string sRequeteToolingForCompanyForUsiStd(int iIdCompany)
        {
            return sRequeteToolingForCompany(iIdCompany) + " AND (TOL_COR IS NOT NULL)";
        }

        public static string sRequeteToolingSansCorrespondanceForCompany(int iIdCompany)
        {
            return sRequeteToolingForCompany(iIdCompany) + " AND (TOL_COR is null)";
        }

        /// <summary>
        /// Retourne La liste des usinage non correlé d'un société sauf les usinages à ne pas prendre en compte
        /// </summary>
        /// <param name="iIdCompany"></param>
        /// <returns></returns>
        public static string sRequeteToolingSansCorrespondanceForCompanyOnlyNoUse(int iIdCompany, List<int> BradavanToolNoCorrespoUse)
        {
            // Stays empty when the list has no ids, so the result then equals
            // sRequeteToolingSansCorrespondanceForCompany and no empty NOT IN () list is emitted.
            // The list itself must not be null, because Count is read without a check.
            string sTemp = "";

            if (BradavanToolNoCorrespoUse.Count > 0)
            {
                sTemp = " AND (TOL_ID NOT IN (";

                // A comma goes before every id except the first. For ids 4 and 9 the suffix
                // becomes " AND (TOL_ID NOT IN (4,9))".
                for (int i = 0; i < BradavanToolNoCorrespoUse.Count; i++)
                {
                    if (i > 0)
                        sTemp += ",";

                    sTemp = $@"{sTemp}{BradavanToolNoCorrespoUse[i]}";
                }

                sTemp += "))";
            }

            return sRequeteToolingSansCorrespondanceForCompany(iIdCompany) + sTemp;
        }

        /// <summary>
        /// Each excluded Usinage is cast to its integer value and compared against TOL_ID. Two
        /// values a and b therefore add AND TOL_ID NOT IN (a,b), using their numeric values.
        /// </summary>
        public static string sRequeteByCpyId(int cpyId, params Usinage[] excludedToolings)
        {
            var sRequest = "SELECT * FROM TOOLING" + Environment.NewLine;

            sRequest += " WHERE" + Environment.NewLine;
            sRequest += " CPY_ID = " + cpyId.ToString();

            // A null array and an empty one both leave only the company filter.
            if (excludedToolings != null)
            {
                if (excludedToolings.Length > 0)
                    sRequest += $" AND TOL_ID NOT IN ({string.Join(",", excludedToolings.Select(t => (int)t))})";
            }

            return sRequest;
        }

        public static Tooling_Table GetAll()
        {
            // GetSPAll refills odaTooling through the ref argument, so a later Save uses this
            // stored procedure's adapter.
            return new Tooling_Table(ConnexionManager.PlmMain.GetSPAll("PRIROBEX_ToolingGetAll", ref odaTooling));
        }

        public static Tooling_Table GetById(int iIdTooling)
        {
            // GetSPById receives the key column name together with the id, and replaces odaTooling
            // the same way.
            return new Tooling_Table(ConnexionManager.PlmMain.GetSPById("TOL_ID", "PRIROBEX_ToolingSelect", iIdTooling, ref odaTooling));
        }

        public static Tooling_Table GetToolingForCompany(int iIdCompany)
        {
            // Same pattern as GetById, but keyed on CPY_ID, so all rows of one company come back.
            return new Tooling_Table(ConnexionManager.PlmMain.GetSPById("CPY_ID", "PRIROBEX_ToolingBySociete", iIdCompany, ref odaTooling));
        }

        public static Tooling_Table GetToolingForCorrespondanceForCompanyCourante(int iIdCorrespo)
        {
            Tooling_Table tblTooling = null;
            SP_DataTable sptTooling = null;

            // Any exception, whether from building the text, executing it or wrapping the result,
            // ends in a null return rather than a throw, so callers must test for null.
            try
            {
                string sSelectCommandText = "";

                sSelectCommandText += "SELECT * FROM TOLCOR" + Environment.NewLine;
                // Single-company mode joins TOOLING directly on the correspondence id. Multi mode
                // also joins TOOLING_COMPANY, so only correspondences linked to the current
                // company are returned, with the company bound as @cpyid.
                if (!CurrentCompany.Multi)
                {
                    sSelectCommandText += "INNER JOIN TOOLING ON TOL_COR = TCR_ID" + Environment.NewLine;
                    sSelectCommandText += "WHERE TOL_COR = " + iIdCorrespo.ToString() + Environment.NewLine;
                }
                else
                {
                    sSelectCommandText += "INNER JOIN TOOLING_COMPANY ON TOC_TCR_ID = TCR_ID AND TOC_CPY_ID = @cpyid" + Environment.NewLine;
                    sSelectCommandText += "INNER JOIN TOOLING ON TOOLING.TOL_COR = TOLCOR.TCR_ID" + Environment.NewLine;
                    sSelectCommandText += "where TCR_ID = " + iIdCorrespo.ToString() + Environment.NewLine;
                }


                if (CurrentCompany.Multi)
                {
                    // Multi mode adds a second company condition on top of the @cpyid join above,
                    // with the id written straight into the text.
                    sSelectCommandText += "AND TOL_COR IN (SELECT TOC_TCR_ID FROM TOOLING_COMPANY WHERE TOC_CPY_ID = " + CurrentCompany.ID.ToString() + ")";
                }
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSelectCommandText);
                // The parameter is added only in multi mode, the only branch whose text names
                // @cpyid.
                if (CurrentCompany.Multi)
                    ConnexionManager.PlmMain.AddIntParameter(cmd, "cpyid", CurrentCompany.ID);
                // The returned adapter replaces odaTooling, tying a later Save to this select.
                odaTooling = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sptTooling);

                tblTooling = new Tooling_Table(sptTooling);
            }
            catch { tblTooling = null; }

            return tblTooling;
        }

        public static Tooling_Table GetToolingWithCodOrderByTolCor()
        {
            string sSelectCommandText = "";

            // No CPY_ID filter is applied, so rows from every company with a correspondence come
            // back, sorted by TOL_COR.
            sSelectCommandText += "SELECT * FROM TOOLING" + Environment.NewLine;
            sSelectCommandText += "WHERE TOL_COR is not null" + Environment.NewLine;
            sSelectCommandText += "ORDER BY TOL_COR" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSelectCommandText);

            SP_DataTable sptTooling = null; 

            // Overwrites odaTooling like every other loader here.
            odaTooling = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sptTooling);

            return new Tooling_Table(sptTooling);
        }

        public static Tooling_Table GetToolingWithCodAndUncorrelated()
        {
            SP_DataTable sptTooling = null;
            string sSelectCommandText = string.Empty;

            sSelectCommandText += "SELECT TOOLING.*" + Environment.NewLine;
                sSelectCommandText += "FROM TOOLING" + Environment.NewLine;
                sSelectCommandText += "WHERE ((TOL_COR IS NOT NULL)" + Environment.NewLine;

            // In multi mode an extra OR branch is inserted inside the outer parenthesis, ahead of
            // the AND test on TOL_COR IS NULL.
            if(CurrentCompany.Multi)
                 sSelectCommandText += "OR (TOLID = '1') " + Environment.NewLine;

                sSelectCommandText += "AND (TOL_COR IS NULL))" + Environment.NewLine;

            // Only the single-company form limits rows to CurrentCompany.ID; the multi form adds
            // no company condition.
            if (!CurrentCompany.Multi)
                sSelectCommandText += "AND (CPY_ID = " + CurrentCompany.ID + ")";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSelectCommandText);

            odaTooling = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sptTooling);

            return new Tooling_Table(sptTooling);
        }

        /// <summary>
        /// Retourne la liste des usinages d'un type d'usinage, limitée à une entreprise si elle est précisée
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="machining"></param>
        /// <param name="cnxObject"></param>
        /// <returns>Tooling_Table</returns>
        public static Tooling_Table GetToolingForMachining(int companyId, Usinage machining, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to ConnexionManager.Default, which lets callers target
            // another connection.
            cnxObject = cnxObject ?? ConnexionManager.Default;

            SP_DataTable sptTooling = null;

            try
            {
                string sSelectCommandText = $@"SELECT Tooling.*
FROM Tooling WHERE TOL_MAC = (@tolmac)";
                // A companyId of 0 or below drops both the company condition and its parameter.
                // For example, companyId 0 returns every company's rows of that machining type,
                // sorted by TOL_NAM.
                if (companyId > 0)
                    sSelectCommandText += @" AND CPY_ID = (@cpyid)";
                sSelectCommandText += $@"
ORDER BY TOL_NAM";

                var cmd = cnxObject.GetCommand(sSelectCommandText);
                if (companyId > 0)
                    cnxObject.AddIntParameter(cmd, "cpyid", companyId);
                // The enum is bound by its integer value.
                cnxObject.AddIntParameter(cmd, "tolmac", (int)machining);
                // The adapter comes from cnxObject, but Save hands it to
                // ConnexionManager.PlmMain.SaveTable.
                odaTooling = cnxObject.GetSPTableEtDataAdapter(cmd, ref sptTooling);


                return new Tooling_Table(sptTooling);

            }
            catch
            {
                // Any failure returns null instead of throwing.
                return null;
            }
        }

        public static Tooling_Table GetByIds(HashSet<int> toolingIds, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.Default;

            // GetSPByIds is called through the ConnectionMsSqlBase type. Any other connection
            // flavor throws ArgumentOutOfRangeException before a query runs.
            if (!(cnxObject is ConnectionMsSqlBase cnxMsSql))
                throw new ArgumentOutOfRangeException("cnxObject is not MSqlCnx");

            return new Tooling_Table(cnxMsSql.GetSPByIds("TOL_ID", "PRIROBEX_ToolingByIds", toolingIds, ref odaTooling));
        }

        public static Tooling_Table GetByTreatmentIds(HashSet<int> treatmentIds, int companyId, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.Default;

            SP_DataTable sptTooling = null;

            try
            {
                // A null or empty set returns null without touching the database.
                if (treatmentIds != null && treatmentIds.Any())
                {
                    // A set of exactly one id binds a plain int parameter; larger sets bind an id
                    // list read as SELECT Id FROM @paintIds. For example, {7} binds @traid = 7,
                    // while {7, 9} binds the list.
                    var singleTreatmentId = treatmentIds != null && treatmentIds.Count == 1 ? treatmentIds.First() : default(int?);
                    var byCompany = companyId > 0;

                    var sSelectCommandText = $@"SELECT T.*
FROM treatment_machining TM
INNER JOIN Tooling T ON TM.TTM_TOL = T.TOL_ID
";

                    // Exactly one WHERE clause is written. It always tests the machining type and
                    // adds the company test only when companyId is positive.
                    if (!byCompany)
                        sSelectCommandText += $@"WHERE T.TOL_MAC = {(int)Usinage.GROUP_TRAITEMENT}";

                    if (byCompany)
                        sSelectCommandText += $@"WHERE T.TOL_MAC = {(int)Usinage.GROUP_TRAITEMENT}{Environment.NewLine}AND T.CPY_ID = (@cpyid)";

                    if (singleTreatmentId != null)
                        sSelectCommandText += $@"{Environment.NewLine}AND TM.TTM_TRA = (@traid)";
                    else
                        sSelectCommandText += $@"{Environment.NewLine}AND TM.TTM_TRA IN (SELECT Id FROM @paintIds)";

                    var cmd = cnxObject.GetCommand(sSelectCommandText);

                    if (byCompany)
                        cnxObject.AddIntParameter(cmd, "cpyid", companyId);

                    if (singleTreatmentId != null)
                        cnxObject.AddIntParameter(cmd, "traid", singleTreatmentId.Value);
                    else
                        (cnxObject as ConnectionMsSqlBase).AddIdListParameter(cmd, treatmentIds, "paintIds");

                    odaTooling = cnxObject.GetSPTableEtDataAdapter(cmd, ref sptTooling);

                    return new Tooling_Table(sptTooling);
                }

                return null;
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so a null result can mean either an empty input
                // set or a failure.
                Log.WriteLog(e);
                return null;
            }
        }
        
        public static Tooling_Table GetByPaintingIds(HashSet<int> paintingIds, int companyId, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.Default;

            SP_DataTable sptTooling = null;

            try
            {
                if (paintingIds != null && paintingIds.Any())
                {
                    var singlePaintingId = paintingIds != null && paintingIds.Count == 1 ? paintingIds.First() : default(int?);
                    var byCompany = companyId > 0;

                    // Mirrors GetByTreatmentIds but goes through tooling_rps. It keeps only links
                    // with TR_RP set and TR_RPB null, on tooling of the painting machining type.
                    var sSelectCommandText = $@"SELECT T.*
FROM tooling_rps TR 
INNER JOIN Tooling T ON TR.TR_TOL = T.TOL_ID
WHERE TR.TR_RP IS NOT NULL
AND TR.TR_RPB IS NULL
AND T.TOL_MAC = {(int)Usinage.PEINTURE}";

                    if (byCompany)
                        sSelectCommandText += $@"{Environment.NewLine}AND T.CPY_ID = (@cpyid)";

                    // One id binds @rpid; two or more use the id list parameter, under the same
                    // name as in GetByTreatmentIds.
                    if (singlePaintingId != null)
                        sSelectCommandText += $@"{Environment.NewLine}AND TR.TR_RP = (@rpid)";
                    else
                        sSelectCommandText += $@"{Environment.NewLine}AND TR.TR_RP IN (SELECT Id FROM @paintIds)";

                    var cmd = cnxObject.GetCommand(sSelectCommandText);

                    if (byCompany)
                        cnxObject.AddIntParameter(cmd, "cpyid", companyId);

                    if (singlePaintingId != null)
                        cnxObject.AddIntParameter(cmd, "rpid", singlePaintingId.Value);
                    else
                        (cnxObject as ConnectionMsSqlBase).AddIdListParameter(cmd, paintingIds, "paintIds");

                    odaTooling = cnxObject.GetSPTableEtDataAdapter(cmd, ref sptTooling);

                    return new Tooling_Table(sptTooling);
                }

                return null;
            }
            catch (Exception e)
            {
                // As above, a null result covers both an empty set and a logged failure.
                Log.WriteLog(e);
                return null;
            }
        }

        /// <summary>
        /// Retourne un lecteur de données contenant tous les usinages non correlés et leur usinage correspondant
        /// </summary>
        /// <param name="iIdCompany"></param>
        /// <returns></returns>
        public static DbDataReader GetReaderAllTolCor(int iIdCompany)
        {
            // The command text is a stored procedure name, with the company bound as CPY_ID. The
            // reader is returned open, so the caller must close it.
            DbCommand cmdReaderCorré = ConnexionManager.PlmMain.GetCommand("PRIROBEX_ToolingGetAllTolCor");
            ConnexionManager.PlmMain.AddParameter(cmdReaderCorré, "CPY_ID", DbType.Int32, iIdCompany);

            return ConnexionManager.PlmMain.GetReader(cmdReaderCorré);
        }

        /// <summary>
        /// Retourne un lecteur de données contenant tous les noms de traitement de surface et de ces 2 id
        /// </summary>
        /// <param name="iIdCompany"></param>
        /// <returns></returns>
        public static DbDataReader GetReaderToolingIdAndNam(int iIdCompany)
        {
            // Same shape as GetReaderAllTolCor, with a different procedure; closing the returned
            // reader is again up to the caller.
            DbCommand cmdReaderCorré = ConnexionManager.PlmMain.GetCommand("PRIROBEX_ToolingGetToolingIdandNam");
            ConnexionManager.PlmMain.AddParameter(cmdReaderCorré, "CPY_ID", DbType.Int32, iIdCompany);

            return ConnexionManager.PlmMain.GetReader(cmdReaderCorré);
        }

        public static void DeleteAll()
        {
            // Runs through the main connection and touches neither odaTooling nor any
            // Tooling_Table already loaded.
            ConnexionManager.PlmMain.DeleteAll("TOLID");
        }

        public static bool UsinageIsUse(Usinage usi)
        {
            // Passes -1 as the id to skip, so every row with this machining type counts unless a
            // TOL_ID equals -1.
            return UsinageIsUse(usi,-1);
        }

        /// <summary>
        /// Permet de savoir si un usinage est utilisé par des entreprises
        /// </summary>
        /// <returns></returns>
        public static bool UsinageIsUse(Usinage usi, int ID_Courant)
        {
            // Any failure answers true, treating the machining as used when the check cannot run.
            try
            {
                // Counts rows of this machining type other than ID_Courant, so a record being
                // edited does not count itself. For example, with ID_Courant 5 and only row 5
                // using the type, the count is 0 and false is returned.
                if (int.Parse(ConnexionManager.PlmMain.GetCommand("Select COUNT(*) FROM TOOLING WHERE TOL_MAC = " + ((int)usi) + " AND TOL_ID <> "+ ID_Courant).ExecuteScalar().ToString ()) > 0)
                    return true;
                else
                    return false; ;

            }
            catch
            {
                return true;
            }            
        }

        #region Erreur

        /// <summary>
        /// Retourne les éxéc manquantes dans les usinages mais utilisées dans les machine et sous-ensemble
        /// </summary>
        /// <returns></returns>
        public static string[] GetSubAssemblyToolingErrors(int? cpyId = null)
        {
            string sSql;

            List<string> bradavanRetour = new List<string>();

            // Selects tooling referenced by machines that have no element, or by any of the three
            // element tooling columns, joined to its type. The {4} slot takes the text that
            // StringExtensions.If returns for the company filter and cpyId.HasValue.
            sSql = string.Format(@"select TOL_ID, TOL_NAM, TOL_COR,CPY_ID, TOT_Name, 0 as TOOLING_FROM from TOOLING, TOOLING_TYPE where TOT_ID = TOL_TOT and TOL_ID in (select 
		                                MAC_TYPE from MACHINE where MAC_TYPE is not null and MAC_ELM_ID is null
		                                union
		                                select ELM_TOL_ID1 from element where ELM_TOL_ID1 is not null 
                                        union
                                        select ELM_TOL_ID2 from element where ELM_TOL_ID2 is not null
                                        union
                                        select ELM_TOL_MASTER from element where ELM_TOL_MASTER is not null) {4}", 14, 65550, 131086, 196622, StringExtensions.If(string.Format("and CPY_ID= {0}", cpyId), cpyId.HasValue));

            using (DbDataReader rdrTooling = ConnexionManager.PlmMain.GetReader(ConnexionManager.PlmMain.GetCommand(sSql)))
            {
                // A row is reported by its trimmed name when TOL_COR converts to false through
                // ToBoolean, with false as the fallback.
                while (rdrTooling.Read())
                    if (!rdrTooling["TOL_COR"].ToBoolean(false))
                        bradavanRetour.Add(rdrTooling["TOL_NAM"].ToString().Trim());
            }

            return bradavanRetour.ToArray();
        }

        /// <summary>
        /// Retourne la liste des entreprises avec leur usinage maitre non défini (corrélation nulle)
        /// </summary>
        /// <param name="iIdCompany"></param>
        /// <returns></returns>
        public static List<string> GetNbUsinageMaitreNonDefini(int iIdCompany)
        {
            int i;
            List<string> bradavanUsinageMaitreNonDef = new List<string>();
            // The command text is a stored procedure name, with the company bound as CPY_ID.
            DbCommand CmdNbTooling = ConnexionManager.PlmMain.GetCommand("PRIROBEX_ToolingUsinageMaitre");

            ConnexionManager.PlmMain.AddParameter(CmdNbTooling, "CPY_ID", DbType.Int32, iIdCompany);

            System.Data.Common.DbDataReader rdrTOOLING = ConnexionManager.PlmMain.GetReader(CmdNbTooling);
            try
            {
                // mx is the last position checked once the rows run out.
                int mx = 10;
                i = 1;
                // Expects rows in ascending TOT_Order. Each row marks its position as defined, and
                // every skipped position gets its name added. With orders 1 and 3, position 2 is
                // added during the loop, then positions 4 to 10 are added by the final loop.
                while (rdrTOOLING.Read())
                {
                    while (i < Convert.ToInt32(rdrTOOLING["TOT_Order"]))
                    {
                        AjouteEntreprise(i, bradavanUsinageMaitreNonDef);
                        i++;
                    }
                    i++;
                }

                while (i <= mx)
                {
                    AjouteEntreprise(i, bradavanUsinageMaitreNonDef);
                    i++;
                }
            }
            finally
            {
                // Runs in finally so the reader is released even if a TOT_Order conversion throws.
                rdrTOOLING.Close();
                rdrTOOLING.Dispose();
            }

            return bradavanUsinageMaitreNonDef;
        }

        /// <summary>
        /// Permet d'ajouter le nom à un entreprise à une liste en fonction de leurs ID
        /// </summary>
        /// <param name="i"></param>
        /// <param name="bradavanUsinageMaitreNonDef"></param>
        private static void AjouteEntreprise(int i, List<string> bradavanUsinageMaitreNonDef)
        {
            // Maps a position number to a Usinage resource name by comparing it with the enum's
            // integer values. A number that matches no listed case adds nothing.
            switch (i)
            {
                case (int)Usinage.ESTAMPAGE:
                    bradavanUsinageMaitreNonDef.Add(Resources.TypeUsinage_Estampage);
                    break;
                case (int)Usinage.USINAGE3AXE:
                    bradavanUsinageMaitreNonDef.Add(Resources.TypeUsinage_USINAGE3AXE);
                    break;
                case (int)Usinage.USINAGE5AXE:
                    bradavanUsinageMaitreNonDef.Add(Resources.TypeUsinage_USINAGE_5AXE);
                    break;
                case (int)Usinage.TOURNAGE:
                    bradavanUsinageMaitreNonDef.Add(Resources.TypeUsinage_Tournage);
                    break;
                case (int)Usinage.TOURNAGEFRAISAGE:
                    bradavanUsinageMaitreNonDef.Add(Resources.TypeUsinage_TournageFraisage);
                    break;
                case (int)Usinage.ROBINETTERIE:
                    bradavanUsinageMaitreNonDef.Add(Resources.TypeUsinage_Robinetterie);
                    break;
                case (int)Usinage.INJECTION:
                    bradavanUsinageMaitreNonDef.Add(Resources.TypeUsinage_Injection);
                    break;
                case (int)Usinage.TOLERIE:
                    bradavanUsinageMaitreNonDef.Add(Resources.TypeUsinage_Tolerie);
                    break;
                case (int)Usinage.POLISSAGE:
                    bradavanUsinageMaitreNonDef.Add(Resources.TypeUsinage_Polissage);
                    break;
                case (int)Usinage.COUTURE:
                    bradavanUsinageMaitreNonDef.Add(Resources.TypeUsinage_Couture);
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Methodes / Functions

        public static int iIdUsiAvecCorrespondance(int iTOL_COR, Tooling_Table tblTooling)
        {
            // First looks for the correspondence directly in the in-memory table.
            Tooling_Row rowTooling = tblTooling.FindByCor(iTOL_COR);

            if (rowTooling != null)
                return Convert.ToInt32(rowTooling.TOL_ID);
            
                // Otherwise asks ValvoNia.Base.Usinage for the master entry of this
                // correspondence, then retries with the master's Correspondance value.
                SousUsinage sousUsinage = ValvoNia.Base.Usinage.GetUsinageMaitreByCorrespondance(iTOL_COR);

            if (sousUsinage != null)
            {
                rowTooling = tblTooling.FindByCor(sousUsinage.Correspondance);
                if (rowTooling != null) 
                    return Convert.ToInt32(rowTooling.TOL_ID); //Correspondance trouvé
                    //La correspondance n'existe pas donc on l'ajoute
                    rowTooling = new Tooling_Row(tblTooling.GetTable());

                // When the master's correspondence is still absent, a new row for the current
                // company is filled in and appended.
                rowTooling.CPY_ID = CurrentCompany.ID;
                
                    string sV1 = "";

                // When the current language is the main one, the master's label is looked up in
                // Variables.DicoTrad, falling back to the label itself. Otherwise Trad_Factory
                // translates the label into the main language. Both results are upper-cased.
                if (ValvoNia.Base.Param.MainLanguage == Variables.Langue)
                    rowTooling.TOL_NAM = Variables.DicoTrad.TryGetValue(ValvoNia.Base.Traduction.ToUpperForTrad(sousUsinage.Libelle).Trim(), out sV1) ?
                        Traduction.ToUpperForTrad(sV1) : Traduction.ToUpperForTrad(sousUsinage.Libelle);
                else
                    rowTooling.TOL_NAM = Traduction.ToUpperForTrad(Trad_Factory.GetTrad(ValvoNia.Base.Traduction.ToUpperForTrad(sousUsinage.Libelle).Trim(), ValvoNia.Base.Param.MainLanguage));

                rowTooling.TOL_COR = sousUsinage.Correspondance;

                tblTooling.NewRow(rowTooling);
                // Save writes through odaTooling, so tblTooling must be the table from the latest
                // loader for the new row to reach the matching adapter.
                Save(tblTooling);

                // The row is looked up again by correspondence after saving, and its TOL_ID is
                // returned.
                rowTooling = tblTooling.FindByCor(sousUsinage.Correspondance);

                return Convert.ToInt32(rowTooling.TOL_ID);
            }

            // Returns -1 when neither the correspondence nor a master entry exists.
            return -1;
        }

        #endregion

        #region GetData()

        /// <summary>
        /// Retourne le nombre d'enregistrement de la table des données
        /// </summary>
        /// <returns></returns>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("TOOLING");
        }

        #endregion

        #region SaveData()

        public static void Save(Tooling_Table tblTooling)
        {
            // Pushes tblTooling's changes through the adapter stored by the latest loader in this
            // class. Before any load, that adapter is null.
            ConnexionManager.PlmMain.SaveTable(odaTooling, tblTooling);
        }

        /// <summary>
        /// Retourne l'id de l'usinage en fonction de son correspondant dans la société en cours
        /// </summary>
        /// <param name="cpyId">Id de la société</param>
        /// <param name="usiCor">Historique de l'usinage</param>
        /// <returns>Retourne -1 si non trouvé</returns>
        public static int GetToolingForCorrespondance(int cpyId, Usinage usiCor, ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                cnxObject = cnxObject ?? ConnexionManager.Default;

                DbCommand cmd;

                // The row limit is written per dialect: FIRST 1 for Firebird and TOP 1 otherwise.
                // An exact type comparison is used, so a subclass of ConnectionFirebird gets TOP.
                string sRequete = "";

                //Correspondance multi-entreprise
                if (cnxObject.GetType() == typeof(ConnectionFirebird))
                    sRequete += "SELECT first 1 TOL_ID" + Environment.NewLine;
                else
                    sRequete += $@"SELECT TOP 1 TOL_ID{Environment.NewLine}";

                sRequete += @"FROM TOLCOR" + Environment.NewLine;

                // The row must match the correspondence, belong to cpyId, and have its
                // correspondence linked to that same company in TOOLING_COMPANY. @cpyid appears
                // twice in the text but is added once.
                sRequete += @"INNER JOIN TOOLING ON TOL_COR = TCR_ID

WHERE (TOL_COR = (@tolcor))
AND (CPY_ID = (@cpyid))
AND (TOL_COR IN (SELECT TOC_TCR_ID FROM TOOLING_COMPANY WHERE TOC_CPY_ID = (@cpyid)))
" + Environment.NewLine;

                cmd = cnxObject.GetCommand(sRequete);
                cnxObject.AddParameter(cmd, "tolcor", DbType.Int32, (int)usiCor);
                cnxObject.AddParameter(cmd, "cpyid", DbType.Int32, cpyId);

                object objRetour = cmd.ExecuteScalar();

                // A null, DBNull or non-positive result maps to -1, as does any exception, so -1
                // is the single not-found value. A result of 42 is returned as 42.
                if (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(objRetour) || ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(objRetour, -1) <= 0)
                    return -1;

                return ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(objRetour, -1);

            }
            catch
            {
                return -1;
            }
        }

        public static Usinage GetCorrUsinage(int tolId)
        {
            string sRequete = "SELECT TOL_COR" + Environment.NewLine;

            sRequete += $@"FROM TOLCOR
INNER JOIN TOOLING ON TOL_COR = TCR_ID

WHERE TOL_ID = (@tolid)
";

            var cmd = ConnexionManager.PlmMain.GetCommand(sRequete);

            ConnexionManager.PlmMain.AddParameter(cmd, "tolid", DbType.Int32, tolId);

            // The scalar goes through ToInt32 with 0 as the fallback, then Enum.Parse of its
            // digits. Enum.Parse accepts numeric text even when no Usinage member has that value.
            return (Usinage)Enum.Parse(typeof(Usinage), cmd.ExecuteScalar().ToInt32(0).ToString());
        }

        #endregion

        #region GetTypeCoupe

        /// <summary>
        /// Lists the current company's tooling ids whose machining type is in the fixed set, in
        /// ascending id order. The reader is closed once read.
        /// </summary>
        public static List<int> GetCutToolingForCurrentCompany()
        {
            string sRequete = "";

            sRequete += "SELECT TOL_ID FROM Tooling" + Environment.NewLine;
            // CurrentCompany.ID is read at each call, while the TOL_MAC set is fixed in the text.
            sRequete += "WHERE CPY_ID = " + CurrentCompany.ID + Environment.NewLine;
            sRequete += "AND TOL_MAC IN (1,65537";
            sRequete += ",131073,262145,196609,7,196615";
            sRequete += ",65543,262151,131079";
            sRequete += ")" + Environment.NewLine + "ORDER BY TOL_ID";

            List<int> bradavanTypeUsiCote = new List<int>();

            using (System.Data.Common.DbDataReader drrTooling = ConnexionManager.PlmMain.GetReader(sRequete))
            {
                while (drrTooling.Read())
                    bradavanTypeUsiCote.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(drrTooling["TOL_ID"], 0));
            }

            return bradavanTypeUsiCote;
        }

        /// <summary>
        /// Retour la liste des éléments de découpe, roulage, profilage, pliage
        /// </summary>
        /// <returns></returns>
        public static List<int> GetSubAssemblyToolingForCompany()
        {
            string sRequete = "";

            sRequete += "SELECT TOL_ID FROM Tooling" + Environment.NewLine;
            sRequete += "WHERE CPY_ID = " + CurrentCompany.ID + Environment.NewLine;
            sRequete += "AND (TOL_MAC IN (14,196622";
            sRequete += ",131086,65550";
            // The OR sits outside the company-and-type parentheses, so the row with TOL_ID 1 is
            // returned whatever its company or type.
            sRequete += "))" + Environment.NewLine + "OR (TOL_ID in (1))" + Environment.NewLine + "ORDER BY TOL_ID";

            List<int> bradavanTypeUsiCote = new List<int>();

            using (System.Data.Common.DbDataReader drrTooling = ConnexionManager.PlmMain.GetReader(sRequete))
            {
                while (drrTooling.Read())
                    bradavanTypeUsiCote.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(drrTooling["TOL_ID"], 0));
            }

            return bradavanTypeUsiCote;
        }

        #endregion
    }
}
