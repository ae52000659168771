/*
 * Builds Bundle_Nesting rows and matching Neststk cutting-list rows from the optimized cutting
 * data in OptimizeCuttingViewTable, then tidies that cutting list. OnRun checks that this table is
 * set and calls Generate. Generate keeps the Neststk rows that have at least one optimized cut,
 * walks them by descending NST_LEN and groups neighbours that share PRF_ID, STR_ID and length.
 * Each group goes to GenerateBundleNesting, which either gives the whole group one bundle or fills
 * bundles one at a time through GenerateNestDorrevikRow, splitting cuts that overflow the open
 * bundle. All three table properties must be assigned before the run, and many row edits are
 * wrapped in OnInvokeMethod.
 */
using Core = ValvoNia;
using Data = NormeLin;
namespace Jalvavel.Processes.Plm.Nesting
{
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Plm.Bundle_Nesting;
    using Jalvavel.Processes.Base;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 束排版生成器
    /// </summary>
    public class BundleNestingGenerator : ApplicationProcess
    {
        /// <summary>
        /// Source of the Neststk (NestDorrevikTable) and NestBar rows, of the current NestingRow
        /// and of the optimized cuts looked up by FindByNestBarRow; new cutting-list rows are also
        /// added here.
        /// </summary>
        private NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewTable optimizeCuttingViewTable;

        /// <summary>
        /// Receives every Bundle_Nesting row created by GenerateBundleNesting and
        /// GenerateNestDorrevikRow.
        /// </summary>
        private NormeLin.Plm.Bundle_Nesting.Bundle_Nesting_Table bundle_Nesting_Table;

        /// <summary>
        /// Bundle stock definitions, looked up by PRF_ID, BDS_LEN and STR_ID; they supply BDS_QTY,
        /// the bundle capacity, and BDS_INC, the step used with BAR_CHU.
        /// </summary>
        private NormeLin.Base.BundleStock.BundleStock_Table bundleStock_Table;

        public override string Name
        {
            get { return "BundleNestingGenerator"; }
        }

        public override string Text
        {
            get { return "生成加工束&切割清单"; }
        }

        /// <summary>
        /// 优化切割数据表
        /// </summary>
        public NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewTable OptimizeCuttingViewTable
        {
            get
            {
                return this.optimizeCuttingViewTable;
            }

            set
            {
                this.optimizeCuttingViewTable = value;
            }
        }

        /// <summary>
        /// 加工束切割表
        /// </summary>
        public NormeLin.Plm.Bundle_Nesting.Bundle_Nesting_Table BundleNestingTable
        {
            get
            {
                return this.bundle_Nesting_Table;
            }

            set
            {
                this.bundle_Nesting_Table = value;
            }
        }

        /// <summary>
        /// 加工束库存表
        /// </summary>
        public NormeLin.Base.BundleStock.BundleStock_Table BundleStockTable
        {
            get
            {
                return this.bundleStock_Table;
            }

            set
            {
                this.bundleStock_Table = value;
            }
        }

        /// <summary>
        /// Only the cutting table is checked here; the bundle stock and bundle nesting tables are
        /// used later without a null check. Any exception from Generate is logged and reported
        /// through OnAborted rather than rethrown.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            this.OnLog(Core.Base.Enums.LogEventType.Message, "BundleNestingGenerator 开始执行", "");

            this.OnStarted("");

            try
            {
                this.OnInitializing("");

                if (this.optimizeCuttingViewTable == null)
                {
                    throw new InvalidOperationException("缺少排版表");
                }

                this.Generate();
            }
            catch (Exception error)
            {
                this.OnLog(error, "发生异常");
                this.OnAborted(error);
            }
        }

