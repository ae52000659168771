/*
 * Builds SQL text and database commands around the MATERIAL table and the tables linked to it:
 * nesting pieces, parts, packages, equivalences, companies, bars, debits and offcuts. Results are
 * wrapped in Material_Table or SP_DataTable. Most methods fall back to ConnexionManager.Default
 * when no connection is passed, while a few always use ConnexionManager.PlmMain. Every fetch that
 * goes through GetSPById, GetSPAll, GetSPByIds, GetSPTableEtDataAdapter or GetEmptyDataTable
 * stores the returned data adapter in the shared static field po, and Save passes that adapter to
 * SaveTable. A save therefore uses the adapter of the latest such fetch. Many fetches turn
 * exceptions into null, sometimes after logging. GetMaterialEqualityEquivalence works only in
 * memory and merges equality and equivalence ids.
 */
using Microsoft.SqlServer.Server;
using NormeLin.Base.Equivalence;
using NormeLin.Base.MaterialEquality;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Base;

namespace NormeLin.Base.Material
{
    public static partial class Material_Factory
    {
        /// <summary>
        /// Adapter shared by every caller of this class. It is overwritten by each fetch listed in
        /// the overview, whatever the thread or table, and it is read only by Save. Calling another
        /// fetch between loading a table and saving it changes the adapter that the save uses.
        /// </summary>
        static DbDataAdapter po;

        /// <summary>
        /// renvoie la requête qui liste les Materials à partir de la table MATERIAL
        /// </summary>
        public static string requeteGetAll()
        {
            // Builds text only; the caller runs it. It selects MAT_ID and MAT_NAM of every row,
            // with no filter and no ordering. Each fragment starts with a space so that the
            // keywords never run together when appended.
            string sCommande = "";
            sCommande = sCommande + " SELECT";
            sCommande = sCommande + " MATERIAL.MAT_ID,";
            sCommande = sCommande + " MATERIAL.MAT_NAM";
            sCommande = sCommande + " FROM MATERIAL ";
            return sCommande;
        }

        /// <summary>
        /// renvoie la requête qui lit un Material à partir de son ID dans la table Material
        /// </summary>
        /// <param name="matId">id material </param>
        public static string requeteGetMatId(int matId)
        {
            string sCommande = "";
            sCommande = sCommande + " SELECT";
            sCommande = sCommande + " MATERIAL.*";
            sCommande = sCommande + " FROM";
            sCommande = sCommande + " MATERIAL";
            sCommande = sCommande + " WHERE";
            // The id is appended as decimal digits, so an id of 12 yields "WHERE MATERIAL.MAT_ID
            // =12" at the end of the text.
            sCommande = sCommande + " MATERIAL.MAT_ID =" + matId.ToString();
            return sCommande;
        }

        /// <summary>
        ///  renvoie la requête qui lit les enregistrements concernés par une valeur de Scope dans la table MATERIAL
        /// </summary>
        public static string requeteGetByMatScope(int iScope)
        {
            // Returns all columns of the rows whose MAT_SCO_ID equals the scope. GetByScope(int)
            // runs this text, so the scope reaches the server as literal digits, for example "
            // MATERIAL.MAT_SCO_ID = 3".
            string sCommande = " SELECT MATERIAL.* FROM MATERIAL WHERE ";
            sCommande = sCommande + " MATERIAL.MAT_SCO_ID = " + iScope.ToString();
            return sCommande;
        }

        /// <summary>
        /// Text for the materials of one nesting, joined through NESTING_PIECE.NES_PIE_MAT. There
        /// is no DISTINCT, so a material used by several pieces of the same nesting comes back once
        /// per piece.
        /// </summary>
        public static string RequestGetForNesting(int nesId)
        {
            string sCommande = "";
            sCommande += " SELECT" + System.Environment.NewLine;
            sCommande += " MATERIAL.MAT_ID," + System.Environment.NewLine;
            sCommande += " MATERIAL.MAT_NAM," + System.Environment.NewLine;
            sCommande += " MATERIAL.MAT_TYP_ID ," + System.Environment.NewLine;
            sCommande += " MATERIAL.MAT_DEN, " + System.Environment.NewLine;
            sCommande += " MATERIAL.MAT_SCO_ID ," + System.Environment.NewLine;
            sCommande += " MATERIAL.MAT_THI" + System.Environment.NewLine;
            sCommande += " FROM" + System.Environment.NewLine;
            sCommande += " MATERIAL" + System.Environment.NewLine;
            sCommande += " INNER JOIN NESTING_PIECE ON NESTING_PIECE.NES_PIE_MAT=MATERIAL.MAT_ID";
            sCommande += " WHERE NESTING_PIECE.NES_PIE_NES_ID=" + nesId.ToString();

            return sCommande;
        }

