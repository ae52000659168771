/*
 * Reads assembly rows from the database and wraps them in Assembly_Table objects. Each method
 * builds SQL text, gets a DbCommand from ConnexionManager, fills an SP_DataTable through
 * GetSPTableEtDataAdapter and passes that table to the Assembly_Table constructor.
 * GetForAssemblyView assembles its query piece by piece from its arguments and from Param switches
 * read at call time. The other methods use mostly fixed SQL with bound parameters. Every method
 * assigns the class-level dataAdapter, so each call replaces the adapter left by the one before.
 * Failures are handled differently: some methods rethrow, one logs and returns null, and one
 * returns null silently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.Data.Common;
using NormeLin.Base;

namespace NormeLin.Plm.Assembly
{
    using Project = NormeLin.Base.Project;
    public static partial class Assembly_Factory
    {
        #region Method
        /// <summary>
        /// Returns the assemblies for the view, filtered by one assembly, one group or one company.
        /// The value -1 for assId or dwgId means that filter is not used. The result table's
        /// columns depend on the three bool arguments and on four Param switches. A database
        /// failure is logged and yields null, so callers must check the result before using it.
        /// </summary>
        public static Assembly_Table GetForAssemblyView(int comId, int dwgId, int assId, bool withPhaseQuantity, bool withPceChk = false, Boolean fromArchive = false)
        {
            // Stores the drawing id in the shared class-level field cfs before any SQL is built.
            // The value is kept even when the query later fails.
            cfs = dwgId;
            // Stays null unless the table is built and wrapped without error. The method returns
            // this value as is.
            var retTable = default(Assembly_Table);
            try
            {
                SP_DataTable table = null;
                DbCommand command = null;
                string sql = "";

                #region Base
                // Each fragment ends with Environment.NewLine so that the next fragment starts on
                // a fresh line and tokens from neighbouring fragments never merge.
                sql += @"SELECT" + System.Environment.NewLine; 
                sql += @"Pl_Assembly.Id " + System.Environment.NewLine; 
                sql += @"" + System.Environment.NewLine; 
                sql += @",Pl_Assembly.Id AS Pl_AssemblyId " + System.Environment.NewLine; 
                sql += @",Assembly_Category.Name AS Assembly_CategoryName " + System.Environment.NewLine; 
                sql += @",Assembly_Category.Ord AS Assembly_CategoryOrd " + System.Environment.NewLine; 
                sql += @",Pl_Assembly.Job " + System.Environment.NewLine;
                sql += @",Pl_Assembly.Name AS Name " + System.Environment.NewLine;
                sql += @",Pl_Assembly.Pl_LogId " + System.Environment.NewLine; 
                sql += @",Pl_Log.Name AS Pl_LogName " + System.Environment.NewLine; 
                sql += @",Pl_Assembly.NbPce " + System.Environment.NewLine; 
                
                // Takes IsCostValueSource from the stock row linked through Id_Stock and falls
                // back to the one linked through Id_StockSource when the first is NULL.
                sql += @",Coalesce(Ms_Stock1.IsCostValueSource,Ms_Stock2.IsCostValueSource) AS IsCostValueSource " + System.Environment.NewLine;
                int i = 0;
                #endregion  
                #region RevissiongManagement
                // Every optional block below follows the same pattern. The flag sets i to 0 when
                // true and to 1 when false, and the block is added only when i is 0. The same flag
                // is tested again at the FROM, JOIN and WHERE stages. A column and the join that
                // supplies its table must therefore be switched by the same condition, or the
                // generated SQL names a table it never joins.
                var isGestionRevision = Param.GestionRevision;
                i = 0;
                if (isGestionRevision)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    // An empty or NULL revision is reported as 'I'. For example, a part with Rev =
                    // '' gets RevisionIndex 'I', and a part with Rev 'B' keeps 'B'.
                    sql += @",CASE WHEN Pl_BlueprintPart.Rev IS NULL OR Pl_BlueprintPart.Rev = '' THEN 'I' ELSE Pl_BlueprintPart.Rev END AS RevisionIndex " + System.Environment.NewLine;
                }
                #endregion

                #region Quantite par phase
                // When phase quantities are requested, the query gives one row per matching
                // Pl_AssemblyQuantity entry, so the same assembly can appear several times.
                if (withPhaseQuantity)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    // These columns come from the Pl_AssemblyQuantity join added further down
                    // under the same flag.
                    sql += @",Pl_AssemblyQuantity.Pl_BlueprintIndex " + System.Environment.NewLine;
                    sql += @",Pl_AssemblyQuantity.Quantity " + System.Environment.NewLine;
                }
                #endregion  
                #region Controle
                if (withPceChk)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    // PceChk is selected only when withPceChk is true. The same flag adds the
                    // EXISTS filter on Pl_Piece in the WHERE clause.
                    sql += @",Pl_BlueprintPart.PceChk " + System.Environment.NewLine;
                }
                #endregion  
                #region preparation degree
                var isPreparationDegreeManagement = Param.PreparationDegreeManagement;
                i = 0;
                if (isPreparationDegreeManagement)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    // A NULL or empty preparation degree is reported as '0'. Pl_Quotation is
                    // joined further down only under this same switch.
                    sql += @",CASE WHEN Pl_Quotation.PreparationDegree IS NULL OR Pl_Quotation.PreparationDegree = '' " + System.Environment.NewLine;
                    sql += @"THEN '0' " + System.Environment.NewLine;
                    sql += @"ELSE  Pl_Quotation.PreparationDegree END AS Assembly_PreparationDegree " + System.Environment.NewLine;
                }
                #endregion  
                // DataModified and SpcWithIncrementError are constants in every row. They only
                // give the table these columns. DataModified is made writable after loading when
                // withPceChk is true.
                sql += @",Pl_Assembly.ManufPlc AS ManufPlcMd5 " + System.Environment.NewLine;
                // Bit 0 so that the column has a boolean type in the loaded table.
                sql += @",Cast(0 as Bit) as DataModified " + System.Environment.NewLine;
                sql += @"	,cast(0.0 as float) as SpcWithIncrementError " + System.Environment.NewLine;


                // Class and model names come from the three Pl_NormeEN1090 tables. Those tables
                // are left-joined and then filtered on PlId further down under the same switch.
                var isGestionNormeEN1090= Param.GestionNormeEN1090;
                i = 0;
                if (isGestionNormeEN1090)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    sql += @",Pl_NormeEN1090_Classe.Name AS Assembly_Classe " + System.Environment.NewLine;
                    sql += @",Pl_NormeEN1090_Modele.Name AS Assembly_Modele " + System.Environment.NewLine;
                }
                // Assembly_Ref and Assembly_Index come from Pl_Blueprint. After loading they are
                // set read-only, which needs them to exist, so this switch must match the one at
                // the DataTable step.
                var isBlueprintManagement = Param.BlueprintManagement;
                i = 0;
                if (isBlueprintManagement)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    sql += @",Pl_Blueprint.Ref AS Assembly_Ref " + System.Environment.NewLine;
                    sql += @",Pl_Blueprint.Index AS Assembly_Index " + System.Environment.NewLine;
                }

                // The base tables are listed with commas. Their join conditions are written in the
                // WHERE clause further down.
                sql += @"FROM" + System.Environment.NewLine; 
                sql += @"Pl_Assembly" + System.Environment.NewLine; 
                sql += @",Pl_BlueprintPart" + System.Environment.NewLine; 
                sql += @",Pl_Group" + System.Environment.NewLine; 
                sql += @",Pl_Log" + System.Environment.NewLine;
                sql += @",Pl_Assembly_Category" + System.Environment.NewLine;

                // Stock data is reached through Pl_AssemblyStat. Ms_Stock is joined twice under
                // two aliases, one for Id_Stock and one for Id_StockSource.
                sql += @" LEFT JOIN Pl_AssemblyStat ON" + System.Environment.NewLine; 
                sql += @"   Pl_AssemblyStat.Id_Assembly = Pl_Assembly.Id" + System.Environment.NewLine;
                sql += @" LEFT JOIN Ms_Stock AS Ms_Stock1 ON" + System.Environment.NewLine; 
                sql += @"                Ms_Stock1.Id = Pl_AssemblyStat.Id_Stock" + System.Environment.NewLine;
                sql += @" LEFT JOIN Ms_Stock AS Ms_Stock2 ON" + System.Environment.NewLine; 
                sql += @"    Ms_Stock2.Id = Pl_AssemblyStat.Id_StockSource" + System.Environment.NewLine;


                // Same switch as the EN1090 columns above. It adds the joins those columns read
                // from.
                i = 0;
                if (isGestionNormeEN1090)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    sql += @"LEFT JOIN Pl_NormeEN1090_Assembly ON" + System.Environment.NewLine; 
                    sql += @"	Pl_NormeEN1090_Assembly.Pl_AssemblyId = Pl_Assembly.Id" + System.Environment.NewLine;
                    sql += @"LEFT JOIN Pl_NormeEN1090_Classe ON" + System.Environment.NewLine;
                    sql += @"	Pl_NormeEN1090_Classe.Id = Pl_NormeEN1090_Assembly.Pl_NormeEN1090_ClasseId" + System.Environment.NewLine;
                    sql += @"LEFT JOIN Pl_NormeEN1090_Modele ON" + System.Environment.NewLine;
                    sql += @"	Pl_NormeEN1090_Modele.Id = Pl_NormeEN1090_Assembly.Pl_NormeEN1090_ModeleId" + System.Environment.NewLine;
                }

                // Same switch as the Assembly_Ref and Assembly_Index columns. It adds the
                // Pl_Blueprint join they read from.
                if (isBlueprintManagement)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    sql += @"LEFT OUTER JOIN Pl_Blueprint ON " + System.Environment.NewLine;
                    sql += @"	Pl_Blueprint.Pl_AssemblyId = Pl_Assembly.Id" + System.Environment.NewLine;
                }

                #region preparation degree
                i = 0;
                if (isPreparationDegreeManagement)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    // Pl_Quotation is added as one more comma-listed table after the joins. Its
                    // link to Pl_Assembly is set in the WHERE clause under the same switch.
                    sql += @",Pl_Quotation" + System.Environment.NewLine;
                }
                #endregion  
                #region Quantite par phase
                if (withPhaseQuantity)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                // Pl_AssemblyQuantity and Sp_PIecea are joined here. The WHERE clause below adds
                // the range and owner tests between them.
                if (i == 0)
                {
                    sql += @"LEFT OUTER JOIN Pl_AssemblyQuantity ON Pl_AssemblyQuantity.Pl_AssemblyId = Pl_Assembly.Id" + System.Environment.NewLine;
                    sql += @"LEFT OUTER JOIN Sp_PIecea ON Pl_AssemblyQuantity.Pl_BlueprintPartIndex = Sp_PIecea.Pl_BlueprintPartIndex" + System.Environment.NewLine;
                }
                #endregion  

                // 1=1 is always true. It lets every later condition, optional or not, start with
                // AND without tracking whether a condition came first.
                sql += @"WHERE 1=1" + System.Environment.NewLine;
                #region gestion Guid
                var isGestionGuid = Param.GestionGuid;
                i = 0;
                if (isGestionGuid)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    // Ties every joined table to the same PlId as Pl_Assembly and limits the rows
                    // to company comId. The tests on Ms_Stock1, Ms_Stock2 and Pl_AssemblyStat are
                    // in WHERE, so rows whose LEFT JOIN found no match are dropped, because a NULL
                    // compared with a value is not true.
                    sql += @"	AND Pl_Assembly.PlId = " + comId.ToString() + System.Environment.NewLine;
                    sql += @"	AND Pl_Assembly.PlId = Pl_BlueprintPart.PlId" + System.Environment.NewLine;
                    sql += @"	AND Pl_Assembly.PlId = Pl_Group.PlId" + System.Environment.NewLine;
                    sql += @"	AND Pl_Assembly.PlId = Pl_Log.PlId" + System.Environment.NewLine;
                    sql += @"	AND Pl_Assembly.PlId = Pl_Assembly_Category.PlId" + System.Environment.NewLine;
                    sql += @"	AND Pl_Assembly.PlId = Ms_Stock1.PlId" + System.Environment.NewLine;
                    sql += @"	AND Pl_Assembly.PlId = Ms_Stock2.PlId" + System.Environment.NewLine;
                    sql += @"	AND Pl_Assembly.PlId = Pl_AssemblyStat.PlId" + System.Environment.NewLine;
                }
                #endregion
              
                // Join conditions for the comma-listed tables. Without them the FROM list would
                // form a cross product.
                sql += @"	AND Pl_BlueprintPart.PlAssemblyId = Pl_Assembly.Id" + System.Environment.NewLine;
                sql += @"	AND Pl_BlueprintPart.PlDrawingId = Pl_Group.PlDrawingId" + System.Environment.NewLine;
                sql += @"	AND Pl_Log.Id = Pl_Assembly.Pl_LogId" + System.Environment.NewLine;
                sql += @"	AND Pl_Assembly_Category.Id = Pl_Assembly.Pl_Assembly_CategoryId"+ System.Environment.NewLine;

                // Links Pl_Quotation to the assembly. The condition is needed whenever
                // Pl_Quotation was added to FROM, which happens under the same switch.
                i = 0;
                if (isPreparationDegreeManagement)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    sql += @"AND Pl_Quotation.Id = Pl_Assembly.Pl_QuotationId" + System.Environment.NewLine;
                }

                // Only one main filter applies, in this order: an assembly id first, then a group
                // id, then the company. For example, assId = -1 and dwgId = 42 add "AND
                // Pl_Group.Id = 42". With both at -1 the rows are limited to PlId = comId.
                if (assId != -1)
                {
                    sql += @"AND Pl_Assembly.Id = " + assId.ToString() + System.Environment.NewLine;
                }
                else if (dwgId != -1)
                {
                    sql += @"	AND Pl_Group.Id = " + dwgId.ToString() + System.Environment.NewLine;
                }
                else
                {
                    sql += @"	AND Pl_Assembly.PlId = " + comId.ToString() + System.Environment.NewLine;
                }

                // These tests are in WHERE, so only rows where both stock aliases found a row with
                // IF_Valide = 1 are kept.
                sql += @" AND Ms_Stock1.IF_Valide = 1" + System.Environment.NewLine;
                sql += @"AND Ms_Stock2.IF_Valide = 1" + System.Environment.NewLine;

                #region Quantite par phase
                if (withPhaseQuantity)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                // Keeps a quantity row only when its blueprint index lies between the Sp_PIecea
                // bounds, with V1 as the upper bound and V2 as the lower one. For example, V1 = 5
                // and V2 = 2 keep indices 2 to 5.
                if (i == 0)
                {
                    sql += @"	AND Pl_AssemblyQuantity.Pl_AssemblyId = Pl_Assembly.Id" + System.Environment.NewLine;
                    sql += @"	AND Pl_AssemblyQuantity.Pl_BlueprintPartIndex = Pl_BlueprintPart.Index" + System.Environment.NewLine;
                    sql += @"	AND Sp_PIecea.V1 >= Pl_AssemblyQuantity.Pl_BlueprintIndex" + System.Environment.NewLine;
                    sql += @"	AND Sp_PIecea.V2 <= Pl_AssemblyQuantity.Pl_BlueprintIndex" + System.Environment.NewLine;
                    // The owner must equal the group's DW_OwnerId, or the group's own Id when
                    // DW_OwnerId is NULL. The parenthesis opened here closes after the optional
                    // drawing cases, so those cases are ORed inside it.
                    sql += @"	AND (Sp_PIecea.DW_OwnerId =" + System.Environment.NewLine;
                    sql += @"		CASE WHEN " + System.Environment.NewLine;
                    sql += @"				Pl_Group.DW_OwnerId IS NULL" + System.Environment.NewLine;
                    sql += @"			THEN" + System.Environment.NewLine;
                    sql += @"				Pl_Group.Id" + System.Environment.NewLine;
                    sql += @"			ELSE Pl_Group.DW_OwnerId END" + System.Environment.NewLine;
                    // When a drawing id is given, Sp_PIecea rows with no owner are also accepted
                    // if they belong to that drawing. Here "no owner" means DW_OwnerId is -1
                    // (written "=- 1") or NULL.
                    if (dwgId != -1)
                    {
                        sql += @"OR (Sp_PIecea.DW_OwnerId =- 1 " + System.Environment.NewLine;
                        sql += @"	AND Sp_PIecea.Piecea_DrawingId = " + dwgId.ToString() + System.Environment.NewLine;
                        sql += @"	)" + System.Environment.NewLine;
                        sql += @"OR (Sp_PIecea.DW_OwnerId IS NULL" + System.Environment.NewLine;
                        sql += @"	AND Sp_PIecea.Piecea_DrawingId = " + dwgId.ToString() + System.Environment.NewLine;
                        sql += @"	)" + System.Environment.NewLine;
                    }
                    
                    // Closes the owner parenthesis. Everything after it is ANDed again.
                    sql += @"	)" + System.Environment.NewLine;
                    sql += @"	AND Sp_PIecea.Pl_BlueprintPartIndex = Pl_BlueprintPart.Index" + System.Environment.NewLine;
                    sql += @"	AND Sp_PIecea.Pl_AssemblyId = Pl_Assembly.Id" + System.Environment.NewLine;
                    // Rows whose Sp_PIecea name is empty are excluded.
                    sql += @"	AND Sp_PIecea.Name != ''" + System.Environment.NewLine;
                }
                #endregion  

                #region Controle
                if (withPceChk)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                // Keeps only assemblies whose blueprint part links back to the same assembly,
                // group and drawing and has V1 of at least 1.
                if (i == 0)
                {
                    sql += @"	AND Pl_BlueprintPart.Pl_AssemblyId = Pl_Assembly.Id" + System.Environment.NewLine;
                    sql += @"	AND Pl_BlueprintPart.Pl_GroupId = Pl_Group.Id" + System.Environment.NewLine;
                    sql += @"	AND Pl_BlueprintPart.PlDrawingId = Pl_Group.PlDrawingId" + System.Environment.NewLine;
                    sql += @"	AND Pl_BlueprintPart.V1 >=1" + System.Environment.NewLine;


                    // The EXISTS subquery keeps an assembly only if Pl_Piece has at least one row
                    // for the same assembly and drawing whose V1 to V2 range contains 1.
                    sql += @"AND Exists(" + System.Environment.NewLine;
                    sql = sql + @"Select Pce.Id" + System.Environment.NewLine;
                    sql = sql + @"from Pl_Piece AS Pce" + System.Environment.NewLine;
                    sql = sql + @"Where Pce.Pl_BlueprintPart_PlAssemblyId = Pl_Assembly.Id and Pce.Pl_BlueprintPart_PlDrawingId = Pl_Group.PlDrawingId" + System.Environment.NewLine;
                    sql = sql + @"and Pce.Pl_BlueprintPart_V1 <=1 and Pce.Pl_BlueprintPart_V2 >=1"+ System.Environment.NewLine;
                    //Categorie exlue
                    if (Project.Project_Row.ExcludedCategoryForPartChecking != null)
                    {
                        // A null exclusion list adds nothing. An empty array also adds nothing,
                        // because of the Length check.
                        i = 0;
                    }
                    else
                    {
                        i = 1;
                    }
                    if (i == 0)
                    {
                        if (Project.Project_Row.ExcludedCategoryForPartChecking.Length != 0)
                        {
                            // Adds one "not in" clause per excluded category. Each clause holds
                            // that category's value cast to a single character, so the enum values
                            // must map to the characters stored in CategoryId.
                            foreach (Profile_Category p in Project.Project_Row.ExcludedCategoryForPartChecking)
                            {
                                sql = sql + @"and Pce.CategoryId not in ('";
                                sql = sql + ((char)p).ToString();
                                sql = sql + @"')" + System.Environment.NewLine;
                            }
                        }
                    }

                    // The subquery uses the same ids as the outer filter: the drawing id when
                    // given, and either the assembly id or, failing that, the company id.
                    if (dwgId != -1)
                    {
                        sql = sql + @"and Pce.Piece_ClusterId = " + dwgId.ToString() + System.Environment.NewLine;
                    }
                    if (assId != -1)
                    {
                        sql = sql + @"and Pce.Piece_AssemblyId = " + assId.ToString() + System.Environment.NewLine;
                    }
                    else
                    {
                        sql = sql + @"and Pce.PlId = " + comId.ToString() + System.Environment.NewLine;
                    }
                    
                    sql += @"           and (Pce.Pl_BlueprintPart_PlAssemblyId IS NULL or Pce.Pl_BlueprintPart_PlAssemblyId <0)" + System.Environment.NewLine;
                    sql += @"           and (Pce.Pl_BlueprintPart_PlDrawingId IS NULL or Pce.Pl_BlueprintPart_PlDrawingId <0)" + System.Environment.NewLine;

                    sql += @"    )" + System.Environment.NewLine;
                }
                #endregion  
                i = 0;
                if (isGestionNormeEN1090)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                // Requires the three EN1090 tables to share the assembly's PlId. These tests are
                // in WHERE, so an assembly with no EN1090 link drops out while the switch is on.
                if (i == 0)
                {
                    sql += @"AND Pl_NormeEN1090_Assembly.PlId = Pl_Assembly.PlId" + System.Environment.NewLine;
                    sql += @"AND Pl_NormeEN1090_Classe.PlId = Pl_Assembly.PlId" + System.Environment.NewLine;
                    sql += @"AND Pl_NormeEN1090_Modele.PlId = Pl_Assembly.PlId" + System.Environment.NewLine;
                }

                #region Base
                // Keeps only assemblies whose statistics have QTE equal to BAQté and a positive
                // PerfOptManufacturing.
                sql += @"	AND Pl_AssemblyStat.QTE = Pl_AssemblyStat.BAQté " + System.Environment.NewLine;
                sql += @"	AND Pl_AssemblyStat.PerfOptManufacturing > 0 " + System.Environment.NewLine;
                #endregion  

                // Restricts Pl_Blueprint to the assembly's PlId. Because the test is in WHERE, an
                // assembly without a blueprint row is excluded while the switch is on.
                if (isBlueprintManagement)
                {
                    i = 0;
                }
                else
                {
                    i = 1;
                }
                if (i == 0)
                {
                    sql += @" AND Pl_Blueprint.PlId = Pl_Assembly.PlId" + System.Environment.NewLine;
                }
                #region Base
                // Rows are sorted by category order, then job, then name.
                sql += @"ORDER BY" + System.Environment.NewLine; 
                sql += @"	Pl_Assembly_Category.Ord," + System.Environment.NewLine; 
                sql += @"	Pl_Assembly.Job," + System.Environment.NewLine; 
                sql += @"	Pl_Assembly.Name" + System.Environment.NewLine; 

                #endregion  

                #region Create DataTable
                // Only failures in running the query and adjusting the columns are caught here.
                // Errors while building the SQL text reach the outer catch.
                try
                {
                    // fromArchive is passed to ConnexionManager.Plm to choose the connection, and
                    // the same choice is used for the command and for loading the table.
                    command = ConnexionManager.Plm(fromArchive).GetCommand(sql);
                    // Fills table by reference and keeps the adapter in the class-level
                    // dataAdapter field. A later call to any method here replaces it.
                    dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(command, ref table);
                    i = 0;
                    if (withPceChk)
                    {
                        i = 0;
                    }
                    else
                    {
                        i = 1;
                    }
                    if (i == 0)
                    {
                        // DataModified is a computed constant in the query. It is made writable
                        // only when withPceChk is true, so that the flag can be changed in the
                        // loaded table.
                        table.Columns["DataModified"].ReadOnly = false;
                    }
                    i = 0;
                    if (isBlueprintManagement)
                    {
                        i = 0;
                    }
                    else
                    {
                        i = 1;
                    }
                    if (i == 0)
                    {
                        // Blueprint reference and index are made read-only. These columns exist
                        // only when the same BlueprintManagement switch added them to the SELECT.
                        table.Columns["Assembly_Ref"].ReadOnly = true;
                        table.Columns["Assembly_Index"].ReadOnly = true;
                    }
                    retTable = new Assembly_Table(table);
                }
                catch (Exception ex)
                {
                    // Logs the exception under the "SQL" category and returns null instead of
                    // throwing, so the caller only sees a null result.
                    Log.WriteLog(ex, "SQL", "", false);
                    retTable = null;
                }
                #endregion
            }
            catch
            {
                // Anything thrown outside the inner try, such as while reading Param or building
                // the SQL text, is passed on unchanged.
                throw;
            }
            return retTable;
        }

        /// <summary>
        /// Puts the single status id into a one-element array and uses the list overload. For one
        /// distinct id, that overload binds it as a scalar parameter.
        /// </summary>
        public static Assembly_Table GetAssembliesFromMefAndWs(int mefId, int wsId)
        {
            return GetAssembliesFromMefAndWs(mefId, new int[] { wsId });
        }

        /// <summary>
        /// Loads the assemblies linked to one Mef and to the given ws ids. Each row carries status
        /// and completion data for one assembly and status pair. Exceptions are rethrown to the
        /// caller.
        /// </summary>
        public static Assembly_Table GetAssembliesFromMefAndWs(int mefId, IEnumerable<int> wsIdList)
        {
            var command = default(DbCommand);
            try
            {
                SP_DataTable table = null;
                // The HashSet removes duplicate ids before the count decides the SQL form. For
                // example, {7, 7} has one element, so the query uses "= :wsId" with 7.
                var wsIds = new HashSet<int>(wsIdList);

                // {0} and {1} are filled so that exactly one holds text. With one distinct id the
                // fragment is "= :wsId"; otherwise it is "in :wsIds", and that includes an empty
                // list. StatusId is -1 for statuses flagged Multiple. RatioDone is the status's
                // Complete when Multiply is 1; otherwise it is 1 or the Pl_WsAssembly Complete
                // when the status is the ws's own, and NULL in other cases. Rows with EN1090 = 2
                // or with no parts are left out.
                string sql = string.Format(@"SELECT
   Pl_Assembly.Id
  ,Pl_Assembly.Id AS Pl_AssemblyId
  ,Assembly_Category.Name AS Assembly_CategoryName
  ,Assembly_Category.Ord AS Assembly_CategoryOrd
  ,Pl_Assembly.Job
  ,Pl_Assembly.Name AS Name
  ,Pl_Assembly.Pl_LogId
  ,Pl_Log.Name AS Pl_LogName
  ,Pl_Assembly.NbPce
  ,Ws_Vp_Status.Id
  ,CASE WHEN Ws_Vp_Status.Multiple = 1
        THEN -1
        ELSE Ws_Vp_Status.Id
   END AS StatusId
  ,cast(CASE WHEN Ws_Vp_Status.Multiply = 1
             THEN Ws_Vp_Status.Complete
             WHEN Ws_Vp_Status.Id = ws.Id_ln_Ws_Vp_Status
                AND Pl_WsAssembly.Id_ln_Ws_Vp_Status IS NULL THEN 1
             WHEN Ws_Vp_Status.Id = ws.Id_ln_Ws_Vp_Status
                AND Pl_WsAssembly.Id_ln_Ws_Vp_Status IS NOT NULL
                THEN Pl_WsAssembly.Complete
             END AS float) AS RatioDone
FROM
  Pl_Assembly
  INNER JOIN Pl_Log ON
    Pl_Log.id = Pl_Assembly.Pl_LogId
    and Pl_Assembly.plId = Pl_Log.plid
  INNER JOIN Pl_Assembly_Category ON
    Pl_Assembly_Category.id = Pl_Assembly.Pl_Assembly_CategoryId
  INNER JOIN Ln_Mef_Assembly ON
    Ln_Mef_Assembly.Id_Assembly = Pl_Assembly.Id
  INNER JOIN ws ON
    ws.id {0}{1}
  INNER JOIN Ws_Vp_Status ON
    Ws_Vp_Status.Id = ws.Id_ln_Ws_Vp_Status
    OR Ws_Vp_Status.Id = Ifnull(
      Case When Ws_Vp_Status.Multiply = 1
      Then (select id from Ws_Vp_Status as dwv where Multiple = 1 and Number is not null and Min is not null and incrmentValue is not null and Number > 1)
      end
      ,-1)
  LEFT JOIN Pl_WsAssembly ON
    Pl_WsAssembly.Id_Ws = ws.Id
    AND Pl_WsAssembly.Id_Assembly = Pl_Assembly.Id
    AND case
          when Pl_WsAssembly.Id_Ln_Ws_Vp_Status is null then Ws_Vp_Status.Id = ws.Id_ln_Ws_Vp_Status
          else Pl_WsAssembly.Id_Ln_Ws_Vp_Status = Ws_Vp_Status.Id
        end
where Pl_Assembly.EN1090 <> 2
and ln_mef_assembly.id_mef = :mefId
and Pl_Assembly.NbPce>0
Order by Ws_Vp_Status.id",
"in :wsIds".If(wsIds.Count != 1), "= :wsId".If(wsIds.Count == 1));

                // The query runs on the PlmMain connection. Parameters are added by name without
                // the ':' prefix used in the SQL text.
                command = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddIntParameter(command, "mefId", mefId);
                // The branch must agree with the fragment chosen in string.Format. A list goes
                // through AddIdListParameter, which needs PlmMain to be a ConnectionMsSqlBase;
                // otherwise the cast throws InvalidCastException, and that exception is rethrown.
                if (wsIds.Count == 1)
                {
                    ConnexionManager.PlmMain.AddIntParameter(command, "wsId", wsIds.First());
                }
                else
                {
                    ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(command, wsIds, "wsIds");
                }
                // Fills the table and replaces the class-level dataAdapter.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
                return new Assembly_Table(table);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the assemblies stored in one selection, one row per matching Ws row for the
        /// assembly's chosen status. Exceptions are rethrown.
        /// </summary>
        public static Assembly_Table GetAssembliesFromSelection(int slcId)
        {
            try
            {
                string sql = string.Empty;
                DbCommand command = default(DbCommand);

                //Create DataTable
                SP_DataTable table = null;

                // WsVpStatus is Min when Multiply is not 1. Otherwise it is Min + IncrmentValue ×
                // (Number − Rank), and for Rank 0 one step less. For example, Min 10,
                // IncrmentValue 5 and Number 4 give 25 for Rank 0, 25 for Rank 1 and 20 for Rank
                // 2.
                sql += @"SELECT
   Pl_Assembly.Id
  ,Pl_Assembly.Id AS Pl_AssemblyId
  ,Assembly_Category.Name AS Assembly_CategoryName
  ,Assembly_Category.Ord AS Assembly_CategoryOrd
  ,Pl_Assembly.Job
  ,Pl_Assembly.Name AS Name
  ,Pl_Assembly.Pl_LogId
  ,Pl_Log.Name AS Pl_LogName
  ,Pl_Assembly.NbPce
  ,cast((CASE WHEN Ws_Vp_Status.Multiply = 1
         THEN (CASE WHEN Ws.Rank = 0
                    THEN Ws_Vp_Status.Min + Ws_Vp_Status.IncrmentValue * (Ws_Vp_Status.Number - Ws.Rank - 1)
                    ELSE Ws_Vp_Status.Min + Ws_Vp_Status.IncrmentValue * (Ws_Vp_Status.Number - Ws.Rank)
               END)
         ELSE Ws_Vp_Status.Min
    END) as float) AS WsVpStatus
  ,Ws_Vp_Status.Multiply AS IsMultiply
FROM
  Pl_Assembly
  INNER JOIN Pl_Log ON
    Pl_Log.id = Pl_Assembly.Pl_LogId
    and Pl_Assembly.plId = Pl_Log.plid
  INNER JOIN Pl_Assembly_Category ON
    Pl_Assembly_Category.id = Pl_Assembly.Pl_Assembly_CategoryId
  INNER JOIN Pl_Select_Assembly ON
    Pl_Select_Assembly.Pl_AssemblyId = Pl_Assembly.Id
  INNER JOIN Ws_Vp_Status ON
    Ws_Vp_Status.Id = Pl_Select_Assembly.Ws_Vp_StatusId    
  INNER JOIN Ws ON
    Ws_Vp_Status.Id = Ws.Id_ln_Ws_Vp_Status
WHERE
  Pl_Select_Assembly.Sp_SelectionId = :pCurrentID" + System.Environment.NewLine;

                // The trailing NewLine ends the SQL text and does not change the query.
                command = ConnexionManager.PlmMain.GetCommand(sql);
                // Binds the selection id as an Int32 under the name used as :pCurrentID in the
                // SQL.
                ConnexionManager.PlmMain.AddParameter(command, "pCurrentID", DbType.Int32, slcId);

                // Fills the table and replaces the class-level dataAdapter.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

                return new Assembly_Table(table);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lists, for the current company, each part whose profile category is 'T', with its
        /// assembly id, assembly name (name2) and group name (section). An assembly appears once
        /// per matching part. Any failure returns null without logging.
        /// </summary>
        public static Assembly_Table GetAssemblyBarre()
        {
            var command = default(DbCommand);
            try
            {
                SP_DataTable table = null;
                string sql = "";

                // Tables are comma-listed and joined through the WHERE conditions below.
                sql += @"Select Pl_assembly.Id 
,Pl_assembly.Name
as name2
,Pl_Group.Name
as section 
from Pl_assembly,spm_profil,Pl_part,Pl_Group " + System.Environment.NewLine;

                sql += " where spm_profil.id = Pl_part.Spm_profil_Id " + System.Environment.NewLine;
                sql += " and spm_profil.Category = 'T' " + System.Environment.NewLine;
                sql += " and Pl_assembly.Id = Pl_part.Pl_AssemblyId " + System.Environment.NewLine;
                // The company id comes from CurrentCompany when the call is made. No NewLine
                // follows here, so the next fragment starts with a space to keep the SQL tokens
                // apart.
                sql += " AND Pl_assembly.plid = " + CurrentCompany.ID.ToString();

                sql += " and Pl_Group.id= Pl_part.Pl_GroupId" + System.Environment.NewLine;
                // Rows follow the parts' order column.
                sql += " ORDER BY Pl_part.order" + System.Environment.NewLine;

                command = ConnexionManager.PlmMain.GetCommand(sql);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
                return new Assembly_Table(table);
            }
            catch
            {
                // Every exception, from building the command or from loading the table, becomes a
                // null result, so callers cannot tell an error from a missing table.
                return null;
            }
        }

        #endregion
    }
}
