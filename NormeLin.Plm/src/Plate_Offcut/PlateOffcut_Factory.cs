/*
 * Reads plate offcut rows from the database into PlateOffcut_Table wrappers, builds SQL commands
 * that mark offcuts reusable or produced, and reads single nesting values tied to offcuts. Most
 * query methods build their SQL from two shared builders, the profile, material, treatment,
 * storage, company and location query and the treatment clause. They then bind parameters on
 * ConnexionManager.PlmMain or a passed connection, fill an SP_DataTable and run it through
 * AdjustColumns so that selected columns become editable. Most fetches store their data adapter in
 * the static _LastAdapter, and Save writes a table back through whatever adapter is stored there,
 * so a table must be saved before another fetch replaces that adapter. Failures are handled per
 * method: some return null silently, some log and return null, and the rest let the exception
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Matprofupd;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base.Module;

namespace NormeLin.Plm.Plate_Offcut
{
    public static partial class PlateOffcut_Factory
    {
        /// <summary>
        /// SelectCommand de l'adapter utilisé pour récupérer la dernière table.
        /// </summary>
        private static DbDataAdapter _LastAdapter;

        /// <summary>
        /// Enregistre la table dans la base de données.
        /// </summary>
        /// <param name="tblPlateOffcut"></param>
        /// <param name="cnxObject"></param>
        public static void Save(PlateOffcut_Table tblPlateOffcut, ConnectionFlavorBase cnxObject = null)
        {
            // Without a connection, Save uses ConnexionManager.Default, while GetEmptyTable and
            // most getters fall back to ConnexionManager.PlmMain. The adapter passed on is still
            // the one stored when the table was fetched.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // The adapter is the one left by the most recent fetch of any method in this class,
            // whichever table that was. Fetching another table between loading tblPlateOffcut and
            // calling Save replaces it. GetToUpdateWeight and GetForBarIds leave it untouched, so
            // Save after one of them uses the adapter of the fetch before.
            cnxObject.SaveTable(_LastAdapter, tblPlateOffcut);
        }

        public static void FillOffcutReportTable(string guid)
        {
            // The destination is a separate report table from the PlateOffcutDir factory. Its
            // Report mode is set before any row is added, and it is written through its own
            // FactorySave rather than through Save in this class.
            PlateOffcutDir.PlateOffcut_Table tblPlateOffcut = PlateOffcutDir.PlateOffcut_Factory.GetEmpty();
            tblPlateOffcut.Mode = PlateOffcutDir.SaveMode.Report;
            // removeFilter true, with no nesBon, adds no company clause, so offcuts of every
            // company pass that test. The call also replaces _LastAdapter, which matters if a
            // table fetched earlier is still waiting for Save.
            PlateOffcut_Table tblSource = GetAllWithOtherFields(CurrentCompany.ID, removeFilter: true);
            // A null source means the query failed and GetAllWithOtherFields has already logged
            // the error. The report table is then neither filled nor saved, and the method returns
            // without signalling anything to its caller.
            if (tblSource == null)
                return;
            foreach (PlateOffcut_Row plo in tblSource)
            {
                // Each source offcut yields exactly one report row. The row is built on the report
                // table's schema and added to it through NewRow at the end of the iteration.
                PlateOffcutDir.PlateOffcut_Row ploRpt = new PlateOffcutDir.PlateOffcut_Row(tblPlateOffcut.GetTable());
                ploRpt.FILE_DAT = plo.PLO_FILE_DAT;
                ploRpt.LENGTH = plo.PLO_LEN;
                ploRpt.GUID = guid;
                // The offcut name is used three ways. The helper derives the file path from it,
                // NST_GUID takes it unchanged, and FILENAME appends .dat to it. For example, a
                // name OFF12 gives FILENAME OFF12.dat.
                ploRpt.FILEPATH = SolrozoHelper.GetOffcutPathFromOffcutName(plo.PLO_NAM.ToString());
                ploRpt.WEIGHT = plo.PLO_PDS;
                ploRpt.NST_GUID = plo.PLO_NAM;
                ploRpt.MAT_ID = plo.MAT_ID;
                ploRpt.MAT_COD_NAM = plo.MAT_COD_NAM;
                ploRpt.THICKNESS = plo.PRF_A;
                ploRpt.REUSABLE = plo.PLO_REUSABLE;
                ploRpt.QTY = plo.PLO_QTY;
                ploRpt.WIDTH = plo.PLO_WDT;
                ploRpt.FILENAME = plo.PLO_NAM.ToString() + ".dat";
                ploRpt.MAT_NAM = plo.MAT_NAM;
                tblPlateOffcut.NewRow(ploRpt);
            }

            // Runs once after the loop, so every row is written in one save. It also runs when the
            // source had no rows.
            tblPlateOffcut.FactorySave();
        }

        /// <summary>
        /// Renvoi un PlateOffcutDir contenant une SP_DataTable vide avec les bonnes colonnes.
        /// </summary>
        /// <returns>PlateOffcut_Table</returns>
        public static PlateOffcut_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            // The default here is PlmMain, not the Default connection that Save falls back to.
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // Returns the PLATE_OFFCUT columns with no rows. The adapter made for them is stored
            // in _LastAdapter through ref, so rows added to this table can then be written by Save
            // through that adapter.
            return new PlateOffcut_Table(cnxObject.GetEmptyDataTable("PLATE_OFFCUT", ref _LastAdapter));
        }

        /// <summary>
        /// Génère un PlateOffcutDir avec toutes les chutes de plaques contenues dans la table.
        /// </summary>
        /// <returns></returns>
        public static PlateOffcut_Table GetAll()
        {
            DbCommand command;

            try
            {
                // The query is the basic shared fragment, without other fields and without a
                // nesting id, and nothing is appended to it. No parameters are bound, so the
                // fragment alone decides which rows come back.
                StringBuilder request = new StringBuilder();

                // Ajout du charateristics a la requête
                request.Append(GetAddProfileMaterialTreatmentStorageCompanyLocationQueries());

                // Récuparation de la commande SQL complète
                command = ConnexionManager.PlmMain.GetCommand(request.ToString());

                #region Table
                SP_DataTable sp = null;
                // Stores the adapter for a later Save and returns the filled table through sp.
                _LastAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out sp);

                // Naming the table PLATE_OFFCUT gives the joined result the same table name as the
                // schema from GetEmptyTable.
                sp.TableName = "PLATE_OFFCUT";

                // Makes the listed columns writable or nullable before the table is wrapped (see
                // AdjustColumns).
                AdjustColumns(sp);

                return new PlateOffcut_Table(sp);
                #endregion Table

            }
            catch
            {
                // Any failure while building, running or filling is swallowed without logging, and
                // the caller gets null. If the failure came after the fill, _LastAdapter has
                // already been replaced.
                return null;
            }
        }

        /// <summary>
        /// Get all plate offcut with some fields from other tables (profiles, materials, company...).
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="nesBon"></param>
        /// <param name="removeFilter"></param>
        /// <param name="cnxObject">Optional parameter to pass a connection object. Not used if null.</param>
        /// <returns></returns>
        public static PlateOffcut_Table GetAllWithOtherFields(int cpyId, int nesBon = -1, bool removeFilter = false, bool stockRemnantOnly = false, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            DbCommand command;
            try
            {
                //Récupération de la requête
                StringBuilder request = new StringBuilder();

                //Récuparation de la commande SQL complète
                request.AppendLine("SELECT ");
                // The fragment follows a literal SELECT, in its withOtherFields form. The filters
                // appended below therefore start with AND or OR and extend the fragment's own
                // conditions.
                request.Append(GetAddProfileMaterialTreatmentStorageCompanyLocationQueries(true));

                //Filtre sur la société
                if (nesBon != -1)
                    request.AppendLine("   AND (PLATE_OFFCUT.CPY_ID = @CPY_ID1 OR PLATE_OFFCUT.NET_ID = @NET_ID ) ");
                else
                {
                    // Reached only when nesBon is -1: the clause limiting rows to cpyId is added
                    // unless removeFilter is set. When a nesBon is given, the branch above keeps
                    // offcuts of cpyId or those whose NET_ID equals nesBon instead.
                    if (!removeFilter)
                        request.AppendLine("   AND (PLATE_OFFCUT.CPY_ID = @CPY_ID1 ) ");
                }

                // stockRemnantOnly appends an OR alternative: rows with CPY_ID equal to @CPY_ID2
                // that are pullable and have stock status 1. @CPY_ID2 is bound below to the
                // constant 2. Because the alternative is joined with OR, it adds rows to those
                // matched by the preceding conditions rather than removing any.
                if (stockRemnantOnly)
                    request.AppendLine("   OR ((PLATE_OFFCUT.CPY_ID = @CPY_ID2 ) AND (PLATE_OFFCUT.PLO_IS_PULLABLE = 1) AND (PLATE_OFFCUT.PLO_STOCK_STATUS = 1))  ");

                // The treatment clause comes after the company filters, in its form without a
                // nesting id.
                request.AppendLine(GetPlateOffcutTreatmentWhereStatement());

                command = ConnexionManager.PlmMain.GetCommand(request.ToString());
                // @NET_ID is bound only when its clause was added, as a string built from nesBon;
                // for example, 12 becomes the text 12.
                if (nesBon != -1)
                    ConnexionManager.PlmMain.AddParameter(command, "@NET_ID", DbType.String, nesBon.ToString());
                ConnexionManager.PlmMain.AddParameter(command, "@CPY_ID1", DbType.Int32, cpyId);

                //Ajout du paramètre CPY_ID2
                ConnexionManager.PlmMain.AddParameter(command, "@CPY_ID2", DbType.Int32, 2);

                #region Table
                SP_DataTable sp = null;
                _LastAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out sp);

                sp.TableName = "PLATE_OFFCUT";

                AdjustColumns(sp);

                return new PlateOffcut_Table(sp);
                #endregion Table
            }
            catch (Exception e)
            {
                // Unlike GetAll, this method logs the exception before returning null.
                Log.WriteLog(e);
                return null;
            }
        }

        /// <summary>
        /// Get available offcuts for a cutting imported from bar nesting.
        /// </summary>
        /// <param name="nesId"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetAvailableForBarNesting(int nesId)
        {
            SP_DataTable sp = null;
            DbCommand command = null;

            // Selects every offcut column under a PLO_ alias, plus the material names and density
            // and the cutting number reached through nesting, order line and cutting. PRF_A falls
            // back to PL_A when it is null. The inner join to MATERIAL drops offcuts without a
            // matching material. The outer joins keep offcuts with no nesting, but an offcut
            // appears once per matching order line.
            string request = @"
                SELECT PLATE_OFFCUT.ID AS PLO_ID
                      ,CRT.CUTTING_NUMBER
                      ,CRT.NESTBAR_PRODUCED
                      , PLATE_OFFCUT.GUID AS PLO_GUID
                      , PLATE_OFFCUT.GUID_BEFORE_OPT AS PLO_GUID_BEFORE_OPT
                      , PLATE_OFFCUT.GUID_AFTER_OPT AS PLO_GUID_AFTER_OPT
                      , PLATE_OFFCUT.NET_ID AS PLO_NET_ID
                      , PLATE_OFFCUT.PL_ID AS PLO_PL_ID
                      , PLATE_OFFCUT.PLO_IS_PULLABLE AS PLO_IS_PULLABLE
                      , PLATE_OFFCUT.NESTING_ID AS PLO_NESTING_ID
                      , PLATE_OFFCUT.PLB_ID AS PLO_PLB_ID
                      , PLATE_OFFCUT.MAT_ID AS PLO_MAT_ID
                      , PLATE_OFFCUT.OPT_ID AS PLO_OPT_ID
                      , PLATE_OFFCUT.NAT_ID AS PLO_NAT_ID
                      , PLATE_OFFCUT.TRE_ID AS PLO_TRE_ID
                      , PLATE_OFFCUT.STO_ID AS PLO_STO_ID
                      , PLATE_OFFCUT.LOC_ID AS PLO_LOC_ID
                      , NST_INFO.NST_ID AS PLO_NST_ID
                      , PLATE_OFFCUT.CPY_ID AS PLO_CPY_ID
                      , PLATE_OFFCUT.PLO_NAM AS PLO_NAM
                      , PLATE_OFFCUT.PLO_WDT AS PLO_WDT
                      , PLATE_OFFCUT.PLO_LEN AS PLO_LEN
                      , PLATE_OFFCUT.PLO_PDS AS PLO_PDS
                      , PLATE_OFFCUT.PLO_EXT_LENGTH AS PLO_EXT_LENGTH
                      , PLATE_OFFCUT.PLO_EXT_WIDTH AS PLO_EXT_WIDTH
                      , PLATE_OFFCUT.PLO_BENEFIT AS PLO_BENEFIT
                      , PLATE_OFFCUT.PLO_QTY AS PLO_QTY
                      , PLATE_OFFCUT.PLO_USED_QTY AS PLO_USED_QTY
                      , PLATE_OFFCUT.PLO_COD AS PLO_COD
                      , PLATE_OFFCUT.PLO_FROM_MATERIAL_IMPORT AS PLO_FROM_MATERIAL_IMPORT
                      , PLATE_OFFCUT.PLO_CAPACITY_MAX AS PLO_CAPACITY_MAX
                      , PLATE_OFFCUT.PLO_FROM_LENGTH AS PLO_FROM_LENGTH
                      , PLATE_OFFCUT.PLO_FROM_WIDTH AS PLO_FROM_WIDTH
                      , PLATE_OFFCUT.PLO_FROM_PL_ID AS PLO_FROM_PL_ID
                      , PLATE_OFFCUT.PLO_TEXT_WIDTH AS PLO_TEXT_WIDTH
                      , PLATE_OFFCUT.PLO_TEXT_LENGTH AS PLO_TEXT_LENGTH
                      , PLATE_OFFCUT.PLO_TEXT_POSITION AS PLO_TEXT_POSITION
                      , PLATE_OFFCUT.PLO_SYMBOL_WIDTH AS PLO_SYMBOL_WIDTH
                      , PLATE_OFFCUT.PLO_SYMBOL_LENGTH AS PLO_SYMBOL_LENGTH
                      , PLATE_OFFCUT.PLO_SYMBOL_POSITION AS PLO_SYMBOL_POSITION
                      , PLATE_OFFCUT.PLO_PROGRAM AS PLO_PROGRAM
                      , PLATE_OFFCUT.PLO_FILE_DAT AS PLO_FILE_DAT
                      , PLATE_OFFCUT.PLO_CZE_MACH_GROUP AS PLO_CZE_MACH_GROUP
                      , PLATE_OFFCUT.PLO_INF_OF_NOM AS PLO_INF_OF_NOM
                      , PLATE_OFFCUT.PLO_INF_OF_ID AS PLO_INF_OF_ID
                      , PLATE_OFFCUT.PLO_INF_OF_NAME AS PLO_INF_OF_NAME
                      , PLATE_OFFCUT.PLO_INF_OF_Q AS PLO_INF_OF_Q
                      , PLATE_OFFCUT.PLO_CMD_AMOUNT AS PLO_CMD_AMOUNT
                      , PLATE_OFFCUT.PLO_RCP_AMOUNT AS PLO_RCP_AMOUNT
                      , PLATE_OFFCUT.PLO_STO_AMOUNT AS PLO_STO_AMOUNT
                      , PLATE_OFFCUT.PLO_COST_AMOUNT AS PLO_COST_AMOUNT
                      , PLATE_OFFCUT.PLO_SELL_AMOUNT AS PLO_SELL_AMOUNT
                      , PLATE_OFFCUT.CURRENCY_COST AS CURRENCY_COST
                      , PLATE_OFFCUT.CURRENCY_SELLING AS CURRENCY_SELLING
                      , PLATE_OFFCUT.PLO_OXYCUT_OFFSET AS PLO_OXYCUT_OFFSET
                      , PLATE_OFFCUT.PLO_PLASMACUT_OFFSET AS PLO_PLASMACUT_OFFSET
                      , PLATE_OFFCUT.PLO_MACHINING_OFFSET AS PLO_MACHINING_OFFSET
                      , PLATE_OFFCUT.PLO_MARKING_OFFSET AS PLO_MARKING_OFFSET
                      , PLATE_OFFCUT.PLO_AVERAGE_PRICE AS PLO_AVERAGE_PRICE
                      , PLATE_OFFCUT.PLO_LABOR_HOURS AS PLO_LABOR_HOURS
                      , PLATE_OFFCUT.PLO_LAST_MVT AS PLO_LAST_MVT
                      , PLATE_OFFCUT.PLO_LAST_MOD_TIME AS PLO_LAST_MOD_TIME
                      , PLATE_OFFCUT.PLO_LAST_MOD_USER AS PLO_LAST_MOD_USER
                      , PLATE_OFFCUT.PLO_REUSABLE AS PLO_REUSABLE 
                      , MATERIAL.MAT_COD_NAM
                      , MATERIAL.MAT_NAM 
                      , MATERIAL.MAT_ALLOY_MASS_DENSITY
                      , MATERIAL.MAT_DENSITY_MEASURE_ID
                      , CASE 
                            WHEN 
                                PRF_A IS NULL 
                            THEN 
                                PL_A
                            ELSE 
                                PRF_A
                        END AS PRF_A 
                      
                      , PLATE_OFFCUT.PLO_STOCK_STATUS
                      , CASE 
                          WHEN (SELECT COUNT(NESTBAR.BAR_ID) AS PLO_USED_QTY FROM NESTBAR 
                                WHERE NESTBAR.PLO_ID=PLATE_OFFCUT.ID 
			                    AND NESTBAR.NESTING_ID=@NESTING_ID) > PLATE_OFFCUT.PLO_QTY 
                          THEN 
                            1 ELSE 0 END AS HAD_DORREVIK_IN_EXCESS

                FROM PLATE_OFFCUT
                    INNER JOIN MATERIAL ON PLATE_OFFCUT.MAT_ID=MATERIAL.MAT_ID
                    LEFT OUTER JOIN NST_INFO ON PLATE_OFFCUT.NESTING_ID = NST_INFO.NESTING_ID
	                LEFT OUTER JOIN COMMANDE_LIGNE_REF AS CLR ON NST_INFO.NST_ID = CLR.NST_ID
                    LEFT OUTER JOIN CUTTING AS CRT ON CLR.CRT_ID=CRT.ID
            ";

            // With profile equivalence on, equivalence lists are joined on the offcut's own
            // profile and on PRF_A. As outer joins they remove no rows, but an offcut repeats when
            // several equivalence rows match.
            if (Param.EquivProfile)
                request += @" LEFT OUTER JOIN PROFILE_EQUIV_LIST PEQ1 ON PEQ1.PF1 = PL_OFF_A
                                LEFT OUTER JOIN PROFILE_EQUIV_LIST PEQ2 ON PEQ2.PF1 = PRF_A ";

            // Strict material mode joins MATERIAL a second time on the same id and, with nuance
            // equivalence, also joins the material equivalence list. It additionally lets offcuts
            // with a null PLO_STATUS pass the WHERE clause below.
            if (Param.MaterialStrict)
            {
                request += @" INNER JOIN MATERIAL AS MATPEQ1 ON MATPEQ1.MAT_ID = MATERIAL.MAT_ID";

                if (Param.EquivNuance)
                {
                    request += @" LEFT OUTER JOIN MATERIAL_EQUIVALENCE AS MATERIAL_EQUIVALENCE ON MATERIAL.MAT_ID = MATERIAL_EQUIVALENCE.MAT_ID ";
                }
            }

            // The {0} slot carries the strict-mode alternative. Strict on gives WHERE (PLO_STATUS
            // > 1 OR PLO_STATUS is NULL), off gives WHERE (PLO_STATUS > 1 ). Offcuts must also
            // still be available (PLO_AVAILABLE above 0 or null), not yet produced, and belong to
            // the current company.
            request += string.Format(@"                     
                WHERE (PLO_STATUS > 1 {0})
	                AND (PLO_AVAILABLE > 0 OR PLO_AVAILABLE is null)
	                AND (PRODUCED = 0)
	                AND (PLATE_OFFCUT.CPY_ID=@CPY_ID)
            ", (Param.MaterialStrict ? "OR PLO_STATUS is NULL" : ""));

            try
            {
                #region recupération des offcuts
                command = ConnexionManager.PlmMain.GetCommand(request);
                // @NESTING_ID feeds the correlated NESTBAR count that sets HAD_DORREVIK_IN_EXCESS to 1
                // when this nesting uses more bars than PLO_QTY.
                ConnexionManager.PlmMain.AddParameter(command, "@NESTING_ID", DbType.Int32, nesId);
                // @CPY_ID is always the current company, not an argument, so this method only
                // returns that company's offcuts.
                ConnexionManager.PlmMain.AddParameter(command, "@CPY_ID", DbType.Int32, CurrentCompany.ID);

                _LastAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out sp, true);
                #endregion

                PlateOffcut_Table tbl = new PlateOffcut_Table(sp);

                AdjustColumns(sp);

                foreach (PlateOffcut_Row ploRow in tbl)
                {
                    // Quantity still free for nesting, for example PLO_QTY 5 and PLO_USED_QTY 2
                    // give 3. The value goes negative when more is used than stocked, which is the
                    // case HAD_DORREVIK_IN_EXCESS flags in the query.
                    ploRow.AVAILABLE_QTY = ploRow.PLO_QTY.ToInt32() - ploRow.PLO_USED_QTY.ToInt32();
                }


                return tbl;
            }
            catch
            {
                // Rethrowing keeps the original exception and stack trace. Unlike the getters that
                // return null, this method lets query failures reach the caller.
                throw;
            }
        }

        /// <summary>
        /// Get plate offcuts for nesting, permits change of offcut used for a nest.
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="nesId"></param>
        /// <param name="reusableOnly"></param>
        /// <param name="nameFilter"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetForNestingAndAvailableOffcuts(int cpyId, int nesId, bool reusableOnly = true, string nameFilter = "")
        {
            SP_DataTable sp = null;
            DbCommand command = null;

            try
            {
                StringBuilder request = new StringBuilder();

                // Passing nesId switches the shared builder to its nesting form, and true adds the
                // extra joined fields. The clauses appended below continue the fragment's
                // conditions.
                request.Append(GetAddProfileMaterialTreatmentStorageCompanyLocationQueries(true, nesId));

                // This is a prefix search. The clause becomes LIKE @PLO_NAM_FILTER + '%', so AB
                // matches AB1 and AB-20 but not XAB. A null or empty filter adds neither the
                // clause nor its parameter.
                if (!string.IsNullOrEmpty(nameFilter))
                    request.AppendLine("AND PLATE_OFFCUT.PLO_NAM LIKE @PLO_NAM_FILTER + '%'");

                // reusableOnly defaults to true, so by default only offcuts flagged reusable are
                // offered for the nest.
                if (reusableOnly)
                    request.AppendLine(@" AND (PLATE_OFFCUT.PLO_REUSABLE = 1) ");

                // The treatment clause is added in its nesting form, with the same nesId as the
                // fragment above.
                request.AppendLine(GetPlateOffcutTreatmentWhereStatement(nesId));

                //Filtre sur plateau futur
                request.AppendLine(@" AND ( (NST_INFO.NESTING_ID = @NESTING_ID) OR (NST_INFO.NESTING_ID IS NULL) )");

                command = ConnexionManager.PlmMain.GetCommand(request.ToString());
                ConnexionManager.PlmMain.AddParameter(command, "@CPY_ID", DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(command, "@NESTING_ID", DbType.Int32, nesId);
                // Bound under the same test as the LIKE clause, so the parameter exists exactly
                // when the SQL names it.
                if (!string.IsNullOrEmpty(nameFilter))
                    ConnexionManager.PlmMain.AddParameter(command, "@PLO_NAM_FILTER", DbType.String, nameFilter);

                #region recupération de la table
                _LastAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out sp, true);

                AdjustColumns(sp);
                #endregion

                PlateOffcut_Table tbl = new PlateOffcut_Table(sp);
                foreach (PlateOffcut_Row ploRow in tbl)
                {
                    // Uses the same free-quantity rule as GetAvailableForBarNesting. For example,
                    // PLO_QTY 3 with PLO_USED_QTY 3 gives 0, meaning no piece is left for this
                    // nest.
                    ploRow.AVAILABLE_QTY = ploRow.PLO_QTY.ToInt32() - ploRow.PLO_USED_QTY.ToInt32();
                }

                // The key is set last, after AVAILABLE_QTY is filled, so callers can look rows up
                // by PLO_ID when swapping the offcut used by a nest.
                tbl.SetPrimaryKey("PLO_ID");

                return tbl;
            }
            catch
            {
                // Rethrows unchanged, so a failed query reaches the caller instead of producing
                // null.
                throw;
            }
        }

        /// <summary>
        /// Get offcuts that are pullable from stock.
        /// </summary>
        /// <returns></returns>
        public static PlateOffcut_Table GetReusable()
        {
            SP_DataTable sp = null;
            DbCommand command = null;

            try
            {
                // Uses the basic fragment and binds no parameters. It sets no table name and skips
                // AdjustColumns, so the columns keep the schema the fill produced.
                string request = GetAddProfileMaterialTreatmentStorageCompanyLocationQueries();

                // The reusable test is the only condition this method adds to the fragment.
                request += @" AND PLATE_OFFCUT.PLO_REUSABLE = 1";

                command = ConnexionManager.PlmMain.GetCommand(request);

                #region recupération de la table
                _LastAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out sp);
                #endregion

                return new PlateOffcut_Table(sp);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Obtenir toutes chutes de bandes en fonction du nom.
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetAllByName(int cpyId, string name, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            DbCommand command;
            try
            {
                StringBuilder request = new StringBuilder();
                request.Append(GetAddProfileMaterialTreatmentStorageCompanyLocationQueries());

                // Both sides are lowered, so the match ignores case whatever the column collation
                // is. LIKE still honors wildcards the caller puts in name: AB% matches ab-1, while
                // a name with no wildcard matches only that exact text, in any case.
                request.AppendLine($" AND LOWER(PLATE_OFFCUT.PLO_NAM) LIKE LOWER(@PLO_NAM)");

                command = ConnexionManager.PlmMain.GetCommand(request.ToString());
                ConnexionManager.PlmMain.AddParameter(command, "@CPY_ID", DbType.Int32, cpyId);
                // The name is bound through the overload that takes no DbType, unlike the other
                // string parameters in this class.
                ConnexionManager.PlmMain.AddParameter(command, "@PLO_NAM", name);

                #region Table
                SP_DataTable sp = null;
                _LastAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out sp);

                sp.TableName = "PLATE_OFFCUT";

                AdjustColumns(sp);

                return new PlateOffcut_Table(sp);
                #endregion Table
            }
            catch
            {
                // Failures return null without logging, as in GetAll.
                return null;
            }
        }

        /// <summary>
        /// Recupère une chute par son identifiant
        /// </summary>
        /// <param name="iIdOff"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetById(int iIdOff)
        {
            // Runs the Plate_Offcut_Get_By_ID stored procedure with @PLO_ID and stores its adapter
            // for Save. There is no try block, so errors reach the caller.
            return new PlateOffcut_Table(ConnexionManager.PlmMain.GetSPById("Plate_Offcut_Get_By_ID", "@PLO_ID", iIdOff, out _LastAdapter));
        }

        /// <summary>
        /// Renvoi la liste des chutes qui appartiennent à un nesting.
        /// </summary>
        /// <param name="nesId"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetAllByNesId(int nesId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            DbCommand command;

            try
            {
                StringBuilder request = new StringBuilder();

                // The withOtherFields fragment is used here without a nesting id. The nesting
                // restriction is instead added as its own WHERE line just below.
                request.Append(GetAddProfileMaterialTreatmentStorageCompanyLocationQueries(true));

                //Filtre sur le nesting
                request.AppendLine(string.Format("WHERE (NESTING_ID = {0})", nesId));
                // Follows the nesting filter, which is formatted into the SQL as literal text
                // rather than bound as a parameter. For example, nesId 42 gives WHERE (NESTING_ID
                // = 42).
                request.AppendLine(GetPlateOffcutTreatmentWhereStatement());

                command = ConnexionManager.PlmMain.GetCommand(request.ToString());
                // The company parameter comes from the current company, not from an argument.
                ConnexionManager.PlmMain.AddParameter(command, "@PLATE_OFFCUT_CPY_ID", DbType.Int32, CurrentCompany.ID);

                #region Table
                SP_DataTable sp = null;
                _LastAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out sp);

                sp.TableName = "PLATE_OFFCUT";

                AdjustColumns(sp);

                return new PlateOffcut_Table(sp);
                #endregion Table

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get all plate offcuts used in a for a given bar ID.
        /// </summary>
        /// <param name="barID"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetForBarId(int barID, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // Unlike most getters here, this one runs the PlateOffcut_ForBarId stored procedure on
            // the resolved connection itself.
            return new PlateOffcut_Table(cnxObject.GetSPById("PlateOffcut_ForBarId", "@Bar_ID", barID, out _LastAdapter));
        }

        /// <summary>
        /// Renvoie la liste des chutes à partir de leur PLO_NAM.
        /// </summary>
        /// <param name="ploNam"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetByPloNam(string ploNam, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;


            // The new table is only a placeholder; the fill below replaces it through its out
            // parameter.
            SP_DataTable sp = new SP_DataTable();
            // Calls PLATE_OFFCUT_Get_By_PloNam as an EXEC statement and passes the bound @PLO_NAM
            // to the procedure parameter of the same name.
            string request = @"EXEC PLATE_OFFCUT_Get_By_PloNam" + Environment.NewLine;
            request += "  @PLO_NAM = @PLO_NAM" + Environment.NewLine;

            DbCommand command = ConnexionManager.PlmMain.GetCommand(request);
            // Allows 300 seconds, five minutes, instead of the command's default timeout, since
            // the procedure can run long.
            command.CommandTimeout = 300;
            ConnexionManager.PlmMain.AddParameter(command, "@PLO_NAM", DbType.String, ploNam);
            _LastAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out sp);

            return new PlateOffcut_Table(sp);
        }

        /// <summary>
        /// Get offcuts for update weight process. Key of the process given in param.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetToUpdateWeight(GroupKey key)
        {
            DbCommand command;

            // The key must be non-null and of plate offcut type. Any other entity type throws
            // ArgumentException naming key, before any SQL is built.
            if (key == null)
                throw new ArgumentNullException("key");

            if (key.EntityType != MatprofupdType.plate_Offcut)
                throw new ArgumentException("Invalid type", "key");

            string request = string.Empty;

            #region Command

            // Selects only what a weight recalculation needs: the dimensions, the extension sizes,
            // the current weight, and the material density with its measure id. It returns at most
            // the one offcut named by the key, and only if it belongs to the key's company.
            request = @"
                        SELECT                            
                            PLATE_OFFCUT.ID AS PLO_ID
                           ,PLATE_OFFCUT.PLO_WDT
                           ,PLATE_OFFCUT.PLO_LEN
                           ,PLATE_OFFCUT.PLO_PDS
                           ,PLATE_OFFCUT.PLO_EXT_WIDTH
                           ,PLATE_OFFCUT.PLO_EXT_LENGTH
                           ,MATERIAL.MAT_ALLOY_MASS_DENSITY
                           ,MATERIAL.MAT_DENSITY_MEASURE_ID
                        FROM PLATE_OFFCUT 
                        INNER JOIN MATERIAL ON MATERIAL.MAT_ID = PLATE_OFFCUT.MAT_ID
                        WHERE PLATE_OFFCUT.ID = @PLATE_OFFCUT_ID
                        AND PLATE_OFFCUT.CPY_ID = @PLATE_OFFCUT_CPY_ID
                        ";

            command = ConnexionManager.PlmMain.GetCommand(request);

            ConnexionManager.PlmMain.AddIntParameter(command, "@PLATE_OFFCUT_ID", key.EntityId);
            ConnexionManager.PlmMain.AddIntParameter(command, "@PLATE_OFFCUT_CPY_ID", key.CompanyId);

            #endregion Command

            // GetSPTable leaves _LastAdapter as it was. A Save after this call therefore goes
            // through the adapter of an earlier fetch, not one built for this query.
            return new PlateOffcut_Table(ConnexionManager.PlmMain.GetSPTable(command));
        }

        /// <summary>
        /// Get all plate offcuts used to generate bars by nesting MEF process.
        /// </summary>
        /// <returns></returns>
        public static PlateOffcut_Table GetBarGeneratedByNestingByNesId(int nesId)
        {
            string sp = @"PlateOffcut_GetBarGeneratedByNestingByNesId";
            // Runs the named stored procedure with @NES_ID and stores its adapter in _LastAdapter
            // through ref.
            return new PlateOffcut_Table(ConnexionManager.PlmMain.GetSP(ref _LastAdapter, sp, "@NES_ID", nesId.ToInt32(0)));
        }

        /// <summary>
        /// Get all plate offcuts used by NEST_DORREVIK by nesting MEF process.
        /// </summary>
        /// <returns></returns>
        public static PlateOffcut_Table GetBarUsedByNeststkByNesId(int nesId)
        {
            string sp = @"PlateOffcut_GetBarUsedByNeststkByNesId";
            // Same pattern as the method above, with the PlateOffcut_GetBarUsedByNeststkByNesId
            // procedure.
            return new PlateOffcut_Table(ConnexionManager.PlmMain.GetSP(ref _LastAdapter, sp, "@NES_ID", nesId.ToInt32(0)));
        }

        /// <summary>
        /// Recupère la liste des offcuts à partir de barIDs.
        /// </summary>
        /// <param name="barIDs"></param>
        /// <returns></returns>
        public static SP_DataTable GetForBarIds(HashSet<int> barIDs, ConnectionFlavorBase cnxObject = null)
        {
            SP_DataTable sp = new SP_DataTable();
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;


            // Selects the plain PLATE_OFFCUT column names, not the PLO_ aliases used elsewhere, so
            // rows expose names such as ID and CPY_ID. Material names are added, and PRF_A falls
            // back to PL_A when null.
            string request = @"SELECT  PLATE_OFFCUT.ID
                                      ,PLATE_OFFCUT.GUID
                                      ,PLATE_OFFCUT.GUID_BEFORE_OPT
                                      ,PLATE_OFFCUT.GUID_AFTER_OPT
                                      ,PLATE_OFFCUT.NET_ID
                                      ,PLATE_OFFCUT.PL_ID
                                      ,PLATE_OFFCUT.PLO_IS_PULLABLE
                                      ,PLATE_OFFCUT.NESTING_ID
                                      ,PLATE_OFFCUT.PLB_ID
                                      ,PLATE_OFFCUT.MAT_ID
                                      ,PLATE_OFFCUT.OPT_ID
                                      ,PLATE_OFFCUT.NAT_ID
                                      ,PLATE_OFFCUT.TRE_ID
                                      ,PLATE_OFFCUT.STO_ID
                                      ,PLATE_OFFCUT.LOC_ID
                                      ,PLATE_OFFCUT.CPY_ID
                                      ,PLATE_OFFCUT.PLO_NAM
                                      ,PLATE_OFFCUT.PLO_WDT
                                      ,PLATE_OFFCUT.PLO_LEN
                                      ,PLATE_OFFCUT.PLO_PDS
                                      ,PLATE_OFFCUT.PLO_EXT_LENGTH
                                      ,PLATE_OFFCUT.PLO_EXT_WIDTH
                                      ,PLATE_OFFCUT.PLO_BENEFIT
                                      ,PLATE_OFFCUT.PLO_QTY
                                      ,PLATE_OFFCUT.PLO_USED_QTY
                                      ,PLATE_OFFCUT.PLO_COD
                                      ,PLATE_OFFCUT.PLO_FROM_MATERIAL_IMPORT
                                      ,PLATE_OFFCUT.PLO_CAPACITY_MAX
                                      ,PLATE_OFFCUT.PLO_FROM_LENGTH
                                      ,PLATE_OFFCUT.PLO_FROM_WIDTH
                                      ,PLATE_OFFCUT.PLO_FROM_PL_ID
                                      ,PLATE_OFFCUT.PLO_TEXT_WIDTH
                                      ,PLATE_OFFCUT.PLO_TEXT_LENGTH
                                      ,PLATE_OFFCUT.PLO_TEXT_POSITION
                                      ,PLATE_OFFCUT.PLO_SYMBOL_WIDTH
                                      ,PLATE_OFFCUT.PLO_SYMBOL_LENGTH
                                      ,PLATE_OFFCUT.PLO_SYMBOL_POSITION
                                      ,PLATE_OFFCUT.PLO_PROGRAM
                                      ,PLATE_OFFCUT.PLO_FILE_DAT
                                      ,PLATE_OFFCUT.PLO_CZE_MACH_GROUP
                                      ,PLATE_OFFCUT.PLO_INF_OF_NOM
                                      ,PLATE_OFFCUT.PLO_INF_OF_ID
                                      ,PLATE_OFFCUT.PLO_INF_OF_NAME
                                      ,PLATE_OFFCUT.PLO_INF_OF_Q
                                      ,PLATE_OFFCUT.PLO_CMD_AMOUNT
                                      ,PLATE_OFFCUT.PLO_RCP_AMOUNT
                                      ,PLATE_OFFCUT.PLO_STO_AMOUNT
                                      ,PLATE_OFFCUT.PLO_COST_AMOUNT
                                      ,PLATE_OFFCUT.PLO_SELL_AMOUNT
                                      ,PLATE_OFFCUT.CURRENCY_SELLING
                                      ,PLATE_OFFCUT.CURRENCY_COST
                                      ,PLATE_OFFCUT.PLO_OXYCUT_OFFSET
                                      ,PLATE_OFFCUT.PLO_PLASMACUT_OFFSET
                                      ,PLATE_OFFCUT.PLO_MACHINING_OFFSET
                                      ,PLATE_OFFCUT.PLO_MARKING_OFFSET
                                      ,PLATE_OFFCUT.PLO_AVERAGE_PRICE
                                      ,PLATE_OFFCUT.PLO_LABOR_HOURS
                                      ,PLATE_OFFCUT.PLO_LAST_MVT
                                      ,PLATE_OFFCUT.PLO_LAST_MOD_TIME
                                      ,PLATE_OFFCUT.PLO_LAST_MOD_USER
                                      ,PLATE_OFFCUT.PLO_REUSABLE 
                                      ,MATERIAL.MAT_NAM
                                      ,MATERIAL.MAT_COD_NAM 
                                      ,MATERIAL.MAT_ALLOY
                                      ,CASE WHEN PRF_A is NULL THEN PL_A
                                           ELSE PRF_A
                                       END AS PRF_A
                                      ,PLATE_OFFCUT.PLO_STOCK_STATUS
                                  FROM PLATE_OFFCUT  
                                    INNER JOIN MATERIAL ON PLATE_OFFCUT.MAT_ID=MATERIAL.MAT_ID
                                    LEFT OUTER JOIN NST_INFO ON PLATE_OFFCUT.NESTING_ID = NST_INFO.NESTING_ID
                                    LEFT OUTER JOIN COMMANDE_LIGNE_REF AS CLR ON NST_INFO.NST_ID = CLR.NST_ID
                                    LEFT OUTER JOIN CUTTING AS CRT ON CLR.CRT_ID=CRT.ID";

            // One id selects the offcuts a bar uses directly through NESTBAR, ordered by company
            // and guids. Several ids select the parent offcuts of the child offcuts those bars
            // use, through NST_CHILD. That read is WITH (NOLOCK), so uncommitted rows can appear,
            // and it is unordered. An empty set also takes the several-ids path.
            if (barIDs.Count == 1)
            {
                request += Environment.NewLine + @"WHERE PLO_ID IN (SELECT NESTBAR.PLO_ID FROM NESTBAR WHERE NESTBAR.BAR_ID = @NESTBAR_BAR_ID)" + Environment.NewLine;
                request += "ORDER BY PLATE_OFFCUT.CPY_ID, PLATE_OFFCUT.GUID, PLATE_OFFCUT.GUID_AFTER_OPT" + Environment.NewLine;
            }
            else
            {
                request += Environment.NewLine + "WHERE PLO_ID IN (" + Environment.NewLine;
                request += "       SELECT DISTINCT NST_CHILD.NST_PARENT_PLO_ID" + Environment.NewLine;
                request += "         FROM NESTBAR WITH (NOLOCK)" + Environment.NewLine;
                request += "         INNER JOIN NST_CHILD WITH(NOLOCK)" + Environment.NewLine;
                request += "         ON NST_CHILD.PLO_CHILD_ID = NESTBAR.PLO_ID" + Environment.NewLine;
                request += "         WHERE BAR_ID IN @NESTBAR_BAR_ID" + Environment.NewLine;
                request += ");" + Environment.NewLine;
            }
            DbCommand command = ConnexionManager.PlmMain.GetCommand(request);

            command.CommandTimeout = 300; // 5 minutes de timeout

            //Cas d'utilisations de conectionSqlBase différent selon la liste en param on ajoute soit un INT dans le cas ou 1 la col est en type int soit une list. Ne marchera pas sur ORALCE
            if (barIDs.Count == 1)
                ConnexionManager.PlmMain.AddParameter(command, "@NESTBAR_BAR_ID", DbType.Int32, barIDs.ElementAt(0));
            else
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@NESTBAR_BAR_ID", barIDs);

            // The adapter is not stored in _LastAdapter. The raw SP_DataTable is returned
            // unwrapped and without AdjustColumns.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out sp);
            return sp;
        }

        /// <summary>
        /// Regarde si il y a des chutes à afficher dans le classement. Si on est en connexion Sql Server, on filtre pour avoir uniquement les chutes qui
        ///  appartiennent à la société.
        /// </summary>
        /// <returns></returns>
        public static PlateOffcut_Table GetAllWithProduction(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            DbCommand command;

            try
            {
                StringBuilder request = new StringBuilder();

                //Récupération de la requête
                request.AppendLine(@"SELECT  PLATE_OFFCUT.ID AS PLO_ID
                                         ,PLATE_OFFCUT.PLO_FILE_DAT AS PLO_FILE_DAT
                                         ,PLATE_OFFCUT.PLO_NAM
                                         , MAT_COD_NAM 
                                         , MAT_NAM 
                                         , PRF_A 
                                         , PLATE_OFFCUT.PLO_WDT AS PLO_WDT
                                         , PLATE_OFFCUT.PLO_LEN AS PLO_LEN
                                         , PLATE_OFFCUT.PLO_PDS AS PLO_PDS
                                         , PLATE_OFFCUT.PLO_EXT_LENGTH AS PLO_EXT_LENGTH
                                         , PLATE_OFFCUT.PLO_EXT_WIDTH AS PLO_EXT_WIDTH
                                         , PLATE_OFFCUT.PLO_BENEFIT AS PLO_BENEFIT
                                         , PLATE_OFFCUT.PLO_FROM_MATERIAL_IMPORT AS PLO_FROM_MATERIAL_IMPORT
                                         , PLATE_OFFCUT.PLO_CAPACITY_MAX AS PLO_CAPACITY_MAX
                                         , PLATE_OFFCUT.PLO_FROM_LENGTH AS PLO_FROM_LENGTH
                                         , PLATE_OFFCUT.PLO_FROM_WIDTH AS PLO_FROM_WIDTH
                                         , PLATE_OFFCUT.PLO_FROM_PL_ID AS PLO_FROM_PL_ID
                                         , PLATE_OFFCUT.PLO_TEXT_WIDTH AS PLO_TEXT_WIDTH
                                         , PLATE_OFFCUT.PLO_TEXT_LENGTH AS PLO_TEXT_LENGTH
                                         , PLATE_OFFCUT.PLO_TEXT_POSITION AS PLO_TEXT_POSITION
                                         , PLATE_OFFCUT.PLO_SYMBOL_WIDTH AS PLO_SYMBOL_WIDTH
                                         , PLATE_OFFCUT.PLO_SYMBOL_POSITION AS PLO_SYMBOL_POSITION
                                         , PLATE_OFFCUT.PLO_SYMBOL_LENGTH AS PLO_SYMBOL_LENGTH
                                         , PLATE_OFFCUT.PLO_CZE_MACH_GROUP AS PLO_CZE_MACH_GROUP
                                         , PLATE_OFFCUT.PLO_INF_OF_NOM AS PLO_INF_OF_NOM
                                         , PLATE_OFFCUT.PLO_INF_OF_ID AS PLO_INF_OF_ID
                                         , PLATE_OFFCUT.PLO_INF_OF_NAME AS PLO_INF_OF_NAME
                                         , PLATE_OFFCUT.PLO_INF_OF_Q AS PLO_INF_OF_Q
                                         , PLATE_OFFCUT.PLO_PROGRAM AS PLO_PROGRAM
                                         , CRT.CUTTING_NUMBER
                                         , PLATE_OFFCUT.ID AS PLO_ID
                                         , PLATE_OFFCUT.GUID AS PLO_GUID
                                         , PLATE_OFFCUT.GUID_BEFORE_OPT AS PLO_GUID_BEFORE_OPT
                                         , PLATE_OFFCUT.GUID_AFTER_OPT AS PLO_GUID_AFTER_OPT
                                         , PLATE_OFFCUT.NET_ID AS PLO_NET_ID
                                         , PLATE_OFFCUT.PL_ID AS PL_ID
                                         , PLATE_OFFCUT.PLO_IS_PULLABLE AS PLO_IS_PULLABLE
                                         , PLATE_OFFCUT.NESTING_ID AS PLO_NESTING_ID
                                         , PLATE_OFFCUT.PLB_ID AS PLO_PLB_ID
                                         , PLATE_OFFCUT.MAT_ID AS PLO_MAT_ID
                                         , PLATE_OFFCUT.OPT_ID AS PLO_OPT_ID
                                         , PLATE_OFFCUT.NAT_ID AS PLO_NAT_ID
                                         , PLATE_OFFCUT.TRE_ID AS PLO_TRE_ID
                                         , PLATE_OFFCUT.STO_ID AS PLO_STO_ID
                                         , PLATE_OFFCUT.LOC_ID AS PLO_LOC_ID
                                         , NST_INFO.NST_ID AS PLO_NST_ID
                                         , PLATE_OFFCUT.CPY_ID AS CPY_ID
                                         , PLATE_OFFCUT.PLO_QTY AS PLO_QTY
                                         , PLATE_OFFCUT.PLO_USED_QTY AS PLO_USED_QTY
                                         , PLATE_OFFCUT.PLO_COD AS PLO_COD
                                         , PLATE_OFFCUT.PLO_COST_AMOUNT AS PLO_COST_AMOUNT
                                         , PLATE_OFFCUT.PLO_SELL_AMOUNT AS PLO_SELL_AMOUNT
                                         , PLATE_OFFCUT.CURRENCY_SELLING AS CURRENCY_SELLING
                                         , PLATE_OFFCUT.CURRENCY_COST AS CURRENCY_COST
                                         , PLATE_OFFCUT.PLO_OXYCUT_OFFSET AS PLO_OXYCUT_OFFSET
                                         , PLATE_OFFCUT.PLO_PLASMACUT_OFFSET AS PLO_PLASMACUT_OFFSET
                                         , PLATE_OFFCUT.PLO_MACHINING_OFFSET AS PLO_MACHINING_OFFSET
                                         , PLATE_OFFCUT.PLO_MARKING_OFFSET AS PLO_MARKING_OFFSET
                                         , PLATE_OFFCUT.PLO_AVERAGE_PRICE AS PLO_AVERAGE_PRICE
                                         , PLATE_OFFCUT.PLO_LABOR_HOURS AS PLO_LABOR_HOURS
                                         , PLATE_OFFCUT.PLO_LAST_MVT AS PLO_LAST_MVT
                                         , PLATE_OFFCUT.PLO_LAST_MOD_TIME AS PLO_LAST_MOD_TIME
                                         , PLATE_OFFCUT.PLO_LAST_MOD_USER AS PLO_LAST_MOD_USER
                                         , PLATE_OFFCUT.PLO_CMD_AMOUNT
                                         , PLATE_OFFCUT.PLO_RCP_AMOUNT
                                         , PLATE_OFFCUT.PLO_STO_AMOUNT
                                         , PLATE_OFFCUT.PLO_REUSABLE
                                         , PLATE_OFFCUT.PLO_STOCK_STATUS
                                         , COLOR.CLR_COD
                                         , COLOR.CLR_NAM");

                // Same FROM and joins as GetAvailableForBarNesting. The shared fragment is
                // appended after them, and the company filter after that.
                request.Append(@"FROM PLATE_OFFCUT
                                    INNER JOIN MATERIAL ON PLATE_OFFCUT.MAT_ID=MATERIAL.MAT_ID
                                    LEFT OUTER JOIN NST_INFO ON PLATE_OFFCUT.NESTING_ID = NST_INFO.NESTING_ID
	                                LEFT OUTER JOIN COMMANDE_LIGNE_REF AS CLR ON NST_INFO.NST_ID = CLR.NST_ID
                                    LEFT OUTER JOIN CUTTING AS CRT ON CLR.CRT_ID=CRT.ID ");

                request.Append(GetAddProfileMaterialTreatmentStorageCompanyLocationQueries());

                // cpyId is the only condition this method adds; it is bound as @CPY_ID below.
                request.AppendLine("  AND ((PLATE_OFFCUT.CPY_ID = @CPY_ID) )");

                command = ConnexionManager.PlmMain.GetCommand(request.ToString());

                ConnexionManager.PlmMain.AddParameter(command, "@CPY_ID", DbType.Int32, cpyId);

                #region Table
                SP_DataTable sp = null;
                _LastAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out sp);

                sp.TableName = "PLATE_OFFCUT";

                AdjustColumns(sp);

                return new PlateOffcut_Table(sp);
                #endregion Table

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get available stock offcuts where there is a stock status error.
        /// </summary>
        /// <returns></returns>
        public static PlateOffcut_Table GetStockStatusError(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            DbCommand command;

            try
            {
                //Récupération de la requête
                string request = GetAddProfileMaterialTreatmentStorageCompanyLocationQueries();

                // Keeps rows whose PLO_STOCK_STATUS is above 1 for the given company. Rows with
                // status 0, 1 or null are excluded, since a null comparison is not true in SQL.
                request += " AND PLATE_OFFCUT.PLO_STOCK_STATUS > 1" + Environment.NewLine;
                request += " AND PLATE_OFFCUT.CPY_ID = @CPY_ID" + Environment.NewLine;

                command = ConnexionManager.PlmMain.GetCommand(request);

                ConnexionManager.PlmMain.AddParameter(command, "@CPY_ID", DbType.Int32, cpyId);

                #region Table
                SP_DataTable sp = null;
                _LastAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out sp);

                sp.TableName = "PLATE_OFFCUT";

                AdjustColumns(sp);

                return new PlateOffcut_Table(sp);
                #endregion Table
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get lists of offcuts entirely included with the corresponding matching parameters.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="profileId"></param>
        /// <param name="materialId"></param>
        /// <param name="treatmentId"></param>
        /// <param name="storageId"></param>
        /// <param name="locationId"></param>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetAvailablePlateOffcuts(DateTime dateTime, int profileId, int materialId, int treatmentId, int storageId, int locationId, double length, double width, ConnectionFlavorBase cnxObject = null)
        {
            // Defaults to the Default connection, and every call below goes through the resolved
            // connection. There is no try block, so errors reach the caller.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            DbCommand command;

            string request = GetAddProfileMaterialTreatmentStorageCompanyLocationQueries();

            // Each condition is its own line ended by a newline. The date is inclusive, so an
            // offcut dated exactly dateTime passes. Profile, material, treatment, storage and
            // location must equal the given ids. Dimensions are minimums: a request of 1000 by 500
            // accepts 1200 by 500 but rejects 1200 by 400.
            request += "AND PLATE_OFFCUT.PLO_FROM_DATE_TIME <= @DATE_TIME\n";
            request += "AND PLATE_OFFCUT.PRF_ID = @PRF_ID\n";
            request += "AND PLATE_OFFCUT.MAT_ID = @MAT_ID\n";
            request += "AND PLATE_OFFCUT.NAT_ID = @NAT_ID\n";
            request += "AND PLATE_OFFCUT.STO_ID = @STO_ID\n";
            request += "AND PLATE_OFFCUT.LOC_ID = @LOC_ID\n";
            request += "AND PLATE_OFFCUT.PLO_LEN >= @PLO_LEN\n";
            request += "AND PLATE_OFFCUT.PLO_WDT >= @PLO_WDT\n";

            command = cnxObject.GetCommand(request);

            cnxObject.AddDateTimeParameter(command, "@DATE_TIME", dateTime);
            cnxObject.AddIntParameter(command, "@PRF_ID", profileId);
            cnxObject.AddIntParameter(command, "@MAT_ID", materialId);
            cnxObject.AddIntParameter(command, "@NAT_ID", treatmentId);
            cnxObject.AddIntParameter(command, "@STO_ID", storageId);
            cnxObject.AddIntParameter(command, "@LOC_ID", locationId);
            // Length and width are bound as doubles for the greater-or-equal tests above.
            cnxObject.AddDoubleParameter(command, "@PLO_LEN", length);
            cnxObject.AddDoubleParameter(command, "@PLO_WDT", width);

            SP_DataTable sp = null;
            _LastAdapter = cnxObject.GetSPTableEtDataAdapter(command, out sp);


            return new PlateOffcut_Table(sp);
        }

        /// <summary>
        /// Get offcuts by their ids.
        /// </summary>
        /// <param name="ploIds"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetByIds(HashSet<int> ploIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            try
            {
                #region Command

                // The SQL text comes from the EssaiSql resource, and the ids are bound to it as
                // one list parameter, @PloIds.
                string request = global::NormeLin.Plm.Properties.Resources.EssaiSql;

                DbCommand command = cnxObject.GetCommand(request);

                // Only an MS SQL connection can bind the id list. Any other connection throws
                // ArgumentOutOfRangeException, which the catch below logs before returning null.
                if (cnxObject is ConnectionMsSqlBase)
                    ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(command, ploIds, "@PloIds");
                else
                    throw new ArgumentOutOfRangeException("Database type not supported.");

                #endregion Command

                #region Table
                SP_DataTable sp = null;
                _LastAdapter = cnxObject.GetSPTableEtDataAdapter(command, out sp);
                PlateOffcut_Table tbl = new PlateOffcut_Table(sp);

                return tbl;
                #endregion Table
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return null;
            }
        }

        /// <summary>
        /// Get lists of offcuts, which has the same information regardless to the quantity
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="profileId"></param>
        /// <param name="materialId"></param>
        /// <param name="treatmentId"></param>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetPlateOffcuts(int companyId, int profileId, int materialId, int treatmentId, double length, double width, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            DbCommand command;

            string request = string.Empty;

            // Matches exactly on company, profile, material and treatment ids and on extension
            // length and width. The doubles are compared with equality, so 1200 does not match
            // 1200.5.
            request = @"
                        SELECT 
                            PLATE_OFFCUT.ID AS PLO_ID
                            ,PLATE_OFFCUT.PLO_LEN
                            ,PLATE_OFFCUT.PLO_WDT
                            ,PLATE_OFFCUT.PLO_EXT_LENGTH
                            ,PLATE_OFFCUT.PLO_EXT_WIDTH
                            ,PLATE_OFFCUT.PLO_QTY
                            ,PLATE_OFFCUT.PLO_USED_QTY
                            ,PLATE_OFFCUT.COMPANY
                        FROM PLATE_OFFCUT 
                        WHERE PLATE_OFFCUT.CPY_ID = @CPY_ID
                        AND PLATE_OFFCUT.PRF_ID = @PRF_ID
                        AND PLATE_OFFCUT.MAT_ID = @MAT_ID
                        AND PLATE_OFFCUT.NAT_ID = @NAT_ID
                        AND PL_ID = @PL_ID
                        AND PLO_EXT_LENGTH = @EXT_LENGTH
                        AND PLO_EXT_WIDTH = @EXT_WIDTH
                        ";

            command = cnxObject.GetCommand(request);

            cnxObject.AddIntParameter(command, "@CPY_ID", companyId);
            cnxObject.AddIntParameter(command, "@PRF_ID", profileId);
            cnxObject.AddIntParameter(command, "@MAT_ID", materialId);
            cnxObject.AddIntParameter(command, "@NAT_ID", treatmentId);
            cnxObject.AddDoubleParameter(command, "@EXT_LENGTH", length);
            cnxObject.AddDoubleParameter(command, "@EXT_WIDTH", width);

            #region Table
            SP_DataTable sp = null;
            // There is no try block, so errors reach the caller. The adapter still replaces
            // _LastAdapter.
            _LastAdapter = cnxObject.GetSPTableEtDataAdapter(command, out sp);

            return new PlateOffcut_Table(sp);
            #endregion Table
        }

        /// <summary>
        /// Get list of plate offcuts by their names.
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="names"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static PlateOffcut_Table GetByPlateOffcutNames(int cpyId, HashSet<string> names, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand command;
            ConnectionMsSqlBase cnxMs;

            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            #region command

            try
            {
                // The batch SQL comes from a resource and receives @CPY_ID plus the whole name set
                // as one string list parameter, @BATCH.
                string request = global::NormeLin.Plm.Properties.Resources.GetStockRemnantForMatProIdBatch;

                command = cnxObject.GetCommand(request);
                cnxObject.AddIntParameter(command, "@CPY_ID", cpyId);
                cnxMs = cnxObject as ConnectionMsSqlBase;

                // The as cast yields null for any other connection type. Such connections throw
                // here and end in the logged-null path below.
                if (cnxMs != null)
                    cnxMs.AddStringListParameter(command, "@BATCH", names);
                else
                    throw new ArgumentOutOfRangeException("Database type not supported!");


                SP_DataTable sp = null;
                _LastAdapter = cnxObject.GetSPTableEtDataAdapter(command, out sp);

                return new PlateOffcut_Table(sp);

            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return null;
            }

            #endregion command

        }

        /// <summary>
        /// Get stock remenant by its full name.
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="name"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static PlateOffcut_Row GetByPlateOffcutName(int cpyId, string name, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand command;

            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            #region command

            // Selects only the id, so the returned row holds PLO_ID alone. Callers that need other
            // fields must load them, for example through GetById.
            string request = @"
                SELECT PLATE_OFFCUT.ID AS PLO_ID
                    FROM PLATE_OFFCUT  
                    WHERE CPY_ID = @CPY_ID
                    AND PLO_NAM = @PLO_NAM
                    ";

            try
            {
                command = cnxObject.GetCommand(request);
                cnxObject.AddIntParameter(command, "@CPY_ID", cpyId);
                cnxObject.AddStringParameter(command, "@PLO_NAM", name);
                SP_DataTable table = null;

                _LastAdapter = cnxObject.GetSPTableEtDataAdapter(command, out table);

                PlateOffcut_Table tbl = new PlateOffcut_Table(table);

                // When several offcuts share the name, which one comes first depends on the
                // database.
                return tbl.GetFirst();
            }
            catch (Exception e)
            {
                // Logs the failure and returns null, the same value the caller would see when no
                // offcut matches.
                Log.WriteLog(e);
                return null;
            }

            #endregion command
        }

        /// <summary>
        /// Get the command in order to update reusable
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public static DbCommand UpdateCommandPlateOffcutReusable(int[] idList)
        {
            DbCommand command = null;
            StringBuilder request = new StringBuilder();

            // The resource text is copied through AppendFormat with no arguments. The id filter
            // follows it, bound as one integer list parameter.
            request.AppendFormat(global::NormeLin.Plm.Properties.Resources.PARM_OFFCUTS_REUSABLE);

            request.Append("WHERE PLO_ID IN @PLO_ID");

            // The cast of PlmMain to ConnectionMsSqlBase throws InvalidCastException on any other
            // connection. The command is returned without being executed, so running it is up to
            // the caller.
            command = ConnexionManager.PlmMain.GetCommand(request.ToString());

            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@PLO_ID", idList);


            return command;
        }

        /// <summary>
        /// Get the command in order to update produced offcuts saved in nestbar.
        /// Offcuts which appears in saved plate nesting bars are now considered as produced.
        /// </summary>
        /// <param name="mefId"></param>
        /// <param name="barIdList"></param>
        /// <returns></returns>
        public static DbCommand UpdatePlateOffcutNestbarProduced(int mefId, HashSet<int> barIdList)
        {
            DbCommand command = null;


            // This command and the one from DeletePlateOffcutNestbarNotProduced take the export
            // configuration id and the bar id list under the same parameter names. Each is
            // returned unexecuted, so the caller decides when and in what order they run.
            string request = global::NormeLin.Plm.Properties.Resources.NestbarUpdateOffcutProduced;

            command = ConnexionManager.PlmMain.GetCommand(request);

            ConnexionManager.PlmMain.AddIntParameter(command, "@MachiningExportConfigId", mefId);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@BAR_ID", barIdList);

            return command;
        }

        /// <summary>
        /// Get the command in order to update produced offcuts saved in nestbar.
        /// Offcuts produced in Nestbar but not put into a new save bar are no more considered as produced.
        /// </summary>
        /// <param name="mefId"></param>
        /// <param name="barIdList"></param>
        /// <returns></returns>
        public static DbCommand DeletePlateOffcutNestbarNotProduced(int mefId, HashSet<int> barIdList)
        {
            // string.Format with no arguments still parses the text, so any brace in the resource
            // must be doubled for the call to succeed.
            string request = string.Format(global::NormeLin.Plm.Properties.Resources.NestbarDeleteOffcutNotProduced);

            DbCommand command = ConnexionManager.PlmMain.GetCommand(request);

            ConnexionManager.PlmMain.AddIntParameter(command, "@MachiningExportConfigId", mefId);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@BAR_ID", barIdList);


            return command;
        }

        /// <summary>
        /// Get Sp_DataReader containing MEF_Identifier for all bar containing origin plate offcut for the current company.
        /// </summary>
        /// <returns></returns>
        public static DbDataReader GetReaderMefIdUsedOffcut()
        {
            // The current company id is formatted into the resource text as a literal. For
            // example, company 3 puts the text 3 into the SQL.
            string request = string.Format(global::NormeLin.Plm.Properties.Resources.MachiningExport_GetMefIdUsedOffcuts, CurrentCompany.ID);

            DbCommand command = ConnexionManager.PlmMain.GetCommand(request);

            // The open reader is handed to the caller, who must read and close it.
            return ConnexionManager.PlmMain.GetReader(command);
        }

        /// <summary>
        /// Returns NesBon using plate offcut.
        /// </summary>
        /// <param name="barIDs"></param>
        /// <returns></returns>
        public static string GetNesBonUsingPlateOffcutFromBarId(HashSet<int> barIDs)
        {
            string request = string.Format(global::NormeLin.Plm.Properties.Resources.NestbarUsingPlateOffcutFromBarId);

            DbCommand command = ConnexionManager.PlmMain.GetCommand(request);

            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@BarIds", barIDs);

            // ExecuteScalar keeps only the first column of the first row, so with several bars
            // only one NesBon comes back. When no row matches, it yields null, which ToStringValue
            // then converts.
            return command.ExecuteScalar().ToStringValue();
        }

        /// <summary>
        /// Returns NesBon and if wanted NesId using plate offcut.
        /// </summary>
        /// <param name="mefId"></param>
        /// <param name="plateOffcutId"></param>
        /// <param name="getNesId"></param>
        /// <param name="barIdToIgnore"></param>
        /// <returns></returns>
        public static string GetNesBonUsingPlateOffcut(int mefId, int plateOffcutId = 0, bool getNesId = false, int barIdToIgnore = 0)
        {
            // WHERE (1 = 1) keeps the subquery valid whether or not the offcut condition is
            // appended. A plateOffcutId of 0 means every offcut is considered.
            string plateOffcutFilter = @"WHERE (1 = 1)";

            if (plateOffcutId != 0)
                plateOffcutFilter += @" AND (PLATE_OFFCUT.ID = @PlateOffcutId)";

            string request = @"SELECT ";
            // getNesId returns CUTTING.ID instead of the cutting number, in both cases under the
            // alias NesBon.
            request = request + ((getNesId) ? "CUTTING.ID" : "CUTTING.CUTTING_NUMBER") + @" AS NesBon
                                FROM MACHINING_EXPORT_BAR AS MEF_BARS";
            // Links the export's bars to the NESTBAR rows of the filtered offcuts, then to their
            // cutting and to the offcut itself. Only offcuts not created by material import and
            // bars of the given export configuration are kept.
            request = request + @"
                                INNER JOIN 
                                    ( SELECT BAR_ID, PLO_ID
                                        FROM NESTBAR
                                        WHERE NESTBAR.PLO_ID IN ( SELECT ID
                                                                    FROM PLATE_OFFCUT
                                                                    " + plateOffcutFilter + @"
                                        ) 
                                    ) AS NESTBAR_INFO (BAR_ID,PLO_ID)
                                    ON (NESTBAR_INFO.BAR_ID = MEF_BARS.BAR_ID)
                                INNER JOIN NESTBAR 
                                    ON 
                                    (NESTBAR.PLO_ID = NESTBAR_INFO.PLO_ID)
                                AND (NESTBAR.BAR_ID = MEF_BARS.BAR_ID)
                                INNER JOIN CUTTING
                                    ON 
                                    (CUTTING.ID = NESTBAR.CRT_ID)
                                INNER JOIN PLATE_OFFCUT
                                    ON (PLATE_OFFCUT.ID = NESTBAR.PLO_ID)
                                WHERE (PLATE_OFFCUT.PLO_FROM_MATERIAL_IMPORT = 0)
                                    AND 
                                        (MEF_BARS.MEF_ID=@MachiningExportConfigId)";

            // A barIdToIgnore of 0 excludes no bar. Any other value, for example 15, drops that
            // bar's rows through the bound @BarIdToIgnore.
            if (barIdToIgnore != 0)
                request += @" AND (MEF_BARS.BAR_ID <> @BarIdToIgnore)";

            DbCommand command = ConnexionManager.PlmMain.GetCommand(request);

            ConnexionManager.PlmMain.AddIntParameter(command, "@MachiningExportConfigId", mefId);

            if (plateOffcutId != 0)
                ConnexionManager.PlmMain.AddIntParameter(command, "@PlateOffcutId", plateOffcutId);

            if (barIdToIgnore != 0)
                ConnexionManager.PlmMain.AddIntParameter(command, "@BarIdToIgnore", barIdToIgnore);

            // The query has no ORDER BY, so when several rows match, which cutting comes back
            // depends on the database.
            return command.ExecuteScalar().ToStringValue();
        }

        /// <summary>
        /// Construit la requête commune des chutes avec profils, matériaux, traitements, stockages, sociétés et emplacements.
        /// </summary>
        /// <param name="withOtherFields"></param>
        /// <param name="nesId"></param>
        /// <returns></returns>
        private static string GetAddProfileMaterialTreatmentStorageCompanyLocationQueries(bool withOtherFields = false, int nesId = -1)
        {
            // Stock management applies only when the SuppliesManagement feature is available, the
            // current company manages stock, and Param.StockLinkId is zero or negative.
            // GetPlateOffcutTreatmentWhereStatement evaluates the same three tests, so both
            // builders agree for any given call.
            bool useStockManagement = ModuleManager.Manager.HaveModule(Features.SuppliesManagement)
                && CurrentCompany.StockManagement
                && Param.StockLinkId <= 0;

            StringBuilder request = new StringBuilder();

            // -1 is the no-nesting value. Any other id, including 0, adds the nesting pieces here
            // and further down.
            if (nesId != -1)
            {
                request.Append(string.Format("", Param.ProfileThicknessTolerance));

                // Param.EquivProfile selects one of two variants of the nesting piece.
                if (Param.EquivProfile)
                    request.Append("");
                else
                    request.Append("");
            }

            // The stock-management block comes before the common lines that every call appends.
            if (useStockManagement)
            {
                request.AppendLine("");
                request.AppendLine("");
            }

            request.AppendLine("");
            request.AppendLine("");
            request.AppendLine("");
            request.AppendLine("");
            request.AppendLine("");
            request.AppendLine("");
            request.AppendLine("");

            // A nesting id adds one more line to the common block.
            if (nesId != -1)
                request.AppendLine("");

            request.AppendLine("");
            request.AppendLine("");
            request.AppendLine("");
            request.AppendLine("");
            request.AppendLine("");
            request.AppendLine("");
            request.Append("");

            // The first variant is used only when withOtherFields is set and a nesting id is
            // given. Either one alone takes the other branch.
            if (withOtherFields && nesId != -1)
                request.Append("");
            else
                request.Append("");

            request.Append("");

            // With stock management and other fields, a three-line form is used; every other
            // combination uses the two-line form.
            if (useStockManagement && withOtherFields)
            {
                request.AppendLine("");
                request.AppendLine("");
                request.AppendLine("");
            }
            else
            {
                request.AppendLine("");
                request.AppendLine("");
            }

            // withOtherFields adds its own block, and stock management extends that block further.
            // Without other fields, a single line replaces it.
            if (withOtherFields)
            {
                request.Append("");
                request.AppendLine("");
                request.AppendLine("");
                request.AppendLine("");

                if (useStockManagement)
                    request.Append("");
            }
            else
                request.AppendLine("");

            request.AppendLine("");

            // This trailing block is added only with other fields. It gets an extra line for a
            // nesting id and three more when stock management applies.
            if (withOtherFields)
            {
                request.AppendLine("");
                request.AppendLine("");
                request.AppendLine("");

                if (nesId != -1)
                    request.AppendLine("");

                request.AppendLine("");
                request.AppendLine("");
                request.AppendLine("");
                request.AppendLine("");
                request.AppendLine("");

                if (useStockManagement)
                {
                    request.AppendLine("");
                    request.AppendLine("");
                    request.Append("");
                }
            }

            return request.ToString();
        }

        /// <summary>
        /// Construit le filtre commun des chutes.
        /// </summary>
        /// <param name="nesId"></param>
        /// <returns></returns>
        private static string GetPlateOffcutTreatmentWhereStatement(int nesId = -1)
        {
            // Starts with a common piece, then adds a nesting piece when nesId is not -1 and a
            // stock-management piece under the same three tests as the query builder.
            StringBuilder request = new StringBuilder();

            request.Append("");

            if (nesId != -1)
                request.Append("");

            if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement)
                && CurrentCompany.StockManagement
                && Param.StockLinkId <= 0)
                request.Append("");

            return request.ToString();
        }

        /// <summary>
        /// Requete de formatage de la table. Permet de supprimer les colonnes READONLY !!!
        /// </summary>
        /// <param name="table"></param>
        private static void AdjustColumns(SP_DataTable table)
        {
            #region Adapte table schema

            // specific columns
            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_FROM_LENGTH.Name))
                table.Columns[PlateOffcut_Table.Col.PLO_FROM_LENGTH.Name].ReadOnly = false;

            // Each column is checked with Contains first, because every query returns a different
            // column set and the name indexer returns null for a missing column. Setting ReadOnly
            // to false lets code assign where the fill marked a column read-only, which would
            // otherwise throw ReadOnlyException. Setting AllowDBNull to true lets a row hold
            // DBNull instead of throwing NoNullAllowedException.
            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_FROM_WIDTH.Name))
                table.Columns[PlateOffcut_Table.Col.PLO_FROM_WIDTH.Name].ReadOnly = false;

            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_FROM_PL_ID.Name))
                table.Columns[PlateOffcut_Table.Col.PLO_FROM_PL_ID.Name].ReadOnly = false;

            // PLO_TEXT_LENGTH only becomes nullable, and the three PLO_FROM columns above only
            // become writable. Columns not named here, such as PLO_TEXT_WIDTH or
            // PLO_SYMBOL_POSITION, keep the schema from the fill.
            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_TEXT_LENGTH.Name))
                table.Columns[PlateOffcut_Table.Col.PLO_TEXT_LENGTH.Name].AllowDBNull = true;

            // From PLO_SYMBOL_LENGTH on, each listed column gets both changes.
            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_SYMBOL_LENGTH.Name))
            {
                table.Columns[PlateOffcut_Table.Col.PLO_SYMBOL_LENGTH.Name].AllowDBNull = true;
                table.Columns[PlateOffcut_Table.Col.PLO_SYMBOL_LENGTH.Name].ReadOnly = false;
            }

            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_PROGRAM.Name))
            {
                table.Columns[PlateOffcut_Table.Col.PLO_PROGRAM.Name].AllowDBNull = true;
                table.Columns[PlateOffcut_Table.Col.PLO_PROGRAM.Name].ReadOnly = false;
            }

            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_FILE_DAT.Name))
            {
                table.Columns[PlateOffcut_Table.Col.PLO_FILE_DAT.Name].AllowDBNull = true;
                table.Columns[PlateOffcut_Table.Col.PLO_FILE_DAT.Name].ReadOnly = false;
            }

            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_CZE_MACH_GROUP.Name))
            {
                table.Columns[PlateOffcut_Table.Col.PLO_CZE_MACH_GROUP.Name].AllowDBNull = true;
                table.Columns[PlateOffcut_Table.Col.PLO_CZE_MACH_GROUP.Name].ReadOnly = false;
            }

            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_INF_OF_NOM.Name))
            {
                table.Columns[PlateOffcut_Table.Col.PLO_INF_OF_NOM.Name].AllowDBNull = true;
                table.Columns[PlateOffcut_Table.Col.PLO_INF_OF_NOM.Name].ReadOnly = false;
            }

            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_INF_OF_ID.Name))
            {
                table.Columns[PlateOffcut_Table.Col.PLO_INF_OF_ID.Name].AllowDBNull = true;
                table.Columns[PlateOffcut_Table.Col.PLO_INF_OF_ID.Name].ReadOnly = false;
            }

            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_INF_OF_NAME.Name))
            {
                table.Columns[PlateOffcut_Table.Col.PLO_INF_OF_NAME.Name].AllowDBNull = true;
                table.Columns[PlateOffcut_Table.Col.PLO_INF_OF_NAME.Name].ReadOnly = false;
            }

            if (table.Columns.Contains(PlateOffcut_Table.Col.PLO_INF_OF_Q.Name))
            {
                table.Columns[PlateOffcut_Table.Col.PLO_INF_OF_Q.Name].AllowDBNull = true;
                table.Columns[PlateOffcut_Table.Col.PLO_INF_OF_Q.Name].ReadOnly = false;
            }
            #endregion Adapte table schema
        }

        /// <summary>
        /// Get plate offcuts for bar nesting
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns>PlateOffcut_Table</returns>
        public static object GetForBarNesting(int cpyId)
        {
            // string.Format with no arguments returns the procedure name followed by a newline.
            // The result is typed as object although it is a PlateOffcut_Table, so callers must
            // cast it.
            string sp = string.Format("PlateOffcut_Get" + Environment.NewLine);
            return new PlateOffcut_Table(ConnexionManager.PlmMain.GetSP(ref _LastAdapter, sp, "@CPY_ID", cpyId.ToInt32(0)));
        }

        /// <summary>
        /// Get plateOffcut list for bar nesting
        /// </summary>
        /// <param name="bradavan">List of ids</param>
        /// <returns>PlateOffcut_Table</returns>
        public static PlateOffcut_Table GetForBarNestingByListId(List<int> bradavan)
        {
            // The whole id list is passed as the single @PL_ID value to GetSP. The adapter is
            // stored in _LastAdapter like the other stored-procedure getters.
            string request = "PlateOffcut_GetByListId" + Environment.NewLine;
            return new PlateOffcut_Table(ConnexionManager.PlmMain.GetSP(ref _LastAdapter, request, "@PL_ID", bradavan));
        }
    }
}
