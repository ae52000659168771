/*
 * Reconciles a nesting's stock rows and their stock bookings after the nesting has been edited,
 * working only on the in-memory save lists that are passed in. Rows that are no longer used are
 * released first: each is deleted, merged into a free row of the same stock, or turned back into
 * free stock, and its booking is merged or detached. Rows created from stock are then added to the
 * nesting and given a DTO built from their bars. Each used DTO is matched to its saved row and
 * booking, which are split, merged or moved to this nesting's contract or project. Last, this
 * nesting's bookings take its provisional date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ZalneBex.Nesting;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
namespace Jalvavel.Logic.Services.Nesting
{
    internal partial class NestingStockService: ServiceBase , INestingStockService
    {
        /// <summary>
        /// Changes the passed lists in place and adds new objects to them. updateNST and updateBOO
        /// are only ever set to true here, so a true value from the caller stays true. Each new row
        /// or booking takes the current nstInsertKey or booInsertKey, and the counter is then
        /// decremented so the next new object gets a different key.
        /// </summary>
        private void FeedStockNestingReconciliation(INestingDto nestingNestingStockDto, List<INeststk> nstToSaveList, List<IBooking> booToSaveList, List<INestBar> barToSaveList, List < INeststk > nstOtherNestingList, ref Int32 nstInsertKey, ref Int32 booInsertKey, StockAutomaticCommentType? stockAutomaticComment, List<Int32> nstToDeleteList, List<Int32> nesToUpdateList, bool isStockLevelContract, ref bool updateNST, ref bool updateBOO) {
            // A nesting stock or nesting offcut DTO counts as unused when its quantity is zero,
            // negative or null, because a null nullable never compares greater than 0.
            List<Int32> nstIdUseList = new List<Int32>(from nst in nestingNestingStockDto.NestingStockDtoList where ((nst.StockType == StockType.NestingStock) || (nst.StockType == StockType.NestingOffcut)) && !(nst.Quantity > 0) select nst.Id);
            
            // Both names refer to the same list, so the deleted-row ids appended below are also
            // walked by the release loop that follows.
            List<Int32> nstIdSaveList = nstIdUseList;
            
            // Deleted rows are added only if they came from a booking (their origin id converts to
            // a number above 0) and are not linked to another nesting.
            nstIdSaveList.AddRange(from nst in nestingNestingStockDto.DeletedNestingStockDtoList where ((nst.StockType == StockType.NestingStock) || (nst.StockType == StockType.NestingOffcut)) && (nst.OriginId.ToInt32(0) > 0) && (nst.OtherNestingId == null) select nst.Id);
            
            foreach (Int32 nstIdNotUsed in nstIdUseList)
            {
                // The saved row is matched by Id alone. Stock type is not part of the match.
                INeststk nstNotUsed = nstToSaveList.FirstOrDefault(n => n.Id == nstIdNotUsed);
                if (nstNotUsed == null)
                {
                    // With no saved row, only the ids are queued. The nesting id is added once for
                    // each such row, so it can appear more than once.
                    nstToDeleteList.Add(nstIdNotUsed);
                    nesToUpdateList.Add(nestingNestingStockDto.Id);
                }
                else if (nstNotUsed.LockFlag == NestingStockLock.ContractToNesting)
                {
                    // A row locked as contract-to-nesting is removed from the list, and its
                    // booking is left unchanged.
                    DeleteNeststkFromList(nstNotUsed);
                }
                else
                {
                    // The row's OriginId holds the id of its booking as text.
                    IBooking booNotUsed = booToSaveList.FirstOrDefault(b => b.Id == nstNotUsed.OriginId.ToInt32(0));
                    // Only a booking that is currently assigned to a nesting is released.
                    // Otherwise the row and booking stay as they are.
                    if ((nstNotUsed != null) && (booNotUsed != null) && (booNotUsed.NestingId != null))
                    {
                        updateNST = true;
                        // A booking created by a nesting is removed completely, and its quantity
                        // goes back to the free row whose OriginId is the booking's tracking id.
                        if (booNotUsed.Origin == BookingOrigins.Nesting)
                        {
                            DeleteBooFromList(booNotUsed);
                            INeststk nstUsed = nstToSaveList.FirstOrDefault(n => n.OriginId == booNotUsed.Tracking.Id.ToString());
                            if (nstUsed != null)
                            {
                                // For example, a free row of 4 that takes a released 3 becomes 7,
                                // and the unused row is dropped.
                                nstUsed.Quantity = (nstUsed.Quantity + nstNotUsed.Quantity);
                                DeleteNeststkFromList(nstNotUsed);
                            }
                            else
                            {
                                // With no free row, the unused row becomes the free row itself.
                                // Its contract and project are cleared, the nesting types map to
                                // plain Offcut or Stock, and it points at the tracking id.
                                nstNotUsed.ContractId = null;
                                nstNotUsed.ProjectId = null;
                                nstNotUsed.StockType = ((nstNotUsed.StockType == StockType.NestingOffcut) ? StockType.Offcut : StockType.Stock);
                                nstNotUsed.OriginId = booNotUsed.Tracking.Id.ToString();
                            }
                        }
                        else
                        {
                            updateBOO = true;
                            // This finds another booking of the same tracked stock that is not
                            // assigned to any nesting, along with the row that points to it by
                            // booking id.
                            IBooking booExistingAvailable = booToSaveList.FirstOrDefault(b => (b != booNotUsed) && (b.Tracking.Id == booNotUsed.Tracking.Id) && (b.NestingId == null));
                            INeststk nstExistingUsed = nstToSaveList.FirstOrDefault(n => (booExistingAvailable != null) && (n.OriginId == booExistingAvailable.Id.ToString()));
                            if ((null != booExistingAvailable) && (null != nstExistingUsed))
                            {
                                // When the free booking and its row both exist, the released
                                // quantity is added to both, and the nesting booking and row are
                                // removed.
                                booExistingAvailable.Quantity = (booExistingAvailable.Quantity + nstNotUsed.Quantity.ToDouble(0));
                                TransferBookingQuantity(booNotUsed, booExistingAvailable, nstNotUsed.Quantity.ToDouble(0));
                                nstExistingUsed.Quantity = (nstExistingUsed.Quantity + nstNotUsed.Quantity);
                                DeleteNeststkFromList(nstNotUsed);
                                DeleteBooFromList(booNotUsed);
                                continue;
                            }
                            if (null != booExistingAvailable)
                            {
                                booExistingAvailable.Quantity = (booExistingAvailable.Quantity + nstNotUsed.Quantity.ToDouble(0));
                                TransferBookingQuantity(booNotUsed, booExistingAvailable, nstNotUsed.Quantity.ToDouble(0));
                                // When only the free booking exists, the unused row is re-pointed
                                // to it and takes the booking's new total. For example, 5 + 3
                                // gives a row of 8.
                                nstNotUsed.OriginId = booExistingAvailable.Id.ToString();
                                nstNotUsed.Quantity = new Int32?(booExistingAvailable.Quantity.ToInt32(0));
                                DeleteBooFromList(booNotUsed);
                            }
                            else
                            {
                                // When no free booking exists, the booking is detached from the
                                // nesting. Its comment is cleared only in Full comment mode.
                                booNotUsed.NestingId = null;
                                if (stockAutomaticComment == StockAutomaticCommentType.Full)
                                {
                                    booNotUsed.Comment1 = null;
                                }
                            }
                        }
                    }
                }
            }
            
            // Only DTOs with a positive quantity are processed here. Null quantities drop out.
            List<INeststkDto> nstDtoUsedList = new List<INeststkDto>(from nst in nestingNestingStockDto.NestingStockDtoList where ((nst.StockType == StockType.NestingStock) || (nst.StockType == StockType.NestingOffcut)) && (nst.Quantity > 0) select nst);
            
            // Rows with an Id of 0 or below have not been stored yet, so they are treated as
            // created from stock in this edit.
            foreach (INeststk nstCreatedByStock in nstToSaveList.Where(n => (n.Id <= 0) && ((n.StockType == StockType.NestingStock) || (n.StockType == StockType.NestingOffcut))))
            {
                // A row is skipped if another row has the same Id and type. For example, two new
                // rows that both have Id 0 and type NestingStock each find the other, so neither
                // is added.
                if (!nstToSaveList.Any(n => (n != nstCreatedByStock) && (n.Id == nstCreatedByStock.Id) && (n.StockType == nstCreatedByStock.StockType)))
                {
                    updateNST = true;
                    AddNeststkToNesting(nstCreatedByStock);
                    // A DTO is made only when the used list does not already hold one with the
                    // same Id and type.
                    if (!nstDtoUsedList.Any(nstSaveDto => (nstSaveDto.Id == nstCreatedByStock.Id) && (nstSaveDto.StockType == nstCreatedByStock.StockType)))
                    {
                        NeststkDto nstSaveDto = new NeststkDto()
                        {
                            Id = nstCreatedByStock.Id,
                            StockType = nstCreatedByStock.StockType.Value,
                            OriginId = nstCreatedByStock.OriginId.ToInt32Nullable(),
                            Quantity = barToSaveList.Where(bar => ((bar.StockTypeId == nstCreatedByStock.Id) && (bar.StockType == nstCreatedByStock.StockType))).Sum(bar => bar.Quantity)
                        };
                        nstDtoUsedList.Add(nstSaveDto);
                    }
                }
            }
            
            foreach (INeststkDto nstToProcess in nstDtoUsedList)
            {
                // The saved row is matched by both Id and stock type, the same key used when the
                // DTOs were built.
                INeststk nstToSave = nstToSaveList.FirstOrDefault(n => (n.Id == nstToProcess.Id) && (n.StockType == nstToProcess.StockType));
                // A row locked as contract-to-nesting only takes the DTO quantity. Its booking is
                // left unchanged.
                if (nstToSave.LockFlag == NestingStockLock.ContractToNesting)
                {
                    updateNST = true;
                    nstToSave.Quantity = nstToProcess.Quantity;
                    continue;
                }
                
                // This looks for a row in the other nesting that has the same origin booking and
                // belongs to the DTO's OtherNestingId. A null list yields no match.
                INeststk nstOtherNew = nstOtherNestingList?.Where(n => (n.OriginId.ToInt32(0) == nstToProcess.OriginId) && (n.NestingId == nstToProcess.OtherNestingId)).FirstOrDefault();
                if (nstOtherNew != null)
                {
                    // The booking is found through the saved row's OriginId. In the next branch it
                    // is found through the DTO's OriginId.
                    IBooking booExisting = booToSaveList.FirstOrDefault(b => b.Id == nstToSave.OriginId.ToInt32(0));
                    // If the other nesting's row holds more than this nesting uses, the booking is
                    // moved here and cut to the used amount. For example, other row 10 and used 4
                    // give a booking and row of 4.
                    if (nstOtherNew.Quantity > nstToProcess.Quantity)
                    {
                        updateNST = true;
                        updateBOO = true;
                        nstOtherNew.LockFlag = NestingStockLock.ContractToNesting;
                        nstToSave.Quantity = nstToProcess.Quantity;
                        booExisting.NestingId = nestingNestingStockDto.Id;
                        booExisting.ContractId = nstToProcess.ContractId;
                        booExisting.ProjectId = nstToProcess.ProjectId;
                        booExisting.Quantity = nstToProcess.Quantity.ToDouble(0);
                        if (stockAutomaticComment == StockAutomaticCommentType.Full)
                        {
                            booExisting.Comment1 = NestingComment();
                        }
                    }
                    else
                    {
                        // If the other row holds no more than the used amount, the booking is
                        // moved to this nesting, contract and project, and its quantity is kept.
                        updateNST = true;
                        updateBOO = true;
                        nstOtherNew.LockFlag = NestingStockLock.ContractToNesting;
                        booExisting.NestingId = nestingNestingStockDto.Id;
                        booExisting.ContractId = nstToProcess.ContractId;
                        booExisting.ProjectId = nstToProcess.ProjectId;
                    }
                    // The other nesting's row is appended so that its new lock flag is saved too.
                    nstToSaveList.Add(nstOtherNew);
                }
                else if ((isStockLevelContract && (nstToProcess.OtherContractId.ToInt32(0) > 0)) || ((!isStockLevelContract) && (nstToProcess.OtherProjectId.ToInt32(0) > 0)))
                {
                    IBooking booExisting = booToSaveList.FirstOrDefault(b => b.Id == nstToProcess.OriginId);
                    Double qtyAvail = booExisting.Quantity;
                    Double? qtyUsed = nstToProcess.Quantity;
                    // Partial use splits the reservation. For example, a booking of 10 with 4 used
                    // leaves a new row and the booking with 6 for the other reservation, and a new
                    // chain booking of 4 goes to this nesting.
                    if (qtyAvail > qtyUsed)
                    {
                        updateNST = true;
                        updateBOO = true;

                        // The clone becomes the leftover row. Id 0 marks it as new, and the
                        // quantity left after use is subtracted from the cloned quantity.
                        INeststk nstAvail = (INeststk)nstToSave.Clone();
                        nstAvail.Id = 0;
                        nstAvail.InsertKey = nstInsertKey--;
                        nstAvail.ContractId = nstToProcess.OtherContractId;
                        nstAvail.ProjectId = nstToProcess.OtherProjectId;
                        nstAvail.Quantity = nstAvail.Quantity - nstToProcess.Quantity.ToInt32(0);

                        booExisting.Quantity = booExisting.Quantity - nstToProcess.Quantity.ToDouble(0);

                        nstToSaveList.Add(nstAvail);

                        // The chain booking carries the used part, assigned to this nesting's
                        // contract and project.
                        IBooking booChain = (IBooking)booExisting.Clone();
                        booChain.InsertKey = booInsertKey--;
                        booChain.Id = 0;
                        booChain.NestingId = nestingNestingStockDto.Id;
                        booChain.ContractId = nstToProcess.ContractId;
                        booChain.ProjectId = nstToProcess.ProjectId;

                        if (stockAutomaticComment == StockAutomaticCommentType.Full)
                        {
                            booChain.Comment1 = NestingComment();
                        }
                        booChain.Quantity = nstToProcess.Quantity.ToDouble(0);
                        // The option amount already used is the original option quantity minus
                        // what the booking keeps. For example, 10 - 6 = 4 moves to the chain
                        // booking, and the existing booking's option quantity becomes 10 - 4 = 6.
                        Double optionQuantityUsed = Math.Max(0d, booExisting.OptionOriginalQuantity.GetValueOrDefault() - booExisting.Quantity);
                        if (optionQuantityUsed > 0d)
                        {
                            booChain.OptionOriginalQuantity = optionQuantityUsed;
                        }
                        booExisting.OptionOriginalQuantity = booExisting.OptionOriginalQuantity - booChain.OptionOriginalQuantity;

                        booToSaveList.Add(booChain);

                        // The chain booking has no Id yet, so the row points at it through the
                        // booking's insert key as text.
                        nstToSave.OriginId = booChain.InsertKey?.ToString();
                        nstToSave.ContractId = nstToProcess.ContractId;
                        nstToSave.ProjectId = nstToProcess.ProjectId;
                        nstToSave.Quantity = nstToProcess.Quantity;
                    }
                    else
                    {
                        // Full use needs no split. The booking and the row are both moved to this
                        // nesting's contract and project.
                        updateNST = true;
                        updateBOO = true;

                        booExisting.NestingId = nestingNestingStockDto.Id;
                        booExisting.ContractId = nstToProcess.ContractId;
                        booExisting.ProjectId = nstToProcess.ProjectId;
                        nstToSave.ContractId = nstToProcess.ContractId;
                        nstToSave.ProjectId = nstToProcess.ProjectId;
                    }
                }
                else
                {
                    // For plain stock, the booking is found through the row's OriginId. The DTO
                    // then receives that booking's tracking id.
                    IBooking booToSave = booToSaveList.FirstOrDefault(b => b.Id == nstToSave.OriginId.ToInt32(0));
                    nstToProcess.TrackingId = booToSave.Tracking.Id;
                    // A booking not yet assigned to a nesting is claimed here, either in full or
                    // in part.
                    if (booToSave.NestingId == null)
                    {
                        updateBOO = true;
                        // If this nesting already holds a booking for the same tracked stock, the
                        // used quantity can be merged into it and its row instead of creating new
                        // ones.
                        IBooking booExistingUsed = booToSaveList.FirstOrDefault(b => (b != booToSave) && (b.NestingId == nestingNestingStockDto.Id) && (b.Tracking.Id == booToSave.Tracking.Id));
                        INeststk nstExistingUsed = nstToSaveList.FirstOrDefault(n => (booExistingUsed != null) && (n.OriginId == booExistingUsed.Id.ToString()));
                        // When the whole row is used and a used pair already exists, the
                        // quantities and bars move into that pair, and the source booking and row
                        // are removed.
                        if (nstToSave.Quantity == nstToProcess.Quantity)
                        {
                            if ((booExistingUsed != null) && (nstExistingUsed != null))
                            {
                                updateNST = true;
                                booExistingUsed.Quantity = booExistingUsed.Quantity + nstToProcess.Quantity.ToDouble(0);
                                nstExistingUsed.Quantity = nstExistingUsed.Quantity + nstToProcess.Quantity;
                                MoveNestBars(nstToSave.Id, nstExistingUsed, true, 0, false);
                                DeleteBooFromList(booToSave);
                                DeleteNeststkFromList(nstToSave);
                                continue;
                            }
                            // Otherwise the booking is assigned to this nesting as it is.
                            booToSave.NestingId = nestingNestingStockDto.Id;
                            if (stockAutomaticComment == StockAutomaticCommentType.Full)
                            {
                                booToSave.Comment1 = NestingComment();
                            }
                        }
                        else if ((nstToProcess.Quantity > 0) && (nstToSave.Quantity > nstToProcess.Quantity))
                        {
                            updateNST = true;
                            if ((booExistingUsed != null) && (nstExistingUsed != null))
                            {
                                booExistingUsed.Quantity = booExistingUsed.Quantity + nstToProcess.Quantity.ToDouble(0);
                                nstExistingUsed.Quantity = nstExistingUsed.Quantity + nstToProcess.Quantity;
                                MoveNestBars(nstToSave.Id, nstExistingUsed, true, 0, false);
                            }
                            else
                            {
                                // The new used booking starts with no option quantity.
                                // TransferBookingQuantity is then given the source, the new
                                // booking and the used amount.
                                IBooking booUsed = (IBooking)booToSave.Clone();
                                booUsed.InsertKey = booInsertKey--;
                                booUsed.Id = 0;
                                booUsed.NestingId = nestingNestingStockDto.Id;
                                if (stockAutomaticComment == StockAutomaticCommentType.Full)
                                {
                                    booUsed.Comment1 = NestingComment();
                                }
                                booUsed.Quantity = nstToProcess.Quantity.ToDouble(0);
                                booUsed.OptionOriginalQuantity = 0d;
                                booToSaveList.Add(booUsed);
                                TransferBookingQuantity(booToSave, booUsed, nstToProcess.Quantity.ToDouble(0));

                                // The new used row points at the new booking's insert key and
                                // takes its quantity, contract and project. The bars are then
                                // moved to the new row.
                                INeststk nstUsed = (INeststk)nstToSave.Clone();
                                nstUsed.InsertKey = nstInsertKey--;
                                nstUsed.Id = 0;
                                nstUsed.Quantity = booUsed.Quantity.ToInt32(0);
                                nstUsed.OriginId = booUsed.InsertKey?.ToString();
                                nstUsed.StockType = nstToSave.StockType;
                                nstUsed.ProjectId = booUsed.ProjectId;
                                nstUsed.ContractId = booUsed.ContractId;
                                nstToSaveList.Add(nstUsed);
                                MoveNestBars(nstToSave.Id, nstUsed, true, 0, false);
                            }
                            // The source booking and row are reduced by the used amount whichever
                            // path was taken above. For example, 10 - 4 = 6.
                            booToSave.Quantity = booToSave.Quantity - nstToProcess.Quantity.ToDouble(0);
                            nstToSave.Quantity = nstToSave.Quantity - nstToProcess.Quantity;
                        }
                    }
                    else if (nstToSave.LockFlag != NestingStockLock.Locked)
                    {
                        if ((nstToProcess.Quantity > 0) && (nstToSave.Quantity > nstToProcess.Quantity))
                        {
                            updateNST = true;
                            updateBOO = true;
                            // The surplus is the saved quantity minus the used quantity. For
                            // example, a row of 10 with 4 used frees 6.
                            Double qtyAvailable = nstToSave.Quantity.ToDouble(0) - nstToProcess.Quantity.ToDouble(0);
                            if (booToSave.Origin == BookingOrigins.Nesting)
                            {
                                // For a booking created by a nesting, the surplus goes to the free
                                // row keyed by the tracking id, or to a new plain stock or offcut
                                // row without a contract or project.
                                INeststk nstAvailable = nstToSaveList.FirstOrDefault(n => n.OriginId == booToSave.Tracking.Id.ToString());
                                if (nstAvailable != null)
                                {
                                    nstAvailable.Quantity = nstAvailable.Quantity + qtyAvailable.ToInt32(0);
                                }
                                else
                                {
                                    INeststk nstNew = (INeststk)nstToSave.Clone();
                                    nstNew.InsertKey = nstInsertKey--;
                                    nstNew.Id = 0;
                                    nstNew.Quantity = qtyAvailable.ToInt32(0);
                                    nstNew.OriginId = booToSave.Tracking.Id.ToString();
                                    nstNew.StockType = ((nstToSave.StockType == StockType.NestingOffcut) ? StockType.Offcut : StockType.Stock);
                                    nstNew.ContractId = null;
                                    nstNew.ProjectId = null;
                                    nstToSaveList.Add(nstNew);
                                    AddNeststkMessage(ok.clk(2049), nstNew.OriginId);
                                }
                            }
                            else
                            {
                                // For other bookings, the surplus goes to a free booking of the
                                // same tracked stock. It goes into that booking's row if one
                                // exists, and into a new row otherwise.
                                IBooking booExistingAvailable = booToSaveList.FirstOrDefault(b => (b != booToSave) && (b.Tracking.Id == booToSave.Tracking.Id) && (b.NestingId == null));
                                INeststk nstExistingAvailable = nstToSaveList.FirstOrDefault(n => (booExistingAvailable != null) && (n.OriginId == booExistingAvailable.Id.ToString()));
                                if ((booExistingAvailable != null) && (nstExistingAvailable != null))
                                {
                                    booExistingAvailable.Quantity = booExistingAvailable.Quantity + qtyAvailable;
                                    TransferBookingQuantity(booToSave, booExistingAvailable, qtyAvailable);
                                    nstExistingAvailable.Quantity = nstExistingAvailable.Quantity + qtyAvailable.ToInt32(0);
                                }
                                else if (booExistingAvailable != null)
                                {
                                    booExistingAvailable.Quantity = booExistingAvailable.Quantity + qtyAvailable;
                                    TransferBookingQuantity(booToSave, booExistingAvailable, qtyAvailable);
                                    INeststk nstAvailable = (INeststk)nstToSave.Clone();
                                    nstAvailable.InsertKey = nstInsertKey--;
                                    nstAvailable.Id = 0;
                                    // The new row takes the free booking's total after the
                                    // addition. For example, free 2 + surplus 6 gives a row of 8.
                                    nstAvailable.Quantity = booExistingAvailable.Quantity.ToInt32(0);
                                    nstAvailable.OriginId = booExistingAvailable.Id.ToString();
                                    nstAvailable.ProjectId = booExistingAvailable.ProjectId;
                                    nstAvailable.ContractId = booExistingAvailable.ContractId;
                                    // The new row is typed as nesting offcut or nesting stock,
                                    // following the source row's type.
                                    nstAvailable.StockType = ((nstToSave.StockType == StockType.NestingOffcut) ? StockType.NestingOffcut : StockType.NestingStock);
                                    nstToSaveList.Add(nstAvailable);
                                    AddNeststkMessage(ok.clk(2168), nstAvailable.OriginId);
                                }
                                else
                                {
                                    // When no free booking exists, a new free booking is made for
                                    // the surplus. It is detached from the nesting and starts with
                                    // no option quantity, and a row pointing at its insert key is
                                    // added.
                                    IBooking booAvailable = (IBooking)booToSave.Clone();
                                    booAvailable.InsertKey = booInsertKey--;
                                    booAvailable.Id = 0;
                                    booAvailable.NestingId = null;
                                    if (stockAutomaticComment == StockAutomaticCommentType.Full)
                                    {
                                        booAvailable.Comment1 = null;
                                    }
                                    booAvailable.Quantity = qtyAvailable;
                                    booAvailable.OptionOriginalQuantity = 0d;
                                    booToSaveList.Add(booAvailable);
                                    TransferBookingQuantity(booToSave, booAvailable, qtyAvailable);
                                    INeststk nstAvailable = (INeststk)nstToSave.Clone();
                                    nstAvailable.InsertKey = nstInsertKey--;
                                    nstAvailable.Id = 0;
                                    nstAvailable.Quantity = qtyAvailable.ToInt32(0);
                                    nstAvailable.OriginId = booAvailable.InsertKey.ToString();
                                    nstAvailable.ProjectId = booAvailable.ProjectId;
                                    nstAvailable.ContractId = booAvailable.ContractId;
                                    nstToSaveList.Add(nstAvailable);
                                    AddNeststkMessage(ok.clk(2168), nstAvailable.OriginId);
                                }
                            }
                            // The source keeps only the used amount. For example, 10 - 6 = 4. The
                            // rest of the loop is skipped.
                            booToSave.Quantity = booToSave.Quantity - qtyAvailable;
                            nstToSave.Quantity = nstToSave.Quantity - qtyAvailable.ToInt32(0);
                            continue;
                        }
                        // A DTO quantity of zero, such as a created row with no bars, releases the
                        // whole booking that is assigned to the nesting.
                        if ((nstToProcess.Quantity == 0) && (booToSave != null) && (booToSave.NestingId != null))
                        {
                            updateBOO = true;
                            updateNST = true;
                            IBooking booExistingAvailable = booToSaveList.FirstOrDefault(b => (b != booToSave) && (b.Tracking.Id == booToSave.Tracking.Id) && (b.NestingId == null));
                            INeststk nstExistingAvailable = nstToSaveList.FirstOrDefault(n => (booExistingAvailable != null) && (n.OriginId == booExistingAvailable.Id.ToString()));
                            // If a free booking and its row exist, the full quantity is merged
                            // into them, and the nesting booking and row are removed.
                            if ((booExistingAvailable != null) && (nstExistingAvailable != null))
                            {
                                booExistingAvailable.Quantity = booExistingAvailable.Quantity + nstToSave.Quantity.ToDouble(0);
                                TransferBookingQuantity(booToSave, booExistingAvailable, nstToSave.Quantity.ToDouble(0));
                                nstExistingAvailable.Quantity = nstExistingAvailable.Quantity + nstToSave.Quantity;
                                DeleteNeststkFromList(nstToSave);
                                DeleteBooFromList(booToSave);
                                continue;
                            }
                            // Otherwise the booking is detached from the nesting and stays in the
                            // list. Its comment is cleared only in Full comment mode.
                            booToSave.NestingId = null;
                            if (stockAutomaticComment == StockAutomaticCommentType.Full)
                            {
                                booToSave.Comment1 = null;
                            }
                            continue;
                        }
                    }
                }
            }
            
            // The final pass covers every booking in the list, including those added above.
            foreach (IBooking boo in booToSaveList)
            {
                // Only bookings of this nesting whose date differs are changed, so updateBOO is
                // set only when a date actually changes.
                if ((boo.NestingId > 0) && (boo.NestingId == nestingNestingStockDto.Id) && (boo.BookingDateTime != nestingNestingStockDto.ProvisionalDate))
                {
                    updateBOO = true;
                    boo.BookingDateTime = nestingNestingStockDto.ProvisionalDate;
                }
            }
        }
    }
}
