/*
 * Recomputes which element nodes of a report filter tree are shown, from the ids currently
 * selected in other filters. ManageAddCheckNode loads a filter's elements from a data reader when
 * its top-level node is checked, or resets one shared id set when it is unchecked. It then runs
 * UpdateOtherFilterVisibiliy over the checked, visible top-level nodes. The visibility predicates
 * test cached DataTables (_dtBlockInfos, _dtBarrelInfos, _dtJobVentilationInfos) against the
 * shared sets _hsBarrelIds, _hsVentIds and _hsBlockIds, so those sets must be current before
 * visibility is recomputed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Filter;
using NormeLin.Plm.Job;
using DevComponents.AdvTree;

namespace Jalvavel.Edition
{
    public partial class ReportFilterControl : SpUserControl
    {
        #region Private Methods

        /// <summary>
        /// Ré-affecte la visibilité aux nodes en fonction des paramètres actuels du filtre
        /// </summary>
        /// <param name="filterDataType">filtre pour lequel on recalcule la visiblité</param>
        /// <param name="parentNode">Le node dont on va re-affecter la visibilité</param>
        private void UpdateOtherFilterVisibiliy(FilterDataType filterDataType, Node parentNode)
        {
            // The checked state of the top-level node for filterDataType decides whether children
            // of that same type can stay visible.
            Node otherNode = GetFilterNode(filterDataType);
            // The foreach casts every child to FilterElementNode, so a child of any other node
            // type would throw InvalidCastException.
            foreach (FilterElementNode node in parentNode.Nodes)
            {
                if (node.FilterType == filterDataType)
                {
                    // Elements of the filter being updated are hidden while that filter is
                    // checked, and a hidden element is unchecked so it cannot stay selected.
                    node.Visible = !otherNode.Checked;

                    if (!node.Visible)
                        node.Checked = false;
                }

                // These path tests run after the type test and overwrite Visible for children
                // under a matching translated prefix. Children under any other path keep the
                // type-based result. Checked is not reset in these branches.
                if (parentNode.FullPath.StartsWith(Traduction.TradWord("Fichier")))
                {
                    node.Visible = IsBarrelFilterRelated(node);
                }
                  
                else if(parentNode.FullPath.StartsWith(Traduction.TradWord("Barillet")))
                {
                    node.Visible = IsFileFilterRelated(node);
                }

                else if (parentNode.FullPath.StartsWith(Traduction.TradWord("Maquette")))
                {
                    node.Visible = IsGridLayoutAssigned(node);
                }
                else if (parentNode.FullPath.StartsWith(Traduction.TradWord("Ventilation")))
                {
                    node.Visible = IsJobVentilationRelated(node);
                }
                else if (parentNode.FullPath.StartsWith(Traduction.TradWord("Gammes de fabrication")))
                {
                    node.Visible = IsJobGammesRelated(node);
                }
            }
        }

        /// <summary>
        /// True si le node du filtre ventilation est visible en fonction des paramètres actuels
        /// </summary>
        /// <param name="pNode">Le node concerné</param>
        /// <returns>La visiblité de ce node</returns>
        private bool IsJobVentilationRelated(Node pNode)
        {
            // When barrels are selected, the barrel selection alone decides. For example, with
            // _hsBarrelIds = {3} and a row (JobVentilationId 7, BarrelId 3), the element whose
            // FilterId is 7 is visible.
            if (_hsBarrelIds.Count > 0)
                return _dtBarrelInfos.AsEnumerable().Any(r => r["JobVentilationId"].ToInt32() == ((FilterElementNode)pNode).FilterId && _hsBarrelIds.Contains(r["BarrelId"].ToInt32()));

            // With no barrel and no ventilation selected, every element is visible. Otherwise the
            // element's id must appear in a row whose ventilation id is selected.
            return _hsVentIds.Count <= 0 || _dtBarrelInfos.AsEnumerable().Any(r => r["JobVentilationId"].ToInt32() == ((FilterElementNode)pNode).FilterId && _hsVentIds.Contains(r["JobVentilationId"].ToInt32()));
        }

        /// <summary>
        /// True si le node du filtre gamme de fabrication est visible en fonction des paramètres actuels
        /// </summary>
        /// <param name="pNode">Le node concerné</param>
        /// <returns>La visiblité de ce node</returns>
        private bool IsJobGammesRelated(Node pNode)
        {
            // Elements are matched on the pair of manufacturing type and manufacturing id, and
            // only a ventilation selection narrows them.
            if (_hsVentIds.Count > 0)
                return _dtBlockInfos.AsEnumerable().Any(r => (int)r["ManufType"] == (int)((FilterElementNode)pNode).FilterManufType &&
                                                             r["ManufId"].ToInt32() == ((FilterElementNode)pNode).FilterManufId &&
                                                             _hsVentIds.Contains(r["JobVentilationId"].ToInt32()));
            // With no ventilation selected, every manufacturing element stays visible.
            return true;
        }

        /// <summary>
        /// True si le node du filtre maquette est visible en fonction des paramètres actuels
        /// </summary>
        /// <param name="pNode">Le node concerné</param>
        /// <returns>La visiblité de ce node</returns>
        private bool IsGridLayoutAssigned(Node pNode)
        {
            // The selection sets are tried in order: blocks, then barrels, then ventilations. The
            // first non-empty set decides alone, even if later sets are also filled.
            if (_hsBlockIds.Count > 0)
                return _dtJobVentilationInfos.AsEnumerable().Any(r => r["BlockId"].ToInt32() == ((FilterElementNode)pNode).FilterId && _hsBlockIds.Contains(r["BlockId"].ToInt32()));

            if (_hsBarrelIds.Count > 0)
                return _dtJobVentilationInfos.AsEnumerable().Any(r => r["BlockId"].ToInt32() == ((FilterElementNode)pNode).FilterId && _hsBarrelIds.Contains(r["BarrelId"].ToInt32()));

            return _hsVentIds.Count <= 0 || _dtJobVentilationInfos.AsEnumerable().Any(r => r["BlockId"].ToInt32() == ((FilterElementNode)pNode).FilterId && _hsVentIds.Contains(r["JobVentilationId"].ToInt32()));
        }

        /// <summary>
        /// True si le node du filtre fichier est visible en fonction des paramètres actuels
        /// </summary>
        /// <param name="pNode">Le node concerné</param>
        /// <returns>La visiblité de ce node</returns>
        private bool IsFileFilterRelated(Node pNode)
        {
            // A file element is matched on the IDFil column of _dtBlockInfos, and a barrel
            // selection takes precedence over a ventilation selection.
            if (_hsBarrelIds.Count > 0)
                return _dtBlockInfos.AsEnumerable().Any(r => r["IDFil"].ToInt32() == ((FilterElementNode)pNode).FilterId && _hsBarrelIds.Contains(r["BarrelId"].ToInt32()));

            return _hsVentIds.Count <= 0 || _dtBlockInfos.AsEnumerable().Any(r => r["IDFil"].ToInt32() == ((FilterElementNode)pNode).FilterId && _hsVentIds.Contains(r["JobVentilationId"].ToInt32()));
        }
        
        /// <summary>
        /// True si le node du filtre barrillet est visible en fonction des paramètres actuels
        /// </summary>
        /// <param name="pNode">Le node concerné</param>
        /// <returns>La visiblité de ce node</returns>
        private bool IsBarrelFilterRelated(Node pNode)
        {
            // A barrel element matches rows with its own BarrelId, so under a barrel selection it
            // is visible only if its id is itself selected and present in _dtBlockInfos.
            if (_hsBarrelIds.Count > 0)
                return _dtBlockInfos.AsEnumerable().Any(r => r["BarrelId"].ToInt32() == ((FilterElementNode)pNode).FilterId && _hsBarrelIds.Contains(r["BarrelId"].ToInt32()));
                
            return _hsVentIds.Count <= 0 || _dtBlockInfos.AsEnumerable().Any(r => r["BarrelId"].ToInt32() == ((FilterElementNode)pNode).FilterId && _hsVentIds.Contains(r["JobVentilationId"].ToInt32()));
        }


        /// <summary>
        /// Charge les éléments d'un filtre coché, ou réinitialise sa sélection s'il est décoché
        /// </summary>
        /// <param name="pFilterDataType">Le type de filtre concerné</param>
        private void ManageAddCheckNode(FilterDataType pFilterDataType)
        {
            FilterElementNode spNode = null;
            // actualNode is the top-level node for the filter type, and its checked state chooses
            // between reloading elements and resetting a selection.
            Node actualNode = GetFilterNode(pFilterDataType);
            if (actualNode.Checked)
            {
                actualNode.Expanded = ExpandNodeOnCheck;
                actualNode.Cells[1].Text = "";
                // Existing children and the text of cell 1 are cleared first, so checking the node
                // again does not add duplicate elements.
                actualNode.Nodes.Clear();

                List<Node> lNode = new List<Node>();
                IDataReader dr = null;
                try
                {
                    // A reader is opened per filter type and job; the finally block closes it even
                    // if reading or building nodes throws.
                    dr = FilterData.GetDataReader(pFilterDataType, _jobId);
                    while (dr.Read())
                    {
                        int id = dr[ConstDb.Id].ToInt32(-1);
                        string s = dr[ConstDb.Designation].ToString().Trim();
                        // A row whose Type converts to Undefined gives a plain element. Any other
                        // type makes the element carry a link to an element of that other filter,
                        // given by FilterId and FilterDesignation.
                        FilterDataType iFdt = (FilterDataType)dr[ConstDb.Type].ToEnumType(typeof(FilterDataType), FilterDataType.Undefined);

                        if (iFdt == FilterDataType.Undefined)
                        {
                            spNode = new FilterElementNode(pFilterDataType, id, s);
                        }
                        else
                        {
                            int iFilterId = dr[ConstDb.FilterId].ToInt32(-1);
                            string iFilterDesignation = dr[ConstDb.FilterDesignation].ToString().Trim();
                            spNode = new FilterElementNode(pFilterDataType, id, s, iFdt, iFilterId, iFilterDesignation);
                        }
                        lNode.Add(spNode);
                    }
                    // All elements are added in one batch after the reader is exhausted.
                    actualNode.Nodes.AddRange(lNode.ToArray());

                    foreach (FilterElementNode node in lNode)
                    {
                        if (node.FilterType == FilterDataType.Undefined) continue;

                        // A linked element is constrained only when its linked filter is checked
                        // and has at least one checked child; otherwise it keeps its visibility.
                        Node ofn = GetFilterNode(node.FilterType);

                        if (!ofn.Checked)
                            continue;
                        if (!ofn.Nodes.OfType<Node>().Where(subNode => subNode.Checked).Any())
                            continue;
                        // Find looks only among the linked filter's direct children for the key
                        // FilterId.ToString(). For example, if the element links to id 5 and only
                        // child "6" is checked, child "5" is found unchecked, so the element is
                        // hidden and unchecked.
                        Node[] findNodes = ofn.Nodes.Find(node.FilterId.ToString(), false);
                        node.Visible = (findNodes?.Length > 0) && findNodes[0].Checked;
                        if (!node.Visible)
                            node.Checked = false;
                    }
                    // Each filter type triggers its matching Select call only when the cached
                    // table it relies on exists and has rows.
                    if (pFilterDataType == FilterDataType.File && _dtBlockInfos != null)
                    {
                        if (_dtBlockInfos.Rows.Count > 0) SelectFile();
                    }
                    if (pFilterDataType == FilterDataType.GridLayout && _dtBarrelInfos != null)
                    {
                        if (_dtBarrelInfos.Rows.Count > 0) SelectBlock();
                    }
                    if (pFilterDataType == FilterDataType.Barrel && _dtJobVentilationInfos != null)
                    {
                        if (_dtJobVentilationInfos.Rows.Count > 0) SelectBarrel();
                    }
                    if (pFilterDataType == FilterDataType.BlockSide && _dtBlockInfos != null)
                    {
                        if (_dtBlockInfos.Rows.Count > 0) SelectBlockSide();
                    }
                    if (pFilterDataType == FilterDataType.JobVentilation && _dtBlockInfos != null)
                    {
                        if (_dtBlockInfos.Rows.Count > 0) SelectJobVentilation();
                    }
                    if (pFilterDataType == FilterDataType.JobMnufGamme && _dtBlockInfos != null)
                    {
                        if (_dtBlockInfos.Rows.Count > 0) SelectJobMnufGamme();
                    }
                }
                finally
                {
                    if (dr != null)
                    {
                        // Close and Dispose are both called, and the local is then cleared.
                        dr.Close();
                        dr.Dispose();
                        dr = null;
                    }
                }
            }
            else if (actualNode == _jobVentilationSelectedNode)
                _hsVentIds = new HashSet<int>();
            else if (actualNode == _fileSelectedNode)
                _hsBarrelIds = new HashSet<int>();
            else if (actualNode == _barrelSelectedNode)
            {
                _hsBlockIds = new HashSet<int>();
                // Once blocks are deselected, the ventilation infos are reloaded from the job with
                // the current barrel, block and ventilation sets.
                _dtJobVentilationInfos = Job_Factory.GetJobVentilationInfos(_jobId, _hsBarrelIds, _hsBlockIds, _hsVentIds);
            }

            // Whether the node was checked or unchecked, visibility is recomputed for each
            // checked, visible top-level node except the block side and manufacturing nodes.
            foreach (Node node in _filter.Nodes)
            {
                if(node == _blockSideSelectedNode || node == _jobManufSelectedNode)
                    continue;
                if(node.Visible == false)
                    continue;
                if(node.Checked == false)
                    continue;
                UpdateOtherFilterVisibiliy(pFilterDataType, node);
            }
        }

        #endregion
    }
}
