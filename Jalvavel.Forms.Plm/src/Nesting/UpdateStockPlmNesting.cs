/*
 * Builds one nesting stock save request from the nesting's modified stock rows and sends it
 * through the nesting API, for work run in a background worker. Bw_DoWork calls ProcessStock and
 * stores its list, or null, in the worker result; Bw_RunWorkerCompleted then passes those
 * completion arguments to Completed subscribers. ProcessStock turns each modified stock row into
 * one or more dtos, one per project or contract depending on the stock level parameter, and sums
 * bar quantities from the matching optimize cutting items. It adds the deleted stock infos and
 * saves only when the nesting has an id and there is something to send.
 */
using System;
using System.ComponentModel;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Neststk;
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class UpdateStockPlmNesting
    {
        private NestingContext _nestingContext;
        private BackGroundWorkerForm _backGroundWorker;

        private NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewTable _optimizeCuttingViewTable;
        /// <summary>
        /// Passed unchanged to SaveNestingStockList, so the save runs under the caller's
        /// transaction.
        /// </summary>
        private byte[] _transactionToken;
        private NormeLin.Plm.StockView.StockViewTable _stockViewTable;
        private DateTime _provisionalDate;
        /// <summary>
        /// On its own enough to trigger a save even when no stock rows changed and nothing was
        /// deleted.
        /// </summary>
        private bool _updateBookingDate;
        private bool     _deleteEmpty;
        private bool _deleteNesting;

        public NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewTable OptimizeCuttingViewTable
        {
            get => _optimizeCuttingViewTable;
            set => _optimizeCuttingViewTable = value;
        }

       

        public NormeLin.Plm.StockView.StockViewTable StockViewTable
        {
            get => _stockViewTable;
            set => _stockViewTable = value;
        }

        public DateTime ProvisionalDate
        {
            get => _provisionalDate;
            internal set => _provisionalDate = value;
        }

        public bool UpdateBookingDate
        {
            get => _updateBookingDate;
            internal set => _updateBookingDate = value;
        }

        public bool DeleteEmpty
        {
            get => _deleteEmpty;
            set => _deleteEmpty = value;
        }

        public bool DeleteNesting
        {
            get => _deleteNesting;
            set => _deleteNesting = value;
        }

        
        /// <summary>
        /// Subscribers receive the worker's completion arguments, whose Result is the saved
        /// INestingStockDtoList or null when nothing was saved or processing was skipped.
        /// </summary>
        public event RunWorkerCompletedEventHandler Completed;
        
        
        /// <summary>
        /// Item1 is the stock id, Item2 the stock type and Item3 the origin id; null entries are
        /// ignored when the request is built.
        /// </summary>
        private Tuple<int, StockType, int>[] _deletedNestDorrevikInfos;

        public Tuple<int, StockType, int>[] DeletedNestDorrevikInfos
        {
            get => _deletedNestDorrevikInfos;
            set => _deletedNestDorrevikInfos = value;
        }

        public UpdateStockPlmNesting(NestingContext nestingContext, byte[] transactionToken)
        {
            _nestingContext = nestingContext;
            _transactionToken = transactionToken;
        }


        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {

            // When the DrawingStatus parameter is on and the nesting status is 10, nothing is
            // processed and e.Result stays unset.
            if (true == Param.DrawingStatus)
            {
                if (_optimizeCuttingViewTable.NestingRow.NES_STA.ToInt32() == 10)
                {
                    return;
                }
            }

            var result = ProcessStock(sender);


            e.Result = result;
        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Completed?.Invoke(this, e);
        }

        /// <summary>
        /// Returns null whenever the save condition below is not met, so callers must handle a null
        /// result.
        /// </summary>
        private INestingStockDtoList ProcessStock(object sender)
        {
            INestingStockDtoList result = null;

            // The filter is cleared so the loop sees every stock row rather than only the filtered
            // view; the finally block puts it back even if building or saving throws.
            var originalFilter = _optimizeCuttingViewTable.NestDorrevikTable.Filter;
            _optimizeCuttingViewTable.NestDorrevikTable.Filter = null;

            try
            {
                //Nesting Stock
                var nestingStockList = new NestingStockDtoList();

                // A missing NES_ID becomes 0, which later fails the Id greater-than-zero check and
                // prevents any save.
                var nestingStock = new NestingNestingStockDto
                {
                    Id = _optimizeCuttingViewTable.NestingRow.NES_ID.ToInt32(0),
                    CompanyId = CurrentCompany.ID,
                    Number = _optimizeCuttingViewTable.NestingRow.NES_BON.ToInt32(),
                    NestingStockDtoList = nestingStockList,
                    DeletedNestingStockDtoList = new NestingStockDtoList(),
                    ProvisionalDate = ProvisionalDate,
                    DeleteEmptyRows = DeleteEmpty,
                    DeleteNesting = DeleteNesting,
                    MachineIdForLock = Env.MachineID
                };

                
                foreach(var neststkRow in _optimizeCuttingViewTable.NestDorrevikTable)
                {
                    //Does not calculate optimize cutting stage view stock.
                    var stockType = neststkRow.NST_TYP.ToEnumType<StockType>();
                    // Optimize cutting stage stock is never sent in the request.
                    if (stockType == StockType.OptimizeCutting) continue;

                    // Only rows edited since the table last accepted changes are sent; added,
                    // unchanged and deleted rows are skipped here.
                    if (neststkRow.State != System.Data.DataRowState.Modified) continue;

                    var nestingStockDto = new NeststkDto();
                    nestingStockDto.Id = neststkRow.NST_ID.ToInt32(0);

                    var optimizeCuttingItems =
                        _optimizeCuttingViewTable.OptimizeCuttingList.Where((oc) => oc.NestDorrevikRow.NST_ID.ToInt32(0) == neststkRow.NST_ID.ToInt32(0));

                    if (optimizeCuttingItems.Any())
                    {
                        foreach (var optimizeCutting in optimizeCuttingItems)
                        {
                            // Each item is keyed by the project or contract of its first child
                            // row, so every item needs at least one child row. A new dto with the
                            // same stock id is started whenever the key differs from the dto
                            // carried over from the previous item; consecutive items with the same
                            // key reuse it.
                            if(Param.StockLevel == StockLevelManagement.Project )
                            {
                                var projectId = optimizeCutting.ChildRows[0].NestDetRow.COM_ID.ToInt32(0);
                                if (!nestingStockDto.ProjectId.Equals(projectId))
                                {
                                    nestingStockDto = new NeststkDto
                                    {
                                        Id = neststkRow.NST_ID.ToInt32(0),
                                        ProjectId = projectId
                                    };
                                }  
                            }
                            else
                            {
                                var contractId = optimizeCutting.ChildRows[0].NestDetRow.CNT_ID.ToInt32(0);

                                if (!nestingStockDto.ContractId.Equals(contractId))
                                {
                                    nestingStockDto = new NeststkDto
                                    {
                                        Id = neststkRow.NST_ID.ToInt32(0),
                                        ContractId = contractId
                                    };

                                }
                            }



                            var index = -1;

                            #region D2207-14441-07072024
                            // Scrap and remnant dtos are matched by stock id only, so all projects
                            // or contracts merge into the first dto. Example: a scrap row with
                            // items for project 1 with quantity 2 and project 2 with quantity 3
                            // gives one dto for project 1 with quantity 5. Other types are matched
                            // through the list's IndexOf, which relies on NeststkDto equality.
                            if(stockType == StockType.Scrap || stockType == StockType.Remnant)
                            {
                                index = nestingStockList.FindIndex((nst) => nst.Id == nestingStockDto.Id);
                            }
                            else
                            {
                                index = nestingStockList.IndexOf(nestingStockDto);
                            }
                            #endregion

                            // A match only adds this item's bar quantity; the attributes copied
                            // when that dto was first added are kept.
                            if (index>=0)
                            {
                                var _nestingStockDto = nestingStockList[index];

                                _nestingStockDto.Quantity += optimizeCutting.BAR_QTY.ToInt32(0);
                            }
                            else
                            {
                                // Attributes are copied only when a dto is first added to the
                                // list.
                                SetStockAttributes(neststkRow, nestingStockDto);

                                nestingStockDto.Quantity = optimizeCutting.BAR_QTY.ToInt32(0);

                                nestingStockList.Add(nestingStockDto);
                            }


                        }

                    }
                    else
                    {
                        // A modified row with no optimize cutting items is still sent, with a
                        // quantity of zero.
                        SetStockAttributes(neststkRow, nestingStockDto);

                        nestingStockDto.Quantity = 0;
                        nestingStockList.Add(nestingStockDto);
                    }


                }

                //Deleted Stock

                var deletedNestDorrevikInfos = _deletedNestDorrevikInfos;
                // A null or empty array adds no deletions.
                if (deletedNestDorrevikInfos is { Length: > 0 })
                {
                    foreach (var neststkInfo in deletedNestDorrevikInfos)
                    {
                        if (neststkInfo != null)
                        {
                            var _nestingStockDto = new NeststkDto()
                            {
                                Id = neststkInfo.Item1.ToInt32(0),
                                StockType = neststkInfo.Item2.ToEnumType<StockType>(),
                                OriginId = neststkInfo.Item3.ToInt32(0)
                            };

                            nestingStock.DeletedNestingStockDtoList.Add(_nestingStockDto);
                        }
                    }
                }

                // Saves only for a nesting with a positive id and when there are stock rows or
                // deletions to send, the nesting itself is to be deleted, or the booking date is
                // to be updated.
                if(nestingStock.Id > 0 && (nestingStock.NestingStockDtoList?.Any() == true
                    || nestingStock.DeletedNestingStockDtoList?.Any() == true 
                    || nestingStock.DeleteNesting
                    || UpdateBookingDate)
                  )
                {

                    // The API's returned list becomes the method result and, through Bw_DoWork,
                    // the worker result.
                    result = _nestingContext.NestingApiCaller.SaveNestingStockList(nestingStock, _transactionToken);
                }


            }
            finally
            {
                _optimizeCuttingViewTable.NestDorrevikTable.Filter = originalFilter;
            }

            return result;

            // Copies type, location, origin, dimensions, identifiers and article ids from the
            // stock row into the dto; the row's own type is read again here, so the dto's type
            // always matches the row.
            void SetStockAttributes(NormeLin.Plm.Neststk.Neststk_Row _neststkRow, NeststkDto nestingStockDto)
            {
                var stockType = _neststkRow.NST_TYP.ToEnumType<StockType>();


                nestingStockDto.StockType = stockType;
                nestingStockDto.LocationId = _neststkRow.LOC_ID.ToInt32(0);

                nestingStockDto.OriginId = _neststkRow.NST_CLEIMP.ToInt32();

                // Width is set only when the row has a nonzero width; otherwise the dto keeps its
                // default width.
                if (!_neststkRow.NST_WDT.IsNullOrDbNull() && _neststkRow.NST_WDT.ToDouble(0)!=0)
                {
                    
                    nestingStockDto.Width = _neststkRow.NST_WDT.ToDouble(0);
                }

                nestingStockDto.Length = _neststkRow.NST_LEN.ToDouble(0);

                // Nullable conversions keep an empty cell as null rather than 0, unlike the ids
                // converted with a default of 0.
                nestingStockDto.PlateOffcutId = _neststkRow.PLO_ID.ToInt32Nullable();
                nestingStockDto.TrackingNumber = _neststkRow.NST_CST.ToTrimNullable();
                nestingStockDto.OtherProjectId = _neststkRow.OTHER_COM_ID.ToInt32Nullable();
                nestingStockDto.StorageId = _neststkRow.STR_ID.ToInt32(0);

                // A new article dto is created for each dto, with empty material, profile or
                // treatment ids turned into 0.
                nestingStockDto.StockArticle = new StockArticleDto
                {
                    MaterialId = _neststkRow.MAT_ID.ToInt32(0),
                    ProfileId = _neststkRow.PRF_ID.ToInt32(0),
                    TreatmentId = _neststkRow.TRT_ID.ToInt32(0)
                };

                nestingStockDto.OtherContractId = _neststkRow.OTHER_CNT_ID.ToInt32Nullable();
                nestingStockDto.OtherNestingId = _neststkRow.OTHER_NES_ID.ToInt32Nullable();





            }


        }
    }
}