        /// <summary>
        /// Three cases decide the WHERE part. A null set adds no WHERE and lists every material. An
        /// empty set produces "WHERE 0 = 1" and matches nothing. Otherwise an IN list of the parsed
        /// ids is built.
        /// </summary>
        public static string RequestGetForIdList(System.Collections.Generic.HashSet<string> matIdList)
        {
            string sCommande = "";
            sCommande += " SELECT" + System.Environment.NewLine;
            sCommande += " MATERIAL.MAT_ID," + System.Environment.NewLine;
            sCommande += " MATERIAL.MAT_NAM" + System.Environment.NewLine;
            sCommande += " FROM" + System.Environment.NewLine;
            sCommande += " MATERIAL" + System.Environment.NewLine;
            if (matIdList != null)
            {
                sCommande += "WHERE " + System.Environment.NewLine;
                if (matIdList.Count > 0)
                {
                    sCommande += " MATERIAL.MAT_ID IN" + System.Environment.NewLine;
                    sCommande += "  ( " + System.Environment.NewLine;

                    // bFirst places a comma before every value except the first, so the list never
                    // starts or ends with a separator.
                    var bFirst = true;
                    foreach (var val in matIdList)
                    {
                        if (bFirst == false) {
                            sCommande += " , " + System.Environment.NewLine;
                        }
                        // Each entry is trimmed and parsed, and an entry that is not an integer
                        // becomes -1 so that the IN list stays syntactically valid. For example,
                        // {" 5", "x"} gives "5 , -1". The order of the values follows the HashSet
                        // enumeration, which does not matter for IN.
                        sCommande += int.TryParse(val.Trim(), out int matId) ? matId.ToString() : "-1";
                        bFirst = false;
                    }
                    sCommande += System.Environment.NewLine + " ) ";
                }
                else {
                    // An always-false condition is written so that the WHERE opened above is not
                    // left dangling; an empty set therefore returns no rows rather than all of
                    // them.
                    sCommande += " 0 = 1" + System.Environment.NewLine;
                }
            }
            return sCommande;
        }

        /// <summary>
        /// Requete qui ne renvoi que le MAT_ID, le MAT_NAM et le MAT_DEN de la table MATERIAL 
        /// </summary>
        /// <param name="excludeMatId">identifiant de matière à exclure</param>
        public static string GetQueryForOnlyNameAndDescription(int excludeMatId = -1)
        {
            // Keeps only rows with MATERIAL_STATE = 0 and a MAT_TYP_ID other than 4.
            string sCommande = string.Empty;
            sCommande += " SELECT" + System.Environment.NewLine;
            sCommande += " MATERIAL.MAT_ID," + System.Environment.NewLine;
            sCommande += " MATERIAL.MAT_NAM," + System.Environment.NewLine;
            sCommande += " MATERIAL.MAT_DEN" + System.Environment.NewLine;
            sCommande += " from " + System.Environment.NewLine;
            sCommande += " MATERIAL " + System.Environment.NewLine;
            sCommande += " where" + System.Environment.NewLine;
            sCommande += " MATERIAL_STATE = 0" + System.Environment.NewLine;
            sCommande += " and MATERIAL.MAT_TYP_ID <> 4" + System.Environment.NewLine;
            // The exclusion is added only for a positive id, so the default of -1 or a value of 0
            // adds nothing. An excludeMatId of 7 appends "and MATERIAL.MAT_ID <> 7".
            if (excludeMatId > 0)
            {
                sCommande += " and MATERIAL.MAT_ID <> " + excludeMatId + System.Environment.NewLine;
            }

            return sCommande;
        }

        /// <summary>
        /// Requete qui renvoi le stock de produit matière
        /// </summary>
        public static string GetQueryForStockProductsMaterial()
        {
            // PACKAGE_PACKAGE is joined to PACKAGE through PAP_PAC_ID and to PACKAGE_1 through the
            // parent id PAP_PAC_ID_P. MATERIAL is reached through PACKAGE.PAC_MAT, and
            // PACKAGE_PIECE is matched on the same parent id. Only packages with PAC_ORI above 3
            // are kept. DISTINCT collapses the repeats caused by several pieces or links that
            // point to the same material.
            return " select distinct	" + System.Environment.NewLine +
                                "	MATERIAL.*" + System.Environment.NewLine +
                                "	from" + System.Environment.NewLine +
                                "	( ( ( PACKAGE_PACKAGE inner join PACKAGE on PACKAGE.PAC_ID=PACKAGE_PACKAGE.PAP_PAC_ID ) inner join PACKAGE as PACKAGE_1 on PACKAGE_1.PAC_ID=PACKAGE_PACKAGE.PAP_PAC_ID_P ) inner join MATERIAL on MATERIAL.MAT_ID=PACKAGE.PAC_MAT ) inner join PACKAGE_PIECE on PACKAGE_PACKAGE.PAP_PAC_ID_P=PACKAGE_PIECE.PAP_PAC_ID_P" + System.Environment.NewLine +
                                "	where PACKAGE.PAC_ORI>3" + System.Environment.NewLine;
        }

        public static string GetQueryByMatTypId(int matTypId)
        {
            // All columns of the rows whose mat_typ_id equals the given value, with the value
            // appended as digits.
            return " select * from material where mat_typ_id= " + matTypId.ToString();
        }

        /// <summary>
        /// rempli un objet table avec un Material correspondant à un ID 
        /// </summary>
        public static Material_Table GetById(int iIdMaterial, ConnectionFlavorBase cnxObject = null)
        {
            // The same null fallback opens most methods in this class, so callers may omit the
            // connection to use the default one.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // po is passed by ref so that GetSPById can set the adapter that a later Save will
            // use. No try/catch is used here, so any failure reaches the caller.
            return new Material_Table(cnxObject.GetSPById("MATERIAL", "MAT_ID", iIdMaterial, ref po, ""));
        }

