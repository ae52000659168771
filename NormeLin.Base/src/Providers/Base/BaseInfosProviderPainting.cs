/*
 * Reads paintings and saves batched changes to paintings together with their painting–tooling
 * links. ManagePainting turns each manager list into a flag and loads only the rows it needs. It
 * queues the painting table and the link table in one SP_Database, with the link table dependent
 * on the painting table. It then applies updates, creations, link removals and link additions in
 * that order, calls Save once, and writes the stored ids back to the new paintings. Creations must
 * run before link additions, because links that point at a new painting get their id from that
 * painting.
 */
using NormeLin.Base.Providers.Mappers.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using Logic = Jalvavel.Logic;
using ValvoNia.Base.Extensions;
using Model = ZalneBex;
using Data = NormeLin;

namespace NormeLin.Base.Providers.Base
{
    internal partial class BaseInfosProvider : ProviderBase, IBaseInfosProvider
    {
        #region Painting

        public IEnumerable<IPainting> GetPaintings()
        {
            return PaintingMapper.ToPoco(Painting.Painting_Factory.GetAll(Connection));
        }

        public IEnumerable<IPainting> GetPaintingsByIds(HashSet<int> pntIdList)
        {
            return PaintingMapper.ToPoco(Painting.Painting_Factory.GetByIds(pntIdList, Connection));
        }

        #endregion

        #region Painting_Tooling

