/*
 * Drawing_Table holds drawing rows and, before each save, adds the side effects of their changes.
 * OnBeforeSave walks the rows: it writes revision-range and status-history rows into the attached
 * revision and status tables, and queues nesting and fabrication commands when the nesting module
 * is present. It also collects UpdateData records for listeners and, with shipping management,
 * reports deleted rows and lowered quantities. The collected records are handed to
 * NeedUpdateSelection only after the database raises OnSaveOK. BuildUpdateCommand appends an extra
 * SQL statement to the per-row update. SetDescription declares the columns and key.
 */
using NormeLin.Base.EventClass;
using NormeLin.Plm.Drawing_Rev;
using NormeLin.Plm.Drawing_Status_Evol;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Ship.Interaction;

using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using static ValvoNia.Base.Module.ModuleManager;
using System.Data.Common;

namespace NormeLin.Plm.Drawing
{
    using Enums = ValvoNia.Base.Enums;
    public partial class Drawing_Table : Table<Drawing_Row>
    {
        #region Members
        /// <summary>
        /// When set, OnBeforeSave adds a history row to this table each time a modified drawing's
        /// DWG_REV differs from ComNbRev.
        /// </summary>
        private Drawing_Rev_Table _drawingRevTable;
        /// <summary>
        /// When set, OnBeforeSave adds a status-history row here for every added row and for every
        /// modified row whose lm.iwe(137787) field changed.
        /// </summary>
        private Drawing_Status_Evol_Table _drawingStatusEvolTable;
        /// <summary>
        /// A non-null subscriber list is what makes OnBeforeSave collect UpdateData records at all.
        /// </summary>
        private NeedSelectionUpdateHandler _needUpdateSelection;
        private IDActionEventHandler _revisionNestingStatusChanged;
        /// <summary>
        /// Replaced with a new list at the start of every OnBeforeSave, so it only ever holds the
        /// records of the latest save.
        /// </summary>
        private List<UpdateData> _updateDataList;
        private bool _canEditPriorities;
        #endregion

        public bool CanEditPriorities { get => _canEditPriorities; set => _canEditPriorities = value; }
        public Drawing_Rev_Table DrawingRevTable { get => _drawingRevTable; set => _drawingRevTable = value; }
        public Drawing_Status_Evol_Table DrawingStatusEvolTable { get => _drawingStatusEvolTable; set => _drawingStatusEvolTable = value; }

        /// <summary>
        /// The explicit accessors store subscribers in private delegate fields, which the class
        /// tests for null to decide whether to collect data and raise the event.
        /// </summary>
        public event NeedSelectionUpdateHandler NeedUpdateSelection
        {
            add => _needUpdateSelection += value;
            remove => _needUpdateSelection -= value;
        }
        public event IDActionEventHandler RevisionNestingStatusChanged
        {
            add => _revisionNestingStatusChanged += value;
            remove => _revisionNestingStatusChanged -= value;
        }

        #region Factory
        public Drawing_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        public Drawing_Table()
            : base()
        {
        }
        #endregion

        #region Method
        /// <summary>
        /// Appends the lm.iwe(150254) SQL text, followed by a newline, to the base update command.
        /// This happens only when Param.bQuantitePlan is off, the row is a Drawing_Row and the
        /// lm.iwe(150278) field changed. The appended text runs in the same command as the base
        /// update.
        /// </summary>
        protected override DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            DbCommand sqlUpdate = base.BuildUpdateCommand(row);
            Drawing_Row dl = row.Row as Drawing_Row;
            if (!Param.bQuantitePlan && dl != null && this.IsFieldUpdate(row, lm.iwe(150278)))
            {
                string sqlnext = lm.iwe(150254);
                sqlUpdate.CommandText += sqlnext + Environment.NewLine;
            }

            return sqlUpdate;
        }
        /// <summary>
        /// Declares the table name, the standard columns, 30 further columns and a single key.
        /// sChampId is set to the same column as the key.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = lm.iwe(151178);

            CreateStandardColumn(new string[] { lm.iwe(151079), lm.iwe(151088), lm.iwe(135256), lm.iwe(135248) });

