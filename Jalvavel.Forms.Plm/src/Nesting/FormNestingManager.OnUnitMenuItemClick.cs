/*
 * Handles a nesting form's events and keeps the nesting row, its detail, stock and other child
 * tables, and its locks in step. A unit menu click checks one button, saves the chosen unit to
 * configuration and passes it to the unit tables. The save hooks update stock inside the save
 * transaction or import stock afterwards, depending on flag fields. The insert hooks copy the
 * nesting row's current NES_ID into command parameters and child rows. Deleting a detail row can
 * pull related rows into the same deletion, recompute the nesting status, release a lock and move
 * the deleted quantity into nestdetTableProvisoire.
 */
using Core = ValvoNia;
namespace Jalvavel.Forms.Plm.Nesting
{
    using DevComponents.DotNetBar;
    using DlhSoft.Windows.Controls;
    using ElnoRa.Data.Alridex;
    using ValvoNia.Base;
    using ValvoNia.Base.Configuration;
    using ValvoNia.Base.Exceptions;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;
    using NormeLin;
    using NormeLin.Base;
    using NormeLin.Base.EnumTable;
    using NormeLin.Base.Lock;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.Nesting;
    using NormeLin.Plm.Nestwspart;
    using NormeLin.Plm.Neststk;
    using NormeLin.Plm.NestItem;
    using Jalvavel.Forms.Data;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public abstract partial class FormNestingManager<T> : FormStandardManager<T>
        where T : FormNesting
    {
        /// <summary>
        /// Evènement selection d'un élément du menu outil unité
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUnitMenuItemClick(object sender, System.EventArgs e)
        {
            // Only ButtonItem senders are handled; a click from any other kind of sender does
            // nothing.
            if (sender is ButtonItem item)
            {
                // Checking the clicked item and unchecking every other sub-item of btnSetUnit
                // makes the menu behave as a single-choice group, and clicking the checked item
                // again leaves it checked.
                item.Checked = true;
                foreach (ButtonItem subItem in ((FormNesting)this.Form).btnSetUnit.SubItems)
                {
                    if (subItem != item)
                        subItem.Checked = false;
                }
                // The unit is read back from the two known buttons after the loop, so if the
                // clicked item is neither the metric nor the imperial button, unit stays None.
                // Example: clicking the imperial button unchecks the metric one in the loop, so
                // the second test sets Imperial.
                Core.Base.Enums.Unite unit = Core.Base.Enums.Unite.None;
                if (((FormNesting)this.Form).btnSetUnitMetric.Checked)
                    unit = Core.Base.Enums.Unite.Metric;
                else if (((FormNesting)this.Form).btnSetUnitImperial.Checked)
                    unit = Core.Base.Enums.Unite.Imperial;
                // The unit is stored as its enum name under a key made of the form name plus a
                // fixed suffix, so each form keeps its own setting.
                SpConfiguration.SetAttribute(this.Form.Name + global::aps.aicm(484713), unit.ToString(), true);
                // The tables are refreshed with the same value that was just saved, so the display
                // and the stored setting match.
                this.UpdateUnitsTables(unit);
            }
        }

        /// <summary>
        /// Retourne true si le bouton export NEsting Solrozo doit être visible sinon false.
        /// </summary>
        /// <param name="forceReset"></param>
        /// <returns></returns>
        protected virtual bool ExportSolrozoNestingButtonEnabled(bool forceReset = false)
        {
            // No Solrozo export by default; derived classes may override this.
            return false;
        }

        /// <summary>
        /// The three tube methods below have empty bodies here, so calling them on a form that does
        /// not override them has no effect.
        /// </summary>
        protected virtual void DoNestingTube()
        {
            // Override this method in derived classes
        }

        protected virtual void DoPathFinderTube()
        {
            // Override this method in derived classes
        }

        protected virtual void DoDocViewerTube()
        {
            // Override this method in derived classes
        }

        /// <summary>
        /// Evènement avant l'enregistrement dans la base de données
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBeforeSave(object sender, System.EventArgs e)
        {
            // Before a save, UpdateNestingStock runs inside the current database transaction, and only when the
            // flag13 flag is set.
            if (this.flag13)
            {
                UpdateNestingStock(true, SpDatabase.TransactionScopeToken);
            }
        }

        /// <summary>
        /// Evènement après l'enregistrement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAfterSave(object sender, System.EventArgs e)
        {
            // flag6 also gates the zeroing branch in OnNestdetDeleteRow; when it is set, no stock
            // import follows the save.
            if (this.flag6 == false)
            {
                ImportStock();
            }
        }

        private void OnNestDorrevikAddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            // The stock row is built against the underlying table and returned through
            // e.NewObject, so the binding list adds this row rather than creating its own.
            Neststk_Row newRow = new Neststk_Row(this.nestDorrevikTable.GetTable());
            e.NewObject = newRow;
            ((NormeLin.Plm.Neststk.Neststk_Base_Row)newRow).NES_ID = ((NormeLin.Plm.Nesting.Nesting_Base_Row)this.nestingRow).NES_ID;
            this.nestDorrevikTable.NewRow((NormeLin.Row)newRow, false);
        }

