/*
 * Runs SQL Server queries on the PlmMain connection and returns the results as DataTables about
 * structures, their projects and a level-coded structure hierarchy. Each method builds its SQL
 * text, binds parameters by name through ConnexionManager.PlmMain and fills a table through
 * GetSPTableEtDataAdapter. Four of the five methods store the adapter in the shared static
 * _dataAdapter field, so the latest call replaces the adapter an earlier call left there. The two
 * GetAllStructureNameAndId overloads log failures and return null, while the other methods let
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

using ValvoNia.Base;
using NormeLin;
using NormeLin.Base.Filter;
using NormeLin.Base.Properties;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.Project
{
    using Param = ValvoNia.Base.Param;
    /// <summary>
    /// Project_Factory class.
    /// </summary>
    public static partial class Project_Factory
    {
        #region Methods

        /// <summary>
        /// Returns the structures that have at least one project, belong to company iIdCompany and
        /// have a Code found in bradavanComNam. Each row carries the structure's ids, names and level
        /// ids, with columns identical to the overload that takes ids. Any failure is logged and
        /// null is returned, so callers must check for null.
        /// </summary>
        public static DataTable GetAllStructureNameAndId(int iIdCompany, HashSet<String> bradavanComNam)
        {
            // Starts as null so the catch path and the normal path share one return variable; a
            // successful run replaces it with the filled table.
            DataTable oDataTable = null;

            // The column list matches the id-based overload exactly, so callers can read either
            // result with the same column names, from ComId through 'L5-1'.
            StringBuilder oComReq = new StringBuilder();
            oComReq.AppendLine("SELECT DISTINCT [PLM_Structure].[Id] AS ComId,");
            oComReq.AppendLine("[PLM_Structure].[Code] AS ComCode,");
            oComReq.AppendLine("[PLM_Structure].[Nom] AS Nom,");
            oComReq.AppendLine("[PLM_Structure].[STR_Name] AS ComName,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level1_Id] AS L01,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level2_Id] AS L02,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level3_Id] AS L03,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level4_Id] AS L04,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level5_Id] AS L05,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level6_Id] AS L06,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level7_Id] AS L07,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level8_Id] AS L08,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level9_Id] AS L09,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level10_Id] AS L10,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level11_Id] AS L11,");
            // SQL Server accepts the single-quoted text as a column alias, so these columns are
            // named L2-1 through L5-1, hyphen included.
            oComReq.AppendLine("[PLM_Structure].[CST_Level02_Id] AS 'L2-1',");
            oComReq.AppendLine("[PLM_Structure].[CST_Level03_Id] AS 'L3-1',");
            oComReq.AppendLine("[PLM_Structure].[CST_Level04_Id] AS 'L4-1',");
            oComReq.AppendLine("[PLM_Structure].[CST_Level05_Id] AS 'L5-1'");

            // Starting from EQU_Project keeps only structures that own at least one project; a
            // structure with three projects yields three identical rows, which DISTINCT collapses
            // into one.
            oComReq.AppendLine("FROM [EQU_Project]");
            oComReq.AppendLine("INNER JOIN [PLM_Structure] ON [PLM_Structure].[Id] = [EQU_Project].[CPY_Id]");

            oComReq.AppendLine("WHERE [PLM_Structure].[COM_Id] = @CompanyId");
            // The collation makes the match ignore case and accents, so a stored code "Abé"
            // matches "ABE" in the list. @NameList is read as a one-column table, so an empty set
            // matches nothing and gives an empty table rather than null.
            oComReq.AppendLine("AND [PLM_Structure].[Code] COLLATE Latin1_General_CI_AI IN (SELECT * FROM @NameList) ");

            try
            {
                // Filled by reference by GetSPTableEtDataAdapter, then handed back as the method's
                // DataTable.
                SP_DataTable oDataReader = null;

                // Only the list binding needs the SQL Server specific connection type; if PlmMain
                // is not a ConnectionMsSqlBase, the as-cast yields null, the call throws, and the
                // catch turns that into a null result.
                DbCommand oCommand = ConnexionManager.PlmMain.GetCommand(oComReq.ToString());
                (ConnexionManager.PlmMain as ConnectionMsSqlBase).AddStringListParameter(oCommand, "@NameList", bradavanComNam);
                ConnexionManager.PlmMain.AddIntParameter(oCommand, "@CompanyId", iIdCompany);
                // Stored in the class's static _dataAdapter field, replacing whatever adapter an
                // earlier call of these methods left there.
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommand, ref oDataReader, false, false);
                oDataTable = oDataReader;
            }
            catch (Exception a_oEx)
            {
                // The message names the parameter types, so log entries tell the two overloads
                // apart.
                Log.WriteLog(a_oEx, "Error in: Project_Factory.GetAllStructureNameAndId(int, HashSet<string>)", "", false);
                oDataTable = null;
            }
            return oDataTable;
        }

        /// <summary>
        /// Runs the same query with the same columns as the code-based overload, but picks
        /// structures by exact Id from bradavanComId instead of by Code. Failures are logged and
        /// give null, so callers must check for null.
        /// </summary>
        public static DataTable GetAllStructureNameAndId(int iIdCompany, HashSet<int> bradavanComId)
        {
            DataTable oDataTable = null;

            StringBuilder oComReq = new StringBuilder();

            oComReq.AppendLine("SELECT DISTINCT [PLM_Structure].[Id] AS ComId,");
            oComReq.AppendLine("[PLM_Structure].[Code] AS ComCode,");
            oComReq.AppendLine("[PLM_Structure].[Nom] AS Nom,");
            oComReq.AppendLine("[PLM_Structure].[STR_Name] AS ComName,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level1_Id] AS L01,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level2_Id] AS L02,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level3_Id] AS L03,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level4_Id] AS L04,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level5_Id] AS L05,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level6_Id] AS L06,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level7_Id] AS L07,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level8_Id] AS L08,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level9_Id] AS L09,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level10_Id] AS L10,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level11_Id] AS L11,");
            oComReq.AppendLine("[PLM_Structure].[CST_Level02_Id] AS 'L2-1',");
            oComReq.AppendLine("[PLM_Structure].[CST_Level03_Id] AS 'L3-1',");
            oComReq.AppendLine("[PLM_Structure].[CST_Level04_Id] AS 'L4-1',");
            oComReq.AppendLine("[PLM_Structure].[CST_Level05_Id] AS 'L5-1'");

            oComReq.AppendLine("FROM [EQU_Project]");
            oComReq.AppendLine("INNER JOIN [PLM_Structure] ON [PLM_Structure].[Id] = [EQU_Project].[CPY_Id]");

            oComReq.AppendLine("WHERE [PLM_Structure].[COM_Id] = @CompanyId");
            // Ids that belong to another company or that have no project are dropped without
            // notice, and an empty set yields an empty table.
            oComReq.AppendLine("AND [PLM_Structure].[Id] IN (SELECT * FROM @Id_List) ");

            try
            {
                SP_DataTable oDataReader = null;
                DbCommand oCommand = ConnexionManager.PlmMain.GetCommand(oComReq.ToString());

                (ConnexionManager.PlmMain as ConnectionMsSqlBase).AddIntListParameter(oCommand, "@Id_List", bradavanComId);
                ConnexionManager.PlmMain.AddIntParameter(oCommand, "@CompanyId", iIdCompany);
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommand, ref oDataReader, false, false);
                oDataTable = oDataReader;
            }
            catch (Exception a_oEx)
            {
                // Logs the failure together with this overload's signature, then falls through to
                // return null.
                Log.WriteLog(a_oEx, "Error in: Project_Factory.GetAllStructureNameAndId(int, HashSet<int>)", "", false);
                oDataTable = null;
            }
            return oDataTable;
        }

        /// <summary>
        /// Returns structures read by a query held in the project resources, sorted by Id and
        /// optionally limited to Ids above lastId. The catch only rethrows, so any exception
        /// reaches the caller.
        /// </summary>
        public static DataTable ProjectDataTableToUpdateGeometry3D(int iIdCompany, int lastId)
        {
            DbCommand oCommand = null;
            DataTable oDataTable = null;
            SP_DataTable oDataReader = null;

            try
            {
                string oComQry = string.Empty;

                // Clauses are appended directly after this text, so it must end at a point where a
                // WHERE or ORDER BY clause can follow.
                oComQry = Properties.Resources.Project_Factory_DataTFromGeometry_SELdt;

                // Any lastId of 0 or more turns on paging: with lastId 120, only rows with Id 121
                // and up are read, while a negative value such as -1 reads from the lowest Id. The
                // carriage return separates this clause from the ORDER BY appended next.
                if (lastId > -1)
                    oComQry += "WHERE [PLM_Structure].[Id] > @LastId\r";

                // Sorting by Id lets a caller pass the last Id of one batch as lastId in the next
                // call and continue after it.
                oComQry += "ORDER BY [PLM_Structure].[Id]";

                oCommand = ConnexionManager.PlmMain.GetCommand(oComQry);
                ConnexionManager.PlmMain.AddParameter(oCommand, "@CompanyId", DbType.Int32, iIdCompany);

                // Uses the same test as the WHERE above; binding @LastId without that text, or
                // adding the text without the binding, puts the query and its parameters out of
                // step and the command fails.
                if (lastId > -1)
                    ConnexionManager.PlmMain.AddParameter(oCommand, "@LastId", DbType.Int32, lastId);

                // CommandTimeout is measured in seconds, so this query may run for up to five
                // minutes instead of the ADO.NET default of 30 seconds.
                oCommand.CommandTimeout = 300;
                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommand, ref oDataReader);
                oDataTable = oDataReader;
            }
            catch
            {
                // A bare throw keeps the original stack trace, so the caller sees the same
                // exception it would see without this block.
                throw;
            }

            return oDataTable;
        }

        /// <summary>
        /// Returns at most one row for company COM_ID, describing an operator or company placed
        /// under a complete eleven-level chain of EQU_CnomicStructure rows whose level codes are
        /// bound below. There is no try block, so database errors reach the caller.
        /// </summary>
        public static DataTable GetProjectVentilation(int COM_ID)
        {
            SP_DataTable oDataReader = null;
            DbCommand oCommand = null;

            string oComQry = "";

            // Param.Contract selects both the Id column here and the table joined as COM further
            // down, and the two choices must stay matched. With Contract off, Id is the operator's
            // id; with it on, Id is the COM_ID.
            if (!Param.Contract)
            {
                oComQry = oComQry + "SELECT DISTINCT TOP (1) OperateurId AS Id, OperateurCode AS Code, Label, COM_ID, ";
            }
            else
            {
                oComQry = oComQry + "SELECT DISTINCT TOP (1) COM_ID AS Id, OperateurCode AS Code, Label, COM_ID, ";
            }

            oComQry = oComQry + "CSC_Id_L01, CSC_Id_L02, CSC_Id_L03, CSC_Id_L04, CSC_Id_L05, CSC_Id_L06, ";
            oComQry = oComQry + "CSC_Id_L07, CSC_Id_L08, CSC_Id_L09, CSC_Id_L10, CSC_Id_L11 ";
            // The inner query produces one row for each match of the level chain; the outer query
            // filters those rows and keeps one.
            oComQry = oComQry + "FROM (SELECT DISTINCT ";
            oComQry = oComQry + "[COM].[id] AS OperateurId, [COM].[code] AS OperateurCode, [COM].[Name] AS Label, COM.COM_ID, ";
            oComQry = oComQry + "[ECS_L1_L1].[CST_Id] AS CSC_Id_L01, [ECS_L2_L1].[CST_Id] AS CSC_Id_L02, [ECS_L3_L1].[CST_Id] AS CSC_Id_L03, [ECS_L4_L1].[CST_Id] AS CSC_Id_L04, ";
            oComQry = oComQry + "[ECS_L5_L1].[CST_Id] AS CSC_Id_L05, [ECS_L6_L1].[CST_Id] AS CSC_Id_L06, [ECS_L7_L1].[CST_Id] AS CSC_Id_L07, [ECS_L8_L1].[CST_Id] AS CSC_Id_L08, ";
            oComQry = oComQry + "[ECS_L9_L1].[CST_Id] AS CSC_Id_L09, [ECS_L10_L1].[CST_Id] AS CSC_Id_L10, [ECS_L11_L1].[CST_Id] AS CSC_Id_L11 ";
            oComQry = oComQry + "FROM [EQU_Company] AS [ECM] INNER JOIN ";
            // Each level joins EQU_CnomicStructure again and is tied to every level above it by id
            // and to one code value. For example, a level-5 row must sit under the chosen level-1
            // to level-4 rows and carry the @CSTCodeL05Value code.
            oComQry = oComQry + "[EQU_CnomicStructure] AS [ECS_L1_L1] ON [ECS_L1_L1].[CST_Id] = [ECM].[CST_Level1_Id] AND [ECS_L1_L1].[CST_Code].[Value] = @CSTCodeL01Value INNER JOIN ";
            oComQry = oComQry + "[EQU_CnomicStructure] AS [ECS_L2_L1] ON [ECS_L2_L1].[CST_L1_Id] = [ECS_L1_L1].[CST_Id] AND [ECS_L2_L1].[CST_L2_Code].[Value] = @CSTCodeL02Value INNER JOIN ";
            oComQry = oComQry + "[EQU_CnomicStructure] AS [ECS_L3_L1] ON [ECS_L3_L1].[CST_L1_Id] = [ECS_L1_L1].[CST_Id] AND [ECS_L3_L1].[CST_L2_Id] = [ECS_L2_L1].[CST_Id] AND [ECS_L3_L1].[CST_L3_Code].[Value] = @CSTCodeL03Value INNER JOIN ";
            oComQry = oComQry + "[EQU_CnomicStructure] AS [ECS_L4_L1] ON [ECS_L4_L1].[CST_L1_Id] = [ECS_L1_L1].[CST_Id] AND [ECS_L4_L1].[CST_L2_Id] = [ECS_L2_L1].[CST_Id] AND ";
            oComQry = oComQry + "               [ECS_L4_L1].[CST_L3_Id] = [ECS_L3_L1].[CST_Id] AND [ECS_L4_L1].[CST_L4_Code].[Value] = @CSTCodeL04Value INNER JOIN ";
            oComQry = oComQry + "               [EQU_CnomicStructure] AS [ECS_L5_L1] ON [ECS_L5_L1].[CST_L1_Id] = [ECS_L1_L1].[CST_Id] AND [ECS_L5_L1].[CST_L2_Id] = [ECS_L2_L1].[CST_Id] AND ";
            oComQry = oComQry + "               [ECS_L5_L1].[CST_L3_Id] = [ECS_L3_L1].[CST_Id] AND [ECS_L5_L1].[CST_L4_Id] = [ECS_L4_L1].[CST_Id] AND [ECS_L5_L1].[CST_L5_Code].[Value] = @CSTCodeL05Value INNER JOIN ";
            oComQry = oComQry + "[EQU_CnomicStructure] AS [ECS_L6_L1] ON [ECS_L6_L1].[CST_L1_Id] = [ECS_L1_L1].[CST_Id] AND [ECS_L6_L1].[CST_L2_Id] = [ECS_L2_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L6_L1].[CST_L3_Id] = [ECS_L3_L1].[CST_Id] AND [ECS_L6_L1].[CST_L4_Id] = [ECS_L4_L1].[CST_Id] AND [ECS_L6_L1].[CST_L5_Id] = [ECS_L5_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L6_L1].[CST_L6_Code].[Value] = @CSTCodeL06Value INNER JOIN ";
            oComQry = oComQry + "[EQU_CnomicStructure] AS [ECS_L7_L1] ON [ECS_L7_L1].[CST_L1_Id] = [ECS_L1_L1].[CST_Id] AND [ECS_L7_L1].[CST_L2_Id] = [ECS_L2_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L7_L1].[CST_L3_Id] = [ECS_L3_L1].[CST_Id] AND [ECS_L7_L1].[CST_L4_Id] = [ECS_L4_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L7_L1].[CST_L5_Id] = [ECS_L5_L1].[CST_Id] AND [ECS_L7_L1].[CST_L6_Id] = [ECS_L6_L1].[CST_Id] AND [ECS_L7_L1].[CST_L7_Code].[Value] = @CSTCodeL07Value INNER JOIN ";
            oComQry = oComQry + "[EQU_CnomicStructure] AS [ECS_L8_L1] ON [ECS_L8_L1].[CST_L1_Id] = [ECS_L1_L1].[CST_Id] AND [ECS_L8_L1].[CST_L2_Id] = [ECS_L2_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L8_L1].[CST_L3_Id] = [ECS_L3_L1].[CST_Id] AND [ECS_L8_L1].[CST_L4_Id] = [ECS_L4_L1].[CST_Id] AND [ECS_L8_L1].[CST_L5_Id] = [ECS_L5_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L8_L1].[CST_L6_Id] = [ECS_L6_L1].[CST_Id] AND [ECS_L8_L1].[CST_L7_Id] = [ECS_L7_L1].[CST_Id] AND [ECS_L8_L1].[CST_L8_Code].[Value] = @CSTCodeL08Value INNER JOIN ";
            oComQry = oComQry + "[EQU_CnomicStructure] AS [ECS_L9_L1] ON [ECS_L9_L1].[CST_L1_Id] = [ECS_L1_L1].[CST_Id] AND [ECS_L9_L1].[CST_L2_Id] = [ECS_L2_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L9_L1].[CST_L3_Id] = [ECS_L3_L1].[CST_Id] AND [ECS_L9_L1].[CST_L4_Id] = [ECS_L4_L1].[CST_Id] AND [ECS_L9_L1].[CST_L5_Id] = [ECS_L5_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L9_L1].[CST_L6_Id] = [ECS_L6_L1].[CST_Id] AND [ECS_L9_L1].[CST_L7_Id] = [ECS_L7_L1].[CST_Id] AND [ECS_L9_L1].[CST_L8_Id] = [ECS_L8_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L9_L1].[CST_L9_Code].[Value] = @CSTCodeL09Value INNER JOIN ";
            oComQry = oComQry + "[EQU_CnomicStructure] AS [ECS_L10_L1] ON [ECS_L10_L1].[CST_L1_Id] = [ECS_L1_L1].[CST_Id] AND [ECS_L10_L1].[CST_L2_Id] = [ECS_L2_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L10_L1].[CST_L3_Id] = [ECS_L3_L1].[CST_Id] AND [ECS_L10_L1].[CST_L4_Id] = [ECS_L4_L1].[CST_Id] AND [ECS_L10_L1].[CST_L5_Id] = [ECS_L5_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L10_L1].[CST_L6_Id] = [ECS_L6_L1].[CST_Id] AND [ECS_L10_L1].[CST_L7_Id] = [ECS_L7_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L10_L1].[CST_L8_Id] = [ECS_L8_L1].[CST_Id] AND [ECS_L10_L1].[CST_L9_Id] = [ECS_L9_L1].[CST_Id] AND [ECS_L10_L1].[CST_L10_Code].[Value] = @CSTCodeL10Value INNER JOIN ";
            oComQry = oComQry + "[EQU_CnomicStructure] AS [ECS_L11_L1] ON [ECS_L11_L1].[CST_L1_Id] = [ECS_L1_L1].[CST_Id] AND [ECS_L11_L1].[CST_L2_Id] = [ECS_L2_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L11_L1].[CST_L3_Id] = [ECS_L3_L1].[CST_Id] AND [ECS_L11_L1].[CST_L4_Id] = [ECS_L4_L1].[CST_Id] AND [ECS_L11_L1].[CST_L5_Id] = [ECS_L5_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L11_L1].[CST_L6_Id] = [ECS_L6_L1].[CST_Id] AND [ECS_L11_L1].[CST_L7_Id] = [ECS_L7_L1].[CST_Id] AND [ECS_L11_L1].[CST_L8_Id] = [ECS_L8_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L11_L1].[CST_L9_Id] = [ECS_L9_L1].[CST_Id] AND [ECS_L11_L1].[CST_L10_Id] = [ECS_L10_L1].[CST_Id] AND ";
            oComQry = oComQry + "[ECS_L11_L1].[CST_L11_Code].[Value] = @CSTCodeL11Value INNER JOIN ";


            // Both branches join COM on levels 2 through 10 of the chain; level 1 comes in through
            // EQU_Company, and level 11 only has to exist under the other ten.
            if (!Param.Contract)
            {
                oComQry = oComQry + "[EQU_Operateur] AS [COM] ON [COM].[CST_Level2_Id] = [ECS_L2_L1].[CST_Id] AND ";
                oComQry = oComQry + "[COM].[CST_Level3_Id] = [ECS_L3_L1].[CST_Id] AND [COM].[CST_Level4_Id] = [ECS_L4_L1].[CST_Id] AND [COM].[CST_Level5_Id] = [ECS_L5_L1].[CST_Id] AND ";
                oComQry = oComQry + "[COM].[CST_Level6_Id] = [ECS_L6_L1].[CST_Id] AND [COM].[CST_Level7_Id] = [ECS_L7_L1].[CST_Id] AND [COM].[CST_Level8_Id] = [ECS_L8_L1].[CST_Id] AND ";
                oComQry = oComQry + "[COM].[CST_Level9_Id] = [ECS_L9_L1].[CST_Id] AND [COM].[CST_Level10_Id] = [ECS_L10_L1].[CST_Id] INNER JOIN ";
                // The inner join on equipment keeps only operators that have at least one
                // EQU_Equipement row.
                oComQry = oComQry + "[EQU_Equipement] AS [EQU] ON [COM].[Id] = [EQU].[OPE_ID] LEFT OUTER JOIN ";
                oComQry = oComQry + "[ATA_EquipementAta] ON [EQU].[Id] = [ATA_EquipementAta].[EQT_Id]) AS [Ventilation] ";
            }
            else
            {
                oComQry = oComQry + "[EQU_Company] AS [COM] ON [COM].[CST_Level2_Id] = [ECS_L2_L1].[CST_Id] AND ";
                oComQry = oComQry + "[COM].[CST_Level3_Id] = [ECS_L3_L1].[CST_Id] AND [COM].[CST_Level4_Id] = [ECS_L4_L1].[CST_Id] AND [COM].[CST_Level5_Id] = [ECS_L5_L1].[CST_Id] AND ";
                oComQry = oComQry + "[COM].[CST_Level6_Id] = [ECS_L6_L1].[CST_Id] AND [COM].[CST_Level7_Id] = [ECS_L7_L1].[CST_Id] AND [COM].[CST_Level8_Id] = [ECS_L8_L1].[CST_Id] AND ";
                oComQry = oComQry + "[COM].[CST_Level9_Id] = [ECS_L9_L1].[CST_Id] AND [COM].[CST_Level10_Id] = [ECS_L10_L1].[CST_Id] INNER JOIN ";
                // In the same way, only companies with at least one EQU_Component sharing their
                // COM_ID are kept.
                oComQry = oComQry + "[EQU_Component] AS [EQU] ON [COM].[COM_ID] = [EQU].[COM_ID] LEFT OUTER JOIN ";
                oComQry = oComQry + "[ATA_EquipementAta] ON [EQU].[Id] = [ATA_EquipementAta].[EQT_Id]) AS [Ventilation] ";
            }

            oComQry = oComQry + "WHERE(CSC_Id_L01 IS NOT NULL) AND(CSC_Id_L02 IS NOT NULL) AND(CSC_Id_L03 IS NOT NULL) AND (CSC_Id_L04 IS NOT NULL) AND ";
            oComQry = oComQry + "(CSC_Id_L05 IS NOT NULL) AND(CSC_Id_L06 IS NOT NULL) AND(CSC_Id_L07 IS NOT NULL) AND(CSC_Id_L08 IS NOT NULL) AND ";
            // The company filter applies to the derived table's COM_ID column, which carries
            // COM.COM_ID in both branches.
            oComQry = oComQry + "(CSC_Id_L09 IS NOT NULL) AND(CSC_Id_L10 IS NOT NULL) AND(CSC_Id_L11 IS NOT NULL) AND(COM_ID = @ComId)";

            oCommand = ConnexionManager.PlmMain.GetCommand(oComQry);
            // The eleven codes are fixed here, and each is bound to the level with the same number
            // in the joins above; changing one changes which rows can match at that level.
            ConnexionManager.PlmMain.AddStringParameter(oCommand, "@CSTCodeL01Value", "CPY");
            ConnexionManager.PlmMain.AddStringParameter(oCommand, "@CSTCodeL02Value", "DPT");
            ConnexionManager.PlmMain.AddStringParameter(oCommand, "@CSTCodeL03Value", "SYS");
            ConnexionManager.PlmMain.AddStringParameter(oCommand, "@CSTCodeL04Value", "STP");
            ConnexionManager.PlmMain.AddStringParameter(oCommand, "@CSTCodeL05Value", "SST");
            ConnexionManager.PlmMain.AddStringParameter(oCommand, "@CSTCodeL06Value", "PSU");
            ConnexionManager.PlmMain.AddStringParameter(oCommand, "@CSTCodeL07Value", "UF");
            ConnexionManager.PlmMain.AddStringParameter(oCommand, "@CSTCodeL08Value", "EQU");
            ConnexionManager.PlmMain.AddStringParameter(oCommand, "@CSTCodeL09Value", "COMPART");
            ConnexionManager.PlmMain.AddStringParameter(oCommand, "@CSTCodeL10Value", "SUBCOMPART");
            ConnexionManager.PlmMain.AddStringParameter(oCommand, "@CSTCodeL11Value", "COMP");
            ConnexionManager.PlmMain.AddIntParameter(oCommand, "@ComId", COM_ID);

            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommand, ref oDataReader, false);

            return oDataReader;
        }

        /// <summary>
        /// Lists each project together with its structure. A cpyId of 0 or less, including the
        /// default -1, returns projects of every structure; any positive value keeps only that
        /// structure's projects.
        /// </summary>
        public static DataTable GetAllProjectNames(int cpyId = -1)
        {
            SP_DataTable oDataReader = null;
            DbCommand oCommand = null;
            string oComQry = string.Empty;

            // ProjectName joins the account code and the project name with a dot, so "A1" and
            // "Pump" give "A1.Pump"; under SQL Server's default settings, a NULL in either part
            // makes ProjectName NULL.
            oComQry += "SELECT DISTINCT PLM_Structure.[AcountCode] + '.' + [EQU_Project].[Name] AS ProjectName,";
            oComQry += " EQU_Project.CPY_Id AS CpyId,";
            oComQry += " EQU_Project.Id AS PrjId,";
            oComQry += " [EQU_Project].[Name] AS PrjName,";
            oComQry += " PLM_Structure.[Id] AS Structure_Id,";
            oComQry += " PLM_Structure.[Code] AS Structure_Code,";
            oComQry += " PLM_Structure.[AcountCode] AS Structure_AcountCode";
            oComQry += " FROM [EQU_Project]";
            oComQry += " INNER JOIN [PLM_Structure] ON [PLM_Structure].[Id] = [EQU_Project].[CPY_Id]";
            // The clause and the parameter below use the same cpyId > 0 test, so the text and its
            // bound parameter always appear together.
            if (cpyId > 0)
                oComQry += " WHERE [EQU_Project].[CPY_Id] = @CPY_Id";

            oCommand = ConnexionManager.PlmMain.GetCommand(oComQry);
            if (cpyId > 0)
                ConnexionManager.PlmMain.AddIntParameter(oCommand, "@CPY_Id", cpyId);

            // Unlike the other methods, this one does not keep the adapter in _dataAdapter; only
            // the filled table is returned.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oCommand, ref oDataReader, false);

            return oDataReader;
        }

        #endregion Methods
    }
}