        public static Material_Table GetByNam(string MAT_NAM, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable tbl = null;
            try
            {
                // The name is bound below as the @PMAT_NAM parameter of type String instead of
                // being inserted in the text.
                var strSql = "SELECT " + System.Environment.NewLine;

                strSql += " MATERIAL.*" + System.Environment.NewLine;
                strSql += "  FROM" + System.Environment.NewLine;
                strSql += " MATERIAL" + System.Environment.NewLine;
                strSql += " WHERE" + System.Environment.NewLine;
                strSql += " MATERIAL.MAT_NAM=@PMAT_NAM" + System.Environment.NewLine;

                var command = cnxObject.GetCommand(strSql);

                cnxObject.AddParameter(command, "@PMAT_NAM", System.Data.DbType.String, MAT_NAM);
                // GetSPTableEtDataAdapter fills tbl through its ref argument and returns the
                // adapter, which replaces po.
                po = cnxObject.GetSPTableEtDataAdapter(command, ref tbl);

                return new Material_Table(tbl);
            }
            catch
            {
                // Any failure, including one while building the command, yields null instead of an
                // exception, so callers must check the result.
                return null;
            }
        }

        public static Material_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Loads the whole MATERIAL table through GetSPAll, passing MAT_NAM as the last
            // argument. As with GetById, errors propagate to the caller.
            return new Material_Table(cnxObject.GetSPAll("MATERIAL", ref po, "MAT_NAM"));
        }

        public static Material_Table GetByScope(int matScope, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable tbl = null;
            try
            {
                // Reuses the text of requeteGetByMatScope, so this overload and that builder must
                // stay in step.
                var command = cnxObject.GetCommand(requeteGetByMatScope(matScope));
                po = cnxObject.GetSPTableEtDataAdapter(command, ref tbl);
                return new Material_Table(tbl);
            }
            catch
            {
                return null;
            }
        }