        /// <summary>
        /// 执行生成程序
        /// </summary>
        private void Generate()
        {
            this.OnProgressChanged(0, "", null);

            // Collects only the Neststk rows that at least one NestBar row links to an existing
            // optimized cut; rows without any cut are left out of bundle generation.
            List<Data.Plm.Neststk.Neststk_Row> cutStockList = new List<Data.Plm.Neststk.Neststk_Row>();
            // 数据排序
            System.Data.DataRow[] dataRows = this.optimizeCuttingViewTable.NestDorrevikTable.SelectDataRows("", Data.Plm.Neststk.Neststk_Table.Description.Fields.NST_LEN + " Desc");

            if (dataRows != null)
            {
                foreach (System.Data.DataRow dataRow in dataRows)
                {
                    // 判断是否存在对应的优化切割记录
                    System.Data.DataRow[] nestBarRows = this.optimizeCuttingViewTable.NestBarTable.SelectDataRows(string.Format("NST_ID={0}", dataRow[Data.Plm.Neststk.Neststk_Table.Description.Fields.NST_ID]));

                    // Reset for each Neststk row; the loop below stops at the first NestBar row
                    // whose optimized cut is found.
                    var hasCutting = false;

                    for (int i = 0; nestBarRows != null && i < nestBarRows.Length; i++)
                    {
                        var row = nestBarRows[i].ToSpRow<NormeLin.Plm.NestBar.NestBar_Row>();

                        if (row == null)
                            continue;

                        hasCutting = (this.optimizeCuttingViewTable.FindByNestBarRow(row)) != null ? true : false;

                        if (hasCutting)
                            break;
                    }

                    if (hasCutting)
                        cutStockList.Add(dataRow.ToSpRow<Data.Plm.Neststk.Neststk_Row>());
                }
            }

            // 相同材质、同长度的型材，可在同一根加工束上加工。
            if (cutStockList.Count > 0)
            {
                // The current group. Its first element is the reference that later rows are
                // compared against, so the grouping relies on the descending NST_LEN order above.
                List<Data.Plm.Neststk.Neststk_Row> nestDorrevikRows = new List<Data.Plm.Neststk.Neststk_Row>();
                nestDorrevikRows.Add(cutStockList[0]);
                for (int index = 1; index < cutStockList.Count; index++)
                {
                    // Progress rises with the index: with 4 rows, index 1 reports 25 and index 3
                    // reports 75, and 100 is reported once the last group is done.
                    this.OnProgressChanged(index * 100 / cutStockList.Count, "", null);
                    var nestDorrevikRow = cutStockList[index];

                    // A null row is skipped, so it neither joins the current group nor closes it.
                    if (nestDorrevikRow == null)
                        continue;

                    // Lengths count as equal when they differ by less than 0.01, so 6000.004 and
                    // 6000 share a group. A missing PRF_ID reads as 0 and a missing STR_ID as -1
                    // on both sides.
                    if (nestDorrevikRow.PRF_ID.ToInt32(0) == nestDorrevikRows[0].PRF_ID.ToInt32(0) && Math.Abs(nestDorrevikRow.NST_LEN.ToDouble(0) - nestDorrevikRows[0].NST_LEN.ToDouble(0)) < 0.01)
                    {
                        if (nestDorrevikRow.STR_ID.ToInt32(-1) == nestDorrevikRows[0].STR_ID.ToInt32(-1))
                        {
                            nestDorrevikRows.Add(nestDorrevikRow);
                            continue;
                        }
                    }

                    // 根据材质和长度生成加工束
                    this.GenerateBundleNesting(nestDorrevikRows);

                    // The group is handed over and then cleared, so items that
                    // GenerateBundleNesting appended to the list are dropped as well; the row that
                    // broke the group starts the next one.
                    nestDorrevikRows.Clear();
                    nestDorrevikRows.Add(nestDorrevikRow);
                }

                // Flushes the last group, which the loop never hands over because no later row
                // closes it.
                this.GenerateBundleNesting(nestDorrevikRows);

                this.OnProgressChanged(100, "", null);
            }

            // 删除无用的切割清单记录
            var tempRows = this.optimizeCuttingViewTable.NestDorrevikTable.SelectDataRows(string.Format(Data.Plm.Neststk.Neststk_Table.Description.Fields.NES_ID + "={0}", this.optimizeCuttingViewTable.NestingRow.NES_ID),Data.Plm.Neststk.Neststk_Table.Description.Fields.NST_LEN + " Desc");

            if (tempRows != null)
            {
                foreach (System.Data.DataRow dr in tempRows)
                {
                    NormeLin.Plm.Neststk.Neststk_Row nestDorrevikRow = dr.ToSpRow<Data.Plm.Neststk.Neststk_Row>();
                    if (nestDorrevikRow.NST_TYP.ToInt32(0) == 0)
                    {
                        if (nestDorrevikRow.NST_USED_QTY.ToInt32(0) == 0)
                        {
                            this.OnInvokeMethod(() =>
                            {
                                this.optimizeCuttingViewTable.NestDorrevikTable.Remove(nestDorrevikRow);
                            });
                        }
                        else
                        {
                            this.OnInvokeMethod(() =>
                            {
                                nestDorrevikRow.NST_QTY = nestDorrevikRow.NST_USED_QTY;
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 生成加工束
        /// </summary>
        /// <param name="nestDorrevikRows">型材库存记录集</param>
        private void GenerateBundleNesting(List<Data.Plm.Neststk.Neststk_Row> nestDorrevikRows)
        {
            // 获取型材所对应的加工束库存定义
            System.Data.DataRow[] bundleStockRows = this.bundleStock_Table.SelectDataRows(String.Format(System.Globalization.CultureInfo.InvariantCulture, "PRF_ID={0} AND BDS_LEN={1} AND STR_ID={2}", nestDorrevikRows[0].PRF_ID, nestDorrevikRows[0].NST_LEN, nestDorrevikRows[0].STR_ID.ToInt32(-1)));

            // With no matching bundle stock definition the group gets no bundle and none of its
            // rows is touched.
            if (bundleStockRows!=null&&bundleStockRows.Length == 0)
                return;

            // When several definitions match, only the first one is used.
            var bundleStockRow = bundleStockRows[0].ToSpRow<Data.Base.BundleStock.BundleStock_Row>();

            // 获取型材库存对应所有切割清单
            var nestDorrevikDataRows = this.optimizeCuttingViewTable.NestDorrevikTable.SelectDataRows(Data.Plm.Neststk.Neststk_Table.Description.Fields.BDS_ID+"="+bundleStockRow.BDS_ID);

            // Only when some cutting-list rows already point to this bundle stock are they reset
            // and then all rows of the same profile, length and STR_ID added to the group. Without
            // this the group stays as Generate built it.
            if (nestDorrevikDataRows != null && nestDorrevikDataRows.Length > 0)
            {
                // 重置库存定义
                this.OnInvokeMethod(() =>
                {
                    // Only the first row that points to this BDS_ID is passed; the call also
                    // receives all three tables.
                    ResetBundleNesting.ResetBundleStock(nestDorrevikDataRows[0].ToSpRow<NormeLin.Plm.Neststk.Neststk_Row>(), this.bundleStock_Table, this.optimizeCuttingViewTable, this.bundle_Nesting_Table);
                });

                // 加入相同型材、长度的切割清单
                System.Data.DataRow[] sameNestDorrevikRows = this.optimizeCuttingViewTable.NestDorrevikTable.SelectDataRows(String.Format(System.Globalization.CultureInfo.InvariantCulture, "PRF_ID={0} AND NST_LEN={1} AND STR_ID={2}", bundleStockRow.PRF_ID, bundleStockRow.BDS_LEN, bundleStockRow.STR_ID.ToInt32(-1)));

                for (int index = 0; index < sameNestDorrevikRows.Length; index++)
                {
                    var sameNestDorrevikRow = sameNestDorrevikRows[index].ToSpRow<Data.Plm.Neststk.Neststk_Row>();

                    // IndexOf keeps a row that is already in the group from being added twice.
                    if (sameNestDorrevikRow != null && nestDorrevikRows.IndexOf(sameNestDorrevikRow) < 0)
                        nestDorrevikRows.Add(sameNestDorrevikRow);
                }
            }

            // 获取相同型材总数
            int countQty = 0;
            for (int index = 0; index < nestDorrevikRows.Count; index++)
            {
                // 获取料单排版
                System.Data.DataRow[] nestBarRows = this.optimizeCuttingViewTable.NestBarTable.SelectDataRows(Data.Plm.NestBar.NestBar_Table.Description.Fields.NST_ID + "=" + nestDorrevikRows[index][Data.Plm.Neststk.Neststk_Table.Description.Fields.NST_ID]);

                for (int i = 0; i < nestBarRows.Length; i++)
                {
                    var row = nestBarRows[i].ToSpRow<NormeLin.Plm.NestBar.NestBar_Row>();

                    if (row == null)
                        continue;

                    var optimizeCut = this.optimizeCuttingViewTable.FindByNestBarRow(row);

                    if (optimizeCut == null)
                        continue;

                    countQty += optimizeCut.BAR_QTY.ToInt32(0);
                }
            }

            // An exact multiple of the bundle capacity fills whole bundles, so one Bundle_Nesting
            // row is created for the whole group and no cut is split: with BDS_QTY 4 a total of 8
            // takes this path and 10 does not. A total of 0 also takes it.
            if (countQty % bundleStockRow.BDS_QTY.ToInt32(0) == 0)
            {
                // 生成加工束
                var bundleNestingRow = new NormeLin.Plm.Bundle_Nesting.Bundle_Nesting_Row(this.bundle_Nesting_Table.GetTable());

                bundleNestingRow.NES_ID = this.optimizeCuttingViewTable.NestingRow.NES_ID;
                // BDN_QTY_UNIT records the capacity of one bundle, not countQty.
                bundleNestingRow.BDN_QTY_UNIT = bundleStockRow.BDS_QTY.ToInt32(0);
                this.bundle_Nesting_Table.NewRow(bundleNestingRow);

                // 设置切割清单数据
                for (int j = 0; j < nestDorrevikRows.Count; j++)
                {
                    // Every group member is tied to the one new bundle and to the bundle stock
                    // definition.
                    nestDorrevikRows[j].BDN_ID = bundleNestingRow.BDN_ID;
                    nestDorrevikRows[j].BDS_ID = bundleStockRow.BDS_ID;
                }

                return;
            }

            // 获取料单排版查询条件
            string queryNestBar = "";
            // With several members the filter becomes NST_ID=a OR NST_ID=b and so on, so that the
            // NestBar rows of the whole group are read together.
            if (nestDorrevikRows.Count == 1)
            {
                queryNestBar = Data.Plm.NestBar.NestBar_Table.Description.Fields.NST_ID + "=" + nestDorrevikRows[0].NST_ID;
            }
            else
            {
                queryNestBar =$"{Data.Plm.NestBar.NestBar_Table.Description.Fields.NST_ID}={nestDorrevikRows[0].NST_ID}";
                for (int i = 1; i < nestDorrevikRows.Count; i++)
                {
                    queryNestBar +=$"  OR {Data.Plm.NestBar.NestBar_Table.Description.Fields.NST_ID}={nestDorrevikRows[i].NST_ID}";
                }
                queryNestBar += " Order By "+Data.Plm.NestBar.NestBar_Table.Description.Fields.BAR_CHU+" ASC";
            }

            // Quantity already placed in the open bundle, always kept below BDS_QTY by the modulo
            // updates; 0 means the next cut opens a fresh bundle.
            int qteBundle = 0;

            // 设置切割位置
            int qteChu = -1;

            // The cutting-list entry that receives cuts; GenerateNestDorrevikRow replaces it when
            // a new bundle entry is created.
            Data.Plm.Neststk.Neststk_Row nestDorrevikRow = null;

            // Cuts are handled by ascending BAR_CHU, so cuts with the same cut position follow one
            // another and can share one entry.
            System.Data.DataRow[] nestBarDataRows = this.optimizeCuttingViewTable.NestBarTable.SelectDataRows(queryNestBar, Data.Plm.NestBar.NestBar_Table.Description.Fields.BAR_CHU + " ASC");

            for (int index = 0; index < nestBarDataRows.Length; index++)
            {
                Data.Plm.NestBar.NestBar_Row otherRow = nestBarDataRows[index].ToSpRow() as Data.Plm.NestBar.NestBar_Row;

                Data.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting = this.optimizeCuttingViewTable.FindByNestBarRow(otherRow);

                if (optimizeCutting != null)
                {
                    // Cuts without an optimized cut are ignored. The first cut of an empty bundle
                    // goes through GenerateNestDorrevikRow, which decides whether a new entry and
                    // bundle are needed.
                    if (qteBundle == 0)
                    {
                        nestDorrevikRow = this.GenerateNestDorrevikRow(nestDorrevikRow, otherRow, bundleStockRow, ref qteBundle, ref qteChu);
                    }
                    else
                    {
                        // The cut fits into the open bundle and joins the current entry: with
                        // BDS_QTY 4, qteBundle 3 and BAR_QTY 1 the sum 4 is allowed, and the
                        // modulo below sets qteBundle back to 0.
                        if (otherRow.BAR_QTY.ToInt32(0) + qteBundle <= bundleStockRow.BDS_QTY.ToInt32(0))
                        {
                            this.OnInvokeMethod(() =>
                            {
                                optimizeCutting.SetStockItem(nestDorrevikRow);
                            });

                            qteBundle = (qteBundle + optimizeCutting.BAR_QTY.ToInt32(0)) % bundleStockRow.BDS_QTY.ToInt32(0);
                        }
                        else
                        {
                            // The cut overflows the open bundle, so the original keeps only what
                            // is left after filling it: with BDS_QTY 4, qteBundle 3 and BAR_QTY 5
                            // the original drops to 5 - 1 = 4.
                            this.OnInvokeMethod(() =>
                            {
                                optimizeCutting.BAR_QTY = optimizeCutting.BAR_QTY.ToInt32(0) - (bundleStockRow.BDS_QTY.ToInt32(0) - qteBundle);
                            });

                            Data.Plm.OptimizeCuttingView.OptimizeCutting optimizeCuttingCopy = null;
                            this.OnInvokeMethod(() =>
                            {
                                // The copy must be made after the reduction above and before its
                                // own BAR_QTY is set, because the next step overwrites that
                                // quantity.
                                optimizeCuttingCopy = optimizeCutting.Copy(nestDorrevikRow, false, true);
                            });

                            this.OnInvokeMethod(() =>
                            {
                                // The copy takes exactly the quantity that fills the open bundle,
                                // 1 in the same example. It is tied to the current entry by
                                // Copy(nestDorrevikRow, ...).
                                optimizeCuttingCopy.BAR_QTY = bundleStockRow.BDS_QTY.ToInt32(0) - qteBundle;
                            });
                            // The reduced original goes through GenerateNestDorrevikRow with its
                            // own NestBarRow, which attaches it to an entry for its cut position
                            // and updates qteBundle and qteChu through ref.
                            nestDorrevikRow = this.GenerateNestDorrevikRow(nestDorrevikRow, optimizeCutting.NestBarRow, bundleStockRow, ref qteBundle, ref qteChu);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 生成切割清单
        /// </summary>
        /// <param name="nestDorrevikRow">原切割清单记录</param>
        /// <param name="nestBarRow">料单排版记录</param>
        /// <param name="bundleStockRow">加工束定义</param>
        /// <param name="qteBundle">数量</param>
        /// <param name="prevNestDorrevikQteChu">上根型材切割位置</param>
        /// <returns></returns>
        private Data.Plm.Neststk.Neststk_Row GenerateNestDorrevikRow(Data.Plm.Neststk.Neststk_Row nestDorrevikRow, Data.Plm.NestBar.NestBar_Row nestBarRow, Data.Base.BundleStock.BundleStock_Row bundleStockRow, ref int qteBundle, ref int prevNestDorrevikQteChu)
        {
            // The entry that the cut's NestBar row points to serves as the template for any new
            // entry.
            var oldNestDorrevikRow = this.optimizeCuttingViewTable.NestDorrevikTable.FindPrimaryKey(nestBarRow.NST_ID);

            // Whole BDS_INC steps contained in BAR_CHU, truncated: BAR_CHU 250 with BDS_INC 100
            // gives 2.
            int allCutNum = (int)Math.Truncate(nestBarRow.BAR_CHU.ToDouble(0) / bundleStockRow.BDS_INC.ToDouble(0));

            // 切割位置与上根型材不同时生成新的切割清单与加工束
            if (allCutNum != prevNestDorrevikQteChu)
            {
                // A positive step count gives a shorter copy: NST_LEN 6000 with 2 steps of 100
                // becomes 5800.
                if (allCutNum > 0)
                {
                    nestDorrevikRow = new Data.Plm.Neststk.Neststk_Row(this.optimizeCuttingViewTable.NestDorrevikTable.GetTable());

                    nestDorrevikRow.Copy(oldNestDorrevikRow);

                    nestDorrevikRow.NST_LEN = nestDorrevikRow.NST_LEN.ToDouble(0) - (bundleStockRow.BDS_INC.ToDouble(0)) * allCutNum;

                    this.optimizeCuttingViewTable.NestDorrevikTable.NewRow(nestDorrevikRow);
                }
                else
                {
                    // With a step count of 0 or less, the copy is one BDS_INC longer instead: 6000
                    // becomes 6100.
                    nestDorrevikRow = new Data.Plm.Neststk.Neststk_Row(this.optimizeCuttingViewTable.NestDorrevikTable.GetTable());
                    nestDorrevikRow.Copy(oldNestDorrevikRow);
                    nestDorrevikRow.NST_LEN = nestDorrevikRow.NST_LEN.ToDouble(0) + bundleStockRow.BDS_INC.ToDouble(0);
                    this.optimizeCuttingViewTable.NestDorrevikTable.NewRow(nestDorrevikRow);
                }

                // 生成加工束
                var bundleNestingRow = new NormeLin.Plm.Bundle_Nesting.Bundle_Nesting_Row(this.bundle_Nesting_Table.GetTable());

                // 生成加工束
                bundleNestingRow.NES_ID = this.optimizeCuttingViewTable.NestingRow.NES_ID;
                // Each new entry gets its own Bundle_Nesting row holding one bundle's capacity.
                bundleNestingRow.BDN_QTY_UNIT = bundleStockRow.BDS_QTY.ToInt32(0);
                this.bundle_Nesting_Table.NewRow(bundleNestingRow);

                // 设置切割清单数据

                nestDorrevikRow.BDS_ID = bundleStockRow.BDS_ID;
                nestDorrevikRow.BDN_ID = bundleNestingRow.BDN_ID;

                // Stores the cut position for the caller through ref, so that a later cut with the
                // same step count reuses this entry instead of opening another bundle.
                prevNestDorrevikQteChu = allCutNum;
            }

            // Runs whether or not a new entry was created: with an unchanged cut position the cut
            // joins the entry that was passed in.
            var optimizeCutting = this.optimizeCuttingViewTable.FindByNestBarRow(nestBarRow);

            this.OnInvokeMethod(() =>
            {
                optimizeCutting.SetStockItem(nestDorrevikRow);
            });

            // The modulo wraps a full bundle back to 0: BDS_QTY 4, qteBundle 0 and BAR_QTY 4 give
            // 0, while BAR_QTY 6 gives 2.
            qteBundle = (qteBundle + optimizeCutting.BAR_QTY.ToInt32(0)) % bundleStockRow.BDS_QTY.ToInt32(0);

            // The caller keeps the returned entry as the target for the following cuts.
            return nestDorrevikRow;
        }
    }
}
