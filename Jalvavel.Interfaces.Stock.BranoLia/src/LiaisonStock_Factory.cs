/*
 * Builds SQL text for stock movement, nesting and reservation lookups, runs it through
 * ConnexionManager.PlmMain or MySQLConnexionManager.Connexion, and returns DataTables, open
 * readers, yes/no flags or affected-row counts. The table-returning methods fill an SP_DataTable
 * through GetSPTableEtDataAdapter, store the adapter in the shared static _dataAdapter, and most
 * of them key the result on one column. Values enter the SQL by concatenation: text goes through
 * EscapeSql and several numeric entries through RequireInteger, while only GetFiles4OneTrackingId
 * and TestAffaire bind parameters. GetLiaisonStockReader queries DepotDAAvailable and
 * GetTrackingIdData queries GetBddInfo before building their text, and the optional Encoder drives
 * ASCII and Unicode conversion of names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm;
using NormeLin.Plm.Enums;
using static Jalvavel.Interfaces.Stock.BranoLia.BranoLiaConstante;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
    public static partial class LiaisonStock_Factory
    {
        /// <summary>
        /// Holds the adapter returned by the latest GetSPTableEtDataAdapter call. Every method
        /// below that returns a DataTable or SP_DataTable assigns it, so after any such call it
        /// refers only to that call's query. Because the field is static, successive callers
        /// replace each other's adapter.
        /// </summary>
        private static DbDataAdapter _dataAdapter;

        /// <summary>
        /// Optional converter shared by ConvertToASCII and ConvertToUnicode. While it is null, both
        /// methods return their input unchanged, so names and tracking ids are then written to and
        /// read from the database as they are.
        /// </summary>
        private static ImportEncoder _encoder;

        /// <summary>
        /// Converture des données pour l'escient Stock
        /// </summary>
        public static ImportEncoder Encoder
        {
            get => _encoder;
            // Assigning null here switches both conversions back to pass-through for every later
            // query built by this class.
            set => _encoder = value;
        }

        /// <summary>
        /// Vérification de la régularité du numero d'expedition
        /// </summary>
        /// <param name="numbon"></param>
        /// <returns></returns>
        public static DataTable VerifStock(int numbon)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            DbCommand command;
            // Only the constant 'OK' is selected, so the result is meaningful only through its row
            // count: one row per row of the numbered _F table, and no rows when that table is
            // empty. WHERE 1=1 filters nothing.
            strSql += " SELECT 'OK'"+Environment.NewLine;
            // The table name is formed from the number, e.g. numbon 512 gives FROM 512_F. Because
            // numbon is an int, the text can only hold digits and an optional minus sign.
            strSql += " FROM "+numbon+"_F WHERE 1=1"+Environment.NewLine;
            command = ConnexionManager.PlmMain.GetCommand(strSql);
            // GetSPTableEtDataAdapter fills dataTable through the ref argument and returns the
            // adapter, which replaces the one kept in _dataAdapter.
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable, false);
            return dataTable;
        }

        /// <summary>
        /// Acces à la lecture des appro en cours de production
        /// </summary>
        /// <param name="nesId"></param>
        /// <returns></returns>
        public static DataTable GetLots(int nesId, bool withNestDorrevik = true)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // Both branches select the same eight columns. The first restricts the nesting rows to
            // the given nesId. The second ignores nesId, keeps every nesting row with a lot, and
            // moves the inventory and correction tests into the inner join condition, where they
            // filter the same way a WHERE clause would.
            if (withNestDorrevik)
            {
                // L.GUID is aliased NestAppro so that the primary key set after loading can find
                // it. NES_QUANTITY becomes NB_CONSO and NES_PRODUCTION_DATE becomes
                // PRODUCTION_DATE, names that callers read from the returned table.
                strSql += " SELECT L.GUID NestAppro,L.DOC_NUMBER DOC_NUMBER,DOC_DATE,TIE_NAME,MST_PRIMARY_INFORMATION,NES_QUANTITY NB_CONSO,NES_PRODUCTION_DATE PRODUCTION_DATE,NES_IGNORE_RESERVATION"+Environment.NewLine;
                strSql += " FROM NESTING_STOCK A INNER JOIN LOTS L ON L.NES_ID = A.NES_ID WHERE A.NES_ID = "+nesId+Environment.NewLine;
                // The two flags are compared as text, and STATUS is compared with an expression
                // made from ServerBranoLiaName and a bracketed column name, not with a literal
                // value.
                strSql += " AND (DOC_AS_INVENTORY='FALSE' and doc_iscorrection='False') AND STATUS= " + ServerBranoLiaName + ".[SR_REFERENCE_STOCK.BIT_USED]"+Environment.NewLine;
            }
            else
            {
                strSql += " SELECT L.GUID NestAppro,L.DOC_NUMBER DOC_NUMBER,DOC_DATE,TIE_NAME,MST_PRIMARY_INFORMATION,NES_QUANTITY NB_CONSO,NES_PRODUCTION_DATE PRODUCTION_DATE,NES_IGNORE_RESERVATION"+Environment.NewLine;
                strSql += " FROM NESTING_STOCK A INNER JOIN LOTS L ON L.NES_ID = A.NES_ID AND (DOC_AS_INVENTORY='FALSE' and doc_iscorrection='False') WHERE"+Environment.NewLine;
                strSql += " STATUS= "  + ServerBranoLiaName + ".[SR_REFERENCE_STOCK.BIT_USED]"+Environment.NewLine;
            }
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["NestAppro"] }; ;
            return dataTable;
        }

        /// <summary>
        /// Returns the same column shape as GetLots but reads NESTING_STOCK alone, without the LOTS
        /// join, so the GUID comes from the nesting row itself. Its status is compared with
        /// ServerBranoLiaName followed by ConnexionManager.Prefix.
        /// </summary>
        public static DataTable GetContours(int nesId, bool withNestDorrevik = true)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // With withNestDorrevik true the rows are limited to nesId; with false nesId is not
            // used and every non-correction, non-inventory nesting row with the required status is
            // returned.
            if (withNestDorrevik)
            {
                strSql += " SELECT GUID NestAppro,DOC_NUMBER,DOC_DATE,TIE_NAME,MST_PRIMARY_INFORMATION,NES_QUANTITY NB_CONSO,NES_PRODUCTION_DATE PRODUCTION_DATE,NES_IGNORE_RESERVATION"+Environment.NewLine;
                strSql += " FROM NESTING_STOCK A WHERE A.NES_ID = "+nesId+Environment.NewLine;
                strSql += " AND (doc_iscorrection='False'  and doc_as_inventory='False') AND STATUS= " + ServerBranoLiaName + ConnexionManager.Prefix +Environment.NewLine;
            }
            else
            {
                strSql += " SELECT GUID NestAppro,DOC_NUMBER,DOC_DATE,TIE_NAME,MST_PRIMARY_INFORMATION,NES_QUANTITY NB_CONSO,NES_PRODUCTION_DATE PRODUCTION_DATE,NES_IGNORE_RESERVATION"+Environment.NewLine;
                strSql += " FROM NESTING_STOCK  WHERE (doc_iscorrection='False'  and doc_as_inventory='False') AND STATUS= " + ServerBranoLiaName + ConnexionManager.Prefix + Environment.NewLine;
            }
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // Keyed on NestAppro like GetLots, so a repeated or null GUID in the loaded rows makes
            // this assignment throw.
            dataTable.PrimaryKey = new[] { dataTable.Columns["NestAppro"] }; ;
            return dataTable;
        }

        /// <summary>
        /// Accès à la lecture des appro déjà passée en made
        /// </summary>
        /// <param name="numbon"></param>
        /// <returns></returns>
        public static DataTable GetBarAlreadyProduced(int numbon)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // Returns only ART_COMPONENT_OF for lines whose stock reference has BIT_USED = -1,
            // whose ART_FF_APP equals numbon, whose ART_FF_CDE is null and whose matching line in
            // the numbered _F table has ART_IS_BILLED = 0.
            strSql += " SELECT ART_COMPONENT_OF "+Environment.NewLine;
            strSql += "        FROM " + ServerBranoLiaName + "[{F1567001-1A38-11D4-830C-00C04F50C251}]"+Environment.NewLine;
            strSql += "        LEFT OUTER JOIN " + ServerBranoLiaName + "[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID]" + Environment.NewLine;
            // The correlated subquery reads the numbered _F table by FTL_INDEX = ART_FF_FTL. A
            // line with no match yields NULL, which fails the comparison with 0, so that row is
            // left out of the result.
            strSql += "        WHERE " + ServerBranoLiaName + "[SR_REFERENCE_STOCK.BIT_USED]=-1 AND " + numbon + " = ART_FF_APP AND (SELECT" + Environment.NewLine;
            strSql += "                ART_IS_BILLED" + Environment.NewLine;
            strSql += "              FROM " + numbon + "_F" + Environment.NewLine;
            strSql += "             WHERE FTL_INDEX = ART_FF_FTL" + Environment.NewLine;
            strSql += "        ) = 0 AND ART_FF_CDE IS NULL"+Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_COMPONENT_OF"] }; ;
            return dataTable;
        }

        /// <summary>
        /// Accès à la lecture des appro déjà passée en made
        /// </summary>
        /// <param name="numbon"></param>
        /// <returns></returns>
        public static DataTable GetBarPartialProduced(int numbon)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // Same filter as GetBarAlreadyProduced except ART_FF_CDE IS NOT NULL, so the two
            // methods split the same unbilled lines by whether ART_FF_CDE is set. This one returns
            // ART_COMPLEMENT instead of the component.
            strSql += " SELECT ART_COMPLEMENT"+Environment.NewLine;
            strSql += "        FROM " + ServerBranoLiaName + "[{F1567001-1A38-11D4-830C-00C04F50C251}]" + Environment.NewLine;
            strSql += "        LEFT OUTER JOIN " + ServerBranoLiaName + "[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID]" + Environment.NewLine;
            strSql += "        WHERE " + ServerBranoLiaName + "[SR_REFERENCE_STOCK.BIT_USED]=-1 AND " + numbon + " = ART_FF_APP AND (SELECT"+Environment.NewLine;
            strSql += "                            ART_IS_BILLED"+Environment.NewLine;
            strSql += "       FROM " + numbon + "_F"+Environment.NewLine;
            strSql += "       WHERE FTL_INDEX = ART_FF_FTL"+Environment.NewLine;
            strSql += "      ) = 0 AND ART_FF_CDE IS NOT NULL"+Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_COMPLEMENT"] }; ;
            return dataTable;
        }

        /// <summary>
        /// Accès à la lecture des appro en attente de production 
        /// </summary>
        /// <param name="numbon"></param>
        /// <returns></returns>
        public static DataTable GetNestingApproInWait(int numbon)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // DISTINCT collapses rows repeated by the joins. The eleven columns and their aliases,
            // Lot and DOC_NUMBER, match GetReservedProjectInWait, so callers can read both tables
            // with the same column names.
            strSql += " SELECT DISTINCT"+Environment.NewLine;
            strSql += "        ART_STOCK,"+Environment.NewLine;
            strSql += "        ART_COMPONENT_OF,"+Environment.NewLine;
            strSql += "        ART_COMPLEMENT,"+Environment.NewLine;
            strSql += "        ART_DESIGNATION,"+Environment.NewLine;
            strSql += "        ART_POSITION,"+Environment.NewLine;
            strSql += "        ART_ARTICLE,"+Environment.NewLine;
            strSql += "        ART_INDICE,"+Environment.NewLine;
            strSql += "        MST_UNIT,"+Environment.NewLine;
            strSql += "        NS.GUID Lot,"+Environment.NewLine;
            strSql += "        ART_QTE_RESERVED,"+Environment.NewLine;
            strSql += "        DOC_NUMBER"+Environment.NewLine;
            strSql += "        FROM (" + ServerBranoLiaName + "[{F1567001-1A38-11D4-830C-00C04F50C251}]" + Environment.NewLine;
            strSql += "        INNER JOIN " + ServerBranoLiaName + "[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID]) INNER JOIN NESTING_STOCK NS ON NS.NES_ID = " +Environment.NewLine;
            // The nesting id to join on is the result of dbo.ExtractFirstString applied three
            // times to ART_COMPONENT_OF with '#', '_' and 'P'. The following INNER JOIN to LOTS
            // keeps only lines whose nesting row has a lot.
            strSql += "        dbo.ExtractFirstString(dbo.ExtractFirstString(dbo.ExtractFirstString(ART_COMPONENT_OF,'#'),'_'), 'P') INNER JOIN LOTS L ON L.GUID = NS.GUID "+Environment.NewLine;
            strSql += " WHERE " + ServerBranoLiaName + "[SR_REFERENCE_STOCK.BIT_USED]=-1 AND " + numbon + " = ART_FF_APP AND (SELECT"+Environment.NewLine;
            strSql += "             ART_IS_BILLED"+Environment.NewLine;
            strSql += "        FROM " + numbon + "_F "+Environment.NewLine;
            strSql += "       WHERE FTL_INDEX = ART_FF_FTL"+Environment.NewLine;
            strSql += "      ) = 0 AND ART_FF_CDE IS NULL"+Environment.NewLine;
            // Reserved lines only: ART_STATUS_VALUE must be non-null and non-empty,
            // ART_QTE_RESERVED non-zero, and the nesting row must have STATUS 0.
            strSql += "      AND ART_STATUS_VALUE IS NOT NULL AND ART_STATUS_VALUE <> '' AND ART_QTE_RESERVED <> 0 AND NS.STATUS = 0"+Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_COMPONENT_OF"] }; ;
            return dataTable;
        }

        /// <summary>
        /// Applies the same reserved-line filter as GetNestingApproInWait but without the billing
        /// and ART_FF_CDE tests, and joins NESTING_STOCK with a LEFT OUTER JOIN and no LOTS join,
        /// so lines without a nesting row are kept.
        /// </summary>
        public static DataTable GetReservedProjectInWait(int numbon)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            strSql += " SELECT DISTINCT"+Environment.NewLine;
            strSql += "        ART_STOCK,"+Environment.NewLine;
            strSql += "        ART_COMPONENT_OF,"+Environment.NewLine;
            strSql += "        ART_COMPLEMENT,"+Environment.NewLine;
            strSql += "        ART_DESIGNATION,"+Environment.NewLine;
            strSql += "        ART_POSITION,"+Environment.NewLine;
            strSql += "        ART_ARTICLE,"+Environment.NewLine;
            strSql += "        ART_INDICE,"+Environment.NewLine;
            strSql += "        MST_UNIT,"+Environment.NewLine;
            // A NULL Lot keeps the column list aligned with GetNestingApproInWait, since no lot is
            // joined here.
            strSql += "        NULL Lot,"+Environment.NewLine;
            strSql += "        ART_QTE_RESERVED,"+Environment.NewLine;
            strSql += "        DOC_NUMBER"+Environment.NewLine;
            strSql += "        FROM (" + ServerBranoLiaName + "[{F1567001-1A38-11D4-830C-00C04F50C251}]" + Environment.NewLine;
            strSql += "        INNER JOIN " + ServerBranoLiaName + "[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID]) LEFT OUTER JOIN NESTING_STOCK NS ON " + Environment.NewLine;
            strSql += "        dbo.ExtractFirstString(dbo.ExtractFirstString(dbo.ExtractFirstString(ART_COMPONENT_OF,'#'),'_'), 'P') = NS.NES_ID" + Environment.NewLine;
            strSql += " WHERE " + ServerBranoLiaName + "[SR_REFERENCE_STOCK.BIT_USED]=-1 AND " + numbon + " = ART_FF_APP" + Environment.NewLine;
            strSql += "      AND ART_STATUS_VALUE IS NOT NULL AND ART_STATUS_VALUE <> '' AND ART_QTE_RESERVED <> 0" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_COMPONENT_OF"] }; ;
            return dataTable;
        }

        /// <summary>
        /// Accès à la lectures des appro en attente de production 
        /// </summary>
        /// <returns></returns>
        public static DataTable GetNestingInWait()
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // Selects the same eleven named columns as the other in-wait readers, taking
            // DOC_NUMBER from the column number, followed by twelve unnamed NULL columns, so this
            // result is twelve columns wider.
            strSql += " SELECT DISTINCT"+Environment.NewLine;
            strSql += "        ART_STOCK,"+Environment.NewLine;
            strSql += "        ART_COMPONENT_OF,"+Environment.NewLine;
            strSql += "        ART_COMPLEMENT,"+Environment.NewLine;
            strSql += "        ART_DESIGNATION,"+Environment.NewLine;
            strSql += "        ART_POSITION,"+Environment.NewLine;
            strSql += "        ART_ARTICLE,"+Environment.NewLine;
            strSql += "        ART_INDICE,"+Environment.NewLine;
            strSql += "        MST_UNIT,"+Environment.NewLine;
            strSql += "        NS.GUID Lot,"+Environment.NewLine;
            strSql += "        ART_QTE_RESERVED,"+Environment.NewLine;
            strSql += "        number DOC_NUMBER,"+Environment.NewLine;
            strSql += "        null,"+Environment.NewLine;
            strSql += "        null,"+Environment.NewLine;
            strSql += "        null,"+Environment.NewLine;
            strSql += "        null,"+Environment.NewLine;
            strSql += "        null,"+Environment.NewLine;
            strSql += "        null,"+Environment.NewLine;
            strSql += "        null,"+Environment.NewLine;
            strSql += "        null,"+Environment.NewLine;
            strSql += "        null,"+Environment.NewLine;
            strSql += "        null,"+Environment.NewLine;
            strSql += "        null,"+Environment.NewLine;
            strSql += "        null"+Environment.NewLine;
            strSql += "        FROM (" + ServerBranoLiaName + "[{F1567001-1A38-11D4-830C-00C04F50C251}]" + Environment.NewLine;
            strSql += "        INNER JOIN " + ServerBranoLiaName + "[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID]) INNER JOIN NESTING_STOCK NS ON" + Environment.NewLine;
            // The derived table T is a UNION of two selects over the tables prefixed 43135: lines
            // with an empty status value and FTL_IS_BILLED other than -1, and unbilled lines whose
            // status is linked in SR_STATUS_LINK_DETAIL with sub-entity 54. Because the number is
            // written into the text, this method takes no bon argument.
            strSql += "        dbo.ExtractFirstString(dbo.ExtractFirstString(dbo.ExtractFirstString(ART_COMPONENT_OF,'#'),'_'), 'P') = NS.NES_ID  INNER JOIN LOTS L ON L.GUID = NS.GUID INNER JOIN (SELECT CAST(FTL_INDEX AS VARCHAR)+'-'+ART_INDEX CODE," +Environment.NewLine;
            strSql += "                         ART_STOCK ID1, FTL_INDEX ART_FF_FTL, FTL_IS_BILLED ART_IS_BILLED FROM 43135_F INNER JOIN 43135_A ON FTL_INDEX = ART_FF_FTL  WHERE  FTL_IS_BILLED <> -1 AND (ART_STATUS_VALUE IS NULL OR ART_STATUS_VALUE = '') AND 43135 = ART_FF_APP AND ART_FF_CDE IS NULL AND ART_COMPONENT_OF IS NOT NULL " + Environment.NewLine;
            strSql += "                         UNION SELECT CAST(FTL_INDEX AS VARCHAR)+'-'+ART_INDEX CODE, ART_STOCK ID1, FTL_INDEX ART_FF_FTL, FTL_IS_BILLED ART_IS_BILLED FROM 43135_F  INNER JOIN 43135_A ON FTL_INDEX = ART_FF_FTL" + Environment.NewLine;
            strSql += " INNER JOIN SR_STATUS_LINK_DETAIL SLD ON ART_STATUS= SLD.STATUT AND SUB_ENTITY = 54 " +Environment.NewLine;
            strSql += " WHERE 43135 = ART_FF_APP AND SLD.STATUT='BIT_MATERIAL' AND FTL_IS_BILLED = 0 AND ART_FF_CDE IS NULL AND ART_STATUT IS NULL AND ART_NOP <> 1 AND ART_NOPROV <> 1 AND ART_COMPONENT_OF IS NOT NULL " + Environment.NewLine;
            strSql += "                                    AND (SELECT" + Environment.NewLine;
            strSql += "                                            TOP 1 STATUS" + Environment.NewLine;
            // The TOP 1 subquery works as an existence test: the second branch keeps a line only
            // when the 43135_D table holds a BIT_MATERIAL row of type '54' for its ARO_POSITION
            // whose CODE is null, empty or '-2'.
            strSql += "                                           FROM 43135_D WHERE STATUS = 'BIT_MATERIAL' AND TYPE = '54' AND SOURCE_INDEX = ARO_POSITION" + Environment.NewLine;
            strSql += "                                                          AND (CODE IS NULL " + Environment.NewLine;
            strSql += "                                                               OR CODE = ''" + Environment.NewLine;
            strSql += "                                                               OR CODE = '-2'" + Environment.NewLine;
            strSql += "                                                               )" + Environment.NewLine;
            strSql += "                                                           ) IS NOT NULL" + Environment.NewLine;
            // T is joined back on stock id, line index, code and billing flag, so only lines
            // produced by one of the two union branches survive into the result.
            strSql += " ) T ON T.ID1 = A.ART_STOCK AND T.ART_FF_FTL = A.ART_FF_FTL AND T.CODE = A.ART_INDEX AND T.ART_IS_BILLED = A.ART_IS_BILLED" + Environment.NewLine;
            strSql += " WHERE " + ServerBranoLiaName + "[SR_REFERENCE_STOCK.BIT_USED]=-1" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_COMPONENT_OF"] }; ;
            return dataTable;
        }

        public static DataTable GetWorkstationRemonte(SpDbParameterCollection bradavanParameter)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // RequireInteger throws ArgumentException when @NumBon or @NumOf is null or does not
            // parse as a long. Both values are then written straight into table names and
            // comparisons, e.g. @NumBon 512 gives the tables 512_D and 512_A.
            RequireInteger(bradavanParameter.GetParameter("@NumBon").Value, "@NumBon");
            RequireInteger(bradavanParameter.GetParameter("@NumOf").Value, "@NumOf");
            strSql += " SELECT DISTINCT"+Environment.NewLine;
            strSql += "        ART_STOCK,"+Environment.NewLine;
            strSql += "        ART_COMPONENT_OF,"+Environment.NewLine;
            strSql += "        ART_COMPLEMENT,"+Environment.NewLine;
            // ART_DESIGNATION is replaced with the supplier name from CST_SUPPLIER,
            // ART_QTE_RESERVED is the constant 0, and DOC_NUMBER is taken from ART_DOCNUMBER.
            strSql += "        SUP.NAME ART_DESIGNATION,"+Environment.NewLine;
            strSql += "        ART_POSITION,"+Environment.NewLine;
            strSql += "        ART_ARTICLE,"+Environment.NewLine;
            strSql += "        ART_INDICE,"+Environment.NewLine;
            strSql += "        MST_UNIT,"+Environment.NewLine;
            strSql += "        NS.GUID Lot,"+Environment.NewLine;
            strSql += "        0  ART_QTE_RESERVED,"+Environment.NewLine;
            strSql += "        ART_DOCNUMBER  DOC_NUMBER"+Environment.NewLine;
            strSql += "        FROM (" + ServerBranoLiaName + "[{F1567001-1A38-11D4-830C-00C04F50C251}]" + Environment.NewLine;
            strSql += "        INNER JOIN " + ServerBranoLiaName + "[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID]) INNER JOIN NESTING_STOCK NS ON" + Environment.NewLine;
            strSql += "        dbo.ExtractFirstString(dbo.ExtractFirstString(dbo.ExtractFirstString(ART_COMPONENT_OF,'#'),'_'), 'P') = NS.NES_ID" + Environment.NewLine;
            // WC keeps the source indexes of _D rows with STATUS 'WITH_SOURCE', VALUE equal to
            // @NumOf and a non-empty CODE greater than '0' as text. Since AND binds before OR, the
            // change test reads CLOSE OR (not OPEN AND (null or empty)).
            strSql += " INNER JOIN (SELECT SOURCE_INDEX FROM "+ bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='WITH_SOURCE' AND VALUE = " + bradavanParameter.GetParameter("@NumOf").Value + "" + Environment.NewLine;
            strSql += "            AND CODE IS NOT NULL AND CODE<>'' AND CODE>'0' AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN'" + Environment.NewLine;
            strSql += "            AND ( CHANGE_STATUS is null or change_status = ''))) WC ON " + bradavanParameter.GetParameter("@NumBon").Value + "_A.ARO_POSITION = WC.SOURCE_INDEX" + Environment.NewLine;
            // The supplier clause is added only when GetParameter returns a non-null entry for
            // @ParameterCodeSupplier; it limits WC to positions whose BIT_SUPPLIER value in _D
            // equals that code.
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
            {
                strSql += "  AND (SELECT VALUE FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='BIT_SUPPLIER' AND SOURCE_INDEX = WC.SOURCE_INDEX) = " + bradavanParameter.GetParameter("@ParameterCodeSupplier").Value + "" + Environment.NewLine;
            }
            // The supplier name is looked up through the BIT_SUPPLIER value of the same source
            // index. The LEFT JOIN keeps the line, with a null designation, when no supplier
            // matches.
            strSql += " LEFT JOIN CST_SUPPLIER SUP ON SUP.CODE = (SELECT VALUE FROM "+bradavanParameter.GetParameter("@NumBon").Value+"_D WHERE STATUS='BIT_SUPPLIER' AND SOURCE_INDEX = WC.SOURCE_INDEX) "+ Environment.NewLine;
            strSql += "  LEFT JOIN CST_SUPPLIER_LINK SUPL ON SUPL.SUP_ID = SUP.SUP_ID  WHERE " + ServerBranoLiaName + "[SR_REFERENCE_STOCK.BIT_USED]=-1" + Environment.NewLine;
            // The supplier code is checked after it was placed in the text but before GetCommand,
            // so a non-integer value still throws before anything is sent to the database.
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
                RequireInteger(bradavanParameter.GetParameter("@ParameterCodeSupplier").Value, "@ParameterCodeSupplier");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_STOCK"] }; ;
            return dataTable;
        }

        public static DataTable GetProjectRemonte(SpDbParameterCollection bradavanParameter)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // Only @NumBon is checked at the start; this variant does not read @NumOf and fixes
            // the WITH_SOURCE value at 0.
            RequireInteger(bradavanParameter.GetParameter("@NumBon").Value, "@NumBon");
            // ART_STOCK here is the REF_CODE of the stock reference, not the numeric id.
            // ART_COMPLEMENT joins FTL_INDEX, '-' and ART_INDEX with ||; where || concatenates,
            // FTL_INDEX 7 and ART_INDEX 3 give 7-3.
            strSql += "SELECT DISTINCT " + ServerBranoLiaName + "[SR_REFERENCE_STOCK].REF_CODE ART_STOCK, " + Environment.NewLine;
            strSql += "   A.ART_COMPONENT_OF, " + bradavanParameter.GetParameter("@NumBon").Value + "_F.FTL_INDEX || '-' || ART_INDEX ART_COMPLEMENT, " + Environment.NewLine;
            strSql += "   ART_DESIGNATION, " + Environment.NewLine;
            strSql += "   ART_POSITION, " + Environment.NewLine;
            strSql += "   ART_ARTICLE, " + Environment.NewLine;
            strSql += "   ART_INDICE, " + Environment.NewLine;
            strSql += "   MST_UNIT, " + Environment.NewLine;
            strSql += "   NS.GUID Lot, " + Environment.NewLine;
            // A NULL cast to double precision gives ART_QTE_RESERVED a numeric type even though it
            // holds no value.
            strSql += "  cast(null as double precision)  ART_QTE_RESERVED, " + Environment.NewLine;
            strSql += "   DOC_NUMBER " + Environment.NewLine;
            strSql += "   FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_A A " + Environment.NewLine;
            strSql += "   INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_F ON A.ART_FF_FTL=" + bradavanParameter.GetParameter("@NumBon").Value + "_F.FTL_INDEX " + Environment.NewLine;
            strSql += "   INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_R R ON ART_FF_APP=R.APP_ID " + Environment.NewLine;
            strSql += "   LEFT JOIN (SELECT SOURCE_INDEX FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='WITH_SOURCE' AND VALUE = 0  AND CODE IS NOT NULL AND CODE<>'' AND CODE>'0' AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN'  AND ( CHANGE_STATUS is null or change_status = ''))) WC ON " + bradavanParameter.GetParameter("@NumBon").Value + "_A.ART_POSITION = WC.SOURCE_INDEX " + Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
            {
                strSql += "       AND (SELECT VALUE FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='BIT_SUPPLIER' AND SOURCE_INDEX = WC.SOURCE_INDEX) = " + bradavanParameter.GetParameter("@ParameterCodeSupplier").Value + "" + Environment.NewLine;
            }
            // WR keeps positions whose _D row has STATUS 'WITH_REFCODE' and VALUE equal to
            // @ParameterCodeStock, with the same CHANGE_STATUS test as WC.
            strSql += "   LEFT JOIN (SELECT SOURCE_INDEX FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='WITH_REFCODE' AND VALUE = " + bradavanParameter.GetParameter("@ParameterCodeStock").Value + " AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN' AND ( CHANGE_STATUS IS NULL OR CHANGE_STATUS = ''))) WR ON A.ART_POSITION = WR.SOURCE_INDEX " + Environment.NewLine;
            strSql += "   INNER JOIN " + ServerBranoLiaName + ".[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID] " + Environment.NewLine;
            strSql += "   LEFT JOIN NESTING_STOCK NS ON dbo.ExtractFirstString(dbo.ExtractFirstString(dbo.ExtractFirstString(ART_COMPONENT_OF,'#'),'_'), 'P') = NS.NES_ID " + Environment.NewLine;
            strSql += "   WHERE "+ ServerBranoLiaName + "[SR_REFERENCE_STOCK.BIT_USED]=-1 AND NOPROV <> 1 " + Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
                RequireInteger(bradavanParameter.GetParameter("@ParameterCodeSupplier").Value, "@ParameterCodeSupplier");
            // A non-integer @ParameterCodeStock throws ArgumentException here, after the text is
            // built but before GetCommand, so no query runs with it.
            RequireInteger(bradavanParameter.GetParameter("@ParameterCodeStock").Value, "@ParameterCodeStock");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_STOCK"] }; ;
            return dataTable;
        }

        public static DataTable GetProfileRemonte(SpDbParameterCollection bradavanParameter)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // Same shape as GetProjectRemonte except that WC matches VALUE = @NumOf, which is why
            // @NumOf is checked here, and ART_QTE_RESERVED is a NULL cast to int.
            RequireInteger(bradavanParameter.GetParameter("@NumBon").Value, "@NumBon");
            RequireInteger(bradavanParameter.GetParameter("@NumOf").Value, "@NumOf");
            strSql += " SELECT DISTINCT "+ServerBranoLiaName+"[SR_REFERENCE_STOCK].REF_CODE ART_STOCK,"+Environment.NewLine;
            strSql += "   A.ART_COMPONENT_OF," + bradavanParameter.GetParameter("@NumBon").Value + "_F.FTL_INDEX || '-' || ART_INDEX ART_COMPLEMENT,"+Environment.NewLine;
            strSql += "   ART_DESIGNATION,"+Environment.NewLine;
            strSql += "   ART_POSITION,"+Environment.NewLine;
            strSql += "   ART_ARTICLE,"+Environment.NewLine;
            strSql += "   ART_INDICE,"+Environment.NewLine;
            strSql += "   MST_UNIT,"+Environment.NewLine;
            strSql += "   NS.GUID Lot,"+Environment.NewLine;
            strSql += "  cast(null as int) ART_QTE_RESERVED,"+Environment.NewLine;
            strSql += "   DOC_NUMBER"+Environment.NewLine;
            strSql += "   FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_A A"+Environment.NewLine;
            strSql += "   INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_F ON A.ART_FF_FTL=" + bradavanParameter.GetParameter("@NumBon").Value + "_F.FTL_INDEX"+Environment.NewLine;
            strSql += "   INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_R R ON ART_FF_APP=R.APP_ID"+Environment.NewLine;
            strSql += "   LEFT JOIN (SELECT SOURCE_INDEX FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='WITH_SOURCE' AND VALUE = "+bradavanParameter.GetParameter("@NumOf").Value+""+Environment.NewLine;
            strSql += "            AND CODE IS NOT NULL AND CODE<>'' AND CODE>'0' AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN'"+Environment.NewLine;
            strSql += "            AND ( CHANGE_STATUS is null or change_status = ''))) WC ON " + bradavanParameter.GetParameter("@NumBon").Value + "_A.ART_POSITION = WC.SOURCE_INDEX"+Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
            {
                strSql += "       AND (SELECT VALUE FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='BIT_SUPPLIER' AND SOURCE_INDEX = WC.SOURCE_INDEX) = " + bradavanParameter.GetParameter("@ParameterCodeSupplier").Value + "" + Environment.NewLine;
            }
            strSql += "   LEFT JOIN (SELECT SOURCE_INDEX FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='WITH_REFCODE' AND VALUE = " + bradavanParameter.GetParameter("@ParameterCodeStock").Value + " AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN' AND ( CHANGE_STATUS IS NULL OR CHANGE_STATUS = ''))) WR ON A.ART_POSITION = WR.SOURCE_INDEX"+Environment.NewLine;
            strSql += "   INNER JOIN " + ServerBranoLiaName + ".[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID]"+Environment.NewLine;
            strSql += "   LEFT JOIN NESTING_STOCK NS ON dbo.ExtractFirstString(dbo.ExtractFirstString(dbo.ExtractFirstString(ART_COMPONENT_OF,'#'),'_'), 'P') = NS.NES_ID"+Environment.NewLine;
            strSql += "   WHERE " + ServerBranoLiaName + "[SR_REFERENCE_STOCK.BIT_USED]=-1 AND NOPROV <> 1"+Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
                RequireInteger(bradavanParameter.GetParameter("@ParameterCodeSupplier").Value, "@ParameterCodeSupplier");
            RequireInteger(bradavanParameter.GetParameter("@ParameterCodeStock").Value, "@ParameterCodeStock");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_STOCK"] }; ;
            return dataTable;
        }

        public static DataTable GetBarsRemonte(SpDbParameterCollection bradavanParameter)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // Same joins as GetProfileRemonte plus an inner join to the derived table T1, so only
            // lines also returned by T1 are kept.
            RequireInteger(bradavanParameter.GetParameter("@NumBon").Value, "@NumBon");
            RequireInteger(bradavanParameter.GetParameter("@NumOf").Value, "@NumOf");
            strSql += " SELECT DISTINCT "+ServerBranoLiaName+"[SR_REFERENCE_STOCK].REF_CODE ART_STOCK,"+Environment.NewLine;
            strSql += "   A.ART_COMPONENT_OF," + bradavanParameter.GetParameter("@NumBon").Value + "_F.FTL_INDEX || '-' || ART_INDEX ART_COMPLEMENT,"+Environment.NewLine;
            strSql += "   ART_DESIGNATION,"+Environment.NewLine;
            strSql += "   ART_POSITION,"+Environment.NewLine;
            strSql += "   ART_ARTICLE,"+Environment.NewLine;
            strSql += "   ART_INDICE,"+Environment.NewLine;
            strSql += "   MST_UNIT,"+Environment.NewLine;
            strSql += "   NS.GUID Lot,"+Environment.NewLine;
            // ART_QTE_RESERVED is an untyped NULL here, unlike the typed casts in the project and
            // profile variants.
            strSql += "  null ART_QTE_RESERVED,"+Environment.NewLine;
            strSql += "   DOC_NUMBER"+Environment.NewLine;
            strSql += "   FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_A A"+Environment.NewLine;
            strSql += "   INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_F ON A.ART_FF_FTL=" + bradavanParameter.GetParameter("@NumBon").Value + "_F.FTL_INDEX"+Environment.NewLine;
            strSql += "   INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_R R ON ART_FF_APP=R.APP_ID"+Environment.NewLine;
            strSql += "   LEFT JOIN (SELECT SOURCE_INDEX FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='WITH_SOURCE' AND VALUE = "+bradavanParameter.GetParameter("@NumOf").Value+""+Environment.NewLine;
            strSql += "            AND CODE IS NOT NULL AND CODE<>'' AND CODE>'0' AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN'"+Environment.NewLine;
            strSql += "            AND ( CHANGE_STATUS is null or change_status = ''))) WC ON " + bradavanParameter.GetParameter("@NumBon").Value + "_A.ART_POSITION = WC.SOURCE_INDEX"+Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
            {
                strSql += "  AND (SELECT VALUE FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='BIT_SUPPLIER' AND SOURCE_INDEX = WC.SOURCE_INDEX) = " + bradavanParameter.GetParameter("@ParameterCodeSupplier").Value + "" + Environment.NewLine;
            }
            strSql += "   LEFT JOIN (SELECT SOURCE_INDEX FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='WITH_REFCODE' AND VALUE = " + bradavanParameter.GetParameter("@ParameterCodeStock").Value + " AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN' AND ( CHANGE_STATUS IS NULL OR CHANGE_STATUS = ''))) WR ON A.ART_POSITION = WR.SOURCE_INDEX"+Environment.NewLine;
            strSql += "   INNER JOIN " + ServerBranoLiaName + ".[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID]"+Environment.NewLine;
            strSql += "   LEFT JOIN NESTING_STOCK NS ON dbo.ExtractFirstString(dbo.ExtractFirstString(dbo.ExtractFirstString(ART_COMPONENT_OF,'#'),'_'), 'P') = NS.NES_ID"+Environment.NewLine;
            // T1 rebuilds a code from FTL_INDEX cast to VARCHAR, '-' and ART_INDEX with +, and
            // keeps in-use, unbilled lines with ART_NOP and ART_NOPROV not 1 and a component set.
            strSql += "   INNER JOIN (SELECT CAST(FTL_INDEX AS VARCHAR)+'-'+ART_INDEX CODE," + ServerBranoLiaName + "[SR_REFERENCE_STOCK].REF_CODE ART_STOCK, FTL_INDEX ART_FF_FTL"+Environment.NewLine;
            strSql += "                         FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_F INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_A ON FTL_INDEX = ART_FF_FTL"+Environment.NewLine;
            strSql += "                                               INNER JOIN " + ServerBranoLiaName + ".[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID]"+Environment.NewLine;
            strSql += "   WHERE " + bradavanParameter.GetParameter("@NumBon").Value + " = ART_FF_APP AND " + ServerBranoLiaName + "[SR_REFERENCE_STOCK.BIT_USED]=-1 AND FTL_IS_BILLED = 0"+Environment.NewLine;
            strSql += "   AND ART_NOP <> 1 AND ART_NOPROV <> 1 AND ART_COMPONENT_OF IS NOT NULL"+Environment.NewLine;
            strSql += "  AND WC.SOURCE_INDEX is null AND WR.SOURCE_INDEX is null) T1"+Environment.NewLine;
            // T1 is matched to the outer row on line, reference code and T1.CODE = ART_INDEX, and
            // the outer WHERE again requires BIT_USED = -1.
            strSql += "  ON T1.ART_FF_FTL = "+ bradavanParameter.GetParameter("@NumBon").Value+"_A.ART_FF_FTL AND T1.ART_STOCK = "+ServerBranoLiaName+"[SR_REFERENCE_STOCK].REF_CODE AND T1.CODE = "+ bradavanParameter.GetParameter("@NumBon").Value+"_A.ART_INDEX"+Environment.NewLine;
            strSql += "  WHERE "+ServerBranoLiaName+ "[SR_REFERENCE_STOCK].BIT_USED=-1"+Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
                RequireInteger(bradavanParameter.GetParameter("@ParameterCodeSupplier").Value, "@ParameterCodeSupplier");
            RequireInteger(bradavanParameter.GetParameter("@ParameterCodeStock").Value, "@ParameterCodeStock");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_STOCK"] }; ;
            return dataTable;
        }

        public static DataTable GetPartsRemonte(SpDbParameterCollection bradavanParameter)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // Reads the A_TEMP and F_TEMP tables instead of the numbered _A and _F tables; only
            // the _R and _D tables still use @NumBon.
            RequireInteger(bradavanParameter.GetParameter("@NumBon").Value, "@NumBon");
            RequireInteger(bradavanParameter.GetParameter("@NumOf").Value, "@NumOf");
            strSql += "SELECT DISTINCT " + ServerBranoLiaName + ".[SR_REFERENCE_STOCK].REF_CODE ART_STOCK, " + Environment.NewLine;
            strSql += "   A.ART_COMPONENT_OF, " + bradavanParameter.GetParameter("@NumBon").Value + "_F.FTL_INDEX || '-' || ART_INDEX ART_COMPLEMENT, " + Environment.NewLine;
            // As in GetWorkstationRemonte, the designation is the supplier name, ART_QTE_RESERVED
            // is 0 and DOC_NUMBER comes from ART_DOCNUMBER.
            strSql += "   SUP.NAME ART_DESIGNATION, " + Environment.NewLine;
            strSql += "   ART_POSITION, " + Environment.NewLine;
            strSql += "   ART_ARTICLE, " + Environment.NewLine;
            strSql += "   ART_INDICE, " + Environment.NewLine;
            strSql += "   MST_UNIT, " + Environment.NewLine;
            strSql += "   NS.GUID Lot, " + Environment.NewLine;
            strSql += "   0 ART_QTE_RESERVED, " + Environment.NewLine;
            strSql += "   ART_DOCNUMBER DOC_NUMBER " + Environment.NewLine;
            strSql += "   FROM A_TEMP A " + Environment.NewLine;
            strSql += "       INNER JOIN  F_TEMP ON A.ART_FF_FTL=F_TEMP.FTL_INDEX " + Environment.NewLine;
            strSql += "       INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_R R ON A.ART_FF_APP=R.APP_ID" + Environment.NewLine;
            strSql += "       LEFT JOIN (SELECT SOURCE_INDEX FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='WITH_SOURCE' AND VALUE = " + bradavanParameter.GetParameter("@NumOf").Value + " AND CODE IS NOT NULL AND CODE<>'' AND CODE>'0' AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN' AND ( CHANGE_STATUS is null or change_status = ''))) WC ON A.ART_POSITION = WC.SOURCE_INDEX " + Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
            {
                strSql += "  AND (SELECT VALUE FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='BIT_SUPPLIER' AND SOURCE_INDEX = WC.SOURCE_INDEX) = " + bradavanParameter.GetParameter("@ParameterCodeSupplier").Value + "" + Environment.NewLine;
            }
            strSql += "   LEFT JOIN (SELECT SOURCE_INDEX FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='WITH_REFCODE' AND VALUE = " + bradavanParameter.GetParameter("@ParameterCodeStock").Value + " AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN' AND ( CHANGE_STATUS IS NULL OR CHANGE_STATUS = ''))) WR ON A.ART_POSITION = WR.SOURCE_INDEX " + Environment.NewLine;
            strSql += "   INNER JOIN " + ServerBranoLiaName + ".[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID] " + Environment.NewLine;
            strSql += "   LEFT JOIN CST_SUPPLIER SUP ON SUP.CODE = SUBSTR(SUPNAME,1) " + Environment.NewLine;
            // The nesting join is INNER here, so lines without a nesting row are dropped, unlike
            // the LEFT JOIN used by GetBarsRemonte.
            strSql += "   INNER JOIN NESTING_STOCK NS ON dbo.ExtractFirstString(dbo.ExtractFirstString(dbo.ExtractFirstString(ART_COMPONENT_OF, '#'), '_'), 'P') = NS.NES_ID " + Environment.NewLine;
            strSql += "   INNER JOIN(SELECT CAST(FTL_INDEX AS VARCHAR) + '-' + ART_INDEX CODE, " + ServerBranoLiaName + ".[SR_REFERENCE_STOCK].REF_CODE ART_STOCK, FTL_INDEX ART_FF_FTL " + Environment.NewLine;
            strSql += "       FROM F_TEMP INNER JOIN A_TEMP ON FTL_INDEX = ART_FF_FTL " + Environment.NewLine;
            strSql += "       INNER JOIN " + ServerBranoLiaName + ".SR_STATUS_LINK SL ON A.ART_STATUT = SL.STATUT AND SUB_ENTITY = 54 " + Environment.NewLine;
            strSql += "       INNER JOIN " + ServerBranoLiaName + ".[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID] " + Environment.NewLine;
            // In T1, billed lines (FTL_IS_BILLED = 1) pass only with the ART_STATUS_VALUE test,
            // while unbilled lines (FTL_IS_BILLED = 0) pass without it.
            strSql += "       WHERE " + bradavanParameter.GetParameter("@NumBon").Value + " = ART_FF_APP AND " + ServerBranoLiaName + "[SR_REFERENCE_STOCK.BIT_USED]=-1 AND((FTL_IS_BILLED = 1 AND (ART_STATUS_VALUE IS NOT NULL OR ART_STATUS_VALUE <> '')) OR FTL_IS_BILLED = 0)" + Environment.NewLine;
            strSql += "       AND ART_NOP <> 1 AND ART_NOPROV <> 1 AND ART_COMPONENT_OF IS NOT NULL " + Environment.NewLine;
            // The TOP 1 subquery must return 'BIT_MATERIAL' from the bon's _D table for type '54'
            // and the line's ARO_POSITION, otherwise the line is not in T1.
            strSql += "       AND(SELECT TOP 1 STATUS_NO_CHAIN FROM  " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS_NO_CHAIN = 'BIT_MATERIAL' AND TYPE = '54' AND SOURCE_INDEX = ARO_POSITION AND CODE = code)" + Environment.NewLine;
            strSql += "= 'BIT_MATERIAL') T1 " + Environment.NewLine;
            strSql += "ON T1.ART_FF_FTL = " + bradavanParameter.GetParameter("@NumBon").Value + "_A.ART_FF_FTL AND T1.ART_STOCK = ONS.SR_REFERENCE_STOCK.REF_CODE AND T1.CODE = A.ART_INDEX " + Environment.NewLine;
            strSql += "   WHERE " + ServerBranoLiaName + "[SR_REFERENCE_STOCK.BIT_USED]=-1 " + Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
                RequireInteger(bradavanParameter.GetParameter("@ParameterCodeSupplier").Value, "@ParameterCodeSupplier");
            RequireInteger(bradavanParameter.GetParameter("@ParameterCodeStock").Value, "@ParameterCodeStock");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_STOCK"] }; ;
            return dataTable;
        }
   
        public static DataTable GetProfileMvtAffaire(SpDbParameterCollection bradavanParameter)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // Same joins as GetProjectRemonte without the nesting join and Lot column, returning
            // the line's own ART_QTE_RESERVED; WC is matched on VALUE = 0, so @NumOf is not read.
            RequireInteger(bradavanParameter.GetParameter("@NumBon").Value, "@NumBon");
            strSql += " SELECT DISTINCT " + ServerBranoLiaName + "[SR_REFERENCE_STOCK].REF_CODE ART_STOCK," + Environment.NewLine;
            // The column names are lower case here; whether they still match those of the other
            // readers depends on how the database compares identifiers.
            strSql += "   a.art_component_of," + bradavanParameter.GetParameter("@NumBon").Value + "_f.ftl_index || '-' || art_index art_complement," + Environment.NewLine;
            strSql += "   art_designation," + Environment.NewLine;
            strSql += "   art_position," + Environment.NewLine;
            strSql += "   art_article," + Environment.NewLine;
            strSql += "   art_indice," + Environment.NewLine;
            strSql += "   mst_unit," + Environment.NewLine;
            strSql += "   ART_QTE_RESERVED," + Environment.NewLine;
            strSql += "   DOC_NUMBER" + Environment.NewLine;
            strSql += "   FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_a a" + Environment.NewLine;
            strSql += "   INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_f ON a.art_ff_ftl=" + bradavanParameter.GetParameter("@NumBon").Value + "_f.ftl_index" + Environment.NewLine;
            strSql += "   INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_r r ON art_ff_app=r.app_id" + Environment.NewLine;
            strSql += "   LEFT JOIN (SELECT source_index FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_d WHERE status='WITH_SOURCE' AND value = 0" + Environment.NewLine;
            strSql += "            AND CODE IS NOT NULL AND CODE<>'' AND CODE>'0' AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN'" + Environment.NewLine;
            strSql += "            AND ( CHANGE_STATUS is null or change_status = ''))) wc ON " + bradavanParameter.GetParameter("@NumBon").Value + "_a.art_position = wc.source_index" + Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
            {
                strSql += "       AND (SELECT VALUE FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='BIT_SUPPLIER' AND SOURCE_INDEX = wc.SOURCE_INDEX) = " + bradavanParameter.GetParameter("@ParameterCodeSupplier").Value + "" + Environment.NewLine;
            }
            strSql += "   LEFT JOIN (SELECT source_index FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_d WHERE status='WITH_REFCODE' AND value = " + bradavanParameter.GetParameter("@ParameterCodeStock").Value + " AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN' AND ( CHANGE_STATUS is null or change_status = ''))) wr ON a.art_position = wr.source_index" + Environment.NewLine;
            strSql += " INNER JOIN " + ServerBranoLiaName + ".[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID]" + Environment.NewLine;
            strSql += "   WHERE "+ServerBranoLiaName+ "[SR_REFERENCE_STOCK.BIT_USED]=-1" + Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
                RequireInteger(bradavanParameter.GetParameter("@ParameterCodeSupplier").Value, "@ParameterCodeSupplier");
            RequireInteger(bradavanParameter.GetParameter("@ParameterCodeStock").Value, "@ParameterCodeStock");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_STOCK"] }; ;
            return dataTable;
        }
  
        public static DataTable GetProjectMvtAffaire(SpDbParameterCollection bradavanParameter)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // Identical to GetProfileMvtAffaire except that WC matches VALUE = @NumOf instead of
            // 0, which is why @NumOf is also checked.
            RequireInteger(bradavanParameter.GetParameter("@NumBon").Value, "@NumBon");
            RequireInteger(bradavanParameter.GetParameter("@NumOf").Value, "@NumOf");
            strSql += " SELECT DISTINCT " + ServerBranoLiaName + "[SR_REFERENCE_STOCK].REF_CODE ART_STOCK," + Environment.NewLine;
            strSql += "   a.art_component_of," + bradavanParameter.GetParameter("@NumBon").Value + "_f.ftl_index || '-' || art_index art_complement," + Environment.NewLine;
            strSql += "   art_designation," + Environment.NewLine;
            strSql += "   art_position," + Environment.NewLine;
            strSql += "   art_article," + Environment.NewLine;
            strSql += "   art_indice," + Environment.NewLine;
            strSql += "   mst_unit," + Environment.NewLine;
            strSql += "   ART_QTE_RESERVED," + Environment.NewLine;
            strSql += "   DOC_NUMBER" + Environment.NewLine;
            strSql += "   FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_a a" + Environment.NewLine;
            strSql += "   INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_f ON a.art_ff_ftl=" + bradavanParameter.GetParameter("@NumBon").Value + "_f.ftl_index" + Environment.NewLine;
            strSql += "   INNER JOIN " + bradavanParameter.GetParameter("@NumBon").Value + "_r r ON art_ff_app=r.app_id" + Environment.NewLine;
            strSql += "   LEFT JOIN (SELECT source_index FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_d WHERE status='WITH_SOURCE' AND value = " + bradavanParameter.GetParameter("@NumOf").Value + "" + Environment.NewLine;
            strSql += "            AND CODE IS NOT NULL AND CODE<>'' AND CODE>'0' AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN'" + Environment.NewLine;
            strSql += "            AND ( CHANGE_STATUS is null or change_status = ''))) wc ON " + bradavanParameter.GetParameter("@NumBon").Value + "_a.art_position = wc.source_index" + Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
            {
                strSql += "       AND (SELECT VALUE FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_D WHERE STATUS='BIT_SUPPLIER' AND SOURCE_INDEX = wc.SOURCE_INDEX) = " + bradavanParameter.GetParameter("@ParameterCodeSupplier").Value + "" + Environment.NewLine;
            }
            strSql += "   LEFT JOIN (SELECT source_index FROM " + bradavanParameter.GetParameter("@NumBon").Value + "_d WHERE status='WITH_REFCODE' AND value = " + bradavanParameter.GetParameter("@ParameterCodeStock").Value + " AND (CHANGE_STATUS = 'CLOSE' OR CHANGE_STATUS <> 'OPEN' AND ( CHANGE_STATUS is null or change_status = ''))) wr ON a.art_position = wr.source_index" + Environment.NewLine;
            strSql += " INNER JOIN " + ServerBranoLiaName + ".[SR_REFERENCE_STOCK] ON ART_STOCK = [SR_REFERENCE_STOCK.ID]" + Environment.NewLine;
            strSql += "   WHERE "+ServerBranoLiaName+ "[SR_REFERENCE_STOCK.BIT_USED]=-1"+Environment.NewLine;
            if (bradavanParameter.GetParameter("@ParameterCodeSupplier") != null)
                RequireInteger(bradavanParameter.GetParameter("@ParameterCodeSupplier").Value, "@ParameterCodeSupplier");
            RequireInteger(bradavanParameter.GetParameter("@ParameterCodeStock").Value, "@ParameterCodeStock");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["ART_STOCK"] }; ;
            return dataTable;
        }

        /// <summary>
        /// recupère la liste des magasins
        /// </summary>
        /// <returns></returns>
        public static DataTable GetCorrespoPLM()
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            // Returns DISTINCT pairs of REF_CODE as CODE and snr_name as NAME for references with
            // bit_used = -1 and a non-empty name, ordered by the second column, the name.
            strSql +="     SELECT DISTINCT REF_CODE CODE,"+Environment.NewLine;
            strSql += "        snr_name NAME FROM(" + ServerBranoLiaName + "SR_STOCK_LINK INNER JOIN " + ServerBranoLiaName + "SR_REFERENCE_STOCK ON ID = REF_ID)" + Environment.NewLine;
            strSql += "        INNER JOIN " + ServerBranoLiaName + "SR_STOCK_TYPE_LINK ON SNL_ID = SSL_INDEX" + Environment.NewLine;
            strSql += "        WHERE snr_name <> '' AND bit_used = -1 AND NOT code IS NULL ORDER BY 2" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["CODE"] }; ;
            return dataTable;
        }

        /// <summary>
        /// recupère la liste des magasins avec PRODUIT
        /// </summary>
        /// <returns></returns>
        public static DataTable GetCorrespoAvecProduit()
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            strSql += "     SELECT REF_CODE CODE," + Environment.NewLine;
            strSql += "        snr_name NAME FROM (" + ServerBranoLiaName + "SR_STOCK_LINK INNER JOIN " + ServerBranoLiaName + "SR_REFERENCE_STOCK ON ID = REF_ID)" + Environment.NewLine;
            strSql += "        INNER JOIN " + ServerBranoLiaName + "SR_STOCK_TYPE_LINK ON SNL_ID = SSL_INDEX" + Environment.NewLine;
            // The UNION adds, for each in-use reference, a row named '* PRODUIT *'. UNION removes
            // exact duplicates, and ORDER BY 1 sorts the result by CODE.
            strSql += "        WHERE snr_name <> '' AND bit_used = -1 AND NOT code IS NULL UNION SELECT REF_CODE CODE, '* PRODUIT *' NAME FROM " + ServerBranoLiaName + "SR_REFERENCE_STOCK WHERE bit_used = -1"+Environment.NewLine;
            strSql += "        ORDER BY 1" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // on modifie la clef primaire
            dataTable.PrimaryKey = new[] { dataTable.Columns["CODE"] }; ;
            return dataTable;
        }

        /// <summary>
        /// Liste des consos pour mise a jour des appro
        /// </summary>
        /// <param name="warehouse"></param>
        /// <returns></returns>
        public static DataTable GetNestingUpdate(string warehouse="")
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;
            strSql += " SELECT"+Environment.NewLine;
            // The first column has no alias: it is 'Oui' when BIT_ORDER_RESERVATION is 'Oui' and
            // the stored MST_RESERVEDQTYMETHOD otherwise. The aliased MST_RESERVEDQTYMETHOD is
            // 'Oui' or empty, e.g. with 'Non' and a stored method X the first column is X and the
            // aliased one is empty.
            strSql += "   (CASE WHEN 'Oui' = BIT_ORDER_RESERVATION THEN 'Oui' ELSE MST_RESERVEDQTYMETHOD END),"+Environment.NewLine;
            strSql += "   L.GUID NES_GUID_ID,"+Environment.NewLine;
            strSql += "   TIE_NAME SUPPLIER_CODE,"+Environment.NewLine;
            strSql += "   (CASE WHEN 'Oui' = BIT_ORDER_RESERVATION THEN 'Oui' ELSE '' END) MST_RESERVEDQTYMETHOD,"+Environment.NewLine;
            strSql += "   MST_PRIMARY_INFORMATION, NES_QUANTITY,GUID,NES_DOC_ID,NES_PRODUCTION_DATE,NES_IGNORE_RESERVATION"+Environment.NewLine;
            strSql += "  FROM NESTING_STOCK A"+Environment.NewLine;
            strSql += "  INNER JOIN LOTS L ON L.NES_ID=A.NES_ID"+Environment.NewLine;
            strSql += "  AND (doc_iscorrection='False' and doc_as_inventory='False') AND STATUS= " + ServerBranoLiaName + ConnexionManager.Prefix +Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            // This call passes an extra true to GetSPTableEtDataAdapter, unlike the other readers,
            // and no primary key is set on the result.
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false, true);
            return dataTable;
        }

        /// <summary>
        /// Liste des bons de livraison concertnés par une conso.
        /// </summary>
        /// <param name="bradavanParameter"></param>
        /// <returns></returns>
        public static DataTable GetFiles4OneTrackingId(SpDbParameterCollection bradavanParameter)
        {
            SP_DataTable dataTable = null;
            var strSql = string.Empty;

            // Rows match one of three cases: the @PARAM_TRACKINGID status with a document number,
            // the OPEN change for the given SSL id, old document id and old number, or the
            // tracking status with no document number and SSL_ID 24. Every match must also be
            // billed (-1), not a correction and not a return.
            strSql += " SELECT"+Environment.NewLine;
            strSql += "      DOC_NUMBER,CHANGE_STATUS,FTL_DOC_DATE TRANSACTION_DATE,"+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.STATUS TRACKING_ID"+Environment.NewLine;
            strSql += " FROM"+Environment.NewLine;
            strSql += " "+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS"+Environment.NewLine;
            strSql += " LEFT JOIN"+Environment.NewLine;
            strSql += " "+ServerBranoLiaName+"SR_DOCUMENT ON FK_DOC_ID = DOC_ID_OLD"+Environment.NewLine;
            strSql += " INNER JOIN"+Environment.NewLine;
            strSql += " SR_STATUS_LINK_DETAIL ON"+Environment.NewLine;
            strSql += " SR_STATUS_LINK_CHANGE_STATUS.STATUS=SR_STATUS_LINK_DETAIL.STATUS"+Environment.NewLine;
            strSql += " LEFT JOIN"+Environment.NewLine;
            strSql += " "+ServerBranoLiaName+"F_TEMP ON FTL_DOC_ID=DOC_ID"+Environment.NewLine;
            strSql += " WHERE"+Environment.NewLine;
            strSql += "(("+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.STATUS = @PARAM_TRACKINGID"+Environment.NewLine;
            strSql += " AND DOC_NUMBER IS NOT NULL"+Environment.NewLine;
            strSql += " AND SUB_ENTITY = o) OR"+Environment.NewLine;
            strSql += "(SSL_ID = @FK_SSL_ID"+Environment.NewLine;
            strSql += " AND"+Environment.NewLine;
            strSql += " FK_DOC_ID=@FK_DOC_ID_OLD"+Environment.NewLine;
            strSql += " AND DOC_NUMBER_OLD=@DOC_NUMBER_OLD"+Environment.NewLine;
            strSql += " AND CHANGE_STATUS = 'OPEN') OR"+Environment.NewLine;
            strSql += " ("+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.STATUS = @PARAM_TRACKINGID"+Environment.NewLine;
            strSql += " AND DOC_NUMBER IS NULL"+Environment.NewLine;
            strSql += " AND SSL_ID = 24))"+Environment.NewLine;
            strSql += " AND FTL_IS_BILLED = -1 AND FTL_IS_CORRECTION = 0 AND FTL_IS_RETURN = 0"+Environment.NewLine;
            // Results come oldest first by FTL_DOC_DATE, exposed as TRANSACTION_DATE.
            strSql += "ORDER BY TRANSACTION_DATE ASC"+Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            // Each entry in the collection is bound as a string parameter under its own name,
            // converted with the invariant culture. Extra entries are bound too, and names used in
            // the text but absent from the collection are left unbound.
            foreach (SpDbParameter item in bradavanParameter)
                ConnexionManager.PlmMain.AddParameter(cmd, item.Name, DbType.String, Convert.ToString(item.Value, CultureInfo.InvariantCulture));
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable, false);
            // After loading, each TRACKING_ID is trimmed and passed through ConvertToUnicode,
            // which changes it only when an Encoder is set.
            foreach (DataRow rw in dataTable.Rows)
            {
                rw["TRACKING_ID"] = ConvertToUnicode(rw["TRACKING_ID"].ToString().Trim());
            }
            return dataTable;
        }

        /// <summary>
        /// Recuperation des evenements associés à une conso
        /// </summary>
        /// <param name="bradavanParameter"></param>
        /// <returns></returns>
        public static SP_DataTable GetTrackingIdData(SpDbParameterCollection bradavanParameter)
        {
            SP_DataTable table = null; 
            string trackingId = "", number="";
            var problem = 0;
            var strSql = string.Empty;
            // Only @PARAM_TRACKINGID, @problem and @NUM_BON are read. Other entries are ignored, a
            // missing one keeps its default of an empty string or 0, and a later duplicate
            // overwrites an earlier one.
            foreach (SpDbParameter item in bradavanParameter)
            {
                switch (item.Name)
                {
                    case "@PARAM_TRACKINGID":
                        trackingId = item.Value.ToString();
                        break;
                    case "@problem":
                        problem = item.Value.ToInt32(0);
                        break;
                    case "@NUM_BON":
                        number = item.Value.ToString();
                        break;
                    default:
                        break;
                }
            }
            // An absent @NUM_BON leaves number empty, which fails this check, so the method throws
            // ArgumentException before any SQL is built.
            RequireInteger(number, "@NUM_BON");

            
            //Select tous les mouvement d'un article
            strSql += " SELECT"+Environment.NewLine;
            strSql += " "+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.ID"+Environment.NewLine;
            strSql += " FROM"+Environment.NewLine;
            strSql += " "+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS"+Environment.NewLine;
            // Any problem value other than ProjectAnalysisFilter.ALL, compared as an int, adds the
            // order type and document joins, limits rows to the listed ORD_TYPE values or SSL_ID
            // 24 with FTL_DOC_ID 0, and fixes the status to the escaped trackingId.
            if (problem != ProjectAnalysisFilter.ALL.ToInt32(0))
            {
                strSql += " INNER JOIN "+ServerBranoLiaName+"SR_ORDER_TYPE"+Environment.NewLine;
                strSql += " ON "+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.TYPE="+ServerBranoLiaName+"SR_ORDER_TYPE.ID"+Environment.NewLine;
                strSql += " INNER JOIN"+Environment.NewLine;
                strSql += " "+ServerBranoLiaName+"SR_DOCUMENT ON "+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.FK_DOC_ID="+ServerBranoLiaName+"SR_DOCUMENT.DOC_ID_OLD"+Environment.NewLine;
                strSql += " WHERE (((ORD_TYPE = 27 OR"+Environment.NewLine;
                strSql += " ORD_TYPE = 16 OR"+Environment.NewLine;
                strSql += " ORD_TYPE = 13 OR"+Environment.NewLine;
                strSql += " ORD_TYPE = 12 OR"+Environment.NewLine;
                strSql += " ORD_TYPE = 22 OR"+Environment.NewLine;
                strSql += " ORD_TYPE = 28) AND FK_DOC_ID = FTL_DOC_ID) OR (SSL_ID = 24 AND FTL_DOC_ID = 0)) AND"+Environment.NewLine;
                strSql += " "+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.STATUS= '"+EscapeSql(trackingId)+"'"+Environment.NewLine;
            }
            else
            {
                // WHERE 1=1 lets the clauses below start with AND whichever branch ran; with ALL,
                // no status value is given.
                strSql += " WHERE 1=1"+Environment.NewLine;
            }

            strSql += " AND (SELECT ART_STATUT FROM A_TEMP WHERE ART_FF_FTL = F_TEMP.FTL_INDEX AND CODE = ART_INDEX) = "+Environment.NewLine;
            strSql += " "+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.STATUS"+Environment.NewLine;
            // number can go in unquoted because RequireInteger has already accepted it. For
            // example, number 512 keeps rows whose change id and document number are both above
            // 512, plus document 512 itself when ART_ORDER_UNIT is not 3.
            strSql += " AND (("+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.ID > "+number+" AND DOC_NUMBER > "+number+") OR (DOC_NUMBER = "+number+" AND ART_ORDER_UNIT <> 3))"+Environment.NewLine;
            // GetBddInfo runs its own query and returns 0 on any failure, so an unreadable value
            // takes this first branch. Values up to 94 use IN with a nested exclusion list; higher
            // values use <> ANY.
            if (GetBddInfo() <= 94)
            {
                strSql += " AND "+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.STATUS IN (SELECT STATUS FROM"+Environment.NewLine;
                strSql += " SR_STATUS_LINK_DETAIL WHERE SUB_ENTITY = 54 AND SSL_IS_SYSTEM = -1 AND SSL_IS_VERIFIED = -1 AND"+Environment.NewLine;
                strSql += " STATUS NOT IN (('PARAM_STATUS_UNREG_THING')))"+Environment.NewLine;
            }
            else
            {
                strSql += " AND "+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.STATUS <> ANY (SELECT STATUS FROM"+Environment.NewLine;
                strSql += " SR_STATUS_LINK_DETAIL WHERE SUB_ENTITY = 54 AND SSL_IS_SYSTEM = -1 AND SSL_IS_VERIFIED = -1"+Environment.NewLine;
                strSql += " AND STATUS <> 'PARAM_STATUS_UNREG_THING')"+Environment.NewLine;
            }

            // Repeats the first test, so OBJECT_NUMBER is restricted only when the joins above
            // were added; the number is escaped and quoted here.
            if (problem != ProjectAnalysisFilter.ALL.ToInt32(0))
            {
                strSql += " AND OBJECT_NUMBER ='"+EscapeSql(number)+"'"+Environment.NewLine;
            }

            strSql += " ORDER BY"+Environment.NewLine;
            // Newest change ids come first.
            strSql += " "+ServerBranoLiaName+"SR_STATUS_LINK_CHANGE_STATUS.ID DESC"+Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table, false);
            return table;
        }

        /// <summary>
        /// Recuperation des evenement pour la periode spécifié
        /// </summary>
        /// <param name="bradavanParameter"></param>
        /// <returns></returns>
        public static SP_DataTable GetMvtAffPeriode(SpDbParameterCollection bradavanParameter)
        {
            SP_DataTable table = null;
            string trackingId = "";
            // Only the tracking id is taken from the loop; the two period bounds are read directly
            // by name in the Format call.
            foreach (SpDbParameter item in bradavanParameter)
            {
                switch (item.Name)
                {
                    case "@PARAM_TRACKINGID":
                        trackingId = item.Value.ToString();
                        break;
                    default:
                        break;
                }
            }
            // string.Format puts ServerBranoLiaName in each {0}, the escaped tracking id in {1},
            // and the period values in {2} and {3} with yyyy-MM-dd. That format applies when Value
            // is a date; a string Value is inserted as it is. Both bounds are inclusive.
            String strSql = string.Format(@"
SELECT
    {0}SR_STATUS_LINK_CHANGE_STATUS.ID,{0}SR_STATUS_LINK_CHANGE_STATUS.STATUS 
FROM
    {0}SR_STATUS_LINK_CHANGE_STATUS 
WHERE
    {0}SR_STATUS_LINK_CHANGE_STATUS.STATUS= '{1}' AND 
    CHANGE_DATE >= '{2:yyyy-MM-dd}' AND CHANGE_DATE <= '{3:yyyy-MM-dd}'", ServerBranoLiaName, EscapeSql(trackingId), bradavanParameter.GetParameter("@PARAM_PERIOD_FROM").Value, bradavanParameter.GetParameter("@PARAM_PERIOD_TO").Value);
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table, false);
            return table;
        }

        /// <summary>
        /// Création du reader normal 
        /// </summary>
        /// <param name="bradavanCleProd"></param>
        /// <param name="bradavanProject"></param>
        /// <param name="options"></param>
        /// <param name="numbon"></param>
        /// <param name="bradavanBonAppro"></param>
        /// <param name="onlyAppro"></param>
        /// <param name="refChuteAvailable"></param>
        /// <param name="bradavanOrderProject"></param>
        /// <returns></returns>
        public static DbDataReader GetLiaisonStockReader(List<string> bradavanCleProd, List<string> bradavanProject, Options options, int numbon, List<int> bradavanBonAppro, bool onlyAppro,
            bool refChuteAvailable, List<string> bradavanOrderProject)
        {
            string strSql;
            var strKey = string.Empty;
            var strInformation = string.Empty;
            string strFilter;

            // on construit les clefs
            if (bradavanCleProd.Count == 1)
            {
                // One key becomes an equality and several become an IN list, e.g. keys A and B'C
                // give IN ('A','B''C'). An empty list reaches the else branch, where
                // bradavanCleProd[0] throws ArgumentOutOfRangeException.
                strKey += "        AND REF_CODE = '" + EscapeSql(bradavanCleProd[0]) + "'" + Environment.NewLine;
            }
            else
            {
                strKey += "        AND REF_CODE IN ('" + EscapeSql(bradavanCleProd[0]) + "'";
                for (int i = 1; i < bradavanCleProd.Count; i++)
                    strKey += ",'" + EscapeSql(bradavanCleProd[i]) + "'";
                strKey += ")" + Environment.NewLine;
            }
            // strKey is appended unchanged in several UNION branches below, so the same reference
            // filter applies in each branch that uses it.
            strKey += Environment.NewLine;
            // onglet lignes à lier
            var stockLinkAvailable = DepotDAAvailable();
            // nullField and emptyField let every UNION branch emit the same column list with NULL
            // or '' placeholders, since UNION needs the same column count in each branch. The
            // branches are reserved lines, order lines, bar lines, scrap lines when
            // refChuteAvailable is true, and project lines.
            var nullField = "NULL";
            var emptyField = "''";
            var depotField = nullField;
            if (stockLinkAvailable)
            {
                depotField = "SR_STOCK_LINK.DEPOT";
            }

            // lignes réservées sur les bons d'appro
            strSql = " SELECT DISTINCT 0 STATUS, " + ServerBranoLiaName + "[SR_REFERENCE_STOCK].REF_CODE, ART_DESIGNATION CONSO_PROJECT, " + nullField + " NestAppro, " + nullField + " COEFF_CONSO, "
                + nullField + " SUPPLIER_CODE, " + nullField + " PRODUCTION_DATE, " + nullField + " DOC_NUMBER, " + depotField + " DEPOT, " + nullField + " LOCATION, "
                + emptyField + " WAREHOUSE_NAME, " + emptyField + " LOCATION_NAME, " + nullField + " TRACKING_ID, " + nullField + " RESERVED, ART_POSITION BAR_SOURCE, ART_QTE_RESERVED QUANTITY, TIE_CODE SUPPLIER_NAME, REF_TYPE CAT_REFTYPE, REF_L, REF_l, REF_Ep, ART_STOCK" + Environment.NewLine;
            // When refChuteAvailable is true the two stock link columns are added to each
            // non-scrap branch, which keeps the UNION column count equal to the scrap branch that
            // carries them.
            if (refChuteAvailable)
            {
                strSql += ", SR_STOCK_LINK.NAME SR_STOCK_NAME, SR_STOCK_LINK.DEPOT SR_STOCK_DEPOT" + Environment.NewLine;
            }
            strSql += " FROM ([{F1567001-1A38-11D4-830C-00C04F50C251}] A LEFT OUTER JOIN [SR_REFERENCE_STOCK] ON A.ART_STOCK = [SR_REFERENCE_STOCK.ID]) LEFT OUTER JOIN [MST_TIE] ON [MST_TIE.BIT_SUPPLIER] <> 0 AND [MST_TIE.TIE_ID] = [SR_REFERENCE_STOCK.TIE_ID_1] LEFT OUTER JOIN SR_STOCK_LINK ON SR_STOCK_LINK.REF_ID = [SR_REFERENCE_STOCK.ID]" + Environment.NewLine;
            // numbon is included in both cases; a non-empty bradavanBonAppro adds its numbers,
            // e.g. numbon 10 with [11, 12] gives ART_FF_APP IN (10,11,12). The same pattern recurs
            // in the branches below.
            if (bradavanBonAppro == null || bradavanBonAppro.Count == 0)
            {
                strSql += " WHERE ART_PROFIL = 0 AND ART_FF_APP = " + numbon;
            }
            else
            {
                strSql += " WHERE ART_PROFIL = 0 AND ART_FF_APP IN (" + numbon;
                for (int i = 0; i < bradavanBonAppro.Count; i++)
                    strSql += "," + bradavanBonAppro[i];
                strSql += ")";
            }
            if (stockLinkAvailable)
            {
                // A non-empty Warehouse is converted to ASCII, escaped and compared with
                // SR_STOCK_LINK.DEPOT, and only when depot links are available.
                if (options.Warehouse != string.Empty)
                    strSql += " AND SR_STOCK_LINK.DEPOT = '" + EscapeSql(ConvertToASCII(options.Warehouse)) + "'" + Environment.NewLine;
            }
            // Reserved lines are those not yet on an order, with a non-zero reserved quantity and
            // a non-empty status value.
            strSql += "  AND ART_FF_CDE IS NULL AND ART_QTE_RESERVED <> 0" + strKey + "  AND ART_STATUS_VALUE IS NOT NULL AND ART_STATUS_VALUE <> ''" + Environment.NewLine;

            // lignes des commandes
            strSql += " UNION" + Environment.NewLine;
            // Order lines carry ART_COMPONENT_OF as NestAppro and require ART_FF_CDE to be set and
            // an empty status value.
            strSql += " SELECT DISTINCT 0 STATUS, " + ServerBranoLiaName + "[SR_REFERENCE_STOCK].REF_CODE, ART_DESIGNATION CONSO_PROJECT, ART_COMPONENT_OF NestAppro, " + nullField + " COEFF_CONSO, "
                + nullField + " SUPPLIER_CODE, " + nullField + " PRODUCTION_DATE, " + nullField + " DOC_NUMBER, " + depotField + " DEPOT, " + nullField + " LOCATION, "
                + emptyField + " WAREHOUSE_NAME, " + emptyField + " LOCATION_NAME, " + nullField + " TRACKING_ID, " + nullField + " RESERVED, ART_POSITION BAR_SOURCE, ART_QTE_RESERVED QUANTITY, TIE_CODE SUPPLIER_NAME, REF_TYPE CAT_REFTYPE, REF_L, REF_l, REF_Ep, ART_STOCK" + Environment.NewLine;
            if (refChuteAvailable)
            {
                strSql += ", SR_STOCK_LINK.NAME SR_STOCK_NAME, SR_STOCK_LINK.DEPOT SR_STOCK_DEPOT" + Environment.NewLine;
            }
            strSql += " FROM ([{F1567001-1A38-11D4-830C-00C04F50C251}] A LEFT OUTER JOIN [SR_REFERENCE_STOCK] ON A.ART_STOCK = [SR_REFERENCE_STOCK.ID]) LEFT OUTER JOIN [MST_TIE] ON [MST_TIE.BIT_SUPPLIER] <> 0 AND [MST_TIE.TIE_ID] = [SR_REFERENCE_STOCK.TIE_ID_1] LEFT OUTER JOIN SR_STOCK_LINK ON SR_STOCK_LINK.REF_ID = [SR_REFERENCE_STOCK.ID] WHERE ART_PROFIL = 0 AND ART_FF_CDE IS NOT NULL" + strKey + Environment.NewLine;
            if (bradavanBonAppro == null || bradavanBonAppro.Count == 0)
            {
                strSql += "  AND ART_FF_APP = " + numbon;
            }
            else
            {
                strSql += "  AND ART_FF_APP IN (" + numbon;
                for (int i = 0; i < bradavanBonAppro.Count; i++)
                    strSql += "," + bradavanBonAppro[i];
                strSql += ")";
            }
            // In the order branch the warehouse filter uses the line's own ART_WAREHOUSE and
            // applies whether or not depot links exist.
            if (options.Warehouse != string.Empty)
                strSql += "  AND ART_WAREHOUSE = '" + EscapeSql(ConvertToASCII(options.Warehouse)) + "'" + Environment.NewLine;
            strSql += "  AND (ART_STATUS_VALUE IS NULL OR ART_STATUS_VALUE = '')" + Environment.NewLine;

            // lignes des barres
            strSql += " UNION" + Environment.NewLine;
            strSql += " SELECT DISTINCT 0 STATUS, " + ServerBranoLiaName + "[SR_REFERENCE_STOCK].REF_CODE, ART_DESIGNATION CONSO_PROJECT, " + nullField + " NestAppro, " + nullField + " COEFF_CONSO, "
                + nullField + " SUPPLIER_CODE, " + nullField + " PRODUCTION_DATE, " + nullField + " DOC_NUMBER, " + depotField + " DEPOT, " + nullField + " LOCATION, "
                + emptyField + " WAREHOUSE_NAME, " + emptyField + " LOCATION_NAME, " + nullField + " TRACKING_ID, " + nullField + " RESERVED, ART_POSITION BAR_SOURCE, ART_QTE_RESERVED QUANTITY, TIE_CODE SUPPLIER_NAME, REF_TYPE CAT_REFTYPE, REF_L, REF_l, REF_Ep, ART_STOCK" + Environment.NewLine;
            if (refChuteAvailable)
            {
                strSql += ", SR_STOCK_LINK.NAME SR_STOCK_NAME, SR_STOCK_LINK.DEPOT SR_STOCK_DEPOT" + Environment.NewLine;
            }
            strSql += " FROM ([{F1567001-1A38-11D4-830C-00C04F50C251}] A LEFT OUTER JOIN [SR_REFERENCE_STOCK] ON A.ART_STOCK = [SR_REFERENCE_STOCK.ID]) LEFT OUTER JOIN [MST_TIE] ON [MST_TIE.BIT_SUPPLIER] <> 0 AND [MST_TIE.TIE_ID] = [SR_REFERENCE_STOCK.TIE_ID_1]" + Environment.NewLine;
            // Unlike the other branches, the bar branch joins SR_STOCK_LINK only when a warehouse
            // is given or depot links exist.
            if (options.Warehouse != string.Empty || stockLinkAvailable)
            {
                strSql += " LEFT OUTER JOIN SR_STOCK_LINK ON SR_STOCK_LINK.REF_ID = [SR_REFERENCE_STOCK.ID]" + Environment.NewLine;
            }
            if (bradavanBonAppro == null || bradavanBonAppro.Count == 0)
            {
                strSql += " WHERE ART_PROFIL = 1 AND ART_FF_APP = " + numbon;
            }
            else
            {
                strSql += " WHERE ART_PROFIL = 1 AND ART_FF_APP IN (" + numbon;
                for (int i = 0; i < bradavanBonAppro.Count; i++)
                    strSql += "," + bradavanBonAppro[i];
                strSql += ")";
            }
            if (stockLinkAvailable)
            {
                if (options.Warehouse != string.Empty)
                    strSql += " AND SR_STOCK_LINK.DEPOT = '" + EscapeSql(ConvertToASCII(options.Warehouse)) + "'" + Environment.NewLine;
            }
            // Bar lines (ART_PROFIL = 1) must still be off any order, have ART_NOP other than 1,
            // match the keys and have a component set.
            strSql += "  AND ART_FF_CDE IS NULL AND ART_NOP <> 1" + strKey + "  AND ART_COMPONENT_OF IS NOT NULL" + Environment.NewLine;

            // lignes des chutes
            if (refChuteAvailable)
            {
                strSql += " UNION" + Environment.NewLine;
                // Scrap rows have STATUS 1, NULL or '' in the line columns, and take their name
                // and depot from SR_STOCK_LINK rows with IS_REF_CHUTE = -1.
                strSql += " SELECT DISTINCT 1 STATUS, " + ServerBranoLiaName + "[SR_REFERENCE_STOCK].REF_CODE, " + nullField + " CONSO_PROJECT, " + nullField + " NestAppro, " + nullField + " COEFF_CONSO, "
                    + nullField + " SUPPLIER_CODE, " + nullField + " PRODUCTION_DATE, " + emptyField + " DOC_NUMBER, " + nullField + " DEPOT, " + emptyField + " LOCATION, "
                    + emptyField + " WAREHOUSE_NAME, " + emptyField + " LOCATION_NAME, " + nullField + " TRACKING_ID, " + nullField + " RESERVED, " + emptyField + " BAR_SOURCE, " + emptyField + " QUANTITY, "
                    + emptyField + " SUPPLIER_NAME, " + emptyField + " CAT_REFTYPE, " + emptyField + " REF_L, " + emptyField + " REF_l, " + emptyField + " REF_Ep, " + emptyField + " ART_STOCK, SR_STOCK_LINK.NAME SR_STOCK_NAME, SR_STOCK_LINK.DEPOT SR_STOCK_DEPOT" + Environment.NewLine;
                strInformation = string.Empty;
                // strInformation carries the depot filter only in Information mode, and it is
                // placed inside the bon filter; outside Information mode the WAREHOUSE and
                // LOCATION filters are appended after the bon filter instead.
                if (options.Information)
                {
                    if (options.Warehouse != string.Empty)
                        strInformation += "  AND SR_STOCK_LINK.DEPOT = '" + EscapeSql(ConvertToASCII(options.Warehouse)) + "'" + Environment.NewLine;
                }
                // With onlyAppro, scrap links must belong to numbon or the extra bons. Otherwise
                // links with no bon are also accepted, and the strInformation filter applies only
                // to the bon-linked ones.
                if (onlyAppro)
                {
                    strSql += " FROM SR_REFERENCE_STOCK INNER JOIN SR_STOCK_LINK ON SR_STOCK_LINK.REF_ID = SR_REFERENCE_STOCK.ID WHERE SR_STOCK_LINK.IS_REF_CHUTE = -1 AND SR_STOCK_LINK.ART_FF_APP IN (" + numbon;
                    if (bradavanBonAppro != null)
                        for (int i = 0; i < bradavanBonAppro.Count; i++)
                            strSql += "," + bradavanBonAppro[i];
                    strSql += ")" + strInformation + Environment.NewLine;
                }
                else
                {
                    strSql += " FROM SR_REFERENCE_STOCK INNER JOIN SR_STOCK_LINK ON SR_STOCK_LINK.REF_ID = SR_REFERENCE_STOCK.ID WHERE SR_STOCK_LINK.IS_REF_CHUTE = -1 AND (SR_STOCK_LINK.ART_FF_APP IS NULL";
                    if (bradavanBonAppro == null || bradavanBonAppro.Count == 0)
                    {
                        strSql += " OR (SR_STOCK_LINK.ART_FF_APP = " + numbon + strInformation + "))";
                    }
                    else
                    {
                        strSql += " OR (SR_STOCK_LINK.ART_FF_APP IN (" + numbon;
                        for (int i = 0; i < bradavanBonAppro.Count; i++)
                            strSql += "," + bradavanBonAppro[i];
                        strSql += ")" + strInformation + "))" + Environment.NewLine;
                    }
                }
                if (options.Warehouse != string.Empty)
                {
                    if (!options.Information)
                        strSql += "  AND SR_STOCK_LINK.WAREHOUSE = '" + EscapeSql(ConvertToASCII(options.Warehouse)) + "'" + Environment.NewLine;
                }
                if (options.Location != string.Empty)
                {
                    if (!options.Information)
                        strSql += "  AND SR_STOCK_LINK.LOCATION = '" + EscapeSql(ConvertToASCII(options.Location)) + "'" + Environment.NewLine;
                }
                strSql += strKey;
                // Scrap links with no name pass this test. Named links pass only when the name
                // matches one of the projects after FormatNomProject, ASCII conversion and
                // escaping.
                strSql += "  AND (SR_STOCK_LINK.NAME IS NULL";
                if (bradavanProject.Count > 0)
                {
                    if (bradavanProject.Count == 1)
                        strSql += " OR SR_STOCK_LINK.NAME = '" + EscapeSql(ConvertToASCII(FormatNomProject(bradavanProject[0]))) + "'";
                    else
                    {
                        strSql += " OR SR_STOCK_LINK.NAME IN ('" + EscapeSql(ConvertToASCII(FormatNomProject(bradavanProject[0]))) + "'";
                        for (int j = 1; j < bradavanProject.Count; j++)
                            strSql += ",'" + EscapeSql(ConvertToASCII(FormatNomProject(bradavanProject[j]))) + "'";
                        strSql += ")" + Environment.NewLine;
                    }
                }
                strSql += " )";
            }

            // lignes des affaires
            strSql += " UNION" + Environment.NewLine;
            // Project lines are unordered profile-0 lines chosen by the bon filter and the project
            // test below; unlike the earlier branches, their placeholders are written as literals.
            strSql += " SELECT DISTINCT 0 STATUS, " + ServerBranoLiaName + "[SR_REFERENCE_STOCK].REF_CODE, ART_DESIGNATION CONSO_PROJECT, NULL NestAppro, NULL COEFF_CONSO, NULL SUPPLIER_CODE, NULL PRODUCTION_DATE, NULL DOC_NUMBER, NULL DEPOT, NULL LOCATION, '' WAREHOUSE_NAME, '' LOCATION_NAME, NULL TRACKING_ID, NULL RESERVED, ART_POSITION BAR_SOURCE, ART_QTE_RESERVED QUANTITY, TIE_CODE SUPPLIER_NAME, REF_TYPE CAT_REFTYPE, REF_L, REF_l, REF_Ep, ART_STOCK" + Environment.NewLine;
            if (refChuteAvailable)
            {
                strSql += " , SR_STOCK_LINK.NAME SR_STOCK_NAME, SR_STOCK_LINK.DEPOT SR_STOCK_DEPOT" + Environment.NewLine;
            }
            strSql += " FROM ([{F1567001-1A38-11D4-830C-00C04F50C251}] A LEFT OUTER JOIN [SR_REFERENCE_STOCK] ON A.ART_STOCK = [SR_REFERENCE_STOCK.ID]) LEFT OUTER JOIN [MST_TIE] ON [MST_TIE.BIT_SUPPLIER] <> 0 AND [MST_TIE.TIE_ID] = [SR_REFERENCE_STOCK.TIE_ID_1] LEFT OUTER JOIN SR_STOCK_LINK ON SR_STOCK_LINK.REF_ID = [SR_REFERENCE_STOCK.ID] WHERE ART_PROFIL = 0 AND ART_FF_CDE IS NULL" + Environment.NewLine;
            strFilter = string.Empty;
            // strFilter plays the same role as strInformation in the scrap branch: a depot filter
            // placed inside the bon filter, only in Information mode.
            if (options.Information)
            {
                if (options.Warehouse != string.Empty)
                    strFilter += "  AND SR_STOCK_LINK.DEPOT = '" + EscapeSql(ConvertToASCII(options.Warehouse)) + "'" + Environment.NewLine;
            }
            // With onlyAppro, project lines must belong to the given bons; otherwise lines with no
            // bon are also accepted, and strFilter applies only to the bon-linked ones.
            if (onlyAppro)
            {
                strSql += "  AND ART_FF_APP IN (" + numbon;
                if (bradavanBonAppro != null)
                    for (int i = 0; i < bradavanBonAppro.Count; i++)
                        strSql += "," + bradavanBonAppro[i];
                strSql += ")" + strFilter + Environment.NewLine;
            }
            else
            {
                strSql += "  AND (ART_FF_APP IS NULL";
                if (bradavanBonAppro == null || bradavanBonAppro.Count == 0)
                {
                    strSql += " OR (ART_FF_APP = " + numbon + strFilter + "))";
                }
                else
                {
                    strSql += " OR (ART_FF_APP IN (" + numbon;
                    for (int i = 0; i < bradavanBonAppro.Count; i++)
                        strSql += "," + bradavanBonAppro[i];
                    strSql += ")" + strFilter + "))" + Environment.NewLine;
                }
            }
            if (options.Warehouse != string.Empty)
            {
                if (!options.Information)
                    strSql += "  AND SR_STOCK_LINK.DEPOT = '" + EscapeSql(ConvertToASCII(options.Warehouse)) + "'" + Environment.NewLine;
            }
            if (options.Location != string.Empty)
            {
                if (!options.Information)
                    strSql += "  AND SR_STOCK_LINK.LOCATION = '" + EscapeSql(ConvertToASCII(options.Location)) + "'" + Environment.NewLine;
            }
            strSql += strKey;
            // Starting with 1 = 0 lets each alternative be added with OR. With an empty
            // bradavanProject the clause stays (1 = 0 ) and this branch returns no rows.
            strSql += "  AND (1 = 0";
            if (bradavanProject.Count > 0)
            {
                if (bradavanProject.Count == 1)
                    strSql += " OR ART_AFFAIRE = '" + EscapeSql(ConvertToASCII(FormatNomProject(bradavanProject[0]))) + "'";
                else
                {
                    strSql += " OR ART_AFFAIRE IN ('" + EscapeSql(ConvertToASCII(FormatNomProject(bradavanProject[0]))) + "'";
                    for (int j = 1; j < bradavanProject.Count; j++)
                        strSql += ",'" + EscapeSql(ConvertToASCII(FormatNomProject(bradavanProject[j]))) + "'";
                    strSql += ")" + Environment.NewLine;
                }
                // ApproContract and OrderContract only widen the clause when at least one project
                // was given, adding lines of the listed bons or lines whose ART_ORDER_AFFAIRE
                // matches bradavanOrderProject.
                if (options.ApproContract)
                {
                    if (bradavanBonAppro != null && bradavanBonAppro.Count > 0)
                    {
                        strSql += " OR (ART_FF_APP IN (" + numbon;
                        for (int i = 0; i < bradavanBonAppro.Count; i++)
                            strSql += "," + bradavanBonAppro[i];
                        strSql += ")" + strFilter + ")" + Environment.NewLine;
                    }
                }
                if (options.OrderContract)
                {
                    if (bradavanOrderProject != null && bradavanOrderProject.Count > 0)
                    {
                        strSql += " OR (";
                        if (bradavanOrderProject.Count == 1)
                            strSql += "ART_ORDER_AFFAIRE = '" + EscapeSql(ConvertToASCII(FormatNomProject(bradavanOrderProject[0]))) + "'";
                        else
                        {
                            strSql += "ART_ORDER_AFFAIRE IN ('" + EscapeSql(ConvertToASCII(FormatNomProject(bradavanOrderProject[0]))) + "'";
                            for (int j = 1; j < bradavanOrderProject.Count; j++)
                                strSql += ",'" + EscapeSql(ConvertToASCII(FormatNomProject(bradavanOrderProject[j]))) + "'";
                            strSql += ")" + Environment.NewLine;
                        }
                        strSql += ")";
                    }
                }
            }
            strSql += " )";
            // The whole UNION is wrapped and filtered on COMPANY_ID IN (CurrentCompany.ID). The
            // other methods here close the readers they get from GetReader, so the caller of this
            // one must close the returned reader.
            strSql = "SELECT * FROM (" + strSql + ") CONSO WHERE COMPANY_ID IN (" + CurrentCompany.ID + ")" + Environment.NewLine;
            return ConnexionManager.PlmMain.GetReader(strSql);
        }

        /// <summary>
        /// Création du reader si l'utilisateur est en mode 'PROJET RESERVE non code nomenclature'
        /// </summary>
        /// <param name="bradavanCleProd"></param>
        /// <returns></returns>
        public static DbDataReader GetProjectReservNotNesting(List<string> bradavanCleProd)
        {
            string strSql;

            // on construit les clefs
            strSql = " SELECT DISTINCT (CASE WHEN 'Oui' = BIT_ORDER_RESERVATION THEN 'Oui' ELSE MST_RESERVEDQTYMETHOD END), NULL NestAppro, CAST(NULL AS DOUBLE PRECISION) COEFF_CONSO, NULL SUPPLIER_CODE, SR_REFERENCE_STOCK.REF_CODE, (CASE WHEN 'Oui' = BIT_ORDER_RESERVATION THEN 'Oui' ELSE '' END) MST_RESERVEDQTYMETHOD, MST_PRIMARY_INFORMATION" + Environment.NewLine;
            strSql += " FROM SR_REFERENCE_STOCK" + Environment.NewLine;
            strSql += " WHERE BIT_USED=-1" + Environment.NewLine;
            // Keys are joined with OR rather than IN; an empty list reaches the else branch and
            // throws at bradavanCleProd[0].
            if (bradavanCleProd.Count == 1)
            {
                strSql += "       AND REF_CODE = '" + EscapeSql(bradavanCleProd[0]) + "'" + Environment.NewLine;
            }
            else
            {
                strSql += "       AND (REF_CODE = '" + EscapeSql(bradavanCleProd[0]) + "'";
                for (int i = 1; i < bradavanCleProd.Count; i++)
                    strSql += " OR REF_CODE = '" + EscapeSql(bradavanCleProd[i]) + "'";
                strSql += ")" + Environment.NewLine;
            }
            strSql += "" + Environment.NewLine;
            // Runs on MySQLConnexionManager.Connexion rather than ConnexionManager.PlmMain, and
            // the open reader is handed to the caller.
            return MySQLConnexionManager.Connexion.GetReader(strSql);
        }

        /// <summary>
        /// Enlève le nom du server si necessaire
        /// </summary>
        /// <param name="sChaine"></param>
        /// <returns></returns>
        public static string FormatNomProject(string sChaine)
        {
            // Removes every occurrence of ServerBranoLiaName from the name, wherever it appears; a
            // null sChaine throws NullReferenceException.
            return sChaine.Replace(ServerBranoLiaName, "");
        }

        /// <summary>
        /// Test d'invertaire non terminé
        /// </summary>
        
        public static bool ClasseExecutionAvailable()
        {
            string strSql;
            // True when at least one IN_CLASS_EXECUTION row has no end date. Only HasRows is read,
            // and the reader is closed before the result is returned.
            strSql = " SELECT * FROM " + ServerBranoLiaName + ".IN_CLASS_EXECUTION WHERE EXE_DATE_END IS NULL";
            var reader = ConnexionManager.PlmMain.GetReader(strSql);
            var bReturn = reader.HasRows;
            reader.Close();
            return bReturn;
        }

        /// <summary>
        /// Flag pour indiquer le fonctionnement ou non avec reference chute
        /// </summary>
        /// <returns></returns>
        public static bool RefChuteAvailable()
        {
            string strSql;
            // A single SR_STOCK_LINK row with IS_REF_CHUTE = -1 is enough to return true; each
            // call queries the database again.
            strSql = " SELECT * FROM " + ServerBranoLiaName + ".SR_STOCK_LINK WHERE IS_REF_CHUTE = -1";

            var reader = ConnexionManager.PlmMain.GetReader(strSql);
            var bReturn = reader.HasRows;
            reader.Close();
            return bReturn;
        }
 
        /// <summary>
        /// Flag autorisation réservation autre projet
        /// </summary>
        /// <returns></returns>

        public static bool ReservOtherProjectAvailable()
        {
            string strSql;
            // True as soon as one SR_STOCK_LINK row has ACCORD_RESERV = -1; the reader is closed
            // before returning.
            strSql = " SELECT * FROM " + ServerBranoLiaName + ".SR_STOCK_LINK WHERE ACCORD_RESERV = -1";
            var reader = ConnexionManager.PlmMain.GetReader(strSql);
            var bReturn = reader.HasRows;
            reader.Close();
            return bReturn;
        }

        /// <summary>
        /// Flag permettant a l'utilisateur d'utiliser les fonctionnalité magasin
        /// </summary>
        /// <returns></returns>
        public static bool DepotDAAvailable()
        {
            string strSql;

            // True as soon as one SR_STOCK_LINK row has USE_STOCK = -1. GetLiaisonStockReader
            // calls this once each time it builds its query.
            strSql = " SELECT * FROM " + ServerBranoLiaName + ".SR_STOCK_LINK WHERE USE_STOCK = -1";

            var reader = ConnexionManager.PlmMain.GetReader(strSql);
            var bReturn = reader.HasRows;
            reader.Close();
            return bReturn;
        }
 
        /// <summary>
        /// Test si le nom de l'affaire existe
        /// </summary>
        /// <param name="projectName"></param>
        /// <returns></returns>
        public static bool TestAffaire(string projectName)
        {
            string strSql;
            DbCommand command = null;
            var bReturn = false;

            // True when a scrap link (IS_REF_CHUTE = -1) has exactly this NAME. The name is bound
            // as @PARAM_NAME rather than concatenated.
            strSql = " SELECT * FROM SR_STOCK_LINK WHERE IS_REF_CHUTE = -1 AND NAME = @PARAM_NAME";

            // The command comes from MySQLConnexionManager.Connexion, while the parameter is added
            // and the reader opened through ConnexionManager.PlmMain.
            command = MySQLConnexionManager.Connexion.GetCommand(strSql);
            ConnexionManager.PlmMain.AddParameter(command, "@PARAM_NAME", DbType.String, projectName);

            var reader = ConnexionManager.PlmMain.GetReader(command);
            bReturn = reader.HasRows;
            reader.Close();
            return bReturn;
        }
 
        /// <summary>
        /// Teste si la table de référence chutte de barre est prèsente
        /// </summary>
        /// <returns></returns>
        public static bool BarreChuteTableAvailable()
        {
            // Looks for a table named BARRE_CHUTE in the sys.schemas and sys.tables catalog views,
            // so a table of that name in any schema counts.
            var strSql = " SELECT t.name AS table_name FROM sys.schemas s INNER JOIN sys.tables t ON s.schema_id = t.schema_id WHERE t.name = 'BARRE_CHUTE'";
            var reader = MySQLConnexionManager.Connexion.GetReader(strSql);
            var bReturn = reader.HasRows;
            reader.Close();
            return bReturn;
        }
        

        /// <summary>
        /// Recupere le guid utilisate
        /// </summary>
        /// <returns></returns>
        public static string GetGuid()
        {
            var strSql = " SELECT newid()";
            DbCommand command = MySQLConnexionManager.Connexion.GetCommand(strSql);

            // newid() returns one new unique identifier; ExecuteScalar reads the first column of
            // the first row, and the text is trimmed.
            return command.ExecuteScalar().ToString().Trim();
        }

        /// <summary>
        /// Permet de savoir si un inventaire et en attente pour ne pas faire de mouvement
        /// </summary>
        /// <returns></returns>
        public static bool AlreadyInvWaiting()
        {
            string strSql;
            // Any NESTING_STOCK row with STATUS 2 makes this return true.
            strSql = " SELECT * FROM NESTING_STOCK WHERE STATUS = 2";
            var reader = MySQLConnexionManager.Connexion.GetReader(strSql);
            var bReturn = reader.HasRows;
            reader.Close();
            return bReturn;
        }

        /// <summary>
        /// Selon le version de la base Stock, on utilise une syntaxe different 
        /// </summary>
        /// <returns></returns>
        public static int GetBddInfo()
        {
            var info = 0;
            try
            {
                string strSql;
                strSql = " SELECT REQUEST_KEY FROM " + ServerBranoLiaName + "SR_TYPE WHERE SNT_NAME = '0'";
                // Any failure, such as no matching row, a null scalar, a non-numeric value or a
                // connection error, is caught and leaves info at 0, which GetTrackingIdData treats
                // as a value up to 94.
                info = int.Parse(ConnexionManager.PlmMain.GetCommand(strSql).ExecuteScalar().ToString());
            }
            catch { }
            return info;
        }

        /// <summary>
        /// Mise a jours du satut pour la sortie de poste d'une NuméroDOF/Magasin
        /// </summary>
        /// <returns></returns>
        public static int UpdateStatusExitWorkstation()
        {
            string strSql;
            // There is no WHERE clause, so every NESTING_STOCK row gets STATUS 1; the return value
            // is the affected row count from ExecuteNonQuery.
            strSql = " UPDATE " + ServerBranoLiaName + "NESTING_STOCK set STATUS = " + 1;

            return ConnexionManager.PlmMain.GetCommand(strSql).ExecuteNonQuery();
        }

        /// <summary>
        /// Supprime les status des conso de N°DOF //Magasin
        /// </summary>
        /// <returns></returns>
        public static int DeleteStatusExitWorkstation()
        {
            string strSql;
            // Deletes every NESTING_STOCK row and returns the affected row count.
            strSql = " DELETE " + ServerBranoLiaName + "NESTING_STOCK ";
            return ConnexionManager.PlmMain.GetCommand(strSql).ExecuteNonQuery();
        }

        /// <summary>
        /// Supprime les fichiers de conso en attente
        /// </summary>
        /// <param name="warehouse"></param>
        public static void DeleteNestingUpdateProcess(string warehouse)
        {
            string strSql = string.Empty;
            // The warehouse argument is reused to hold an SQL fragment. It is kept only if some
            // NESTING_STOCK_UPDATE row has a WAREHOUSE, otherwise it is cleared so the delete
            // ignores warehouses; e.g. A becomes AND WAREHOUSE = 'A'. An empty argument skips the
            // check.
            if (warehouse != string.Empty)
            {
                strSql = " SELECT * FROM " + ServerBranoLiaName + "NESTING_STOCK_UPDATE WHERE WAREHOUSE IS NOT NULL";
                var reader = ConnexionManager.PlmMain.GetReader(strSql);
                var warehouseAvailable = reader.HasRows;
                reader.Close();
                if (!warehouseAvailable)
                    warehouse = string.Empty;
                else
                    warehouse = " AND WAREHOUSE = '" + EscapeSql(warehouse) + "'";
            }
            // Only rows of the five listed document types are removed, narrowed by warehouse when
            // the fragment above was kept.
            strSql = " DELETE FROM " + ServerBranoLiaName + "NESTING_STOCK_UPDATE WHERE NGU_DOC_TYPE IN('APP', 'PRJ', 'PRF', 'PRT', 'PRP')" + warehouse;
            DbCommand command = ConnexionManager.PlmMain.GetCommand(strSql);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Supprimes les fichiers de saisie d'articles en attente
        /// </summary>
        /// <param name="bradavanNesting"></param>
        /// <param name="warehouse"></param>
        public static void DeleteWaitingUpdateProd(List<int> bradavanNesting, string warehouse)
        {
            // bradavanNesting must hold at least one id, since an empty list throws at [0]; e.g.
            // [4, 9] gives NESTING_REF IN (4,9).
            var sqlNesting = "DELETE FROM NESTING_STOCK_UPDATE WHERE NESTING_REF IN (" + bradavanNesting[0];
            for (var i = 1; i < bradavanNesting.Count; i++)
            {
                sqlNesting += "," + bradavanNesting[i];
            }
            sqlNesting += ") AND NGU_DOC_TYPE IN('APP', 'PRJ', 'PRF', 'PRT', 'PRP')" + Environment.NewLine;
            // Here null and empty warehouse both skip the filter, and there is no check that the
            // WAREHOUSE column is filled.
            if (warehouse != null && warehouse != string.Empty)
            {
                sqlNesting += " AND WAREHOUSE = '" + EscapeSql(warehouse) + "'";
            }

            // The delete runs on MySQLConnexionManager.Connexion, and the affected row count is
            // discarded.
            DbCommand command = MySQLConnexionManager.Connexion.GetCommand(sqlNesting);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Conversion en asci
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static string ConvertToASCII(string buffer)
        {
            // Pass-through when no Encoder was assigned, so callers always get a string back from
            // a non-null input.
            if (_encoder == null) return buffer;
            return _encoder.ToASCII(buffer);
        }

        /// <summary>
        /// Conversion en unicode
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static string ConvertToUnicode(string buffer)
        {
            // Pass-through when no Encoder was assigned, matching ConvertToASCII.
            if (_encoder == null) return buffer;
            return _encoder.ToUnicode(buffer);
        }

        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une requête
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubling quotes keeps a value inside a single-quoted SQL literal, e.g. l'atelier
            // becomes l''atelier. A null input stays null, and concatenated into the query it
            // reads as an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Vérifie qu'une valeur insérée dans une requête est un nombre entier
        /// </summary>
        /// <param name="value"></param>
        /// <param name="name"></param>
        private static void RequireInteger(object value, string name)
        {
            long parsed;
            var text = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
            // The value is converted with the invariant culture and must pass long.TryParse with
            // NumberStyles.Integer, which allows surrounding spaces and a leading sign. So 42 and
            // -7 pass, while 4.2, 1e3, a value beyond the long range and null throw
            // ArgumentException naming the parameter.
            if (text == null || !long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
                throw new ArgumentException(string.Format("La valeur du paramètre {0} doit être un entier.", name), name);
        }
    }
}
