/*
 * Builds one T-SQL batch for the bar export, runs it and returns the rows. The batch starts with a
 * CTE prelude: the plain variant in Sousbar mode, otherwise the source CTE from GetCteSrc when it
 * is non-empty. Next comes the BarInfos CTE, whose columns depend on the Param flags, and then a
 * final SELECT that joins BarInfos to nesting-macro rows, machines and a per-batch bar-quantity
 * subquery. Rows are filtered by length, by reference-name prefix and by optional
 * tolerance/correction tokens. In engineering mode a grouped part SELECT follows and a company
 * parameter is bound. The virtual hooks let derived classes supply bar quantities and token
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using ValvoNia.Base;
using NormeLin.Plm.CamBuild;
using NormeLin.Base;
using NormeLin.Base.Tools;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.CamBuild
{
	public partial class CamBuilder
	{
        /// <summary>
        /// The SQL text is assembled strictly in order: prelude, BarInfos body, its FROM and joins,
        /// the closing parenthesis, then the SELECT over BarInfos, and in engineering mode the
        /// condition part and the grouped part query. Moving a block breaks the CTE chain.
        /// </summary>
        private DataTable getExportBarsData(bool fTolCor)
        {
            SP_DataTable dt = new SP_DataTable();
            StringBuilder sqlCommand = new StringBuilder();
            DataTable tol_cor = null;

            // Sousbar mode uses only the plain CTE prelude, and later its command is built without
            // the company parameter.
            if (Sousbar)
            {
                sqlCommand.AppendLine(GetCteNoSrc());
            }
            else   //Engineering module
            {
                string cteSrc = GetCteSrc();
                // A non-empty source CTE is left open by GetCteSrc and closed here. The FROM and
                // WHERE restrict Engineering_source to displayed rows of three types, and the
                // trailing comma lets BarInfos follow as the next CTE.
                if (cteSrc != string.Empty)
                {
                    sqlCommand.AppendLine(cteSrc);
                    sqlCommand.AppendLine($@"    FROM Engineering_source source WHERE  source.Display = 1 AND source.Type in ( '{CamData.RealType}', '{ShapeType.MiscType}', '{InstallationType.InstallationTypeName}' )), 
");
                }
                else
                {
                    sqlCommand.AppendLine(GetCteNoSrc());
                }
            }

            // BarInfos is a named CTE read later as PD; DISTINCT removes duplicate rows produced
            // by the joins below.
            sqlCommand.AppendLine($@"   BarInfos AS");
            sqlCommand.AppendLine($@"( SELECT DISTINCT{Environment.NewLine}");

            sqlCommand.AppendLine(GetDataExportPart());
            sqlCommand.AppendLine("");

            // LENGTH comes from GetBarLength; the final WHERE drops every row whose LENGTH is not
            // above zero.
            sqlCommand.AppendLine($@"LENGTH = {GetBarLength()},
");


            // With EN1090 management the finishing field is followed by a comma and four
            // fabrication columns from the extended part table. Otherwise only the plain finishing
            // field is emitted.
            if (Param.GestionNormeEN1090)
            {
                sqlCommand.Append(GetFinitionFieldAsEN1090());

                sqlCommand.AppendLine($@",{Environment.NewLine}");

                sqlCommand.AppendLine($@"fabStandard = {PartEN1090DataTable.EXTENDED_PART_NAME}.FabricationStandard,
");
                sqlCommand.AppendLine($@"fabProcess = {PartEN1090DataTable.EXTENDED_PART_NAME}.{PartEN1090DataTable.FABRICATIONPROCESS},
");
                sqlCommand.AppendLine($@"fabClass = {PartEN1090DataTable.EXTENDED_PART_NAME}.{PartEN1090DataTable.FABRICATIONCLASS},
");
                sqlCommand.AppendLine($@"fabCategory = {PartEN1090DataTable.EXTENDED_PART_NAME}.{PartEN1090DataTable.FABRICATIONCATEGORY}
");
            }
            else
            {
                sqlCommand.AppendLine(GetFinitionField());
            }

            // The leading comma is needed because both finishing branches end without one. A
            // missing net weight becomes 0.
            sqlCommand.AppendLine($@",
NET_WEIGHT = ISNULL(O.NET_WEIGHT, 0)");

            if (Param.GestionGuid)
            {
                sqlCommand.AppendLine($@",Guid = ISNULL({PartEN1090DataTable.EXTENDED_PART_NAME}.GUID, '')");
                // Name, separator and contract number are concatenated; a NULL contract number
                // makes the inner concatenation NULL, so ISNULL reduces it to '' and only the name
                // remains. Example: 'P12', '-', 'C7' gives 'P12-C7'. Quotes in the separator are
                // doubled to keep it inside the SQL literal.
                sqlCommand.AppendLine($@",NomCategorie = {PartEN1090DataTable.EXTENDED_PART_NAME}.Name + ISNULL('{Param.PartGuidSeparator?.Replace("'", "''")}'+{PartEN1090DataTable.EXTENDED_PART_NAME}.{PartEN1090DataTable.CONTRACTNUMBER}, '') ");
            }
            else
            {
                sqlCommand.AppendLine($@",NomCategorie = {PartEN1090DataTable.EXTENDED_PART_NAME}.Name");
            }

            //Split Contract
            if (Param.Contract)
            {
                sqlCommand.AppendLine($@", ContractId = {JobSplitDataTable.CONTRACT_ID}");
            }           
            if (Param.PreparationDegreeManagement)
            {
                // A part with no preparation degree is reported as 100.
                sqlCommand.AppendLine($@",  PreparationDegree = ISNULL({PartEN1090DataTable.EXTENDED_PART_NAME}.{JobSplitDataTable.PREPARATION_DEGREE}, 100)");
            }

            #region From & Join

            sqlCommand.AppendLine($@"FROM 
");

            // With phase management the FROM source is the multiphase CTE text followed by a
            // SELECT from CTE_Multiphase; otherwise the extended part table is read directly.
            switch (Param.GestionPhase)
            {
                case true:
                    sqlCommand.AppendLine($@"{MakePartMultiphaseCTE()} SELECT * FROM CTE_Multiphase");
                    break;
                default:
                    sqlCommand.AppendLine($@"{PartEN1090DataTable.EXTENDED_PART_NAME}");
                    break;
            }

            // The inner join keeps only parts whose ProfiledGuid has a row in Engineering_source.
            sqlCommand.AppendLine($@"INNER JOIN Engineering_source source
ON source.SourceGuid = {PartEN1090DataTable.EXTENDED_PART_NAME}.ProfiledGuid 
");

            if (Param.PreparationDegreeManagement)
            {
                // LEFT JOIN keeps parts that have no JobSplit row; it is added only when
                // preparation degrees are managed.
                sqlCommand.AppendLine($@"LEFT JOIN JobSplit ON JobSplit.ATOID = {PartEN1090DataTable.EXTENDED_PART_NAME}.ATOID 
");
            }

            // Closes the BarInfos CTE opened above.
            sqlCommand.AppendLine(@") 
");
            #endregion
            // Selects every BarInfos column plus the machine sort column as MachineOrder, used for
            // ordering by machine.
            sqlCommand.AppendLine($@"SELECT DISTINCT PD.*, I.{Machine.SortOrderColumnName} MachineOrder,
");

            // remnantId is 0 when Cam.RemnantBar() is true and 1 otherwise. It controls both the
            // extra quantity text appended here and the CASE inside the NCM subquery.
            int remnantId = Cam.RemnantBar() ? 0 : 1;
            if (remnantId == 0)
            {
                sqlCommand.Append(GetBarQuantity());
            }

            // Count is the bar position quantity computed in NCM.
            sqlCommand.AppendLine(@" NCM.NUM as Count");
            sqlCommand.AppendLine(@" ,PD.PieceMark AS QAFilter");
            sqlCommand.AppendLine($@" ,PD.QUANTITY AS QTE");
            sqlCommand.AppendLine($@" FROM 
");
            // MP holds nesting-macro rows of NC_MacroPj, left-joined to profile parameters that
            // take their ColIdx from NC_MacroProfils. PD rows must match MP on ColIdx.
            sqlCommand.AppendLine($@" (Select * from 
(Select *,ColIdx From NC_MacroPj Where MacroType = " + MacroDataTable.NestingMacro + @")as MacroTbl Left join (Select NC_MacroProfilParameter.*,ColIdx from NC_MacroProfilParameter Left join NC_MacroProfils on NC_MacroProfilParameter.MacroProfilID = NC_MacroProfils.Id)as MacroParamastub on MacroTbl.ID = MacroParamastub.ATOID )as MP INNER JOIN
");
            sqlCommand.AppendLine($@" BarInfos PD on MP.ColIdx = PD.ColIdx INNER JOIN
");
            // The inner join to Machines drops bars whose profiled source has no machine row.
            sqlCommand.AppendLine($@" Machines I ON PD.ProfiledGuid = I.SourceGuid INNER JOIN

(SELECT BATCHNAME, REF_NAME, ProfiledGuid, BarPositionQty AS NUM
 FROM(SELECT J.ProfiledGuid, J.BATCHNAME, NC.DisplayedName AS REF_NAME,");


            sqlCommand.AppendLine($@"/******************bar quantity**********************/
