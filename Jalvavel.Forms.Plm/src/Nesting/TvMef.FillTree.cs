/*
 * Populates a tree control from in-memory nesting, bundle and bar tables, in one of two layouts
 * chosen by mode. In Bundle mode the path goes from the nesting row to its bundle rows, then to
 * the bars of each bundle, then to the parts on each bar. In Mef mode bars are read directly,
 * sorted by nesting and bar index, and a bar that holds real sub-bars gets an extra level for each
 * sub-bar. Consecutive rows that share a NES_ID reuse the current cutting-order node, so row order
 * decides how nodes are grouped.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using ZalneBex.Enums;
using Jalvavel.Processes.Api.Model;
using StockType = ValvoNia.Base.TradCombos.StockType;
using Traduction = ValvoNia.Base.Traduction;
using NestingType = ValvoNia.Base.Enums.NestingType;
using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;
using Bundle = NormeLin.Plm.Bundle;
using NestBar = NormeLin.Plm.NestBar;
using OptimizeCuttingView = NormeLin.Plm.OptimizeCuttingView;

namespace Jalvavel.Forms.Plm.Nesting;

internal partial class TvMef : SpUserControl, SOLVEVANReadOnly
{
    #region PROPERTIES
    #region PRIVATE

    /// <summary>
    /// Builds the tree top-down: one cutting-order node for each nesting, then bundle or bar nodes,
    /// then part nodes. Node creation runs on the calling thread, and each Nodes.Add is marshalled
    /// through _multiThread.InvokeMethod, so this method can run from background work.
    /// </summary>
    private void FillTree()
    {
        NodeItemBarreTole itemBarTol = null;
        NodeBonDebit      nodeBonDebit = null;
        NodeBundleMef     nodeBundle  = null;
        NodeBarreTole     nodeBarreTole  = null;
        // Holds the NES_ID of the last cutting-order node created. Starting at -1 makes the first
        // row open a node unless its NES_ID converts to -1.
        int                      numBundle = -1;
        Unite                    unit;
        // Kept across iterations so that every bar node below the current cutting order takes its
        // nesting type from the same nesting row.
        Nesting_Row nestRow = null;
        if (mode == ModeTvMef.Bundle)
        {
            // Selects bundle rows whose flag equals 2, with an empty sort, so rows keep table
            // order. Grouping under one cutting-order node therefore depends on the bundles of one
            // nesting being adjacent in the table.
            Bundle.Bundle_Row[] barBundleRows = _bundleTable.Select(BundleExpr.Isfromnesting + "=" + 2,"");
            foreach (Bundle.Bundle_Row nbr in barBundleRows)
            {
                // A new cutting-order node is opened only when NES_ID changes from the previous
                // row. For example, NES_IDs 5,5,7 give two nodes, but 5,7,5 give three, with
                // nesting 5 appearing twice.
                if (nbr.NES_ID.ToInt32() != numBundle)
                {
                    // The nesting row supplies the cutting-order number (NES_BON) and the nesting
                    // type that the node shows and that later bar nodes reuse.
                    nestRow      = _optimizeCuttingViewTable.NestingTable.FindPrimaryKey(nbr.NES_ID);
                    numBundle    = nbr.NES_ID.ToInt32();
                    nodeBonDebit = new NodeBonDebit(nestRow.NES_BON.ToInt32(),nestRow.NES_TYP.ToInt32(),nestRow.NES_TYP.ToInt32());
                    nodeBonDebit.NodeDoubleClick += NodeBonDebitDoubleClick;
                    _multiThread.InvokeMethod(() => spTreeView.Nodes.Add(nodeBonDebit));
                }

                nodeBundle = new NodeBundleMef(nbr.NES_ID.ToInt32(),nbr.BDL_ORD.ToInt32(), nbr.BDL_ID.ToInt32());
                _multiThread.InvokeMethod(() => nodeBonDebit.Nodes.Add(nodeBundle));
                // Bars belong to the bundle through BDL_ID, so each bar node is attached under the
                // bundle node built just above.
                foreach (NestBar.NestBar_Row barRow in _optimizeCuttingViewTable.NestBarTable.Select(NestBar.NestBar_Table.BDL_ID + "=" + nbr.BDL_ID, ""))
                {
                    // The view item joins this bar with its stock row (NestDorrevikRow) and with
                    // the part rows it carries (ChildRows).
                    var BundleItem = _optimizeCuttingViewTable.FindByNestBarRow(barRow);
                    StockType                                stockType = null;
                    // The stock type is looked up only when stock info is visible. Otherwise null
                    // is passed to the bar node.
                    if (isVisibleStockInfo)
                        stockType = _stockTypeCollection.GetByItem(BundleItem.NestDorrevikRow.NST_TYP.ToInt32());

                    // Profile, material and treatment names fall back to empty strings when the
                    // column holds DBNull.
                    var profil = string.Empty;
                    if (BundleItem.PRF_NAM != DBNull.Value)
                        profil = BundleItem.PRF_NAM.ToString();
                    var matiere = string.Empty;
                    if (BundleItem.MAT_NAM != DBNull.Value)
                        matiere = BundleItem.MAT_NAM.ToString();
                    var traMat = string.Empty;
                    if (BundleItem.TRT_NAM != DBNull.Value)
                        traMat = BundleItem.TRT_NAM.ToString();

                    // Mm is passed as the fallback unit for the stock. Parts further down pass
                    // default(Unite) instead, so the two fallbacks can differ.
                    unit   = (Unite)BundleItem.NestDorrevikRow.NST_UNI.ToEnumType(typeof(Unite), Unite.Mm);
                    // Stock length and width fall back to 0, and the stage falls back to -1 when
                    // BAR_STAGE is missing. Workstation name, scrap, export status and guid are
                    // fixed values here.
                    nodeBarreTole = new NodeBarreTole(barRow.BAR_ID.ToInt32(),
                                                                              barRow.BAR_IDT.ToInt32(),
                                                                              profil, matiere, traMat,
                                                                              barRow.BAR_QTY.ToString(), barRow.CreateStockDimension(),
                                                                              (ValvoNia.Base.Enums.NestingType)nestRow.NES_TYP.ToInt32(), stockType,
                                                                              unit,
                                                                              BundleItem.NestDorrevikRow.NST_LEN.ToDouble(0), BundleItem.NestDorrevikRow.NST_WDT.ToDouble(0),
                                                                              (NestingStage)barRow.BAR_STAGE.ToInt32(-1),wsNam:string.Empty,scrap: -1,barRow.BAR_STATE.ToEnumType(BarState.Default),barExportStatus:1, guid:string.Empty);
                    _multiThread.InvokeMethod(() => nodeBundle.Nodes.Add(nodeBarreTole));
                    foreach (OptimizeCuttingView.OptimizeCuttingItem item in BundleItem.ChildRows)
                    {
                        unit = (Unite)item.NestDetRow.PCE_UNI.ToEnumType(typeof(Unite), default(Unite));
                        // Part length and width fall back to -1 and NED_ID falls back to 0 when
                        // the columns cannot be converted.
                        itemBarTol = new NodeItemBarreTole(item.COM_NAM.ToString(), item.PCE_NAM.ToString(),item.DWG_NAM.ToString(),item.ASS_NAM.ToString(),item.NestDetRow.CLI_NAM.ToString().Trim(),qty:item.Quantity.ToString(),length:item.NestDetRow.PCE_LEN.ToDouble(-1),width:item.NestDetRow.PCE_WDT.ToDouble(-1), unit,item.NestDetRow.FAS_NAM.ToString(), item.NestDetRow.JOB_NAM.ToString(),item.NestDetRow.NED_ID.ToInt32(0));
                        _multiThread.InvokeMethod(() => nodeBarreTole.Nodes.Add(itemBarTol));
                    }
                }
            }
        }
        else if (mode == ModeTvMef.Mef)
        {
            // Keeps only bars with a stock link (NST_ID not DBNull), then sorts them by NES_ID and
            // then BAR_IDT so that each nesting's bars are contiguous. For example, bars
            // (7,2),(5,1),(7,1) become (5,1),(7,1),(7,2), which gives one node for nesting 5 and
            // one for nesting 7.
            var orderedBars = _optimizeCuttingViewTable.NestBarTable
                .Where(bar => bar.NST_ID != DBNull.Value)
                .OrderBy((NestBar.NestBar_Row nbr) => nbr.NES_ID.ToInt32())
                .ThenBy((NestBar.NestBar_Row nbr) => nbr.BAR_IDT.ToInt32()).ToArray();
            foreach (NestBar.NestBar_Row nbr in orderedBars)
            {
                if (nbr.NES_ID.ToInt32() != numBundle)
                {
                    nestRow      = _optimizeCuttingViewTable.NestingTable.FindPrimaryKey(nbr.NES_ID);
                    numBundle    = nbr.NES_ID.ToInt32();
                    nodeBonDebit = new NodeBonDebit(nestRow.NES_BON.ToInt32(),nestRow.NES_TYP.ToInt32(),nestRow.NES_TYP.ToInt32());
                    nodeBonDebit.NodeDoubleClick += NodeBonDebitDoubleClick;
                    _multiThread.InvokeMethod(() => spTreeView.Nodes.Add(nodeBonDebit));
                }
                var BundleItem = _optimizeCuttingViewTable.FindByNestBarRow(nbr);
                StockType                                stockType = null;
                if (isVisibleStockInfo)
                    stockType = _stockTypeCollection.GetByItem(BundleItem.NestDorrevikRow.NST_TYP.ToInt32());

                var profil = string.Empty;
                if (BundleItem.PRF_NAM != DBNull.Value)
                    profil = BundleItem.PRF_NAM.ToString();
                var matiere = string.Empty;
                if (BundleItem.MAT_NAM != DBNull.Value)
                    matiere = BundleItem.MAT_NAM.ToString();
                var traMat = string.Empty;
                if (BundleItem.TRT_NAM != DBNull.Value)
                    traMat = BundleItem.TRT_NAM.ToString();

                unit   = (Unite)BundleItem.NestDorrevikRow.NST_UNI.ToEnumType(typeof(Unite), Unite.Mm);
                nodeBarreTole = new NodeBarreTole(nbr.BAR_ID.ToInt32(),
                                                                          nbr.BAR_IDT.ToInt32(),
                                                                          profil, matiere, traMat,
                                                                          nbr.BAR_QTY.ToString(), nbr.CreateStockDimension(),
                                                                          (ValvoNia.Base.Enums.NestingType)nestRow.NES_TYP.ToInt32(), stockType,
                                                                          unit,
                                                                          BundleItem.NestDorrevikRow.NST_LEN.ToDouble(0), BundleItem.NestDorrevikRow.NST_WDT.ToDouble(0),(NestingStage)nbr.BAR_STAGE.ToInt32(-1),wsNam:"",scrap: -1,nbr.BAR_STATE.ToEnumType(BarState.Default),barExportStatus:1,guid:"");
                // In this mode there is no bundle level, so bar nodes hang directly under the
                // cutting-order node.
                _multiThread.InvokeMethod(() => nodeBonDebit.Nodes.Add(nodeBarreTole));
                // Becomes true if any SousBar has SubBarPart false, and the loop stops at the
                // first one found. An empty SousBarreObject leaves it false.
                bool hasSubBar = false;
                foreach (OptimizeCuttingView.SousBar sousBar in BundleItem.SousBarreObject)
                {
                    hasSubBar = !sousBar.SubBarPart;
                    if (hasSubBar) break;
                }

                // With no real sub-bars, the parts come straight from ChildRows and sit under the
                // bar node.
                if (!hasSubBar)
                {
                    foreach (OptimizeCuttingView.OptimizeCuttingItem item in BundleItem.ChildRows)
                    {
                        unit = (Unite)item.NestDetRow.PCE_UNI.ToEnumType(typeof(Unite), default(Unite));
                        itemBarTol = new NodeItemBarreTole(item.COM_NAM.ToString(), item.PCE_NAM.ToString(),item.DWG_NAM.ToString(),item.ASS_NAM.ToString(),item.NestDetRow.CLI_NAM.ToString().Trim(),qty:item.Quantity.ToString(),length:item.NestDetRow.PCE_LEN.ToDouble(-1),width:item.NestDetRow.PCE_WDT.ToDouble(-1), unit,item.NestDetRow.FAS_NAM.ToString(), item.NestDetRow.JOB_NAM.ToString(),item.NestDetRow.NED_ID.ToInt32(0));
                        _multiThread.InvokeMethod(() => nodeBarreTole.Nodes.Add(itemBarTol));
                    }
                }
                else
                {
                    // With real sub-bars, ChildRows is not used. Parts come from each SousBar's
                    // Items instead.
                    foreach (OptimizeCuttingView.SousBar sousBar in BundleItem.SousBarreObject)
                    {
                        // Stays null for SubBarPart entries. For those, no node is built and their
                        // items go to the bar node in the loop below.
                        NodeBarreTole nodeSubBar = null;
                        if (!sousBar.SubBarPart)
                        {
                            // A trim-cut bar gets a linear sub-bar node whose length comes from
                            // the BeamResult serialized in BAR_LOC.
                            if (nodeBarreTole.BarState == BarState.TrimCut)
                            {
                                double barLength = 0;
                                // When BAR_LOC is null or DBNull the sub-bar length stays 0.
                                if (!CompareFunctions.NullOrDbNull(nodeBarreTole.NestbarRow.BAR_LOC))
                                {
                                    var beamResult = NormeLin.Plm.LinearNesting.Result.BeamResult.Deserialize(nodeBarreTole.NestbarRow.BAR_LOC.ToString(string.Empty));
                                    // The trim-cut length is used when a trim cut exists with a
                                    // positive length, and the full beam length is used otherwise.
                                    // For example, a TrimCut.Length of 0 with a Length of 6000
                                    // gives 6000.
                                    barLength = beamResult.TrimCut is not null && beamResult.TrimCut.Length > 0 ? beamResult.TrimCut.Length : beamResult.Length;	
                                }
                                nodeSubBar = new NodeBarreTole(sousBar.NestBarRow.BAR_ID.ToInt32(), 0,
                                                               string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, NestingType.Linear, null,
                                                               nodeBarreTole.Unit,
                                                               barLength, 0,(NestingStage)(-1),wsNam:string.Empty,scrap: -1,BarState.Default,barExportStatus:1,guid:string.Empty);
                                // on appele directement NestBar_Row.GetTrimCutBarName car ça peut servir aussi pour les barres sans chutes filtrable.
                                nodeSubBar.Text = NestBar.NestBar_Row.GetTrimCutBarName(nestRow.NES_BON.ToInt32(),nodeBarreTole.NestbarRow.BAR_IDT.ToInt32());
                            }
                            else
                            {
                                // A non-trim-cut sub-bar is built from its own BAR_ID with no
                                // NestBar_Row.
                                nodeSubBar = new NodeBarreTole(sousBar.NestBarRow.BAR_ID.ToInt32(),(NestBar.NestBar_Row)null);
                                // The text joins the translated word, the sub-bar order, the
                                // project sub-bar name and the BAR_ID. It is set only when the
                                // sub-bar holds items, and an empty sub-bar keeps the text the
                                // constructor gives it.
                                if (sousBar.Items.Count > 0)
                                {
                                    nodeSubBar.Text = string.Format(@"{0} {1} {2} {3}",
                                                                    Traduction.TradWord("Chute"), sousBar.Ord, Param.ProjectNameSubBar, sousBar.NestBarRow.BAR_ID.ToInt32());
                                }
                            }
                            // This Add is marshalled through InvokeMethod, like every other Add in
                            // this method. nodeBarreTole may already be in the tree at this
                            // point.
                            _multiThread.InvokeMethod(() => nodeBarreTole.Nodes.Add(nodeSubBar));
                        }
                        
                        // Items of a real sub-bar go under its own node. Items of a SubBarPart
                        // entry go directly under the bar node, which is why the target is chosen
                        // per item.
                        foreach (OptimizeCuttingView.OptimizeCuttingItem item in sousBar.Items)
                        {
                            unit = (Unite)item.NestDetRow.PCE_UNI.ToEnumType(typeof(Unite), default(Unite));
                            itemBarTol = new NodeItemBarreTole(item.COM_NAM.ToString(), item.PCE_NAM.ToString(),item.DWG_NAM.ToString(),item.ASS_NAM.ToString(),item.NestDetRow.CLI_NAM.ToString().Trim(),qty:item.Quantity.ToString(),length:item.NestDetRow.PCE_LEN.ToDouble(-1),width:item.NestDetRow.PCE_WDT.ToDouble(-1), unit,item.NestDetRow.FAS_NAM.ToString(), item.NestDetRow.JOB_NAM.ToString(),item.NestDetRow.NED_ID.ToInt32(0));
                            // Tests the same flag that decided whether nodeSubBar was built, so
                            // nodeSubBar is used only when it was assigned above.
                            if (!sousBar.SubBarPart)
                                _multiThread.InvokeMethod(() => nodeSubBar.Nodes.Add(itemBarTol));
                            else
                                _multiThread.InvokeMethod(() => nodeBarreTole.Nodes.Add(itemBarTol));
                        }
                    }
                }
            }
        }
    }
    #endregion
    #endregion
}
