/*
 * Handles events for a production form that turns tree and grid selections into a shared list of
 * production entities, and also rewrites one XML element's attributes. Each selection handler
 * clears selectedProductionEntities, refills it from the selected node by looking up production
 * entity rows by bar or bundle id (or through a nesting row), then calls wwb. The scrap and bundle
 * option handlers set automaticScrap or bundleEnabled before calling wup. Drags from both trees
 * and from the part grid are allowed only while currentMefId is positive. A part-grid drag turns
 * on the workstation filter of the selected layout, and the cutting tree's QueryContinueDrag
 * handler turns it off again when the drag is cancelled or dropped.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Graphics;
using Jalvavel.Forms.Plm.Nesting;
using NormeLin;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Plm.Production;
using ZalneBex.Base;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Logic;
using ValvoNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;

namespace Jalvavel.Forms.Plm.Production
{
    public sealed partial class FormSendToProductionManager : Jalvavel.Forms.Plm.FormWorkflowBaseManager<FormSendToProduction>
    {
        /// <summary>
        /// Returns the XML text with the first matching element's attributes replaced by a fixed
        /// set of 34. An element matches when it has the looked-up tag name and its key attribute
        /// equals the selector value. Null or empty input is returned as it is. Input that fails to
        /// parse, or any exception while editing, also returns the original string unchanged.
        /// </summary>
        private string gVarInfoProduction(string strParam)
        {
            // One variable is reused for every attribute, but each CreateAttribute call makes a
            // new attribute node, so no attribute is shared between two appends.
            XmlAttribute strNodeAttribute = null;
            if (string.IsNullOrEmpty(strParam)) { return strParam; }
            try
            {
                XmlDocument _xmlDocument = new XmlDocument();
                // With no resolver, external DTDs or entities that the input references are not
                // fetched while loading.
                _xmlDocument.XmlResolver = null;
                _xmlDocument.LoadXml(strParam);

                // Finds matching elements at any depth in document order, so the first match in
                // document order is the one that gets rewritten.
                XmlNodeList xmlNodeList = _xmlDocument.GetElementsByTagName(global::aps.aicm(342363));
                if (xmlNodeList != null)
                {
                    foreach (XmlNode xmlNode in xmlNodeList)
                    {
                        // Elements with no attribute collection, or with no key attribute, cannot
                        // match and are skipped, not treated as errors.
                        if (xmlNode.Attributes == null) { continue; }
                        if (xmlNode.Attributes[global::aps.aicm(342438)] == null) { continue; }
                        // The string comparison is ordinal and case-sensitive, so a selector value
                        // that differs only in case does not match.
                        if(xmlNode.Attributes[global::aps.aicm(342438)].Value == global::aps.aicm(342451))
                        {
                            // Every attribute is removed first, so attributes missing from the
                            // fixed set are dropped rather than kept. The key attribute is then
                            // appended again with the same value, so it stays on the element and
                            // comes first in the output.
                            xmlNode.Attributes.RemoveAll();

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342438));
                            strNodeAttribute.Value = global::aps.aicm(342451);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            // Attributes serialize in the order they are appended. Several
                            // attributes share the same value source, so one value can repeat
                            // under different names.
                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342067));
                            strNodeAttribute.Value = global::aps.aicm(342114);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378797));
                            strNodeAttribute.Value = global::aps.aicm(342114);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378810));
                            strNodeAttribute.Value = global::aps.aicm(342114);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378414));
                            strNodeAttribute.Value = global::aps.aicm(342114);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342525));
                            strNodeAttribute.Value = global::aps.aicm(342422);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342483));
                            strNodeAttribute.Value = global::aps.aicm(342422);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342427));
                            strNodeAttribute.Value = global::aps.aicm(342422);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342409));
                            strNodeAttribute.Value = global::aps.aicm(378680);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378722));
                            strNodeAttribute.Value = global::aps.aicm(378750);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378473));
                            strNodeAttribute.Value = global::aps.aicm(342198);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378440));
                            strNodeAttribute.Value = global::aps.aicm(342114);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378456));
                            strNodeAttribute.Value = global::aps.aicm(342422);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378496));
                            strNodeAttribute.Value = global::aps.aicm(378851);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378853));
                            strNodeAttribute.Value = global::aps.aicm(342114);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342138));
                            strNodeAttribute.Value = global::aps.aicm(342422);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342099));
                            strNodeAttribute.Value = global::aps.aicm(342114);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378877));
                            strNodeAttribute.Value = global::aps.aicm(378658);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378845));
                            strNodeAttribute.Value = global::aps.aicm(342128);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342130));
                            strNodeAttribute.Value = global::aps.aicm(342422);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342109));
                            strNodeAttribute.Value = global::aps.aicm(342422);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342180));
                            strNodeAttribute.Value = global::aps.aicm(342114);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378372));
                            strNodeAttribute.Value = global::aps.aicm(342198);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378390));
                            strNodeAttribute.Value = global::aps.aicm(342198);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378790));
                            strNodeAttribute.Value = global::aps.aicm(342114);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378688));
                            strNodeAttribute.Value = global::aps.aicm(342114);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378696));
                            strNodeAttribute.Value = global::aps.aicm(378705);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378761));
                            strNodeAttribute.Value = global::aps.aicm(378772);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378777));
                            strNodeAttribute.Value = global::aps.aicm(342198);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(342235));
                            strNodeAttribute.Value = global::aps.aicm(378658);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378502));
                            strNodeAttribute.Value = global::aps.aicm(342114);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378596));
                            strNodeAttribute.Value = global::aps.aicm(342422);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378660));
                            strNodeAttribute.Value = global::aps.aicm(342198);
                            xmlNode.Attributes.Append(strNodeAttribute);

                            strNodeAttribute = _xmlDocument.CreateAttribute(global::aps.aicm(378671));
                            strNodeAttribute.Value = global::aps.aicm(378658);
                            xmlNode.Attributes.Append(strNodeAttribute);
                            // Stops after the first match. Any later elements that also match keep
                            // their original attributes.
                            break;
                        }
                    }
                }
                // Serializes the whole document, including an XML declaration if the input had
                // one. PreserveWhitespace defaults to false, so insignificant whitespace can
                // differ from the input even when no element matched.
                return _xmlDocument.OuterXml;
            }
            catch
            {
            }
            // Reached only through the empty catch, so the caller cannot tell a parse failure from
            // an input that needed no change.
            return strParam;
        }

        /// <summary>
        /// Calls RefreshPreview on every repaint of the panel, so the preview is refreshed as often
        /// as the panel paints, including on resize or when the panel is uncovered.
        /// </summary>
        private void bunifuPanel5_Paint(object sender, EventArgs e)
        {
            RefreshPreview();
        }

        private void tvOptimizeCutting_ItemNodeRemoved(object sender, Nesting.EntityChangedEventArgs e)
        {
        }

        private void tvOptimizeCutting_OptimizeCuttingNodeCreated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds selectedProductionEntities from every node selected in the cutting tree, then calls wwb with the
        /// result. Bars and bundles are looked up by id. A cutting-order node contributes bar
        /// entities only, found through its nesting row.
        /// </summary>
        void UpdateProcessProdEntities(object sender, EventArgs e)
        {
            Production_Entity_Row production_Entity_Row = null;
            DataRow[] nestingRow = null;
            // Cleared first so the list holds only what is selected now, not what was selected in
            // earlier rounds.
            selectedProductionEntities.Clear();
            foreach (DevComponents.AdvTree.Node selectedNode in Form.tvOptimizeCutting.SelectedNodes)
            {
                if (selectedNode is NodeBarreTole)
                {
                    production_Entity_Row = processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ValvoNia.Base.Enums.ProductionEntityType.Bar, (selectedNode as NodeBarreTole).BarId);
                    // IndexOf guards against duplicates, for example when a bar node and the bar
                    // entities of a selected cutting-order node resolve to the same entity.
                    if (production_Entity_Row != null && selectedProductionEntities.IndexOf(production_Entity_Row.ProductionEntity) < 0)
                    {
                        selectedProductionEntities.Add(production_Entity_Row.ProductionEntity);
                    }

                }
                else if (selectedNode is NodePacket)
                {
                    production_Entity_Row = processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ValvoNia.Base.Enums.ProductionEntityType.Bundle,
                        (selectedNode as NodePacket).BdlId);
                    if (production_Entity_Row != null && selectedProductionEntities.IndexOf(production_Entity_Row.ProductionEntity) < 0)
                    {
                        selectedProductionEntities.Add(production_Entity_Row.ProductionEntity);
                    }
                }
                else if (selectedNode is NodeBonDebit nodeBonDebit)
                {
                    // The filter is built by appending the node's Tag as text, and only the first
                    // returned nesting row is used. A null Tag concatenates as an empty string.
                    nestingRow = processProductionManager.ProcessProductionData.NestingTable.SelectDataRows(global::aps.aicm(378238) + nodeBonDebit.Tag);
                    if (nestingRow.Length != 0)
                    {
                        // The filter is assembled from string pieces, with the literal 1 appended
                        // as text, and the nesting row's column value fills the final part.
                        var _productionEntityQueryRows = processProductionManager.ProcessProductionData.ProductionEntityTable.SelectDataRows(global::aps.aicm(378195) + 1
                            + global::aps.aicm(378204) + nestingRow[0][global::aps.aicm(378300)]);
                        for (int i = 0; i < _productionEntityQueryRows.Length; i++)
                        {
                            // Each DataRow is converted to the typed row. A null result is skipped
                            // by the next check, not treated as an error.
                            production_Entity_Row = (_productionEntityQueryRows[i] as DataRow).ToSpRow<Production_Entity_Row>();
                            if (production_Entity_Row != null && selectedProductionEntities.IndexOf(production_Entity_Row.ProductionEntity) < 0)
                            {
                                // Non-bar entities of the nesting are left out. This differs from
                                // tvOptimizeCutting_AfterNodeSelect, which adds every entity found
                                // for a cutting-order node.
                                if (production_Entity_Row.ProductionEntity is ProductionEntity_Bar)
                                {
                                    selectedProductionEntities.Add(production_Entity_Row.ProductionEntity);
                                }
                            }
                        }
                    }
                }
            }
            // wwb runs even when no selected node produced an entity, so it also sees an empty
            // list.
            wwb();
        }


        /// <summary>
        /// Starts the recursive walk at each root node of the cutting tree, so every bar node at
        /// any depth is checked against nestBarRows.
        /// </summary>
        void UpdateNestBarIdInNodeWithNestBarRow(List<NestBar_Row> nestBarRows)
        {
            foreach (DevComponents.AdvTree.Node rootNode in Form.tvOptimizeCutting.Nodes)
            {
                UpdateNestBarIdInNodeWithNestBarRow(rootNode, nestBarRows);
            }
        }
        /// <summary>
        /// Depth-first walk. Bar nodes are handled, then the walk goes into the children of every
        /// node, whatever its type.
        /// </summary>
        void UpdateNestBarIdInNodeWithNestBarRow(DevComponents.AdvTree.Node node, List<NestBar_Row> nestBarRows)
        {
            if (node is NodeBarreTole)
            {
                NodeBarreTole nodeBarre = node as NodeBarreTole;
                // A bar node with no row yet and a negative BarId takes its row from Tag, but only
                // when Tag holds a NestBar_Row. Any other Tag leaves NestbarRow null.
                if(nodeBarre.NestbarRow == null && nodeBarre.BarId < 0)
                {
                    if(nodeBarre.Tag != null)
                    {
                        if (nodeBarre.Tag is NestBar_Row)
                        {
                            nodeBarre.SetNestBarRow(nodeBarre.Tag as NestBar_Row);
                        }
                    }
                }
                // A node whose row is still null matches only if nestBarRows holds a null entry.
                // Otherwise IndexOf returns -1 and UpdateBarId is skipped.
                if (nestBarRows.IndexOf(nodeBarre.NestbarRow) >= 0)
                {
                    nodeBarre.UpdateBarId();
                }
            }


            // Children are visited after the node itself, so a parent bar node is updated before
            // any bar nodes beneath it.
            foreach (DevComponents.AdvTree.Node childNode in node.Nodes)
            {
                this.UpdateNestBarIdInNodeWithNestBarRow(childNode, nestBarRows);
                
            }
        }

        /// <summary>
        /// Handles a single selection, unlike UpdateProcessProdEntities, which walks every selected
        /// node.
        /// </summary>
        private void tvOptimizeCutting_AfterNodeSelect(object sender, EventArgs e)
        {
            currentOptimizeCuttingNode = Form.tvOptimizeCutting.CurrentOptimizeCuttingNode;

            Production_Entity_Row production_Entity_Row = null;
            DataRow[] nestingRow = null;
            Production_Entity_Row _child = null;
            currentOptimizeCuttingItemNode = Form.tvOptimizeCutting.CurrentOptimizeCuttingItemNode;
            // currentOptimizeCuttingNode and currentOptimizeCuttingItemNode are refreshed from the tree before selectedProductionEntities is cleared and rebuilt.
            selectedProductionEntities.Clear();
            if (currentOptimizeCuttingNode != null)
            {
                // A non-null current cutting node takes priority over the type of the selected
                // node, and it is always looked up as a Bar entity by its BarId.
                production_Entity_Row = processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ValvoNia.Base.Enums.ProductionEntityType.Bar, currentOptimizeCuttingNode.BarId);
                if (production_Entity_Row != null)
                {
                    // No duplicate check is needed here, because the list was just cleared and
                    // receives at most one entity on this branch.
                    selectedProductionEntities.Add(production_Entity_Row.ProductionEntity);
                }
            }
            else if (Form.tvOptimizeCutting.SelectedNode is NodeBonDebit nodeBonDebit)
            {
                // Same nesting lookup as in UpdateProcessProdEntities, using only the first
                // nesting row. Here every entity row is added with no type filter and no duplicate
                // check.
                nestingRow = processProductionManager.ProcessProductionData.NestingTable.SelectDataRows(global::aps.aicm(377359) + nodeBonDebit.Tag);
                if (nestingRow.Length != 0)
                {
                    var _productionEntityQueryRows = processProductionManager.ProcessProductionData.ProductionEntityTable.SelectDataRows(global::aps.aicm(377370) + 1
                        + global::aps.aicm(377443) + nestingRow[0][global::aps.aicm(377456)]);
                    for (int i = 0; i < _productionEntityQueryRows.Length; i++)
                    {
                        production_Entity_Row = (_productionEntityQueryRows[i] as DataRow).ToSpRow<Production_Entity_Row>();
                        if (production_Entity_Row != null)
                        {
                            selectedProductionEntities.Add(production_Entity_Row.ProductionEntity);
                        }
                    }
                }
            }
            else
            {
                // Any other node type leaves selectedProductionEntities empty, so wwb still runs with an empty list.
                if (Form.tvOptimizeCutting.SelectedNode is NodePacket nodePkg)
                {
                    // A packet node is looked up as a Bundle entity by its BdlId. If no row
                    // exists, the list stays empty.
                    _child = processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ValvoNia.Base.Enums.ProductionEntityType.Bundle,
                    nodePkg.BdlId);
                    if (_child != null && selectedProductionEntities.IndexOf(_child.ProductionEntity) < 0)
                    {
                        selectedProductionEntities.Add(_child.ProductionEntity);
                    }
                }
            }

            // wwb is called on every path, including when no entity was found.
            wwb();

        }

        private void btnManualScrap_Click(object sender, EventArgs e)
        {
            // automaticScrap records the scrap mode: false for manual, true for automatic. wup is called
            // after each change so the screen reflects the new value.
            automaticScrap = false;
            wup();
        }

        /// <summary>
        /// Counterpart of btnManualScrap_Click: sets automatic mode and calls wup.
        /// </summary>
        private void btnAutoScrap_Click(object sender, EventArgs e)
        {
            automaticScrap = true;
            wup();
        }

        private void nodeBonDebit_Click(object sender, EventArgs e)
        {
            // The sender is passed on as a NodeBonDebit. A sender of another type reaches
            // ctsLayout_ObjectClicked as null.
            ctsLayout_ObjectClicked(sender as NodeBonDebit);
        }

        /// <summary>
        /// Only bar nodes may be dragged, and only while currentMefId is positive. Every other drag is
        /// cancelled. cuttingNodeDragStarted is set even when the drag is cancelled.
        /// </summary>
        private void tvOptimizeCutting_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e)
        {
            cuttingNodeDragStarted = true;
            if (!(e.Node is NodeBarreTole) || currentMefId <= 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clears the bundle flag and calls wup. The bundle tab then stays visible only while the
        /// bundle tree still holds nodes, so a non-empty tree keeps the tab shown.
        /// </summary>
        private void BundleOption_Disabled(object sender, EventArgs e)
        {
            bundleEnabled = false;
            wup();
            Form.tiBundle.Visible = Form.tvBundle.Nodes.Count > 0;
        }

        /// <summary>
        /// Sets the flag and calls wup without changing the tab's visibility, which stays as the
        /// disabled handler last left it.
        /// </summary>
        private void BundleOption_Enabled(object sender, EventArgs e)
        {
            bundleEnabled = true;
            wup();
        }

        /// <summary>
        /// Only NodeBundleMef selections contribute, looked up as Barbundle entities. Any other
        /// selection leaves selectedProductionEntities empty.
        /// </summary>
        private void tvBundle_AfterNodeSelect(object sender, EventArgs e)
        {
            selectedProductionEntities.Clear();
            NodeBundleMef nodeBundleMef = Form.tvBundle.SelectedNode as NodeBundleMef;
            Production_Entity_Row _production_Entity_Row;
            if (nodeBundleMef != null)
            {
                // The BdlId is looked up as a BarBundle entity type, not Bundle as packet nodes in
                // the cutting tree are.
                _production_Entity_Row = processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ValvoNia.Base.Enums.ProductionEntityType.BarBundle, nodeBundleMef.BdlId);
                if (_production_Entity_Row != null)
                {
                    selectedProductionEntities.Add(_production_Entity_Row.ProductionEntity);
                }
            }

            // As in the cutting-tree handlers, wwb runs even when the list is empty.
            wwb();
        }

        /// <summary>
        /// Same rule as the cutting tree: only bundle nodes may be dragged, and only while currentMefId is
        /// positive.
        /// </summary>
        private void tvBundle_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e)
        {
            if (!(e.Node is NodeBundleMef) || currentMefId <= 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A drag starts only while currentMefId is positive, matching the rule the tree drag
        /// handlers enforce.
        /// </summary>
        private void dgvPart_MouseDown(object sender, EventArgs e)
        {
            if (currentMefId > 0)
            {
                // The workstation filter for the checked group is turned on before the drag
                // starts, and tvOptimizeCutting_QueryContinueDrag turns it off. Without that
                // handler running, the filter would stay on.
                GetSelectedLayout().FilterWorkstationForCheckedGrp(true);
                // The grid control itself is the drag data. In WinForms, DoDragDrop does not
                // return until the drag ends.
                Form.dgvPart.DoDragDrop(Form.dgvPart, System.Windows.Forms.DragDropEffects.All);
            }
        }

        private void tvOptimizeCutting_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            // Any other action means the drag is still going, so the filter stays on until the
            // user drops or cancels.
            if (e.Action == System.Windows.Forms.DragAction.Cancel ||
                e.Action == System.Windows.Forms.DragAction.Drop) 
            {
                GetSelectedLayout().FilterWorkstationForCheckedGrp(false);
            }
        }

        /// <summary>
        /// GrpFabTableView_SelectedChanged receives null when the current item is not a NestDetViewRow or the list is empty.
        /// </summary>
        private void bsNestdetViewTable_CurrentChanged(object sender, EventArgs e)
        {
            // Forwards the binding source's current item, so a change of current row in the bound
            // list drives the same selection logic as picking a row directly.
            GrpFabTableView_SelectedChanged(Form.bsNestdetViewTable.Current as NestDetViewRow);
        }
    }
}
