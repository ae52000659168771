/*
 * Keeps the rows of the AWSTOOL_WSTL table in a typed table and saves them through
 * AssemblyTool_Factory. When AssIdList holds a comma-separated list, the insert, update and delete
 * commands come from the factory with that list and are then filled from the row; otherwise the
 * base table builds them. Before a save, and only when the ProductionManager module is present,
 * the ids touched by the pending changes are gathered into theListFabdetsId. After the save, that
 * list drives the job and Fabdet update calls, and UsiStandard chooses which job update is made.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Cn;

namespace NormeLin.Plm.AssemblyTool
{
    public class AssemblyTool_Table : Table<AssemblyTool_Row>
    {
        public const string Name = "ASSEMBLYTOOL";

        #region Properties

        /// <summary>
        /// When set, command building switches to the factory, and OnBeforeSave takes its ids from
        /// this list instead of from the changed rows.
        /// </summary>
        public string AssIdList { get; set; }

        /// <summary>
        /// Read in OnAfterSave to choose between the recalc and the check-production job update.
        /// </summary>
        public bool UsiStandard { get; set; }
        #endregion

        /// <summary>
        /// Filled in OnBeforeSave and read in OnAfterSave, so it carries state from one step of a
        /// save to the next. It is created anew only when the ProductionManager module is present.
        /// </summary>
        private List<int> theListFabdetsId { get; set; }

        #region Constructeur
        public AssemblyTool_Table(SP_DataTable dt) : base(dt)
        {
        }

        public AssemblyTool_Table()
        {
        }

        #endregion


        /// <summary>
        /// Declares the stored table name, its regular columns, the id column, the standard columns
        /// and the key. Standard columns get their values from GetStandardColumnValue rather than
        /// from the row when SetSegmentParameters fills a command.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "AWSTOOL_WSTL";

            CreateColumn(new[] { "AWSTOOL_ID_SEG", "ASW_ID_FK", "NST_ID_FK", "KEYDI_ID_FK", "AWSTOOL_NST_MARKING", "AWSTOOL_NST_CODE", "AWSTOOL_NST_MES_CODE", "AWSTOOL_NST_UID", "AWSTOOL_NST_POS" });

            base.sChampId = "AWSTOOL_ID_SEG";

            CreateStandardColumn(new[] { "CUTJO_ID_FK", "ASS_ID_FK", "TOL_ID_FK", "WORIL_ID_FK" });

            CreateKey(new[] { "CUTJO_ID_FK", "SegmentColumnKey" });
        }        

        /// <summary>
        /// Appeler PlmMain.SaveTable 
        /// </summary>
        protected override void GoFactorySave()
        {
            AssemblyTool_Factory.Save(this);
        } 

        protected override void OnBeforeSave()
        {
            #region Gestion des modif

            if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {
                // A fresh list on each save, so ids from an earlier save are not applied again.
                theListFabdetsId = new List<int>();

                if (AssIdList == null)
                {
                    // Deleted rows expose only their Original version, so KEYDI_ID_FK is read from
                    // it; reading the current value of a deleted DataRow throws.
                    DataRow[] rowsDeleted = SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                    if (rowsDeleted != null)

                        foreach (DataRow rowToAdd in rowsDeleted)
                        {
                            // IndexOf keeps each id once: two deleted rows with KEYDI_ID_FK 5 and
                            // a modified row with 7 give the list [5, 7].
                            if (theListFabdetsId.IndexOf(rowToAdd["KEYDI_ID_FK", DataRowVersion.Original].ToInt32()) < 0)
                                theListFabdetsId.Add(rowToAdd["KEYDI_ID_FK", DataRowVersion.Original].ToInt32());
                        }

                    DataRow[] rowsModified = SelectDataRows(string.Empty, string.Empty, DataViewRowState.ModifiedCurrent);
                    if (rowsModified != null)

                        foreach (DataRow rowToAdd in rowsModified)
                        {
                            if (theListFabdetsId.IndexOf(rowToAdd["KEYDI_ID_FK"].ToInt32()) < 0)
                                theListFabdetsId.Add(rowToAdd["KEYDI_ID_FK"].ToInt32());
                        }

                    if (UsiStandard)
                    {
                        DataRow[] rows = SelectDataRows(string.Empty, string.Empty, DataViewRowState.ModifiedCurrent);
                        if (rows != null)

                            foreach (DataRow rowToAdd in rows)
                            {
                                if (theListFabdetsId.IndexOf(rowToAdd["KEYDI_ID_FK"].ToInt32()) < 0)
                                    theListFabdetsId.Add(rowToAdd["KEYDI_ID_FK"].ToInt32());
                            }
                    }
                }
                else
                {

                    // Here the ids come from AssIdList rather than from the rows, and they are
                    // taken only if at least one row is modified or deleted; added rows alone do
                    // not count. The deleted check runs only when no modified row is found.
                    bool hasChanges = false;
                    
                    var rows = SelectDataRows(string.Empty, string.Empty, DataViewRowState.ModifiedCurrent);
                    hasChanges = rows != null && rows.Length > 0;

                    if (!hasChanges)
                    {
                        rows = SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                        hasChanges = rows != null && rows.Length > 0;
                    }

                    if (hasChanges)
                    {
                        // "12,15" yields the ids 12 and 15. No duplicate check is made here, so
                        // "12,12" adds 12 twice.
                        var assIdBradavan = AssIdList.Split(',');
                        string strCurrentId;

                        for (int i = 0; i < assIdBradavan.Length; i++)
                        {
                            strCurrentId = assIdBradavan[i];
                            theListFabdetsId.Add(strCurrentId.ToInt32());
                        }
                    }
                    
                }
            }

            #endregion

            // The ids are read before the base step and the save, while the rows still carry their
            // Deleted and Modified states.
            base.OnBeforeSave();
        }        

        protected override void OnAfterSave()
        {
            #region MAJ JOB et Fabdet

            // Runs after the save has written the rows, and only when theListFabdetsId holds at
            // least one id.
            if (theListFabdetsId != null && theListFabdetsId.Count > 0)
            {
                if (UsiStandard)
                {
                    // Every id gets the job update chosen by UsiStandard and then the Fabdet
                    // tooling update, each at Level.Fabdet.
                    Fabjob.Fabjob_Factory.UpdateFabjobNeedRecalcUsi(theListFabdetsId, Level.Fabdet);
                }
                else
                {
                    Fabjob.Fabjob_Factory.UpdateFabjobNeedCheckProduction(theListFabdetsId, Level.Fabdet);
                }

                Fabdet.Fabdet_Factory.UpdateFabdetModifyTooling(theListFabdetsId, Level.Fabdet, null);
            }
            #endregion

            base.OnAfterSave();
        }

        #region Override Fonction intern pour sauvegarder des colonnes non standard, comme key, key_Cmp
        /// <summary>
        /// With AssIdList null the base command is used. Otherwise the factory builds the command
        /// for the list, and SetSegmentParameters fills it from this row.
        /// </summary>
        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            if (AssIdList == null)
                return base.BuildDeleteCommand(row);
            else
            {
                var delete = AssemblyTool_Factory.SetDeleteCommand((AssemblyTool_Row)row.ToSpRow(), AssIdList);
                SetSegmentParameters(delete, row);
                return delete;
            }
        }

        /// <summary>
        /// Same choice as BuildDeleteCommand, for inserts.
        /// </summary>
        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            if (AssIdList == null)
                return base.BuildInsertCommand(row);
            else
            {
                var insert = AssemblyTool_Factory.SetInsertCommand((AssemblyTool_Row)row.ToSpRow(), AssIdList);
                SetSegmentParameters(insert, row);
                return insert;
            }
        }

        /// <summary>
        /// Same choice as BuildDeleteCommand, for updates.
        /// </summary>
        protected override DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            if (AssIdList == null)
                return base.BuildUpdateCommand(row);
            else
            {
                var update = AssemblyTool_Factory.SetUpdateCommand((AssemblyTool_Row)row.ToSpRow(), AssIdList);
                SetSegmentParameters(update, row);
                return update;
            }
        }

        /// <summary>
        /// Each parameter bound to a source column gets its value here: standard columns through
        /// GetStandardColumnValue, and the others from the row at the parameter's SourceVersion, so
        /// a delete can read Original values. Parameters without a SourceColumn keep what the
        /// factory set.
        /// </summary>
        private void SetSegmentParameters(DbCommand cmd, SP_DataRow row)
        {
            foreach (DbParameter parameter in cmd.Parameters)
                if (parameter.SourceColumn != null)
                {
                    if (bradavanStandardColumn.Contains(parameter.SourceColumn))
                        parameter.Value = GetStandardColumnValue(row, parameter.SourceColumn);
                    else
                        parameter.Value = row[parameter.SourceColumn, parameter.SourceVersion];
                }
        }
        #endregion

        /// <summary>
        /// Filters with an expression such as TOL_ID_FK = 42 and returns the first matching row as
        /// AssemblyTool_Row, or null when none matches.
        /// </summary>
        public AssemblyTool_Row FindByTolId(int TOL_ID)
        {
            DataRow[] rows = SelectDataRows("TOL_ID_FK" + " = " + TOL_ID.ToString());
            if (rows.Length > 0)
            {
                return rows[0].ToSpRow() as AssemblyTool_Row;
            }
            return null;
        }
    }
}
