/*
 * Collects the pending changes of a nesting stock save: records to save, ids to delete, nestings
 * to update and locks to add. Nothing is written directly. Each removal method decides whether an
 * unsaved record simply leaves its save list or a stored one (positive Id) is queued for deletion;
 * order detail projects tied to the nesting's own purchase request get production-change handling
 * instead. The creation methods take insert keys from counters decremented per call, so new
 * projects and stock rows can point at each other before they have ids. Each small match class
 * captures one or two values and exposes the predicates used for lookups and RemoveAll calls.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Feedback;
using Jalvavel.Logic.Repositories.Nesting;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using ZalneBex.Enums.Feedback;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        private sealed partial class NestingStockSaveContext
        {
            /// <summary>
            /// A null argument is ignored; otherwise the project's Id, ProductionChange and
            /// purchase request link choose one of several outcomes below.
            /// </summary>
            internal void RemoveOrderDetailProject(IOrderDetailProject odpToDelete)
            {
                var match = new jt();
                match.odpToDelete = odpToDelete;
                if (match.odpToDelete == null)
                    return;

                // A non-positive Id means the project was never stored, so only its pending save
                // entry is dropped and nothing is queued for deletion.
                if (match.odpToDelete.Id <= 0)
                {
                    odpToSaveList.RemoveAll(match.bue);
                    return;
                }

                // When the project came from this nesting's own purchase request, its order detail
                // and order are flagged for production change before any of the branches below
                // runs.
                if (match.odpToDelete.PurchaseRequestNestingId > 0 && match.odpToDelete.PurchaseRequestNestingId == match.odpToDelete.NestingId)
                {
                    nestingStockManager.OrderDetailToSetProductionDeletedList.Add(match.odpToDelete.OrderDetailId);
                    nestingStockManager.OrderToSetProductionChangeList.Add(match.odpToDelete.OrderId.Value);

                    // Deleting the whole nesting removes the project outright. If it had been
                    // marked Added, a linked project found on the same order detail is queued for
                    // deletion as well.
                    if (nestingNestingStockDto.DeleteNesting)
                    {
                        if (match.odpToDelete.ProductionChange == OrderDetailProjectProductionChange.Added)
                        {
                            IOrderDetailDto odt = odtListDto.FirstOrDefault(match.btz);
                            OrderDetailProjectDto odpLinked = odt?.OrderDetailProjects?.FirstOrDefault(match.bua);
                            if (odpLinked != null)
                                nestingStockManager.OrderDetailProjectToDeleteList.Add(odpLinked.Id);
                        }
                        nestingStockManager.OrderDetailProjectToDeleteList.Add(match.odpToDelete.Id);
                        odpToSaveList.RemoveAll(match.bub);
                        return;
                    }

                    // A project with no pending change is not deleted. It is only marked Deleted
                    // and stays in the save list, so the save writes the flag and the row remains.
                    if (match.odpToDelete.ProductionChange == OrderDetailProjectProductionChange.None)
                    {
                        match.odpToDelete.ProductionChange = OrderDetailProjectProductionChange.Deleted;
                        return;
                    }

                    // Only Added projects go on from here; any other state, such as one already
                    // Deleted, leaves everything as it is.
                    if (match.odpToDelete.ProductionChange != OrderDetailProjectProductionChange.Added)
                        return;

                    // An Added project is deleted and leaves the save list, rather than being
                    // flagged like a project that had no change.
                    nestingStockManager.OrderDetailProjectToDeleteList.Add(match.odpToDelete.Id);
                    odpToSaveList.RemoveAll(match.buc);
                    return;
                }

                // Stored projects not tied to this nesting's purchase request are deleted
                // directly.
                nestingStockManager.OrderDetailProjectToDeleteList.Add(match.odpToDelete.Id);
                odpToSaveList.RemoveAll(match.bud);
            }

            /// <summary>
            /// Stored rows are queued for deletion and their nesting is marked for update. The row
            /// leaves the save list in every case, so an unsaved row just drops out of the pending
            /// inserts.
            /// </summary>
            internal void RemoveNeststk(INeststk nstToDelete)
            {
                var match = new jv();
                match.nstToDelete = nstToDelete;
                if (match.nstToDelete.Id > 0)
                {
                    nstToDeleteList.Add(match.nstToDelete.Id);
                    nesToUpdateList.Add(match.nstToDelete.NestingId);
                }
                nstToSaveList.RemoveAll(match.bug);
            }

            /// <summary>
            /// Same pattern as the stock row removal, but no nesting is marked for update.
            /// </summary>
            internal void RemoveBooking(IBooking booToDelete)
            {
                var match = new jw();
                match.booToDelete = booToDelete;
                if (match.booToDelete.Id > 0)
                    booToDeleteList.Add(match.booToDelete.Id);
                booToSaveList.RemoveAll(match.buh);
            }

            /// <summary>
            /// Builds an unsaved project on the current nesting. Each call takes the counter's
            /// value and then lowers it, so if the counter stands at -1, two calls give insert keys
            /// -1 and -2. The quantity falls back to 0 when it cannot be converted.
            /// </summary>
            internal OrderDetailProject CreateOrderDetailProject(int odtId, INeststkDto nstToProcess)
            {
                var odpNew = new OrderDetailProject();
                odpNew.InsertKey = odpInsertKey--;
                odpNew.OrderDetailId = odtId;
                odpNew.ProjectId = nstToProcess.ProjectId;
                odpNew.ContractId = nstToProcess.ContractId;
                odpNew.NestingId = nestingNestingStockDto.Id;
                odpNew.Quantity = nstToProcess.Quantity.ToDouble(0d);
                return odpNew;
            }

            /// <summary>
            /// The clone gets Id 0 so it saves as a new row, and its own insert key from a separate
            /// counter. Its OriginId is the project's insert key as text, which ties the new
            /// Project stock row to the still unsaved project. The project quantity becomes an
            /// integer, with 0 as the fallback.
            /// </summary>
            internal INeststk CreateNeststkForOrderDetailProject(INeststk nstToSave, OrderDetailProject odpNewUsed)
            {
                var nstNew = (INeststk)((ICloneable)nstToSave).Clone();
                nstNew.InsertKey = nstInsertKey--;
                nstNew.Id = 0;
                nstNew.Quantity = odpNewUsed.Quantity.ToInt32(0);
                nstNew.OriginId = odpNewUsed.InsertKey?.ToString();
                nstNew.StockType = StockType.Project;
                nstNew.ContractId = odpNewUsed.ContractId;
                nstNew.ProjectId = odpNewUsed.ProjectId;
                return nstNew;
            }

            /// <summary>
            /// Locks are only queued here as table and key pairs; this method writes nothing.
            /// </summary>
            internal void AddLock(string tableName, string key1)
            {
                lockToAddList.Add((tableName, key1));
            }

            /// <summary>
            /// Only the DrawingName setting yields a comment: the drawing names of the first
            /// dictionary entry, joined by the separator string that ok.clk returns. Any other
            /// setting, or no names, gives null.
            /// </summary>
            internal string GetAutomaticComment()
            {
                if (stockAutomaticComment == StockAutomaticCommentType.DrawingName)
                {
                    Dictionary<int, List<string>> drawingNames = bqq.projectManagerService.Value.GetDrawingNameByNesId(new HashSet<int> { nestingNestingStockDto.Id });
                    if (drawingNames != null && drawingNames.Any())
                        return string.Join(ok.clk(8978), drawingNames.First().Value);
                }
                return null;
            }

            /// <summary>
            /// Clears the row's lock and marks its nesting for update. The row itself is not added
            /// to any save list here.
            /// </summary>
            internal void ResetLock(INeststk nstToReset)
            {
                nstToReset.LockFlag = NestingStockLock.None;
                nesToUpdateList.Add(nstToReset.NestingId);
            }
        }

        /// <summary>
        /// Captures a detail id so the match can serve as a lookup predicate.
        /// </summary>
        private sealed class PurchaseRequestDetailMatch
        {
            public int pudId;

            internal bool Matches(PurchaseRequestDetail x)
            {
                return x.Id == pudId;
            }
        }

        private sealed class DeletedNeststkMatch
        {
            public INeststkDto deletedNST;

            /// <summary>
            /// OriginId is read as an integer with 0 as the fallback, so a non-numeric origin
            /// matches only a project whose Id is 0.
            /// </summary>
            internal bool MatchesOrderDetailProject(OrderDetailProject odp)
            {
                return odp.Id == deletedNST.OriginId.ToInt32(0);
            }
        }

        private sealed class NeststkIdMatch
        {
            public int nstIdNotUsed;

            internal bool Matches(INeststk nst)
            {
                return nst.Id == nstIdNotUsed;
            }
        }

        private sealed class NotUsedMatch
        {
            public INeststk nstNotUsed;
            public IOrderDetailProject odpNotUsed;

            internal bool MatchesOrderDetailProject(OrderDetailProject odp)
            {
                // When nstNotUsed is null the right side is null, so no project matches.
                return odp.Id == nstNotUsed?.OriginId.ToInt32(0);
            }

            internal bool MatchesOrderDetail(IOrderDetailDto odt)
            {
                return odt.Id == odpNotUsed.OrderDetailId;
            }

            /// <summary>
            /// Order stock rows refer to an order detail by that detail's id as text in OriginId.
            /// Rows of other stock types never match.
            /// </summary>
            internal bool MatchesOrderNeststk(INeststk nst)
            {
                if (nst.StockType == StockType.Order)
                    return nst.OriginId == odpNotUsed.OrderDetailId.ToString();
                return false;
            }
        }

        private sealed class StockCreatedNeststkMatch
        {
            public INeststk nstCreatedByStock;

            /// <summary>
            /// Finds a reserved project-stock row with the same profile, material and treatment as
            /// the row created from stock.
            /// </summary>
            internal bool MatchesReservedProjectNeststk(INeststk nst)
            {
                return nst.ProfileId == nstCreatedByStock.ProfileId
                    && nst.MaterialId == nstCreatedByStock.MaterialId
                    && nst.TreatmentId == nstCreatedByStock.TreatmentId
                    && nst.StockType == StockType.Project
                    && nst.LockFlag == NestingStockLock.Reserved;
            }

            internal bool MatchesDto(INeststkDto nst)
            {
                return nst.Id == nstCreatedByStock.Id;
            }

            internal bool MatchesBar(INestBar bar)
            {
                // Bars refer to their stock row through NestDorrevikId.
                return bar.NestDorrevikId == nstCreatedByStock.Id;
            }
        }

        private sealed class ProcessedNeststkMatch
        {
            public INeststkDto nstToProcess;

            internal bool MatchesOrderDetailProject(OrderDetailProject odp)
            {
                return odp.Id == nstToProcess.OriginId;
            }

            internal bool MatchesNeststk(INeststk x)
            {
                return x.Id == nstToProcess.Id;
            }
        }

        private sealed class OrderDetailProjectToSaveMatch
        {
            public IOrderDetailProject odpToSave;

            internal bool MatchesOrderDetail(IOrderDetailDto odt)
            {
                return odt.Id == odpToSave.OrderDetailId;
            }

            internal bool MatchesOrderNeststk(INeststk nst)
            {
                // Same text comparison of OriginId with the order detail id as the order stock
                // match in NotUsedMatch.
                if (nst.StockType == StockType.Order)
                    return nst.OriginId == odpToSave.OrderDetailId.ToString();
                return false;
            }
        }

        private sealed class OtherNestingNeststkMatch
        {
            public INeststkDto nstToProcess;
            /// <summary>
            /// Lets the nested matches read the current nesting id through the context.
            /// </summary>
            public NestingStockSaveContext context;

            internal bool MatchesNeststk(INeststk x)
            {
                return x.Id == nstToProcess.Id;
            }

            internal bool MatchesOtherNesting(INeststk nst)
            {
                // Stock type and origin are compared as integers with 0 as the fallback, so two
                // non-numeric origins both become 0 and match.
                if (nst.NestingId == nstToProcess.OtherNestingId.ToInt32(0))
                {
                    if (nst.StockType.ToInt32(0) == nstToProcess.StockType.ToInt32(0))
                        return nst.OriginId.ToInt32(0) == nstToProcess.OriginId.ToInt32(0);
                }
                return false;
            }
        }

        /// <summary>
        /// Reads the contract, project and nesting through parent and its context, so both must be
        /// set before these predicates run.
        /// </summary>
        private sealed class ExistingUsedMatch
        {
            public int odtId;
            public IOrderDetailProject odpExistingUsed;
            public INeststk nstForOtherNesting;
            public OtherNestingNeststkMatch parent;

            internal bool MatchesOrderDetailProject(OrderDetailProject odp)
            {
                // An existing project for the same order detail, nesting, contract and project as
                // the row being processed.
                return odp.OrderDetailId == odtId
                    && odp.NestingId == parent.context.nestingNestingStockDto.Id
                    && odp.ContractId == parent.nstToProcess.ContractId
                    && odp.ProjectId == parent.nstToProcess.ProjectId;
            }

            internal bool MatchesUsedNeststk(INeststk nst)
            {
                // Project stock rows point at a project by IdOrInsertKey as text, so they match
                // whether or not the project is saved yet. A null odpExistingUsed only matches
                // rows whose OriginId is null.
                if (nst.StockType == StockType.Project)
                    return nst.OriginId == odpExistingUsed?.IdOrInsertKey?.ToString();
                return false;
            }

            internal bool MatchesOtherNestingOrderDetailProject(OrderDetailProject odp)
            {
                // OriginId falls back to 0 when it is not numeric, as in the other project
                // matches.
                return odp.Id == nstForOtherNesting.OriginId.ToInt32(0);
            }

            internal bool IsOrderDetail(IOrderDetailDto det)
            {
                return det.Id == odtId;
            }

            internal bool IsSameOrderDetail(IOrderDetailDto det)
            {
                return det.Id == odtId;
            }
        }

        private sealed class OrderDetailProjectSaveMatch
        {
            public OrderDetailProject odpToSave;

            /// <summary>
            /// Finds the order detail that owns the captured project.
            /// </summary>
            internal bool MatchesOrderDetail(OrderDetail det)
            {
                return det.Id == odpToSave.OrderDetailId;
            }
        }

        private sealed class PurchaseRequestMatch
        {
            public IPurchaseRequestDetail pud;

            internal bool Matches(IPurchaseRequest purToSave)
            {
                // Finds the request that the captured detail belongs to.
                return purToSave.Id == pud.PurchaseRequestId;
            }
        }
    }
}
