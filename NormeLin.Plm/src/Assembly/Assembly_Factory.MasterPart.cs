/*
 * Picks the master part of an assembly from a list of part rows, following the selection mode in
 * Param.MasterAuto, and builds or runs the database commands that go with assemblies. MasterPart
 * starts from an optional initial candidate, checks it against the mode, and then scans the list
 * for a better one by name, length or weight. The other methods wrap stored procedures and ad hoc
 * SQL on ConnexionManager.PlmMain or ConnexionManager.Default. Most of them return a DbCommand for
 * the caller to run, and the command builders return null after logging if building fails.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Services.Cad;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.Properties;
using Jalvavel.Fnc;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes;

namespace NormeLin.Plm.Assembly
{
    public static partial class Assembly_Factory
    {
        /// <summary>
        /// Normalement il s'agit des propriétés de la pièce la plus lourde 
        /// </summary>
        public static SOLVEVAN_MasterPartRow MasterPart(string sName,SOLVEVAN_MasterPartRow MasterPartInit,List<SOLVEVAN_MasterPartRow> BradavanPart,NormeLin.Base.Profile.Profile_Table PrfTable, NormeLin.Base.Material.Material_Table MaterialTable, bool forceWeightComputation = false)
        {
            // Mpart holds the current best candidate and dMaxWeight holds its weight. Both are
            // seeded from the initial row so that a list row must beat it to replace it.
            SOLVEVAN_MasterPartRow Mpart = MasterPartInit; 
            double dMaxWeight = 0;
            // In mode None no master part is chosen at all, even when an initial row is given.
            if (Param.MasterAuto == PartMasterAuto.None) return null;
            if (Param.MasterAuto == PartMasterAuto.Unique)
            {
                // In Unique mode the initial row is dropped if its own quantity is above 1. If its
                // quantity is null, any list entry with the same part row and a quantity above 1
                // drops it instead.
                if (Mpart != null && Mpart.GetPartQuantity() > 1)
                    Mpart = null;
                else if (Mpart != null && Mpart.GetPartQuantity() == null && BradavanPart != null && BradavanPart.Count > 0)
                {
                    // if null no pce_qty defined
                    foreach (SOLVEVAN_MasterPartRow r in BradavanPart)
                    {
                        if (r.GetPartRow() == Mpart.GetPartRow())
                        {
                            if (r.GetPartQuantity() > 1)
                            {
                                Mpart = null;
                                break;
                            }
                        }

                    }
                }
            }
            
            if (Mpart != null)
            {
                if (Mpart.GetPartRow() != null)
                {
                    // In Name mode an initial row whose PCE_NAM equals sName is returned at once,
                    // and the list is never scanned.
                    if (Param.MasterAuto == PartMasterAuto.Name)
                    {
                        if (Mpart.GetPartRow().PCE_NAM.ToString() == sName)
                            return Mpart;
                    }
                }   
            }
            if (Mpart != null)
            {
                if (Mpart.GetPartRow() != null)
                {
                    // The initial row's weight is taken in the same three-way order used in the
                    // loop: the stored gross weight unless forceWeightComputation is set, then a
                    // weight computed from the profile and material tables when PCE_ID is
                    // non-zero, then the stored value.
                    if (Param.MasterAuto == PartMasterAuto.Weight || Param.MasterAuto == PartMasterAuto.Unique)
                    {
                        if (Mpart.GetPartRow().PCE_PDS_BRUT != DBNull.Value && forceWeightComputation == false)
                        {
                            dMaxWeight = Convert.ToDouble(Mpart.GetPartRow().PCE_PDS_BRUT);
                        }
                        else if (Mpart.GetPartRow().PCE_ID.ToInt32(0) != 0)
                        {
                            dMaxWeight = Mpart.GetPartRow().GetWeightForMasterPart(PrfTable, MaterialTable);
                        }
                        else
                        {
                            dMaxWeight = Convert.ToDouble(Mpart.GetPartRow().PCE_PDS_BRUT);
                        }
                    }
                }
            }
            double dWeight = 0;
            // BradavanPart must not be null from here on, because it is enumerated without a check.
            foreach (SOLVEVAN_MasterPartRow sp_partRow in BradavanPart)
            {
                // In Name mode the first row with a part row whose name matches wins. If no row
                // matches, Mpart stays as the initial row, which may be null or carry another
                // name.
                if (Param.MasterAuto == PartMasterAuto.Name)
                {
                    if (sp_partRow.GetPartRow() == null) continue;
                    if (sp_partRow.GetPartRow().PCE_NAM.ToString() != sName) continue;

                    Mpart = sp_partRow;
                    break;
                }
                else if (Param.MasterAuto == PartMasterAuto.Longueur)
                {
                    // In length mode the longest PCE_LEN wins, compared after
                    // ConversionFunctions.ZeroSiNull. Because the test is strictly greater, the
                    // first of several equal lengths is kept. A missing candidate or candidate row
                    // lets the current row in without comparison.
                    if (Mpart != null && Mpart.GetPartRow() != null)
                    {
                        if (ConversionFunctions.ZeroSiNull(sp_partRow.GetPartRow().PCE_LEN) > ConversionFunctions.ZeroSiNull(Mpart.GetPartRow().PCE_LEN))
                        {
                            Mpart = sp_partRow;
                        }
                    }
                    else
                    {
                        Mpart = sp_partRow;
                    }
                }
                else if (Param.MasterAuto == PartMasterAuto.Weight || Param.MasterAuto == PartMasterAuto.Unique)
                {
                    bool bConsider = true;
                    // Unique mode only weighs rows whose quantity is exactly 1, so rows with a
                    // null quantity are skipped here.
                    if (Param.MasterAuto == PartMasterAuto.Unique) // qty must be egal to 1
                    {
                        int? qty = sp_partRow.GetPartQuantity();
                        bConsider = qty == 1;
                    }
                    if (bConsider)
                    {
                        double dWeightCurrent = 0;
                        if (sp_partRow.GetPartRow().PCE_PDS_BRUT != DBNull.Value && forceWeightComputation == false)
                        {
                            dWeightCurrent = Convert.ToDouble(sp_partRow.GetPartRow().PCE_PDS_BRUT);
                        }
                        else if (sp_partRow.GetPartRow().PCE_ID.ToInt32(0) != 0)
                        {
                            dWeightCurrent = sp_partRow.GetPartRow().GetWeightForMasterPart(PrfTable, MaterialTable);
                        }
                        else
                        {
                            dWeightCurrent = Convert.ToDouble(sp_partRow.GetPartRow().PCE_PDS_BRUT);
                        }
                        // A row replaces the candidate only if it is strictly heavier, or if there
                        // is no candidate yet. For example, with a seed of 12 and rows weighing
                        // 10, 15 and 15, the first 15 is chosen and the second, being equal, is
                        // not.
                        if (Mpart == null || dWeightCurrent > dMaxWeight)
                        {
                            Mpart = sp_partRow;
                            dMaxWeight = dWeightCurrent;
                        }
                    }
                }
            }
            // In Unique mode, if no candidate with a part row came out of the scan, the choice
            // falls back to the heaviest row of the whole list, whatever its quantity. The
            // fallback starts again from zero with no seed.
            if (Param.MasterAuto == PartMasterAuto.Unique)
            {
                if (Mpart == null || Mpart.GetPartRow() == null)
                {
                    dMaxWeight = 0;
                    Mpart = null;
                    foreach (SOLVEVAN_MasterPartRow sp_partRow in BradavanPart)
                    {
                        if (sp_partRow.GetPartRow().PCE_PDS_BRUT != DBNull.Value && forceWeightComputation == false)
                        {
                            dWeight = Convert.ToDouble(sp_partRow.GetPartRow().PCE_PDS_BRUT);
                        }
                        else if (sp_partRow.GetPartRow().PCE_ID.ToInt32(0) != 0)
                        {
                            dWeight = sp_partRow.GetPartRow().GetWeightForMasterPart(PrfTable, MaterialTable);
                        }
                        else
                        {
                            dWeight = Convert.ToDouble(sp_partRow.GetPartRow().PCE_PDS_BRUT);
                        }

                        // With Mpart reset to null, the first row is always taken, even at a
                        // weight of zero, and later rows must then be strictly heavier to replace
                        // it.
                        if (Mpart == null || dWeight > dMaxWeight)
                        {
                            Mpart = sp_partRow;
                            dMaxWeight = dWeight;
                        }
                    }
                }
            }
            // The result may be the initial row unchanged, a row from the list, or null.
            return Mpart;
        }
        #region Load_Delete
        /// <summary>
        /// Only builds the stored procedure command, with the current user and the
        /// revision-management setting. The caller has to execute it.
        /// </summary>
        public static DbCommand DeletePartAndAssemblyUnUsed(int COM_ID)
        {
            DbCommand command = ConnexionManager.PlmMain.GetCommand("dbo.SP_DelPartAndAssemblyUnUsed");
            command.CommandType = System.Data.CommandType.StoredProcedure;
            ConnexionManager.PlmMain.AddParameter(command, "@COM_ID", System.Data.DbType.Int32, COM_ID);
            ConnexionManager.PlmMain.AddParameter(command, "@USR_ID", System.Data.DbType.Int32, CurrentUser.ID);
            ConnexionManager.PlmMain.AddBooleanParameter(command, "@GESTION_REVISION", Param.GestionRevision);
            return command;
        }
        public static string CanDeleteAssembly(int iDwgId, int iAssId)
        {
            DbCommand command;
            string sRetour = string.Empty;
            command = ConnexionManager.PlmMain.GetCommand("[SP_CheckIfAssemblyCanBeDeleted]");
            command.CommandType = System.Data.CommandType.StoredProcedure;
            ConnexionManager.PlmMain.AddParameter(command, "@DWG_ID", System.Data.DbType.Int32, iDwgId);
            ConnexionManager.PlmMain.AddParameter(command, "@ASS_ID", System.Data.DbType.Int32, iAssId);
            ConnexionManager.PlmMain.AddParameter(command, "@BRADAVAN_IDS", System.Data.DbType.String, string.Empty);
            sRetour = command.ExecuteScalar().ToString().Trim();
            return sRetour;
        }
        /// <summary>
        /// Unlike the builders around it, this executes the GUID generation procedure right away.
        /// It passes the machine id, the current user, the assembly and the revision-management
        /// setting.
        /// </summary>
        public static void BuildGuidAssembly(int assId, bool addInternalGuid)
        {
            DbCommand command = ConnexionManager.PlmMain.GetCommand("SP_GenGuidsUid");
            command.CommandType = System.Data.CommandType.StoredProcedure;
            ConnexionManager.PlmMain.AddParameter(command, "@MACHINE_ID", System.Data.DbType.String, ValvoNia.Base.Env.MachineID);
            ConnexionManager.PlmMain.AddParameter(command, "@USR_ID", System.Data.DbType.Int32, CurrentUser.ID);
            ConnexionManager.PlmMain.AddParameter(command, "@ASS_ID", System.Data.DbType.Int32, assId);
            ConnexionManager.PlmMain.AddBooleanParameter(command, "@ADD_INTERNAL_GUID", addInternalGuid);
            ConnexionManager.PlmMain.AddBooleanParameter(command, "@GESTION_REVISION", Param.GestionRevision);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(command, true);
        }


        #endregion
        #region CheckPart
        public static PartCheckState CheckPart(int assId, CheckPartFilter filter)
        {
            // Delegates to the project-level part check at assembly level for the given assembly
            // id.
            return NormeLin.Base.Project.Project_Factory.CheckPart(CheckPartLevel.Assembly, assId, filter);
        }
        #endregion
        #region FuncPart  Fleches
        public static DbCommand GetCommandForIdList(List<int> idList)
        {
            DbCommand command = null;
            string sRequete = "";

            // Selects each part's id, its assembly and its net weight, renamed PCE_WEIGHT_NET,
            // plus the workflow enabled flag.
            sRequete = sRequete + " SELECT PCE.PCE_ID,PCE.ASS_ID" + Environment.NewLine;
            sRequete = sRequete + " ,PCE.PCE_PDS_NET  as PCE_WEIGHT_NET " + Environment.NewLine;
            sRequete = sRequete + " ,WKF.WKF_ENABLED  as WKF_ENABLED " + Environment.NewLine;


            sRequete = sRequete + " FROM  dbo.SP_TAS_PCE PCE WITH (NOLOCK)  " + Environment.NewLine;
            // Because this is a LEFT JOIN, parts with no matching workflow are still returned,
            // with a null WKF_ENABLED.
            sRequete = sRequete + " LEFT JOIN [dbo].[SP_TAS_WKF] WKF WITH (NOLOCK)" + Environment.NewLine;
            sRequete = sRequete + "     ON WKF.WKF_ID =  PCE.WKF_ID " + Environment.NewLine;
            // @IDS is passed as an integer-list table parameter, and the IN filter reads its
            // single column.
            sRequete = sRequete + " WHERE PCE.PCE_ID IN (SELECT * FROM @IDS) " + Environment.NewLine;



            // Any failure while building the command is logged and turns into a null return, so
            // callers must check for null before executing.
            try
            {
                command = ConnexionManager.Default.GetCommand(sRequete);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@IDS", idList.ToArray());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
                command = null;
            }
            return command;
        }


        /// <summary>
        /// Update the flag 
        /// </summary>
        public static DbCommand GetCommandToUpdateDocFlag(List<int> idList)
        {
            DbCommand command = null;
            string sRequete = "";
            // A table variable first collects the assembly of every part in @IDS. The UPDATE then
            // touches each of those assemblies once, even when several parts share an assembly.
            sRequete = sRequete + " DECLARE @ASS_DOC_ID Table (ASS_ID int) " + Environment.NewLine;

            sRequete = sRequete + " INSERT INTO @ASS_DOC_ID (ASS_ID) " + Environment.NewLine;
            sRequete = sRequete + " SELECT t.ASS_ID FROM SP_TAS_PCE t WHERE t.PCE_ID IN (SELECT * FROM @IDS) " + Environment.NewLine;

            sRequete = sRequete + " UPDATE dbo.SP_TAS_ASS " + Environment.NewLine;
            // ASS_HAS_DOC receives the count of document rows with PCE_TPL = 0 for the assembly,
            // not a 0 or 1 flag. An assembly with three such documents gets 3, and one with none
            // gets 0.
            sRequete = sRequete + "  SET ASS_HAS_DOC =  ISNULL((SELECT COUNT(1) FROM [dbo].[SP_TAS_PCE_DOC] PCE_DOC WITH (NOLOCK) WHERE PCE_DOC.PCE_TPL = 0 AND  PCE_DOC.ASS_ID =  SP_TAS_ASS.ASS_ID),0) " + Environment.NewLine;
            sRequete = sRequete + " where ASS_ID in (SELECT ASS_ID from @ASS_DOC_ID) " + Environment.NewLine;

            try
            {
                // The command is only built here, and the caller is responsible for executing it.
                command = ConnexionManager.Default.GetCommand(sRequete);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@IDS", idList.ToArray());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
                command = null;
            }
            return command;
        }
        /// <summary>
        /// Update la matrici mef dans la pièce et indique si la pièce est sur un assemblage qui est valide ou pas (
        ///     pour éviter de faire trauter un assemblage qui 'comporte' des pièce en cours de création.
        /// )
        /// </summary>
        /// <param name="assCatMustBeDefined">Toujours dans l'optique de ne pas faire traiter les assemblages considérés comme  en cours exécution. le but est que l'assemblage soit connu et d'une catégorie </param>
        public static DbCommand GetCommandToUpdateMefChkProd(HashSet<int> idList, bool assCatMustBeDefined = false)
        {
            DbCommand command = null;
            string sRequete = "";
            sRequete = sRequete + " DECLARE @ASS_DOC_ID Table (ASS_ID int) " + Environment.NewLine;

            sRequete = sRequete + " INSERT INTO @ASS_DOC_ID (ASS_ID) " + Environment.NewLine;
            sRequete = sRequete + " SELECT t.ASS_ID FROM SP_TAS_PCE t WHERE t.PCE_ID IN (SELECT * FROM @IDS) " + Environment.NewLine;

            sRequete = sRequete + " UPDATE dbo.SP_TAS_ASS " + Environment.NewLine;
            // Runs the same document-count update as GetCommandToUpdateDocFlag on the assemblies
            // of the given parts. Because the ids come from a HashSet, @IDS holds no duplicates.
            sRequete = sRequete + "  SET ASS_HAS_DOC =  ISNULL((SELECT COUNT(1) FROM [dbo].[SP_TAS_PCE_DOC] PCE_DOC WITH (NOLOCK) WHERE PCE_DOC.PCE_TPL = 0 AND  PCE_DOC.ASS_ID =  SP_TAS_ASS.ASS_ID),0) " + Environment.NewLine;
            sRequete = sRequete + " where ASS_ID in (SELECT ASS_ID from @ASS_DOC_ID) " + Environment.NewLine;

            if (assCatMustBeDefined)
            {
                sRequete = sRequete + "" + Environment.NewLine;
            }
            try
            {
                command = ConnexionManager.Default.GetCommand(sRequete);
                // An integer parameter named CHK_PROD_MINIMUM with the value 2 is added alongside
                // the id list.
                ConnexionManager.PlmMain.AddIntParameter(command, @"CHK_PROD_MINIMUM", 2);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "@IDS", idList);
            }
            catch (Exception ex)
            {
                // As with the other builders, errors are logged and null is returned instead of a
                // command.
                Log.WriteLog(ex, "", "", false);
                command = null;
            }
            return command;
        }
        #endregion
    }
}