        public void ManagePainting(IPaintingManager paintingManager)
        {
            // A null manager throws before any database work is done.
            if (paintingManager is null)
            {
                throw new ArgumentNullException(nameof(paintingManager));
            }

            // Each flag is true only for a non-null, non-empty list. For example, a null
            // PaintingToDeleteList gives false, which is treated the same as an empty list.
            bool hasPaintingToCreate = paintingManager.PaintingToCreateKeyList?.Any() == true;
            bool hasPaintingToUpdate = paintingManager.PaintingToUpdateKeyList?.Any() == true;
            bool hasPaintingToDelete = paintingManager.PaintingToDeleteList?.Any() == true;
            bool hasPaintingToolingToAdd = paintingManager.PaintingToolingToCreateList?.Any() == true;
            bool hasPaintingToolingToDelete = paintingManager.PaintingToolingToDeleteList?.Any() == true;

            // This follows the same flow as ManageMaterial, keyed on PNT_ID. A delete alone skips
            // the batch and uses DeleteByIds.
            if (hasPaintingToCreate || hasPaintingToUpdate || hasPaintingToolingToAdd || hasPaintingToolingToDelete)
            {
                Painting.Painting_Table t_painting = null;
                Painting_Tooling.Painting_Tooling_Table t_paintingTooling = null;
                SP_Database db = new SP_Database { UseListConnectionsForDbcExec = true };

                if (hasPaintingToCreate || hasPaintingToUpdate)
                {

                    // When there are updates, the table holds only the rows loaded for update, and
                    // any creations are added to that same table.
                    if (hasPaintingToUpdate)
                    {
                        t_painting = Painting.Painting_Factory.GetByIds(paintingManager.PaintingToUpdateKeyList.GetKeys(), Connection);
                    }
                    else if (hasPaintingToCreate)
                    {
                        // The empty table is used only when there is nothing to update, so
                        // creations still have a table to add rows to.
                        t_painting = Painting.Painting_Factory.GetEmptyTable(Connection);
                    }

                    db.Add(t_painting);
                }

                if (hasPaintingToolingToAdd || hasPaintingToolingToDelete)
                {
                    // The set unions painting ids from both link lists. It may hold the
                    // zero-or-less keys of paintings created in this call, as they stand.
                    HashSet<int> paintingIds = new HashSet<int>();
                    if (hasPaintingToolingToAdd)
                    {
                        paintingIds.UnionWith(paintingManager.PaintingToolingToCreateList.Select(x => x.PaintingId).ToHashSet());
                    }

                    if (hasPaintingToolingToDelete)
                    {
                        paintingIds.UnionWith(paintingManager.PaintingToolingToDeleteList.Select(x => x.PaintingId).ToHashSet());
                    }

                    // The link table is filtered to these painting ids, so a link removal further
                    // down can only match rows from this subset.
                    t_paintingTooling = Painting_Tooling.Painting_Tooling_Factory.GetByPaintingIds(paintingIds, Connection);
                    db.Add(t_paintingTooling);

                    if (hasPaintingToCreate || hasPaintingToUpdate)
                    {
                        // Painting_Tooling is saved after Painting so that links to paintings
                        // created in this call can resolve PNT_ID.
                        db.AddDependency(t_paintingTooling, new[] { Painting_Tooling.Painting_Tooling_Table.Description.Fields.PNT_ID }, t_painting, new[] { Painting_Tooling.Painting_Tooling_Table.Description.Fields.PNT_ID });
                    }
                }

                if (hasPaintingToDelete)
                {
                    // The painting delete runs after the table saves, so the link removals are
                    // applied first.
                    db.dbcExecAfterLastTable.Add(Painting.Painting_Factory.GetDeleteByIdsCommand(paintingManager.PaintingToDeleteList, Connection));
                }

                if (hasPaintingToUpdate)
                {
                    foreach (var item in paintingManager.PaintingToUpdateKeyList)
                    {
                        // Rows are looked up only in the table loaded for update. An id missing
                        // from it throws, which aborts the whole batch before Save, so nothing is
                        // written.
                        Painting.Painting_Row row = t_painting.FindPrimaryKey(item.Id);
                        if (row != null)
                        {
                            PaintingMapper.ToRow(item, row);
                        }
                        else
                        {
                            // The detail message is built from the PNT_ID field name and the logic
                            // object's Id.
                            throw new Logic.Objects.Exceptions.LogicException(Model.Enums.ErrorCode.ERROR_CODE_STOCK, Data.Base.Properties.Resources.PntRowNotFound, string.Format(Data.Base.Properties.Resources.RowNotFoundForLogicObject, Painting_Tooling.Painting_Tooling_Table.Description.Fields.PNT_ID, item.Id));
                        }
                    }
                }

                if (hasPaintingToCreate)
                {
                    foreach (var item in paintingManager.PaintingToCreateKeyList)
                    {
                        // ToNewRow builds the row against t_painting, and NewRow adds it to the
                        // table queued for saving.
                        Painting.Painting_Row row = PaintingMapper.ToNewRow(item, t_painting);
                        t_painting.NewRow(row);
                        // The Id is written back at once, before Save, so that link additions
                        // below can read it through the create list.
                        item.Id = row.PNT_ID.ToInt32();
                    }
                }

                if (hasPaintingToolingToDelete)
                {
                    foreach (var paintingToolingToDelete in paintingManager.PaintingToolingToDeleteList)
                    {
                        // A link is matched on the pair (tooling, painting). If none matches, the
                        // method throws before anything is saved.
                        Painting_Tooling.Painting_Tooling_Row row = t_paintingTooling.FirstOrDefault(row => row.TOL_ID.ToInt32() == paintingToolingToDelete.ToolingId && row.PNT_ID.ToInt32() == paintingToolingToDelete.PaintingId);
                        if (row is not null)
                        {
                            t_paintingTooling.Remove(row);
                        }
                        else
                        {
                            // The detail names ToolingId and PNT_ID together with the two values
                            // of the link that was not found.
                            throw new Logic.Objects.Exceptions.LogicException(Model.Enums.ErrorCode.ERROR_CODE_STOCK, Data.Base.Properties.Resources.PntRowNotFound, string.Format("{0} : {1} -> {2} : {3}", nameof(paintingToolingToDelete.ToolingId), paintingToolingToDelete.ToolingId, Painting_Tooling.Painting_Tooling_Table.Description.Fields.PNT_ID, paintingToolingToDelete.PaintingId));
                        }
                    }
                }

                if (hasPaintingToolingToAdd)
                {
                    foreach (var paintingToolingToAdd in paintingManager.PaintingToolingToCreateList)
                    {
                        // A PaintingId of zero or less is a key into PaintingToCreateKeyList, and
                        // the creation loop above must already have set that entry's Id.
                        if (paintingToolingToAdd.PaintingId <= 0)
                        {
                            // For example, a link with PaintingId -1 reads
                            // PaintingToCreateKeyList[-1].Id, which was set at creation. The link
                            // object's own PaintingId is overwritten with that value, so the
                            // caller sees the resolved id.
                            paintingToolingToAdd.PaintingId = paintingManager.PaintingToCreateKeyList[paintingToolingToAdd.PaintingId].Id;
                        }

                        // The new link row goes into the table that was loaded for the affected
                        // painting ids, so it is saved after the painting table.
                        Painting_Tooling.Painting_Tooling_Row row = PaintingMapper.ToNewRow(paintingToolingToAdd, t_paintingTooling);
                        t_paintingTooling.NewRow(row);
                    }
                }

                // One Save commits the queued tables in dependency order and then runs the
                // painting delete command queued after the last table.
                db.Save();

                if (hasPaintingToCreate)
                {
                    foreach (Painting.Painting_Row row in t_painting)
                    {
                        // After Save, the stored PNT_ID is copied back to paintings whose Id is
                        // still zero or less.
                        if (row.LogicObject is IPaintingSave paintingSaveLogicObject && paintingSaveLogicObject.Id <= 0)
                        {
                            paintingSaveLogicObject.Id = row.PNT_ID.ToInt32();
                        }
                    }
                }
            }
            else
            {
                if (hasPaintingToDelete)
                {
                    // This path is reached only when nothing is created, updated, linked or
                    // unlinked. Without this branch, a delete-only manager would do nothing.
                    Painting.Painting_Factory.DeleteByIds(paintingManager.PaintingToDeleteList, Connection);
                }
            }
        }

        #endregion
    }
}