        private void OnNestingInsertInDatabase(object sender, NormeLin.SPRowInsertInDatabaseEventArgs e)
        {
            // Both commands, when they exist, receive the nesting's NES_ID in the same named
            // parameter.
            if (this.command1 != null)
                this.command1.Parameters[global::aps.aicm(484756)].Value = ((NormeLin.Plm.Nesting.Nesting_Base_Row)this.nestingRow).NES_ID;
            if (this.command2 != null)
                this.command2.Parameters[global::aps.aicm(484756)].Value = ((NormeLin.Plm.Nesting.Nesting_Base_Row)this.nestingRow).NES_ID;
            // Each child table is walked with a GetFirst/GetNext cursor until null, and every
            // row's NES_ID is overwritten with the nesting row's value; an empty table leaves its
            // loop body unrun.
            Nestdet_Row nestdet_Row = this.nestdetTable.GetFirst();
            while (nestdet_Row != null)
            {
                ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).NES_ID = ((NormeLin.Plm.Nesting.Nesting_Base_Row)this.nestingRow).NES_ID;
                nestdet_Row = this.nestdetTable.GetNext();
            }
            Neststk_Row neststk_Row = this.nestDorrevikTable.GetFirst();
            while (neststk_Row != null)
            {
                ((NormeLin.Plm.Neststk.Neststk_Base_Row)neststk_Row).NES_ID = ((NormeLin.Plm.Nesting.Nesting_Base_Row)this.nestingRow).NES_ID;
                neststk_Row = this.nestDorrevikTable.GetNext();
            }
            Nestwspart_Row nestwspart_Row = this.nestwspartTable.GetFirst();
            while (nestwspart_Row != null)
            {
                nestwspart_Row.NES_ID = ((NormeLin.Plm.Nesting.Nesting_Base_Row)this.nestingRow).NES_ID;
                nestwspart_Row = this.nestwspartTable.GetNext();
            }
        }

        private void OnNestdetInsertInDatabase(object sender, NormeLin.SPRowInsertInDatabaseEventArgs e)
        {
            // Only detail rows that have a production entity row are handled; the entity's
            // PDE_KEY_1 takes the row's NED_ID.
            if (e.Row is Nestdet_Row row && row.ProductionEntityRow != null)
            {
                row.ProductionEntityRow.PDE_KEY_1 = ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)row).NED_ID;
            }
        }

        private void OnNestdetDeleteRow(object sender, NormeLin.SPDeleteRowEventArgs e)
        {
            // Nothing is done while events are disabled on the detail table or while the flag1 flag
            // is set.
            if (this.flag1 == false && this.nestdetTable.DisableEvent == false)
            {
                Nestdet_Row nestdet_Row = e.Row as Nestdet_Row;
                // NED_QTY is converted with a default of 0, so a null or DBNull quantity counts as
                // zero, and a zero-quantity row is deleted with none of the side effects below.
                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).NED_QTY, 0) != 0)
                {
                    if (nestdet_Row != null)
                    {
                        // A row whose RAT_NED_ID is set gets SetLmfModOnDeleting before any
                        // cascading is decided.
                        if (ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull((object)((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).RAT_NED_ID) == false)
                        {
                            ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).SetLmfModOnDeleting = true;
                        }
                        // Cascading runs only for the row the user deletes, not for rows that
                        // reach this handler as additional removals of another deletion, so the
                        // cascade does not run again for each of them.
                        if (e.AdditionnalRemoving == false)
                        {
                            HashSet<int> processedRowIds = null;
                            // ToBeRemoved gives the set of rows to delete together with this one
                            // and may call FillNestdetTable to load rows; a null result cancels
                            // the whole deletion.
                            Nestdet_Row[] nestdet_RowS = nestdet_Row.ToBeRemoved(out processedRowIds, new Action<int>(this.FillNestdetTable));
                            if (nestdet_RowS == null)
                            {
                                e.Cancel = true;
                            }
                            else if (ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull((object)((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).RAT_NED_ID) == false)
                            {
                                // For a row with RAT_NED_ID set, every returned row other than the
                                // row itself is added to e.AdditionalRows, and the ones with their
                                // own RAT_NED_ID are flagged the same way.
                                foreach (Nestdet_Row nestdet_Row2 in nestdet_RowS)
                                {
                                    if (nestdet_Row2 != nestdet_Row)
                                    {
                                        if (ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull((object)((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row2).RAT_NED_ID) == false)
                                        {
                                            ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row2).SetLmfModOnDeleting = true;
                                        }
                                        e.AdditionalRows.Add(nestdet_Row2);
                                    }
                                }
                            }
                            else if (this.flag6 == false)
                            {
                                // Otherwise, when flag6 is false, other detail rows are looked up
                                // with a filter built from a fixed prefix and this row's NED_ID;
                                // SetZeroOnDeleting is set if any match or if the row IsRat.
                                Nestdet_Table nestdet_Table = this.nestdetTable;
                                string rowFilter = global::aps.aicm(484811) + ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).NED_ID;
                                DataRow[] dataRows = nestdet_Table.SelectDataRows(rowFilter);
                                if ((dataRows != null && dataRows.Length > 0) || nestdet_Row.IsRat())
                                {
                                    ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).SetZeroOnDeleting = true;
                                }
                            }
                        }
                        // PRF_ID_SBT and MAT_ID_SBT are cleared to DBNull whenever they hold a
                        // value.
                        if (ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull((object)((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).PRF_ID_SBT) == false)
                        {
                            ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).PRF_ID_SBT = DBNull.Value;
                        }
                        if (ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull((object)((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).MAT_ID_SBT) == false)
                        {
                            ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).MAT_ID_SBT = DBNull.Value;
                        }
                        // With the _3DCutting feature authorized, PCE_3D_STATUS_EXPORT is set to 2
                        // on every deleted row with a quantity.
                        if (VelviLor.Manager.HaveAutorisation(Core.Base.Features._3DCutting))
                        {
                            nestdet_Row.PCE_3D_STATUS_EXPORT = 2;
                        }
                    }
                    // A cancelled deletion skips all the remaining steps, including the reset of
                    // partBarState.
                    if (e.Cancel == false)
                    {
                        // A row with RAT_NED_ID set only triggers UpdatePartMasterOrFinished; the
                        // status, lock and quantity steps run only for other rows whose COM_STD is
                        // not Bureau_d_études.
                        if (nestdet_Row != null && ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull((object)((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).RAT_NED_ID) == false)
                        {
                            UpdatePartMasterOrFinished();
                        }
                        else if (nestdet_Row != null && nestdet_Row.COM_STD.ToEnumType<Core.Base.Enums.ProjectTypeStd>() != Core.Base.Enums.ProjectTypeStd.Bureau_d_études)
                        {
                            // When DrawingStatus is on and the deleted row's DWG_CAT equals
                            // NES_STA, NES_STA becomes the lowest DWG_CAT among the other rows,
                            // capped at 40. Example: NES_STA 20, deleted row 20, others 30 and 50,
                            // so NES_STA becomes 30; with no other rows it becomes 40.
                            if (Core.Base.Param.DrawingStatus == true && nestdet_Row.DWG_CAT.ToInt32(0) == ((NormeLin.Plm.Nesting.Nesting_Base_Row)this.nestingRow).NES_STA.ToInt32(0))
                            {
                                int minDrawingStatus = 40;
                                foreach (Nestdet_Row nestdet_Row3 in this.nestdetTable)
                                {
                                    if (nestdet_Row3 != nestdet_Row && nestdet_Row3.DWG_CAT.ToInt32(0) < minDrawingStatus)
                                    {
                                        minDrawingStatus = nestdet_Row3.DWG_CAT.ToInt32(0);
                                    }
                                }
                                if (((NormeLin.Plm.Nesting.Nesting_Base_Row)this.nestingRow).NES_STA.ToInt32(0) != minDrawingStatus)
                                {
                                    ((NormeLin.Plm.Nesting.Nesting_Base_Row)this.nestingRow).NES_STA = minDrawingStatus;
                                }
                            }
                            // The lock for the row's PCE_ID is released only when the PCE_ID
                            // filter matches exactly one detail row.
                            if (this.nestdetTable.SelectDataRows(global::aps.aicm(484391) + ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).PCE_ID).Length == 1)
                            {
                                Lock foundLock = null;
                                // The loop does not stop at the first match, so if several locks
                                // share the same Key5, the last one found is released.
                                foreach (Lock current in this.locks)
                                {
                                    if (current.Key.Key5 == ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).PCE_ID.ToString())
                                    {
                                        foundLock = current;
                                    }
                                }
                                // Without a matching entry in this.locks, the lock is deleted by
                                // form name, a fixed key and the PCE_ID string.
                                if (foundLock == null)
                                {
                                    LockFonction.DelVerrou(this.Name, global::aps.aicm(484411), ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).PCE_ID.ToString());
                                }
                                else
                                {
                                    LockFonction.DelVerrou(foundLock);
                                    // The released lock is also removed from the list, so the list
                                    // keeps only locks still held.
                                    this.locks.Remove(foundLock);
                                }
                            }
                            // The deleted quantity moves into nestdetTableProvisoire. If a
                            // matching row exists, the quantities are added and its production
                            // entity quantity follows. Example: 3 there plus 2 deleted makes 5,
                            // PDE_QTY becomes 5, and the deleted row's PDE_QTY becomes 0.
                            int index = NormeLin.Plm.Nestdet.Nestdet_Factory.IndexNestDetRow(this.nestdetTableProvisoire, nestdet_Row, false);
                            Nestdet_Row nestdet_Row4 = null;
                            if (index >= 0)
                            {
                                nestdet_Row4 = this.nestdetTableProvisoire[index];
                                ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row4).NED_QTY = Convert.ToInt32(((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row4).NED_QTY) + Convert.ToInt32(((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row).NED_QTY);
                                if (nestdet_Row4.ProductionEntityRow != null)
                                {
                                    nestdet_Row4.ProductionEntityRow.PDE_QTY = ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row4).NED_QTY;
                                }
                                if (nestdet_Row.ProductionEntityRow != null)
                                {
                                    nestdet_Row.ProductionEntityRow.PDE_QTY = 0;
                                }
                            }
                            else
                            {
                                // With no match, a copy of the row is added instead. storedId is
                                // fetched from the nesting's MEF_ID only while it is negative, so
                                // the first copy loads it and later copies reuse it.
                                nestdet_Row4 = NormeLin.Plm.Nestdet.Nestdet_Factory.CopyNestDetRow(this.nestdetTableProvisoire, nestdet_Row);
                                if (this.storedId < 0)
                                {
                                    this.storedId = Nesting_Factory.GetIdNestingProvisoireForMef(Convert.ToInt32(this.nestingRow.MEF_ID));
                                }
                                ((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdet_Row4).NES_ID = this.storedId;
                                this.nestdetTableProvisoire.NewRow((NormeLin.Row)nestdet_Row4);
                            }
                        }
                        // partBarState is cleared after every deletion that gets this far without
                        // being cancelled.
                        this.partBarState = null;
                    }
                }
            }
        }

        private void OnNestdetColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // Only two columns are acted on; a change to any other column is ignored.
            if (e.Column.ColumnName != global::aps.aicm(484062))
            {
                if (e.Column.ColumnName == global::aps.aicm(483375))
                {
                    // A change to the second watched column goes to OnNestdetMatCodIdChanged with
                    // the row converted to a Nestdet_Row.
                    OnNestdetMatCodIdChanged(e.Row.ToSpRow<Nestdet_Row>());
                }
            }
            else if (this.nestItemTable != null)
            {
                // A change to the first watched column is copied into every nestItemTable row
                // matched by a filter built from a fixed prefix and an integer id from the changed
                // row, defaulting to 0; nothing is copied when nestItemTable is null.
                object obj = e.Row[global::aps.aicm(484062)];
                NestItem_Table nestItem_Table = this.nestItemTable;
                string filterExpression = global::aps.aicm(483629) + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(e.Row[global::aps.aicm(483803)], 0);
                DataRow[] dataRows = nestItem_Table.SelectDataRows(filterExpression);
                int i = 0;
                while (i < dataRows.Length)
                {
                    dataRows[i][global::aps.aicm(483362)] = obj;
                    i++;
                }
            }
        }

        private Enum_Table GetCachedEnumTable()
        {
            // The enum table is loaded on the first call and reused after that; if the factory
            // returns null, the next call tries again.
            if (this.enumTable == null)
            {
                this.enumTable = NormeLin.Base.EnumTable.Enum_Factory.GetByIdSortByVal(52);
            }
            return this.enumTable;
        }
    }
}