        public static Material_Table GetFromParts(System.Collections.Generic.List<SqlDataRecord> partList)
        {
            SP_DataTable tbl = null;
            try
            {
                // This method takes no connection argument and always runs on
                // ConnexionManager.PlmMain. DISTINCT makes a material shared by several of the
                // listed parts appear once.
                var strSql = string.Empty;
                strSql += " SELECT distinct MATERIAL.* " + System.Environment.NewLine;
                strSql += " FROM " + System.Environment.NewLine;
                strSql += " (PIECE_PART INNER JOIN MATERIAL ON MATERIAL.MAT_ID = PIECE_PART.PIE_PAR_MAT_ID)" + System.Environment.NewLine;

                strSql += " WHERE " + System.Environment.NewLine;
                strSql += " PIECE_PART.PIE_PAR_ID IN (" + System.Environment.NewLine;
                strSql += " dbo.TVF_IDFROMIDLIST (@PartIds)" + System.Environment.NewLine;
                strSql += ")" + System.Environment.NewLine;

                var command = ConnexionManager.PlmMain.GetCommand(strSql);
                // The SqlDataRecord rows are sent as a table-valued parameter of type dbo.IDLIST,
                // and the server function dbo.TVF_IDFROMIDLIST serves as the set for the IN test.
                ConnexionManager.PlmMain.AddTableParameter(command, "@PartIds", partList, "dbo.IDLIST");

                po = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref tbl);

                return new Material_Table(tbl);
            }
            catch
            {
                // Unlike the sibling fetches, errors are rethrown with their original stack
                // instead of becoming null.
                throw;
            }
        }

        public static Material_Table GetStockProductsMaterial()
        {
            SP_DataTable tbl = null;
            try
            {
                // Runs the stock-package query on PlmMain and returns null on any failure.
                var cmd = ConnexionManager.PlmMain.GetCommand(GetQueryForStockProductsMaterial());
                po = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

                return new Material_Table(tbl);
            }
            catch
            {
                return null;
            }
        }

        public static Material_Table GetByMaterialType(int matTypId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable tbl = null;
            try
            {
                // Runs the text of GetQueryByMatTypId on the given or default connection; failures
                // give null.
                var cmd = cnxObject.GetCommand(GetQueryByMatTypId(matTypId));
                po = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);

                return new Material_Table(tbl);
            }
            catch
            {
                return null;
            }
        }

        public static Material_Table GetByIds(System.Collections.Generic.List<int> matIdList, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable tbl = null;
            try
            {

                // Command building is delegated to GetCommandForIdList with the same connection.
                // The ids travel as a list parameter, so the SQL text is the same whatever the
                // number of ids.
                var cmd = GetCommandForIdList(matIdList, cnxObject);
                po = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);

                return new Material_Table(tbl);
            }
            catch
            {
                return null;
            }
        }

        public static Material_Table GetByIds(System.Collections.Generic.HashSet<int> matIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                // Only ConnectionMsSqlBase exposes GetSPByIds. Any other connection type reaches
                // the throw, and the catch below logs it and turns it into null.
                if (cnxObject is ConnectionMsSqlBase connObjectMs)
                {
                    return new Material_Table(connObjectMs.GetSPByIds("MATERIAL", "MAT_ID", matIds, ref po, ""));
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("GetByIds de Material_Factory ne sait pas gérer un type de connexion autre que SqlServer/MsSql");
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged before returning null, unlike the int overloads that
                // return null silently.
                Log.WriteLog(ex, "", "", false);

                return null;
            }
        }

        public static Material_Table GetByScope(MaterialScope materialScope, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                // GetSPById is reused with MAT_SCO_ID as the column and the enum's integer value
                // as the key. This is the enum counterpart of GetByScope(int), but it logs
                // failures.
                return new Material_Table(cnxObject.GetSPById("MATERIAL", "MAT_SCO_ID", (int)materialScope, ref po, ""));
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
                return null;
            }
        }

        public static Material_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Also replaces po, so a later Save uses the adapter that came with this table.
            return new Material_Table(cnxObject.GetEmptyDataTable("MATERIAL", ref po));
        }

        /// <summary>
        /// Récupère la liste des équivalent d'un matériau en fonction de son identifiant et de l'identifiant de la Company en cours.
        /// <para>
        /// Si l'identifiant de la company en cours est fourni alors on récupère égalemet pour chaque materiau son nom spécifique a la company.
        /// </para>
        /// </summary>
        public static Material_Table GetMaterialEquivalenceByMaterialIds(System.Collections.Generic.HashSet<int> materialIds, int companyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable tbl = null;

            try
            {
                // A null or empty set returns null before any query, which callers cannot tell
                // apart from a failed query.
                if (materialIds == null || !materialIds.Any())
                {
                    return null;
                }

                // Exactly one id selects the single-id path, which binds that id to @MAT_ID. Any
                // larger set leaves this value null and takes the list path.
                var tryGetAsUniqueIdParam = materialIds != null && materialIds.Any() && materialIds?.Count == 1 ?
                    materialIds.First()
                    : (int?)null;

                // A companyId of 0 or below skips both the MATERIAL_COMPANY join fragment and its
                // @COM_COM_ID parameter.
                var askForCompanyName = companyId > 0;

                var strQuery = @"
                    SELECT
                        MATERIAL.MAT_ID,
                        MATERIAL.MAT_NAM,
                        MATERIAL.MAT_DEN,
                        MATERIAL.MAT_TYP_ID,
                        MATERIAL.MAT_SCO_ID,
                        MATERIAL.MAT_THI,
                        MATERIAL_STATE
                    FROM
                        MATERIAL ";

                if (tryGetAsUniqueIdParam.HasValue)
                {
                    // Single-id path: the company join fragment, passed through the If extension
                    // with askForCompanyName, goes at {0} ahead of "WHERE MATERIAL.MAT_ID =
                    // @MAT_ID". Rows come straight from MATERIAL, with no equivalence join.
                    strQuery += string.Format(@" {0}
                    WHERE MATERIAL.MAT_ID = @MAT_ID", @"
                    LEFT JOIN MATERIAL_COMPANY
                        ON MATERIAL.MAT_ID = MATERIAL_COMPANY.COM_MAT_ID
                        AND MATERIAL_COMPANY.COM_COM_ID = @COM_COM_ID".If(askForCompanyName));
                }
                else
                {
                    // List path: MATERIAL is inner-joined to MATERIAL_EQUIVALENCE on MEQ_MAT_ID,
                    // with the company fragment at {0}. The id set is handed below to
                    // AddIdListParameter together with the column name MEQ_MEQ_ID.
                    strQuery += string.Format(@"
                    INNER JOIN MATERIAL_EQUIVALENCE 
                        ON MATERIAL.MAT_ID = MATERIAL_EQUIVALENCE.MEQ_MAT_ID {0} ", @"
                    LEFT JOIN MATERIAL_COMPANY
                        ON MATERIAL.MAT_ID = MATERIAL_COMPANY.COM_MAT_ID
                        AND MATERIAL_COMPANY.COM_COM_ID = @COM_COM_ID".If(askForCompanyName));
                }

                // The state filter must fit the clause already built. The single-id text already
                // has a WHERE, so it appends AND. The list text has none yet, so it opens WHERE.
                // Swapping the two would produce invalid SQL.
                strQuery += tryGetAsUniqueIdParam.HasValue ? @"
                    AND MATERIAL_STATE = 0" : @"
                    WHERE MATERIAL_STATE = 0";

                var requestCommand = cnxObject.GetCommand(strQuery);

                // @COM_COM_ID is bound only when askForCompanyName inserted the join fragment that
                // refers to it.
                if (askForCompanyName)
                {
                    cnxObject.AddIntParameter(requestCommand, "@COM_COM_ID", companyId);
                }

                // The single-id path works on any connection type. A set of several ids needs
                // ConnectionMsSqlBase; otherwise the throw below is logged by the catch and the
                // method returns null.
                if (tryGetAsUniqueIdParam.HasValue)
                {
                    cnxObject.AddIntParameter(requestCommand, "@MAT_ID", tryGetAsUniqueIdParam.Value);
                }
                else if (cnxObject is ConnectionMsSqlBase connectionMs)
                {
                    connectionMs.AddIdListParameter(requestCommand, materialIds, "MEQ_MEQ_ID");
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException(nameof(GetMaterialEquivalenceByMaterialIds));
                }

                // The filled table replaces po, like every other fetch here.
                po = cnxObject.GetSPTableEtDataAdapter(requestCommand, ref tbl, false);

                return new Material_Table(tbl);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, "", "", false);

                return null;
            }
        }

        public static SP_DataTable GetMaterialWithEquivalenceUse(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable tbl = null;
            try
            {
                // The column list and the joins depend on cpyId in step: COM_MAT_DEN is selected
                // only when the MATERIAL_COMPANY left join that provides it is added.
                var strSql = "" + System.Environment.NewLine;
                strSql += " SELECT MATERIAL.MAT_ID, MATERIAL.MAT_NAM";

                if (cpyId > 0)
                {
                    strSql += " , MATERIAL_COMPANY.COM_MAT_DEN";
                }

                strSql += " FROM" + System.Environment.NewLine;
                strSql += " MATERIAL";
                strSql += " inner join MATERIAL_EQUIVALENCE on MATERIAL.MAT_ID=MATERIAL_EQUIVALENCE.MEQ_MAT_ID ";
                if (cpyId > 0)
                {
                    strSql += " left outer JOIN MATERIAL_COMPANY ON  MATERIAL.MAT_ID=MATERIAL_COMPANY.COM_MAT_ID AND MATERIAL_COMPANY.COM_COM_ID=@COM_COM_ID ";
                }

                // Keeps materials whose MEQ_MEQ_ID appears among the MAT_IDs of materials that
                // have an equivalence row with MEQ_MEQ_ID greater than 0.
                strSql += " WHERE MATERIAL_EQUIVALENCE.MEQ_MEQ_ID in";
                strSql += " (select MATERIAL.MAT_ID from MATERIAL inner join MATERIAL_EQUIVALENCE on MATERIAL.MAT_ID=MATERIAL_EQUIVALENCE.MEQ_MAT_ID where MATERIAL_EQUIVALENCE.MEQ_MEQ_ID > 0 )";

                var command = cnxObject.GetCommand(strSql);

                // The company parameter is bound under the same cpyId > 0 test that inserted
                // @COM_COM_ID in the text.
                if (cpyId > 0)
                {
                    cnxObject.AddParameter(command, "@COM_COM_ID", System.Data.DbType.Int32, cpyId);
                }

                po = cnxObject.GetSPTableEtDataAdapter(command, ref tbl);
                // A composite key on MAT_ID and MAT_NAM is set after the fill. If the joins return
                // the same pair twice, setting DataTable.PrimaryKey throws and the catch returns
                // null.
                tbl.PrimaryKey = new[] { tbl.Columns["MAT_ID"], tbl.Columns["MAT_NAM"] };
                return tbl;
            }
            catch
            {
                return null;
            }
        }

        public static SP_DataTable GetMaterialWithEquivalenceUseInProject(int comId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable tbl = null;
            try
            {
                // Three nested levels. The innermost lists distinct materials that have an
                // equivalence row and are used by a PIECE_PART of any revision of the project. The
                // middle level keeps those with MEQ_MEQ_ID greater than 0. The outer level returns
                // materials whose MEQ_MEQ_ID is among those ids.
                var strSql = "" + System.Environment.NewLine;
                strSql += " SELECT" + System.Environment.NewLine;
                strSql += " MATERIAL.MAT_ID," + System.Environment.NewLine;
                strSql += " MATERIAL.MAT_NAM" + System.Environment.NewLine;
                strSql += " FROM" + System.Environment.NewLine;
                strSql += " MATERIAL" + System.Environment.NewLine;
                strSql += " inner join MATERIAL_EQUIVALENCE ON MATERIAL.MAT_ID=MATERIAL_EQUIVALENCE.MEQ_MAT_ID" + System.Environment.NewLine;
                strSql += " WHERE MATERIAL_EQUIVALENCE.MEQ_MEQ_ID in" + System.Environment.NewLine;

                strSql += " (select " + System.Environment.NewLine;
                strSql += " MATERIAL.MAT_ID" + System.Environment.NewLine;
                strSql += " from" + System.Environment.NewLine;
                strSql += " MATERIAL" + System.Environment.NewLine;
                strSql += " inner join MATERIAL_EQUIVALENCE on MATERIAL.MAT_ID=MATERIAL_EQUIVALENCE.MEQ_MAT_ID" + System.Environment.NewLine;
                strSql += " where " + System.Environment.NewLine;
                strSql += " MATERIAL_EQUIVALENCE.MEQ_MEQ_ID > 0" + System.Environment.NewLine;

                strSql += " and MATERIAL.MAT_ID IN " + System.Environment.NewLine;
                strSql += " ( " + System.Environment.NewLine;

                strSql += " select distinct " + System.Environment.NewLine;

                strSql += " MATERIAL.MAT_ID" + System.Environment.NewLine;

                strSql += " FROM " + System.Environment.NewLine;

                strSql += " (MATERIAL INNER JOIN MATERIAL_EQUIVALENCE ON MATERIAL.MAT_ID = MATERIAL_EQUIVALENCE.MEQ_MAT_ID) " + System.Environment.NewLine;

                strSql += " INNER JOIN PIECE_PART ON PIECE_PART.PIE_PAR_MAT_ID = MATERIAL.MAT_ID " + System.Environment.NewLine;

                strSql += " INNER JOIN PROJECT_REVISION ON PIECE_PART.PIE_PAR_PRE_ID = PROJECT_REVISION.PRE_ID " + System.Environment.NewLine;

                strSql += " WHERE PROJECT_REVISION.PRE_PRJ_ID=@PRJ_PRJ_ID " + System.Environment.NewLine;

                // This parenthesis closes the innermost project subquery, and the one after it
                // closes the middle subquery opened at "(select".
                strSql += " )" + System.Environment.NewLine;

                strSql += " )" + System.Environment.NewLine;

                var command = cnxObject.GetCommand(strSql);

                // comId is bound as @PRJ_PRJ_ID and compared with PROJECT_REVISION.PRE_PRJ_ID.
                cnxObject.AddParameter(command, "@PRJ_PRJ_ID", System.Data.DbType.Int32, comId);

                po = cnxObject.GetSPTableEtDataAdapter(command, ref tbl);
                // Same composite key as in GetMaterialWithEquivalenceUse; duplicate MAT_ID and
                // MAT_NAM pairs end in the catch and return null.
                tbl.PrimaryKey = new[] { tbl.Columns["MAT_ID"], tbl.Columns["MAT_NAM"] };
                return tbl;
            }
            catch
            {
                return null;
            }
        }

        public static SP_DataTable GetMaterialByBarId(int barId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable tbl = null;
            try
            {
                // Returns all material columns linked to one bar through MATERIAL_BAR. The result
                // is a plain SP_DataTable with no key set, and null on failure.
                var strSql = "" + System.Environment.NewLine;
                strSql += " SELECT MATERIAL.*" + System.Environment.NewLine;
                strSql += " FROM" + System.Environment.NewLine;
                strSql += " MATERIAL" + System.Environment.NewLine;
                strSql += " inner join MATERIAL_BAR  ON MATERIAL.MAT_ID= MATERIAL_BAR.MAT_BAR_MAT_ID" + System.Environment.NewLine;
                strSql += " WHERE MATERIAL_BAR.MAT_BAR_BAR_ID=@BAR_ID" + System.Environment.NewLine;

                var command = cnxObject.GetCommand(strSql);
                cnxObject.AddParameter(command, "@BAR_ID", System.Data.DbType.Int32, barId);
                po = cnxObject.GetSPTableEtDataAdapter(command, ref tbl);
                return tbl;
            }
            catch
            {
                return null;
            }
        }

        public static DbCommand GetCommandNotInIdList(System.Collections.Generic.List<int> idList)
        {
            // A null list is replaced by an empty one. Because NOT IN over an empty set is true
            // for every row, the command then matches all materials.
            if (idList == null)
            {
                idList = new System.Collections.Generic.List<int>();
            }

            var strSqlCommand = "";
            strSqlCommand = strSqlCommand + " select" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " MATERIAL.*" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " from " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " MATERIAL " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " where " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " NOT MATERIAL.MAT_ID in ( " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " dbo.TVF_IDFROMIDLIST (@MatIds) " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " )" + System.Environment.NewLine;

            try
            {
                // The command is built and parameterised on PlmMain but not executed; the caller
                // runs it. A failure is logged and gives null.
                var cmd = ConnexionManager.PlmMain.GetCommand(strSqlCommand);
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@MatIds", idList.ToArray());

                return cmd;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, "NormeLin.Base - Material_Factory.GetCommandNotInIdList", "", false);
                return null;
            }
        }

        public static DbCommand GetCommandForIdList(System.Collections.Generic.List<int> idList, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Same text as GetCommandNotInIdList without NOT. Here a null idList is not replaced,
            // so ToArray throws, and the catch logs the error and returns null.
            var strSqlCommand = "";
            strSqlCommand = strSqlCommand + " select" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " MATERIAL.*" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " from " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " MATERIAL " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " where " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " MATERIAL.MAT_ID in ( " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " dbo.TVF_IDFROMIDLIST (@MatIds) " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " )" + System.Environment.NewLine;

            try
            {
                // The command comes from cnxObject, while the id list is attached through
                // ConnexionManager.PlmMain.AddIntListParameter.
                var cmd = cnxObject.GetCommand(strSqlCommand);
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@MatIds", idList.ToArray());

                return cmd;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, "NormeLin.Base - Material_Factory.GetCommandForIdList", "", false);
                return null;
            }
        }


        /// <summary>
        /// Renvoi la commande qui récupère la liste de Matériaux rataché a une company
        /// </summary>
        /// <param name="comIds">identifiants des companies</param>
        /// <param name="cnxObject">connexion</param>
        public static DbCommand GetCommandMaterialUseInProject(int[] comIds, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                // This method takes the concrete ConnectionMsSql type and defaults to PlmMain, not
                // to Default.
                cnxObject = ConnexionManager.PlmMain;
            }

            // Distinct materials that have an equivalence row and are used by a part in a revision
            // of any project whose PRJ_MAIN_COM_ID is among comIds. The fragments are joined
            // without newlines, each padded with spaces.
            var sCommande = "select distinct MATERIAL.*" +
                " FROM " +
                " (MATERIAL INNER JOIN MATERIAL_EQUIVALENCE ON MATERIAL.MAT_ID = MATERIAL_EQUIVALENCE.MEQ_MAT_ID) " +
                " INNER JOIN PIECE_PART ON PIECE_PART.PIE_PAR_MAT_ID = MATERIAL.MAT_ID " +
                " INNER JOIN PROJECT_REVISION ON PIECE_PART.PIE_PAR_PRE_ID = PROJECT_REVISION.PRE_ID " +
                " INNER JOIN [PROJECT] ON PROJECT_REVISION.PRE_PRJ_ID = [PROJECT].PRJ_ID " +
                " WHERE [PROJECT].PRJ_MAIN_COM_ID IN (" +
                " dbo.TVF_IDFROMIDLIST (@COM_COM_ID ) " +
                " )";

            var com = cnxObject.GetCommand(sCommande);
            // There is no try/catch here, so a failure while building or binding reaches the
            // caller.
            cnxObject.AddIntListParameter(com, "@COM_COM_ID", comIds);

            return com;
        }


        public static DbCommand GetCommandForPceIdList(System.Collections.Generic.HashSet<int> idList)
        {
            // Materials of DEBIT rows whose DEB_ID appears in DEBIT_PIECE for the listed part ids.
            // The subquery's join to MATERIAL keeps only parts whose material row exists.
            var strSqlCommand = "";
            strSqlCommand = strSqlCommand + " select" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " MATERIAL.*" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " from " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " MATERIAL " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " INNER JOIN DEBIT ON DEBIT.DEB_MAT_ID = MATERIAL.MAT_ID " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " where " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " DEBIT.DEB_ID in ( " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " SELECT" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " DEBIT_PIECE.DPI_DEB_ID" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " FROM DEBIT_PIECE" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " INNER JOIN PIECE_PART ON DEBIT_PIECE.DPI_PIE_ID = PIECE_PART.PIE_PAR_ID" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " INNER JOIN MATERIAL ON PIECE_PART.PIE_PAR_MAT_ID = MATERIAL.MAT_ID" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " where PIECE_PART.PIE_PAR_ID in (" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " dbo.TVF_IDFROMIDLIST (@PceIds) " + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " )" + System.Environment.NewLine;
            strSqlCommand = strSqlCommand + " )" + System.Environment.NewLine;

            try
            {
                // The command is created on Default and the part ids are attached through PlmMain.
                // A null idList fails at ToArray and is logged, and the method returns null.
                var cmd = ConnexionManager.Default.GetCommand(strSqlCommand);
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@PceIds", idList.ToArray());

                return cmd;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex, "NormeLin.Base - Material_Factory.GetCommandForIdList", "", false);
                return null;
            }
        }

        public static DbCommand GetDeleteByIdsCommand(System.Collections.Generic.HashSet<int> matIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Only ConnectionMsSqlBase can build the delete. Other connection types throw, and
            // nothing in this method catches it. A null matIds makes ToArray throw before the
            // delete is built.
            if (cnxObject is ConnectionMsSqlBase connBase)
            {
                return connBase.GetDeleteByIdsCommand("MATERIAL", "MAT_ID", matIds.ToArray());
            }
            else
            {
                throw new System.ArgumentOutOfRangeException("GetByIds de Material_Factory ne sait pas gérer un type de connexion autre que SqlServer/MsSql");
            }
        }


        /// <summary>
        /// Sauvegarde d'une table Material
        /// </summary>
        /// <param name="tblMaterial">table à sauvegarder</param>
        public static void Save(Material_Table tblMaterial)
        {
            // SaveTable receives po, the adapter from the latest fetch in this class, so save
            // right after loading the table. A table without a ConnectionObject throws
            // NotImplementedException.
            if (tblMaterial.ConnectionObject != null)
            {
                tblMaterial.ConnectionObject.SaveTable(po, tblMaterial);
            }
            else
            {
                throw new System.NotImplementedException("Matérial : connection null : ");
            }
        }

        /// <summary>
        /// renvoie l'ID du premier matière trouvé
        /// </summary>
        public static int GetFirst_MAT_ID(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // -1 is the result when the table has no rows or when the first row's MAT_ID is
            // DBNull.
            var i = -1;
            // Takes the first row in MAT_DEN order, so the id returned depends on the sorting of
            // MAT_DEN and not on MAT_ID.
            var r = cnxObject.GetReader("select top 1 * from [MATERIAL] ORDER BY MAT_DEN");
            if (r.Read())
            {
                if (r["MAT_ID"] != System.DBNull.Value)
                {
                    if (r["MAT_ID"] != null)
                    {
                        // The value is converted through its string form, so a numeric column of
                        // any integer type yields an int.
                        i = System.Convert.ToInt32(r["MAT_ID"].ToString());
                    }
                }
            }
            // The reader is closed on both the found and not-found paths before the id is
            // returned.
            r.Close();
            return i;
        }

        /// <summary>
        /// Test si l'ID passé en paramètre est utilisée dans le champs serveur MAT_ID 
        /// de la table PIECE_PART et renvoi "1" en cas de réussite. 0 si échec ou exception.
        /// </summary>
        public static int TestMaterialUseInPart(int matId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            System.Data.Common.DbDataReader dr = null;
            try
            {
                // The result is 1 when at least one PIECE_PART row references matId. Otherwise it
                // is 0, and any exception also gives 0, so 0 cannot tell an unused material from a
                // failed query.
                var iReturnCode = 0;
                var sCommande = "SELECT" + System.Environment.NewLine;
                sCommande = sCommande + " PIECE_PART.PIE_PAR_ID," + System.Environment.NewLine;
                sCommande = sCommande + " PIECE_PART.PIE_PAR_MAT_ID" + System.Environment.NewLine;
                sCommande = sCommande + " FROM" + System.Environment.NewLine;
                sCommande = sCommande + " PIECE_PART" + System.Environment.NewLine;
                sCommande = sCommande + " where" + System.Environment.NewLine;
                sCommande = sCommande + " PIECE_PART.PIE_PAR_MAT_ID=@MAT_ID" + System.Environment.NewLine;

                var cmd = cnxObject.GetCommand(sCommande);
                cnxObject.AddParameter(cmd, "@MAT_ID", System.Data.DbType.Int32, matId);

                // The inner try/finally closes and disposes the reader even when HasRows throws;
                // the outer catch then turns the failure into 0.
                try
                {
                    dr = cnxObject.GetReader(cmd);
                    if (dr.HasRows)
                    {
                        iReturnCode = 1;
                    }
                }
                finally
                {
                    dr.Close();
                    dr.Dispose();
                }

                return iReturnCode;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Test si l'ID passé en paramètre est utilisée dans le champs serveur MAT_ID de la table Offcut et renvoi "1" en cas de réussite. 0 si échec ou exception.
        /// </summary>
        public static int TestMaterialUseInOffcut(int matId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            System.Data.Common.DbDataReader dr = null;
            try
            {
                // Same pattern as TestMaterialUseInPart, checked against OFFCUT.OFF_MAT_ID: 1 when
                // a row exists, 0 when none exists or on any exception.
                var iReturnCode = 0;
                var sCommande = "SELECT" + System.Environment.NewLine;
                sCommande = sCommande + " OFFCUT.OFF_ID," + System.Environment.NewLine;
                sCommande = sCommande + " OFFCUT.OFF_MAT_ID" + System.Environment.NewLine;
                sCommande = sCommande + " FROM" + System.Environment.NewLine;
                sCommande = sCommande + " OFFCUT" + System.Environment.NewLine;
                sCommande = sCommande + " where" + System.Environment.NewLine;
                sCommande = sCommande + " OFFCUT.OFF_MAT_ID=@MAT_ID" + System.Environment.NewLine;

                var cmd = cnxObject.GetCommand(sCommande);
                cnxObject.AddParameter(cmd, "@MAT_ID", System.Data.DbType.Int32, matId);

                try
                {
                    dr = cnxObject.GetReader(cmd);
                    if (dr.HasRows)
                    {
                        iReturnCode = 1;
                    }
                }
                finally
                {
                    dr.Close();
                    dr.Dispose();
                }

                return iReturnCode;
            }
            catch
            {
                return 0;
            }
        }

        public static System.Collections.Generic.List<int> GetMaterialEqualityEquivalence(int matId, MaterialEqualityList materialEqualityList, Equivalence_Table equivalenceMaterialTable)
        {
            // The result always starts with matId. Either argument may be null, which skips only
            // the corresponding expansion.
            var bradavan = new System.Collections.Generic.List<int>() { matId };
            if (materialEqualityList != null)
            {
                var materialEquality = materialEqualityList.Find(matId);
                if (materialEquality != null)
                {
                    // Adds the equality members of matId except matId itself. Members are not
                    // checked against the list here, so duplicates inside BradavanMaterialId are
                    // kept.
                    foreach (var val in materialEquality.BradavanMaterialId)
                    {
                        if (val != matId)
                        {
                            bradavan.Add(val);
                        }
                    }
                }
            }

            if (equivalenceMaterialTable != null)
            {
                var bradavanEquivalence = new System.Collections.Generic.List<int>();
                // For every id gathered so far, collects the MEQ_MAT_ID of each equivalence row
                // whose MEQ_MEQ_ID equals that id, without repeats.
                foreach (var val in bradavan)
                {
                    // The id is written into a DataTable filter expression as an integer, for
                    // example "MEQ_MEQ_ID = 8".
                    var dr = equivalenceMaterialTable.SelectDataRows($"MEQ_MEQ_ID = {val}");
                    var i = 0;
                    while (i < dr.Length)
                    {
                        var j = dr[i]["MEQ_MAT_ID"].ToInt32(0);
                        if (bradavanEquivalence.Contains(j) == false)
                        {
                            bradavanEquivalence.Add(j);
                        }
                        i += 1;
                    }
                }
                // Each new equivalence id and its own equality members are added if absent. The
                // expansion goes only one level deep. Example: matId 5 with equality {5,8},
                // equivalences 5→12 and 8→20, and equality of 12 = {12,30} gives [5,8,12,30,20].
                // The equivalences of 30 are never looked up.
                foreach (var val in bradavanEquivalence)
                {
                    if (bradavan.Contains(val) == false)
                    {
                        bradavan.Add(val);
                    }
                    if (materialEqualityList != null)
                    {
                        var materialEquality = materialEqualityList.Find(val);
                        if (materialEquality != null)
                        {
                            foreach (var val1 in materialEquality.BradavanMaterialId)
                            {
                                if (bradavan.Contains(val1) == false)
                                {
                                    bradavan.Add(val1);
                                }
                            }
                        }
                    }
                }
            }
            return bradavan;
        }

        public static int DeleteByIds(System.Collections.Generic.HashSet<int> matIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Returns the value of ExecDbCommandNonQuery, called with false. A connection type
            // other than ConnectionMsSqlBase throws from GetDeleteByIdsCommand before anything
            // runs.
            var cmd = GetDeleteByIdsCommand(matIds, cnxObject);
            return cnxObject.ExecDbCommandNonQuery(cmd, false);
        }
    }
}
