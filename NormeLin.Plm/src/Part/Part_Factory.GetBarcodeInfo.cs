/*
 * Builds and runs SQL over the PCE table for two reads: barcode rows for parts chosen by one kind
 * of id, and one part found by name and COM_ID for a part view. GetBarcodeInfo assembles a
 * two-part UNION ALL query. Its selector columns, filter and joins all follow one priority among
 * the id lists, and on MsSql connections the lists are bound as table parameters.
 * GetDataSetPartGrpPrf pairs such a part table with tooling rows in a DataSet linked on the part
 * id. The lookup returns its first matching row and hands any extra rows back through an out list.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin.Plm.PartTool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using static ValvoNia.Base.Enums.MvxEnum;
using static Jalvavel.Files.Cnx.myTecConstants;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Builds one query for the first non-empty id list in priority order and returns the part
        /// rows for barcode printing. If all four lists are empty, the branches add no selector
        /// column and no WHERE, so the SQL reads every PCE row.
        /// </summary>
        public static DataTable GetBarcodeInfo(Dictionary<string, HashSet<int>> idFieldWithIds, ConnectionFlavorBase connection = null)
        {
            // A null connection falls back to ConnexionManager.Default, so callers may omit it.
            if (connection == null)
            {
                connection = ConnexionManager.Default;
            }
            // A list counts only when its key is present and holds at least one id, so a key
            // mapped to an empty set behaves as if absent and cannot select a branch.
            bool hasPceId = idFieldWithIds.ContainsKey(PCE_PCE_ID) && idFieldWithIds[PCE_PCE_ID].Count() > 0;
            bool hasOfId = idFieldWithIds.ContainsKey(PCE_OF_ID) && idFieldWithIds[PCE_OF_ID].Count() > 0;
            bool hasPccId = idFieldWithIds.ContainsKey(PCE_PCC_ID) && idFieldWithIds[PCE_PCC_ID].Count() > 0;
            bool hasPhdId = idFieldWithIds.ContainsKey(PCE_PHD_ID) && idFieldWithIds[PCE_PHD_ID].Count() > 0;

            SP_DataTable dtBarcodePart = null;
            string sSelect = "";

            sSelect += "SELECT " + Environment.NewLine;
            sSelect += "    DTCEPT.PCE_PCE_ID " + Environment.NewLine;


            // Every later if/else chain repeats this order (PHD, PCC, OF, PCE), so the selector
            // column, filter and join always concern the same id kind. Example: with PCE_OF_ID =
            // {5, 7} and PCE_PCE_ID = {12}, both flags are true but the OF branch wins in every
            // chain. The query then returns OF code and index filtered through @TableTemp2, and
            // the PCE list only shapes the SQL when the other three are empty.
            if (hasPhdId)
            {
                sSelect += ", PRD" + DOT + PRD_STP_CODE + Environment.NewLine;
            }
            else if (hasPccId)
            {
                sSelect += ", COM" + DOT + COM_NAM + COMMA + " COM" + DOT + COM_IND + Environment.NewLine;
            }
            else if (hasOfId)
            {
                sSelect += ", OF" + DOT + OF_COD + COMMA + " OF" + DOT + OF_IND + Environment.NewLine;
            }
            else if (hasPceId)
            {
                sSelect += ", PCE" + DOT + PCE_NAM + COMMA + " PCE" + DOT + PCE_IND + Environment.NewLine;
            }

            sSelect += "    , DTCEPT.PCE_LONG " + Environment.NewLine;
            sSelect += "    , UNY" + DOT + UNY_COD + Environment.NewLine;
            sSelect += "FROM " + Environment.NewLine;
            // The derived table DTCEPT carries only the id, the column the branch join needs,
            // length and unit id, so names and codes come from the outer joins.
            sSelect += "    (SELECT " + Environment.NewLine;
            sSelect += "            PCE_PCE_ID" + Environment.NewLine;

            if (hasPhdId)
            {
                sSelect += "    , PCE_PHD_ID " + Environment.NewLine;
            }
            else if (hasPccId)
            {
                sSelect += "    , PCE_PCC_ID " + Environment.NewLine;
            }
            else if (hasOfId)
            {
                sSelect += "    , PCE_OF_ID " + Environment.NewLine;
            }
            else if (hasPceId)
            {
                sSelect += "    , NULL AS PCE_PHD_ID " + Environment.NewLine;
            }

            sSelect += "    , PCE_LONG " + Environment.NewLine;
            sSelect += "    , PCE_UNY_ID_QTE" + Environment.NewLine;
            sSelect += "    FROM PCE " + Environment.NewLine;

            if (hasPhdId)
            {
                sSelect += "    WHERE " + Environment.NewLine;
                sSelect += "       PCE_PHD_ID IN (select Col1 from @TableTemp1) " + Environment.NewLine;
            }
            else if (hasPccId)
            {
                sSelect += "    WHERE " + Environment.NewLine;
                sSelect += "       PCE_PCC_ID IN (select Col1 from @TableTemp3) " + Environment.NewLine;
            }
            else if (hasOfId)
            {
                sSelect += "    WHERE " + Environment.NewLine;
                sSelect += "       PCE_OF_ID  IN (select Col1 from @TableTemp2) " + Environment.NewLine;
            }
            else if (hasPceId)
            {
                sSelect += "    WHERE  " + Environment.NewLine;
                sSelect += "       PCE_PCE_ID IN (select Col1 from @TableTemp4) " + Environment.NewLine;
            }
            sSelect += "    ) DTCEPT " + Environment.NewLine;

            if (hasPhdId)
            {
                sSelect += "    LEFT JOIN PRD ON DTCEPT" + DOT + PCE_PHD_ID + EQUALS + PRD + DOT + PRD_ID + Environment.NewLine;
            }
            else if (hasPccId)
            {
                sSelect += "    LEFT JOIN COM ON DTCEPT" + DOT + PCE_PCC_ID + EQUALS + COM + DOT + COM_ID + Environment.NewLine;
            }
            else if (hasOfId)
            {
                sSelect += "    LEFT JOIN OF ON DTCEPT" + DOT + PCE_OF_ID + EQUALS + OF + DOT + OF_ID + Environment.NewLine;
            }
            else if (hasPceId)
            {
                // PCE is joined back to itself by id because DTCEPT does not carry PCE_NAM or
                // PCE_IND.
                sSelect += "    LEFT JOIN PCE ON DTCEPT" + DOT + PCE_PCE_ID + EQUALS + PCE + DOT + PCE_PCE_ID + Environment.NewLine;
            }

            sSelect += "    LEFT JOIN UNY ON DTCEPT" + DOT + PCE_UNY_ID_QTE + EQUALS + UNY + DOT + UNY_ID + Environment.NewLine;

            // UNION ALL needs both halves to yield the same columns in the same order, so each
            // branch adds the same selector columns below as above; a column added to one half
            // must be added to the other. Rows produced by both halves are kept twice.
            sSelect += "UNION ALL " + Environment.NewLine;

            // DISTINCT removes duplicates only within this second half.
            sSelect += "SELECT DISTINCT " + Environment.NewLine;

            sSelect += "    DTCEPT.PCE_PCE_ID " + Environment.NewLine;

            if (hasPhdId)
                sSelect += ", PRD.PRD_STP_CODE" + Environment.NewLine;
            else if (hasPccId)
                sSelect += ", COM." + COM_NAM + COMMA + " COM." + COM_IND + Environment.NewLine;
            else if (hasOfId)
                sSelect += ", OF." + OF_COD + COMMA + " OF." + OF_IND + Environment.NewLine;
            else if (hasPceId)
                sSelect += ", PCE." + PCE_NAM + COMMA + " PCE." + PCE_IND + Environment.NewLine;

            sSelect += ", DTCEPT.PCE_LONG " + Environment.NewLine;

            // These pieces carry no line breaks and rely on their trailing spaces to keep tokens
            // apart; dropping one would fuse two words of SQL.
            sSelect += ", UNY.UNY_COD ";
            sSelect += "FROM ";
            sSelect += "( ";
            sSelect += "        SELECT ";
            // This half reaches parts through PCP. The filter applies to the part on the
            // PCP_PCE_ID_OUT side, yet each row reports PCP_PCE_ID_IN as its id, with the OUT
            // part's length and unit. In the PHD, PCC and OF branches the selector columns also
            // follow the OUT part, while in the PCE branch the outer PCE join matches the IN id.
            sSelect += "            PCP_PCE_ID_IN AS PCE_PCE_ID ";

            // These columns are qualified with PCP or PCE, as only PCP and PCE are joined inside
            // this sub-select.
            if (hasPhdId)
                sSelect += "            , PCE.PCE_PHD_ID" + Environment.NewLine;
            else if (hasPccId)
                sSelect += "            , PCE.PCE_PCC_ID" + Environment.NewLine;
            else if (hasOfId)
                sSelect += "            , PCE.PCE_OF_ID" + Environment.NewLine;
            else if (hasPceId)
                sSelect += "            , PCP." + PCP_PCE_ID_OUT + " AS PCP_PCE_ID";

            sSelect += "            , PCE.PCE_LONG " + Environment.NewLine;
            sSelect += "            , PCE.PCE_UNY_ID_QTE ";

            sSelect += "FROM  " + Environment.NewLine;
            sSelect += "    PCP " + Environment.NewLine;
            // INNER JOIN drops PCP links whose output id has no PCE row.
            sSelect += "    INNER JOIN PCE ON PCP." + PCP_PCE_ID_OUT + " = PCE." + PCE_PCE_ID + Environment.NewLine;

            if (hasPhdId)
            {
                sSelect += "        WHERE" + Environment.NewLine;
                sSelect += "               PCE.PCE_PHD_ID IN (select Col1 from @TableTemp1) " + Environment.NewLine;
            }
            else if (hasPccId)
            {
                sSelect += "        WHERE " + Environment.NewLine;
                sSelect += "               PCE." + PCE_PCC_ID + " IN (select Col1 from @TableTemp3) " + Environment.NewLine;
            }
            else if (hasOfId)
            {
                sSelect += "        WHERE " + Environment.NewLine;
                sSelect += "               PCE." + PCE_OF_ID + " IN (select Col1 from @TableTemp2) " + Environment.NewLine;
            }
            else if (hasPceId)
            {
                sSelect += "        WHERE" + Environment.NewLine;
                sSelect += "               PCE.PCE_PCE_ID IN (select Col1 from @TableTemp4) " + Environment.NewLine;
            }
            sSelect += "    ) ";
            sSelect += "    DTCEPT ";

            if (hasPhdId)
                sSelect += "LEFT JOIN PRD ON DTCEPT." + PCE_PHD_ID + " = PRD.PRD_ID" + Environment.NewLine;
            else if (hasPccId)
                sSelect += "LEFT JOIN COM ON DTCEPT." + PCE_PCC_ID + " = COM.COM_ID" + Environment.NewLine;
            else if (hasOfId)
                sSelect += "LEFT JOIN OF ON DTCEPT." + PCE_OF_ID + "= OF.OF_ID" + Environment.NewLine;
            else if (hasPceId)
                sSelect += "LEFT JOIN PCE ON DTCEPT." + PCE_PCE_ID + "= PCE.PCE_PCE_ID" + Environment.NewLine;

            sSelect += "LEFT JOIN UNY ON DTCEPT.PCE_UNY_ID_QTE = UNY.UNY_ID " + Environment.NewLine;

            DbCommand cmdCount = connection.GetCommand(sSelect);

            // TYPE_BAR gets the description of the BarcodeType for the winning branch, chosen in
            // the same priority order.
            if (hasPhdId)
            {
                connection.AddStringParameter(cmdCount, TYPE_BAR, BarcodeType.ASSEMBLY.GetDescription());
            }
            else if (hasPccId)
            {
                connection.AddStringParameter(cmdCount, TYPE_BAR, BarcodeType.COMMANDLINE.GetDescription());
            }
            else if (hasOfId)
            {
                connection.AddStringParameter(cmdCount, TYPE_BAR, BarcodeType.PLANPROD.GetDescription());
            }
            else if (hasPceId)
            {
                connection.AddStringParameter(cmdCount, TYPE_BAR, BarcodeType.PART.GetDescription());
            }

            // List parameters are added only for ConnectionMsSql. Each non-empty list is bound
            // under its own name, whichever branch the SQL took.
            if (connection is ConnectionMsSql)
            {
                // The names map fixed: PCE to @TableTemp4, PCC to @TableTemp3, OF to @TableTemp2
                // and PHD to @TableTemp1, matching the IN clauses above.
                if (hasPceId)
                    ((ConnectionMsSqlBase)connection).AddIdListParameter(cmdCount, idFieldWithIds[PCE_PCE_ID], "@TableTemp4");

                if (hasPccId)
                    ((ConnectionMsSqlBase)connection).AddIdListParameter(cmdCount, idFieldWithIds[PCE_PCC_ID], "@TableTemp3");

                if (hasOfId)
                    ((ConnectionMsSqlBase)connection).AddIdListParameter(cmdCount, idFieldWithIds[PCE_OF_ID], "@TableTemp2");

                if (hasPhdId)
                    ((ConnectionMsSqlBase)connection).AddIdListParameter(cmdCount, idFieldWithIds[PCE_PHD_ID], "@TableTemp1");
            }
            // The result is stored in the shared field _da. dtBarcodePart is filled through ref
            // and stays null if the adapter does not create it.
            _da = connection.GetSPTableEtDataAdapter(cmdCount, ref dtBarcodePart, false, false);
            return dtBarcodePart;
        }

        /// <summary>
        /// Puts dtPart and the tooling rows PartTool_Factory returns for pceIdList into one
        /// DataSet, with dtPart as table 0 and the tooling rows as table 1.
        /// </summary>
        public static DataSet GetDataSetPartGrpPrf(DataTable dtPart, HashSet<int> pceIdList)
        {
            DataSet ds = new DataSet();

            // A DataTable can belong to only one DataSet, so Tables.Add throws ArgumentException
            // if dtPart already sits in another one.
            ds.Tables.Add(dtPart);
            ds.Tables.Add(PartTool_Factory.GetToolingPartGrpPrfNoForce(pceIdList));
            // This Relations.Add overload also creates a unique constraint on the parent column
            // and a foreign key on the child column. dtPart therefore needs distinct ids in
            // NOMCOL_PCE_PCE_ID, and every tooling row needs a matching part, or Add throws. The
            // relation is then reachable by the name Part-GrpPce.
            ds.Relations.Add("Part-GrpPce", ds.Tables[0].Columns[NOMCOL_PCE_PCE_ID], ds.Tables[1].Columns[NOMCOL_PCE_PCE_ID]);

            return ds;
        }


        /// <summary>
        /// Finds parts by exact name and COM_ID and returns the first row, or null when nothing
        /// matches or any step throws. SubAssemblyDetail stays null unless more than one row comes
        /// back.
        /// </summary>
        public static DataRow GetByPceNamAndComIdForPartView(string PCE_NAM, int COM_ID, out List<DataRow> SubAssemblyDetail, bool WithSubAssembly)
        {
            DbCommand cmdC;
            SubAssemblyDetail = null;
            SP_DataTable dtPart = null;

            try
            {
                string sSelect = "";

                sSelect += "SELECT " + Environment.NewLine;
                sSelect += "      PCE." + PCE_PCE_ID +
                  ", PCE." + PCE_COM_ID + Environment.NewLine;

                // The parameter PCE_NAM hides the constant of the same name, so the column name is
                // written with its full class path here and below; a bare PCE_NAM would paste the
                // searched value into the SQL text.
                sSelect += ", PCE." + Jalvavel.Files.Cnx.myTecConstants.PCE_NAM + Environment.NewLine;
                sSelect += ", PCE." + PCE_IND + Environment.NewLine;
                sSelect += ", PCE." + PCE_OK_PUB + Environment.NewLine;

                sSelect += ", PCE." + PCE_MAT_ID + Environment.NewLine;

                sSelect += ", MAT." + MAT_COD + EQUALS + MATIERE + DOT + MAT_COD + Environment.NewLine;

                sSelect += ", MAT." + MAT_COD + Environment.NewLine;
                sSelect += ", MAT." + MAT_DES + Environment.NewLine;

                sSelect += ", PCE." + PCE_PHD_ID + Environment.NewLine;
                sSelect += ", PCE." + PCE_LONG + Environment.NewLine;
                sSelect += ", PCE." + PCE_MAS + Environment.NewLine;
                sSelect += ", PCE." + PCE_SURF + Environment.NewLine;

                sSelect += ", PCE." + PCE_UNY_ID_QTE + Environment.NewLine;
                sSelect += ", PCE." + PCE_STA_PMP_ID + Environment.NewLine;

                sSelect += ", PCE." + PCE_PRF_ID + EQUALS + PROFILE_SECTION + Environment.NewLine;

                sSelect += ", PRF." + PRF_COD + EQUALS + PROFILE_SECTION + Environment.NewLine;

                sSelect += "FROM PCE " + Environment.NewLine;

                sSelect += "  LEFT JOIN MAT ON PCE." + PCE_MAT_ID + EQUALS + MATIERE + DOT + MAT_ID + Environment.NewLine;

                sSelect += "  LEFT JOIN PRF ON PCE." + PCE_PRF_ID + EQUALS + PROFILE_SECTION + DOT + PRF_ID + Environment.NewLine;

                // The PCP and PCE2 joins are added only when Param.bPreAssemblage and
                // WithSubAssembly are both true. They select no columns, but a part that appears
                // as input in several PCP links is repeated once per link, which yields the extra
                // rows handled below.
                if (Param.bPreAssemblage && WithSubAssembly)
                {
                    sSelect += "  LEFT JOIN PCP ON PCP." + PCP_PCE_ID_IN + " = PCE." + PCE_PCE_ID + Environment.NewLine;
                    sSelect += "  LEFT JOIN PCE PCE2 ON PCP." + PCP_PCE_ID_OUT + " = PCE2." + PCE_PCE_ID + Environment.NewLine;

                    sSelect += "where PCE." + PCE_COM_ID + "=@COM_ID" + Environment.NewLine;
                    sSelect += "and PCE." + Jalvavel.Files.Cnx.myTecConstants.PCE_NAM + "=@PCE_NAM" + Environment.NewLine;
                }
                else
                {
                    sSelect += "where  PCE." + PCE_COM_ID + "=@COM_ID" + Environment.NewLine;
                    sSelect += "and PCE." + Jalvavel.Files.Cnx.myTecConstants.PCE_NAM + "=@PCE_NAM" + Environment.NewLine;
                }

                cmdC = ConnexionManager.Default.GetCommand(sSelect);

                ConnexionManager.Default.AddParameter(cmdC, Jalvavel.Files.Cnx.myTecConstants.PCE_NAM, DbType.String, PCE_NAM);
                ConnexionManager.Default.AddParameter(cmdC, PCE_COM_ID, DbType.Int32, COM_ID);

                ConnexionManager.Default.GetSPTableEtDataAdapter(cmdC, ref dtPart, false);

                // Example: a part with three PCP links returns three rows; row 0 is returned and
                // rows 1 and 2 go into SubAssemblyDetail. With exactly one row, SubAssemblyDetail
                // stays null.
                if (dtPart.Rows.Count == 1)
                    return dtPart.Rows[0];

                else if (dtPart.Rows.Count > 0)
                {
                    if (dtPart.Rows.Count > 1)
                    {
                        SubAssemblyDetail = new List<DataRow>();
                        for (int i = 1; i < dtPart.Rows.Count; i++)
                        {
                            SubAssemblyDetail.Add(dtPart.Rows[i]);
                        }
                    }
                    return dtPart.Rows[0];
                }
                else
                    return null;
            }
            catch
            {
                // Any exception, including a null dtPart reaching Rows.Count, ends here in null,
                // so callers see a failure the same way as no match.
                return null;
            }
        }
    }
}