");

            // The CASE tests the literal remnantId: with 1, each NCM row counts as one bar
            // position; with 0, the expression from GetBarQuantity is used.
            sqlCommand.AppendLine($@"Case {remnantId} when 0 then {GetBarQuantity()} else 1 END AS BarPositionQty");
            sqlCommand.AppendLine($@" FROM (");

            // J groups nesting-macro assignments joined to parts by batch, profiled guid, quantity
            // and macro id, so repeated parameter rows collapse to one. J is then matched to
            // NC_MacroProfils on macro id and source guid, and NCM joins PD on batch name and
            // profiled guid.
            sqlCommand.AppendLine($@"SELECT {PartEN1090DataTable.EXTENDED_PART_NAME}.BATCHNAME, 
{PartEN1090DataTable.EXTENDED_PART_NAME}.ProfiledGuid, 
{PartEN1090DataTable.EXTENDED_PART_NAME}.QUANTITY,
MacroAssign.ID
FROM (Select * from NC_MacroPj P Left join NC_MacroProfilParameter ppara on P.ID =ppara.MacroPJID ) as MacroAssign Left Join
            {PartEN1090DataTable.EXTENDED_PART_NAME} On MacroAssign.ATOID = {PartEN1090DataTable.EXTENDED_PART_NAME} .ATOID
Where MacroAssign.MacroType = { MacroDataTable.NestingMacro} 
GROUP BY {PartEN1090DataTable.EXTENDED_PART_NAME}.BATCHNAME 
,{PartEN1090DataTable.EXTENDED_PART_NAME}.ProfiledGuid 
,{PartEN1090DataTable.EXTENDED_PART_NAME}.QUANTITY
,MacroAssign.ID
 ) AS J INNER JOIN
             NC_MacroProfils NC ON J.ID = NC.MacroPjID AND J.ProfiledGuid = NC.SourceGuid
) AS K
) AS NCM ON NCM.BATCHNAME = PD.BATCHNAME AND NCM.ProfiledGuid = PD.ProfiledGuid
");

            #region Filter
            // The TolCorFieldOn setting picks where the token table comes from: TolOn1 uses
            // GetTolCorForBar; TolOnPart also joins part rows with non-zero quantity and uses
            // GetTolCorForPart. TolOn2 and any other value leave tol_cor null, so no token filter
            // is added.
            switch (Param.TolCorFieldOn)
            {
                case Param.TolOn1:
                    tol_cor = GetTolCorForBar();
                    break;
                case Param.TolOn2:
                    break;
                case Param.TolOnPart:
                    sqlCommand.AppendLine($@"
left join {PartEN1090DataTable.EXTENDED_PART_NAME} on {PartEN1090DataTable.EXTENDED_PART_NAME}.ProfiledGuid = PD.ProfiledGuid AND {PartEN1090DataTable.EXTENDED_PART_NAME}.QUANTITY <> 0
");
                    tol_cor = GetTolCorForPart();
                    break;
                default:
                    break;
            }

            // REF_NAME must begin with BATCHNAME; for example, batch 'B1' matches 'B1_03' but not
            // 'A_B1'.
            sqlCommand.AppendLine($@"
WHERE PD.LENGTH > 0 AND NCM.REF_NAME like NCM.BATCHNAME + '%'");
            if (tol_cor != null)
            {
                // Each non-null cell from the third column onward, except a false flag, adds one
                // more AND condition. A row therefore matches only parts whose EXT text contains
                // every one of its tokens.
                for (int i = 0; i < tol_cor.Rows.Count; i++)
                {
                    string param = string.Empty;
                    // The first two columns are skipped; only columns from the third onward hold
                    // tokens.
                    for (int j = 2; j < tol_cor.Columns.Count; j++)
                    {
                        if (tol_cor.Rows[i][j] == DBNull.Value)
                        {
                            continue;
                        }
                        if (tol_cor.Rows[i][j].Equals(false))
                        {
                            continue;
                        }
                        // The token is the column caption, followed by the cell value unless the
                        // cell is a boolean. Example: caption 'T' with value 5 gives 'T5', while
                        // caption 'T' with true gives 'T'.
                        param = tol_cor.Columns[j].Caption;
                        if (tol_cor.Rows[i][j].GetType() != typeof(System.Boolean))
                        {
                            param = param + tol_cor.Rows[i][j].ToString();
                        }
                        // Quotes in the token are doubled so it stays inside the SQL string
                        // literal passed to CHARINDEX.
                        sqlCommand.AppendLine($@"and CHARINDEX('{param.Replace("'", "''")}' , PD.EXT) > 0");
                    }
                }
            }
            sqlCommand.AppendLine(QuantityIsPositive(false));
            sqlCommand.AppendLine($@" --UNION SELECT * FROM TEMPO");
            #endregion
            #region Condition
            DbCommand cmd;
            if (Sousbar)
                cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand.ToString());
            else
            {
                // Engineering mode appends the condition part, then a grouped SELECT of parts
                // joined to the Source view; WITH(NOEXPAND) makes SQL Server read the view's own
                // index.
                sqlCommand.AppendLine(GetConditionPart());

                sqlCommand.AppendLine($@"      SELECT 
            S.SetSource, 
            {PartEN1090DataTable.EXTENDED_PART_NAME}.ATOID, 
            {PartEN1090DataTable.EXTENDED_PART_NAME}.ProfiledGuid, 
            S.SourceGuid, 
            {PartEN1090DataTable.EXTENDED_PART_NAME}.PARTN,");
                // Each optional column added here must also be added to the GROUP BY below, or SQL
                // Server rejects the query.
                if(Param.GestionGuid)
                {
                    sqlCommand.AppendLine($@"
{PartEN1090DataTable.EXTENDED_PART_NAME}.GUID,");
                }
                sqlCommand.AppendLine($@"   {PartEN1090DataTable.EXTENDED_PART_NAME}.BATCHNAME,
");
                if (Param.GestionNormeEN1090)
                {
                    sqlCommand.AppendLine($@"
{PartEN1090DataTable.EXTENDED_PART_NAME}.FabricationStandard,
{PartEN1090DataTable.EXTENDED_PART_NAME}.{PartEN1090DataTable.FABRICATIONPROCESS},
{PartEN1090DataTable.EXTENDED_PART_NAME}.{PartEN1090DataTable.FABRICATIONCLASS},
{PartEN1090DataTable.EXTENDED_PART_NAME}.{PartEN1090DataTable.FABRICATIONCATEGORY},");
                }
                if(Param.Contract)
                {
                    sqlCommand.AppendLine($@"
{PartEN1090DataTable.EXTENDED_PART_NAME}.{JobSplitDataTable.CONTRACT_ID},");
                }
                
                if (Param.PreparationDegreeManagement)
                {
                    sqlCommand.AppendLine($@"
{JobSplitDataTable.PREPARATION_DEGREE},");
                }
                // QUANTITY and NUM are not grouped, so MIN picks one value per group.
                sqlCommand.AppendLine($@"
            MIN({PartEN1090DataTable.EXTENDED_PART_NAME}.QUANTITY) AS QUANTITY,
             MIN({PartEN1090DataTable.EXTENDED_PART_NAME}.NUM) AS NUM,");
                sqlCommand.AppendLine($@" {PartEN1090DataTable.EXTENDED_PART_NAME}.Name 
FROM {PartEN1090DataTable.EXTENDED_PART_NAME} 
INNER JOIN Source S WITH(NOEXPAND) ON {PartEN1090DataTable.EXTENDED_PART_NAME}.ProfiledGuid = S.SetSource");

                // Pre-assembly keeps parts whose chapter starts with the pre-assembly prefix or is
                // empty.
                if (preassemblage) sqlCommand.AppendLine("  AND (Chapter LIKE '" + CadBase.CTX_CHAPTER_PRE + "%' OR Chapter = '') ");
                if (cnc) sqlCommand.AppendLine($@" AND {PartEN1090DataTable.EXTENDED_PART_NAME}.CNC = 1");

                // Keeps sources of the real type or of any chapter type in the list.
                sqlCommand.AppendLine($@" AND (S.SourceType = { CamData.RealType} OR S.SourceType IN ({ChapterInfosDataTable.GetChapterTypesList() }))");
                if (Param.bPhase) sqlCommand.AppendLine($@" AND Packing LIKE 'PH%'");
                sqlCommand.AppendLine($@" GROUP BY");
                // Lists every non-aggregated selected column; the flag blocks below mirror the
                // optional columns selected above.
                sqlCommand.Append($@"S.SetSource, S.SourceGuid, {PartEN1090DataTable.EXTENDED_PART_NAME}.ATOID, {PartEN1090DataTable.EXTENDED_PART_NAME}.ProfiledGuid, {PartEN1090DataTable.EXTENDED_PART_NAME}.PARTN, {PartEN1090DataTable.EXTENDED_PART_NAME}.BATCHNAME");

                if (Param.Contract)
                {
                    sqlCommand.Append($@", {PartEN1090DataTable.EXTENDED_PART_NAME}.{JobSplitDataTable.CONTRACT_ID}");
                }
                if (Param.GestionGuid)
                {
                    sqlCommand.Append($@", {PartEN1090DataTable.EXTENDED_PART_NAME}.GUID");

                }
                if (Param.PreparationDegreeManagement)
                {
                    sqlCommand.Append($@", {JobSplitDataTable.PREPARATION_DEGREE}");
                }
                if (Param.GestionNormeEN1090)
                {
                    sqlCommand.AppendLine($@"
,{PartEN1090DataTable.EXTENDED_PART_NAME}.FabricationStandard,
{PartEN1090DataTable.EXTENDED_PART_NAME}.{PartEN1090DataTable.FABRICATIONPROCESS},
{PartEN1090DataTable.EXTENDED_PART_NAME}.{PartEN1090DataTable.FABRICATIONCLASS},
{PartEN1090DataTable.EXTENDED_PART_NAME}.{PartEN1090DataTable.FABRICATIONCATEGORY}");
                }
                sqlCommand.AppendLine($@"
, {PartEN1090DataTable.EXTENDED_PART_NAME}.Name");
                
                sqlCommand.Append(GetCteNoSrcEnd());
                cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand.ToString());
                // The company id is bound only in engineering mode; the Sousbar command carries no
                // parameters.
                ConnexionManager.PlmMain.AddParameter(cmd, "@p_companyID", DbType.Int32, CurrentCompany.ID);
            }

            #endregion
            
            // Allows the query up to 300 seconds.
            cmd.CommandTimeout = 300;

            // Runs the command and fills dt with the result.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
            return dt;
        }

        /// <summary>
        /// Export ONLY ELECTRODES and FASTENERS in the source table 
        /// </summary>
        private DataTable getExportElectrodesAndFastenersData()
        {
            SP_DataTable dt = new SP_DataTable();
            // Runs the condition part alone, with no parameters and the default timeout.
            string sqlCommand = string.Concat("", GetConditionPart(), "");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
            return dt;
        }

        private string GetCteNoSrcEnd()
        {
            // Returns two line breaks that end the batch text.
            return string.Concat(string.Concat("", "", Environment.NewLine), Environment.NewLine);
        }

        private string GetFinitionFieldAsEN1090()
        {
            return "";
        }

        /// <summary>
        /// Derived classes override this to supply the SQL bar-quantity expression used when
        /// remnant bars apply.
        /// </summary>
        protected virtual string GetBarQuantity()
        {
            return "";
        }

        /// <summary>
        /// Returning null means no token filter for the TolOn1 setting unless a derived class
        /// overrides this.
        /// </summary>
        protected virtual DataTable GetTolCorForBar()
        {
            return null;
        }

        /// <summary>
        /// Returning null means no token filter for the TolOnPart setting, although the part join
        /// is still added.
        /// </summary>
        protected virtual DataTable GetTolCorForPart()
        {
            return null;
        }

        private DataTable getExportDataByIds(HashSet<int> ids)
        {
            string sqlCommand = "";
            SP_DataTable dt = new SP_DataTable();
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            // The id set is bound through AddIdListParameter, and the query gets the same
            // 300-second timeout as the bar export.
            ConnexionManager.PlmMain.AddIdListParameter(cmd, ids, "");
            cmd.CommandTimeout = 300;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
            return dt;
        }

        private DataTable getExportDetailsByIds(HashSet<int> ids)
        {
            string sqlCommand = "";
            SP_DataTable dt = new SP_DataTable();
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            // Binds the id set the same way as the data query above, with the same 300-second
            // timeout.
            ConnexionManager.PlmMain.AddIdListParameter(cmd, ids, "");
            cmd.CommandTimeout = 300;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
            return dt;
        }
    }
}