            CreateColumn(new string[] {
            lm.iwe(135887),lm.iwe(135878),lm.iwe(135902),lm.iwe(135894),lm.iwe(135854),
            lm.iwe(135774),lm.iwe(135766),lm.iwe(135725),lm.iwe(136661),lm.iwe(136620),
            lm.iwe(136611),lm.iwe(136605),lm.iwe(137020),lm.iwe(136850),lm.iwe(136810),
            lm.iwe(136802),lm.iwe(136826),lm.iwe(136818),lm.iwe(136779),lm.iwe(136772),
            lm.iwe(136797),lm.iwe(136789),lm.iwe(136736),lm.iwe(136760),lm.iwe(136756),
            lm.iwe(136731),lm.iwe(137707),lm.iwe(137953),lm.iwe(137946),
            lm.iwe(137845)
            });

            CreateKey(new string[] { lm.iwe(137794) });

            sChampId = lm.iwe(137794);

        }

        protected override void GoFactorySave()
        {
            Drawing_Factory.Save(this);
        }

        protected override void OnBeforeSave()
        {
            // A fresh list per save keeps records from an earlier save from being reported again.
            _updateDataList = new List<UpdateData>();
            // The full per-row pass runs only if a revision table, a status table or the nesting
            // module is present. Otherwise the else branch below only gathers listener data.
            if (_drawingRevTable != null || _drawingStatusEvolTable != null || ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.AnyNesting))
            {
                // Cleared only in this branch, before the nesting commands for this save are
                // queued.
                dbRowCommandExecAfterCollection.Clear();
                for (int i = 0; i < Count; i++)
                {
                    if (_needUpdateSelection != null && this[i].State == DataRowState.Modified)
                    {
                        SetUpdateData(_updateDataList, this[i]);
                    }
                    // Example: DWG_REV 2 and ComNbRev 5 produce a history row covering 2 to 4, and
                    // the drawing's DWG_REV then becomes 5. When the two are equal, no row is
                    // written.
                    if (_drawingRevTable != null && this[i].State == DataRowState.Modified && Convert.ToInt32(this[i].DWG_REV) != Convert.ToInt32(this[i].ComNbRev))
                    {
                        Drawing_Rev_Row drl = new Drawing_Rev_Row((DataTable)_drawingRevTable.GetTable(), this[i]);
                        drl.DWG_REV_DEB = this[i].DWG_REV;
                        drl.DWG_REV_FIN = this[i].ComNbRev - 1;
                        _drawingRevTable.NewRow(drl);
                        // Moving DWG_REV up to ComNbRev makes the next save's comparison start
                        // from the new revision.
                        this[i].DWG_REV = this[i].ComNbRev;
                    }
                    if (_drawingStatusEvolTable != null)
                    {
                        if (((this[i].State == DataRowState.Added)
                            || (this[i].State == DataRowState.Modified && IsFieldUpdate(this[i].DataRow, lm.iwe(137787))))
                            )
                        {
                            Drawing_Status_Evol_Row ds = new Drawing_Status_Evol_Row((DataTable)_drawingStatusEvolTable.GetTable());
                            ds.DWG_ID = this[i].DWG_ID;
                            ds.DWG_CAT = this[i].DWG_CAT;
                            // COM_REV takes ComNbRev only when revision management is on and
                            // ComNbRev is positive; in every other case it is 0.
                            if (Param.GestionRevision && this[i].ComNbRev > 0)
                                ds.COM_REV = this[i].ComNbRev;
                            else
                                ds.COM_REV = 0;
                            _drawingStatusEvolTable.NewRow(ds);
                        }
                    }

                    if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.AnyNesting))
                    {
                        if (this[i].State == DataRowState.Modified)
                        {
                            // Nesting reactions apply only to modified rows whose lm.iwe(137787)
                            // field changed, and only when
                            // Param.UpdateNestingStatusByDrawingStatus is on.
                            if (Param.UpdateNestingStatusByDrawingStatus && IsFieldUpdate(this[i].DataRow, lm.iwe(137787)))
                            {
                                if (Param.MefGestionRevision)
                                    if (Param.RevisionNestingStatusChanged != Enums.RevisionNestingStatusChanged.No)
                                    {
                                        // Drawing raises RevisionNestingStatusChanged with the
                                        // drawing id. Nest walks the nestings linked to the
                                        // drawing and calls AddRevisionForNesting directly for
                                        // each one where NeedRevision returns true. Any other
                                        // non-No value falls through with no action here.
                                        switch (Param.RevisionNestingStatusChanged)
                                        {
                                            case Enums.RevisionNestingStatusChanged.Drawing:
                                                OnRevisionNestingStatusChanged(this[i].DWG_ID.ToInt32(0));
                                                break;
                                            case Enums.RevisionNestingStatusChanged.Nest:
                                                using (System.Data.Common.DbDataReader dtr = Nesting_Factory.GetReaderNestingWithNameForDrawing(this[i].DWG_ID.ToInt32(0)))
                                                {
                                                    while (dtr.Read())
                                                    {
                                                        if(Nesting_Factory.NeedRevision(dtr[lm.iwe(138449)].ToInt32(0), dtr[lm.iwe(138419)].ToInt32(0)))
                                                            Nesting_Factory.AddRevisionForNesting(dtr[lm.iwe(138449)].ToInt32(0), Traduction.TradWord(lm.iwe(138285)));
                                                    }
                                                }
                                                break;
                                        }
                                        // For every value other than No, including those with no
                                        // case above, an insert command is queued and run together
                                        // with the row's other after-commands.
                                        DbRowCommand RevisionCommand = new DbRowCommand(Nesting_Factory.GetCommandInsertIntoNesting_RevStatusForDrawing(this[i][lm.iwe(139182)].ToInt32(0)), this[i]);
                                        dbRowCommandExecAfterCollection.Add(RevisionCommand);
                                    }
                                // Queued whenever the status-driven condition holds, whether or
                                // not revision management is on.
                                DbRowCommand cmdUpdtNestingStatus = new DbRowCommand(Nesting_Factory.GetCommandUpdateNestingStatusForDrawing(this[i][lm.iwe(139182)].ToInt32(0)), this[i]);
                                dbRowCommandExecAfterCollection.Add(cmdUpdtNestingStatus);
                            }
                            // Compares the current DWG_QTY with the original value of the
                            // lm.iwe(139173) column. A decrease, for example 10 to 7, queues the
                            // fabrication-detail update, while an increase or an unchanged
                            // quantity queues nothing. This check does not depend on the status
                            // field.
                            if (this[i].DWG_QTY.ToInt32(0) < GetColumnValue(this[i].DataRow, lm.iwe(139173), DataRowVersion.Original).ToInt32(0))
                            {
                                DbRowCommand cmdUpdtNestingStatus = new DbRowCommand(Fabdet_Factory.GetCommandUpdateFabdetDwg(this[i][lm.iwe(139182)].ToInt32(0)), this[i]);
                                dbRowCommandExecAfterCollection.Add(cmdUpdtNestingStatus);
                            }
                        }
                    }
                }
            }
            else
            {
                // This path has no revision, status or nesting work, so only listener records are
                // gathered for modified rows.
                if (_needUpdateSelection != null)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        if (this[i].State == DataRowState.Modified)
                        {
                            SetUpdateData(_updateDataList, this[i]);
                        }
                    }
                }
            }
            if (_needUpdateSelection != null)
            {
                if (Database != null)
                {
                    // Deleted rows only expose their Original version in ADO.NET, so the id is
                    // read from that version.
                    DataRow[] dra = SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                    if (dra != null)
                        foreach (DataRow dr in dra)
                        {
                            UpdateData ud = new UpdateData();
                            ud.Level = Enums.Level.Sql;
                            ud.ID = dr[lm.iwe(139182), DataRowVersion.Original].ToInt32(0);
                            // Remove marks the record as a deletion for listeners, as opposed to
                            // the export or property records built in SetUpdateData.
                            ud.Remove = true;
                            this._updateDataList.Add(ud);
                        }
                }
            }
            // The handler is attached only when there is something to report. Database_OnSaveOK
            // detaches itself after its first call, and any earlier attachment is removed first, so
            // the handler is attached at most once.
            if (this._updateDataList != null && this._updateDataList.Count > 0)
            {
                Database.OnSaveOK -= Database_OnSaveOK;
                Database.OnSaveOK += Database_OnSaveOK;
            }

            // Shipping is updated before base.OnBeforeSave runs, so it is computed from the row
            // states as they are before the base save logic.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ShippingManagement))
                UpdateShippingForDeletedRows();
            base.OnBeforeSave();
        }

        private void UpdateShippingForDeletedRows()
        {
            // The using block disposes the manager after Update has sent both lists.
            using (ShipInteractionManager shipIntMngr = new ShipInteractionManager(Enums.Level.Sql))
            {
                DataRow[] rows = SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);

                for (int i = 0; i < rows.Length; i++)
                {
                    UpdateData ud = new UpdateData();
                    ud.Level = Enums.Level.Sql;
                    // As for deleted rows above, the id must come from the Original version.
                    ud.ID = rows[i][lm.iwe(140105), DataRowVersion.Original].ToInt32(0);
                    shipIntMngr.DeletedData.Add(ud);

                }

                for (int i = 0; i < Count; i++)
                {
                    if (this[i].State == DataRowState.Modified)
                    {
                        if (IsFieldUpdate(this[i].DataRow, lm.iwe(139883)))
                        {
                            // Only a lowered quantity is reported; the new value is passed as a
                            // property on the record. Rows whose quantity rose or stayed the same
                            // are skipped.
                            if (this[i].DWG_QTY.ToInt32(0) < GetColumnValue(this[i].DataRow, lm.iwe(139883), DataRowVersion.Original).ToInt32(0))
                            {
                                UpdateData ud = new UpdateData();
                                ud.ID = this[i][lm.iwe(140105)].ToInt32(0);
                                ud.Level = Enums.Level.Sql;
                                ud.BradavanProperty = new List<PropertyData>();
                                ud.BradavanProperty.Add(new PropertyData(lm.iwe(139883), this[i].DWG_QTY.ToInt32(0)));
                                shipIntMngr.UpdatedQtyData.Add(ud);
                            }
                        }
                    }
                }
                shipIntMngr.Update();
            }
        }

        /// <summary>
        /// Raised after a successful save, so listeners are never told about changes that failed to
        /// save.
        /// </summary>
        private void Database_OnSaveOK(object sender, EventArgs e)
        {
            if (this._updateDataList != null && this._updateDataList.Count > 0)
            {
                OnNeedSelectionUpdate(_updateDataList);
            }
            Database.OnSaveOK -= Database_OnSaveOK;
        }
        /// <summary>
        /// Adds at most one record per row, and nothing when Database is null. A status change
        /// (with Param.DrawingStatus) or a quantity change (with Param.bQuantitePlan) gives an
        /// export record and returns early, so a name change on the same row is not reported
        /// separately.
        /// </summary>
        private void SetUpdateData(List<UpdateData> bradavan, Drawing_Row dl)
        {
            if (Database != null)
            {
                if (
                    (Param.DrawingStatus && IsFieldUpdate(dl.DataRow, lm.iwe(140676)))
                    || (Param.bQuantitePlan && (IsFieldUpdate(dl.DataRow, lm.iwe(140700)))))
                {
                    //Add in ud for use after save
                    UpdateData ud = new UpdateData();
                    ud.ID = dl.DWG_ID.ToInt32(0);
                    ud.NeedExport = true;
                    ud.Level = Enums.Level.Sql;
                    bradavan.Add(ud);
                    return;
                }

                // Reached only when neither export condition held. The record carries the new
                // DWG_NAM as a property update keyed by the lm.iwe(140692) column.
                if (IsFieldUpdate(dl.DataRow, lm.iwe(140692)))
                {
                    //Add in ud for use after save
                    UpdateData ud = new UpdateData();
                    ud.ID = dl.DWG_ID.ToInt32(0);
                    ud.AddPropertyUpdate(lm.iwe(140692), dl.DWG_NAM);
                    ud.Level = Enums.Level.Sql;
                    bradavan.Add(ud);
                }
            }
        }
        /// <summary>
        /// Sends the whole list in one event call rather than one call per record.
        /// </summary>
        private void OnNeedSelectionUpdate(List<UpdateData> e)
        {
            if (_needUpdateSelection != null)
            {
                _needUpdateSelection(this, new NeedSelectionUpdateEventArgs(e));
            }
        }
        private void OnRevisionNestingStatusChanged(int drawingID)
        {
            if (_revisionNestingStatusChanged != null)
            {
                _revisionNestingStatusChanged(this, new IDActionEventArgs(drawingID));
            }
        }

        /// <summary>
        /// Looks up a non-revision drawing of order comId by exact name. The name passes through
        /// StringToRowFilter before it goes into the row filter. Returns the first match, or null
        /// when nothing matches.
        /// </summary>
        public Drawing_Row FindName(int comId, string dwgNam)
        {
            DataRow[] dr = SelectDataRows("COMMANDE_ID = " + comId.ToString() + " and DWG_NAM= '" + StringFunctions.StringToRowFilter(dwgNam) + "' and isrevision=0");
            if (dr.Length > 0)
            {
                return DataRowExtensions.ToSpRow(dr[0]) as Drawing_Row;
            }
            return null;
        }
        #endregion
    }
}
