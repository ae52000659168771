using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.BundleStock;
using NormeLin.Plm;
using NormeLin.Plm.Bundle_Nestitem;
using NormeLin.Plm.Bundle_Nesting;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Nesting;
using Directory = System.IO.Directory;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
    {
        #region private methods
        void LoadBundleNestingItemsTable()
        {
            // Bind Bundle -> Nestings are from Nesting table directly
            _bundleNestitemTable = Bundle_Nestitem_Factory.GetByNesId(nestingRow.NES_ID.ToInt32());
        }
        void LoadBundleNestingTables()
        {
#if !Compact
            if (Param.BundleStock)
#endif
            {
                // Bind Bundle -> Nestings are from Nesting table directly
                _bundleNestingTable = Bundle_Nesting_Factory.GetByNesId(nestingRow.NES_ID.ToInt32());

                // Append records to write data back to SpDatabase
                SpDatabase.Insert(_bundleNestingTable, nestingTable);
                SpDatabase.AddDependency(_bundleNestingTable, new string[] { "NES_ID" }, nestingTable, new string[] { "NES_ID" }, "Dependent");
                SpDatabase.AddDependency(nestDorrevikTable, new string[] { "NES_DORREVIK_ID" }, _bundleNestingTable, new string[] { "NES_DORREVIK_ID" }, "Dependent");
            }
        }

        BundleStock_Table GetBundleStock()
        {
#if !Compact
            if (Param.BundleStock)
#endif
            {
                if (_bundleStockTable == null)
                    _bundleStockTable = BundleStock_Factory.GetByCpyId(CurrentCompany.ID);
            }
            return _bundleStockTable;
        }
        #endregion

        #region bundle cutting
        protected override void BsStockListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemChanged)
            {
                if (e.PropertyDescriptor != null &&
                    (e.PropertyDescriptor.DisplayName == "Material" ||
                    e.PropertyDescriptor.DisplayName == "Thickness"))
                {
                    if (draggingPart || isLoading) return;
                    if (activeDock == config_TreeViewStockControlDockPanel)
                    {
                        Log.WriteLog(LogEventType.Info, "TreeViewStockControl changed!", "", "");
                        // Update Stock in Preview Panel
                        UpdatePreviewPanel();
                    }
                }
            }
        }
        private void SummarizeCutting()
        {
#if !Compact
            if (Param.BundleStock)
#endif
            {
                if (_bundleNestingTable == null) return;

                if (_isDragging) return;
                _isDragging = true;
                try
                {
                    Jalvavel.Processes.Plm.Nesting.BundleNestingGenerator generator = new Jalvavel.Processes.Plm.Nesting.BundleNestingGenerator
                    {
                        OptimizeCuttingViewTable = optimizeCuttingViewTable,
                        BundleNestingTable = _bundleNestingTable,
                        BundleStockTable = GetBundleStock(),
                    };
                    using (FormProcess form = new FormProcess(generator, false, true, false, false))
                    {
                        try
                        {
                            form.LogEnabled = true;
                            form.RunWorkerAsync();
                        }
                        catch (Exception ex)
                        {
                            ElnoRa.MessageBox.Show(ex);
                        }
                    }
                    generator.Run();
                }
                finally
                {
                    _isDragging = false;
                }

                tvBundleStock.LoadTv(optimizeCuttingViewTable, _bundleNestingTable, storageTable);
            }
        }
        private void optimizeCuttingViewTable_NestDorrevikRowChanged(object sender, OptimizeCuttingNestDorrevikRowChangedEventArgs e)
        {
            if (_isDragging) return;
            if (e.OldValue.BDS_ID != DBNull.Value)
                ResetBundleNesting.ResetBundleStock(e.OldValue, GetBundleStock(), optimizeCuttingViewTable, _bundleNestingTable);
            if (e.NewValue.BDS_ID != DBNull.Value)
                ResetBundleNesting.ResetBundleStock(e.NewValue, GetBundleStock(), optimizeCuttingViewTable, _bundleNestingTable);
            SummarizeCutting();
            stockViewTable.BuildTable(false);
        }
        private void optimizeCuttingViewTable_EndRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
        {
            if (!_isDropping) return;
            if (_isDragging) return;

            _isDropping = false;
            SummarizeCutting();
            stockViewTable.BuildTable(false);
        }
        private void optimizeCuttingViewTable_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (_isDragging) return;
            _isDragging = true;
            try
            {
                if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemDeleted)
                {
                    _isDropping = true;
                    OptimizeCutting l = optimizeCuttingViewTable.RemovedItem as OptimizeCutting;
                    if (l == null) return; // No any old value
                    if (l.NestDorrevikRow == null) return; // No any old value
                    if (l.NestDorrevikRow.BDS_ID == DBNull.Value) return; // No any old value
                    ResetBundleNesting.ResetBundleStock(l.NestDorrevikRow, GetBundleStock(), optimizeCuttingViewTable, _bundleNestingTable);
                }
                else if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemChanged)
                {
                    if (e.PropertyDescriptor != null)
                    {
                        if (e.PropertyDescriptor.Name == nameof(OptimizeCutting.NestDorrevikRow))
                        {
                            OptimizeCutting l = optimizeCuttingViewTable[e.NewIndex] as OptimizeCutting;
                            if (e.PropertyDescriptor.Name == nameof(OptimizeCutting.NestDorrevikRow))
                            {
                                if (l != null)
                                {
                                    if (l.NestDorrevikRow != null)
                                    {
                                        if (l.NestDorrevikRow.BDS_ID != DBNull.Value)
                                        {
                                            ResetBundleNesting.ResetBundleStock(l.NestDorrevikRow, GetBundleStock(), optimizeCuttingViewTable, _bundleNestingTable);
                                            SummarizeCutting();
                                            stockViewTable.BuildTable(false);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                _isDragging = false;
            }
        }
        #endregion
        List<MaterialData> Generate3DwebPlates(Dictionary<int, HashSet<int>> pcePartIdIndices, bool updateTableStocks)
        {
            List<MaterialData> res = null;
            if (pcePartIdIndices.Count > 0)
            {
                UnitConverter u = new UnitConverter();
                string rootDir = SolrozoHelper.GetPlmTempRootDir();
                if (!Directory.Exists(rootDir))
                    Directory.CreateDirectory(rootDir);
                res = new List<MaterialData>();
                List<MaterialData> existingMaterials = GetExistingMaterialData(u);
                int plateIndex = 1;
                int stockIndex = -1;
                if (existingMaterials.Count > 0)
                    plateIndex = existingMaterials.Max(md => md.Index) + 1;
                foreach (var item in pcePartIdIndices)
                {
                    var pceIdList = item;
                    var prts = Part_Factory.GetByIdList(pceIdList.Value);
                    if (prts == null || prts.Count == 0) continue;
                    foreach (int partProfileId in prts.Select(prt => prt.PRF_ID.ToInt32()).Distinct().ToList())
                    {
                        MaterialData materialData = existingMaterials.FirstOrDefault(md => md.IsSameParameter(pceIdList.Key, partProfileId, prts.MAT_ID.ToInt32()));
                        prts.Filter = $"PRF_ID = {partProfileId}";
                        AddJsonFromPart(res, u, rootDir, plateIndex, pceIdList.Key, prts, materialData, ref stockIndex, updateTableStocks);
                        plateIndex++;
                    }
                    prts.Filter = "";
                }
                if (!updateTableStocks)
                {
                    if (res.Exists(md => md.StockPlates == null || md.StockPlates.Count == 0))
                    {
                        UpdateTableStocks(res.Where(md => md.StockPlates == null || md.StockPlates.Count == 0));
                        res.RemoveAll(md => md.StockPlates == null || md.StockPlates.Count == 0);
                    }
                }
            }
            return res;
        }
    }
}
