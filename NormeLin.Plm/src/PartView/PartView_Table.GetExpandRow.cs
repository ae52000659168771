using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.EventClass;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.SubAssembly_Guid;
using NormeLin.Plm.SubAssembly_Item;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
namespace NormeLin.Plm.PartView
{
    using Usinage = ValvoNia.Base.Enums.Usinage;
    /// <summary>
    /// Classe de type IBindingList servant a gerer des element de type <see cref="PartView_Row"/>
    /// </summary>
    public partial class PartView_Table : SortableBindingList<PartView_Row>
    {
        #region Public Function

        #region ExpandRows
        /// <summary>
        /// Retourne la liste des PartView_Row de type Sub assembly qui soient détaillé
        /// </summary>
        /// <returns></returns>
        public List<PartView_Row> GetExpandRow()
        {
            List<PartView_Row> rowList = new List<PartView_Row>();
            for (int i = 0; i < Count; i++)
            {
                // A row counts as expanded only when Expand, once trimmed, is exactly "-"; a null
                // Expand is skipped.
                if (this[i].Expand != null)
                    if (this[i].Expand.ToString().Trim() == "-")
                        rowList.Add(this[i]);
            }

            return rowList;
        }

        /// <summary>
        /// Met en detaillé les lignes spécifée dans la liste <paramref name="ExpandRow"/>
        /// </summary>
        public void SetExpandRow(List<PartView_Row> ExpandRow)
        {
            // A null list is ignored. Each row is set to "-" in list order, and rows not in the
            // list are left as they are.
            if (ExpandRow != null)
            {
                for (int i = 0; i < ExpandRow.Count; i++)
                {
                    ExpandRow[i].Expand = "-";
                }
            }
        }
        #endregion
        /// <summary>
        /// Retourne la table de part
        /// </summary>
        /// <returns></returns>
        public Part_Table GetPartTable()
        {
            return _partViewTableSource.PartTable;
        }

        #region Key
        // Retourner les Key
        public KeyAss_Table GetKeyAssTable()
        {
            return _partViewTableSource.KeyAssTable;
        }
        public KeyAss_Item_Table GetKeyAssItemTable()
        {
            return _partViewTableSource.KeyAssItemTable;
        }
        public KeyAss_Guid_Table GetKeyAssGuidTable()
        {
            return _partViewTableSource.KeyAssGuidTable;
        }
        public KeyDwg_Guid_Table GetKeyDwgGuidTable()
        {
            return _partViewTableSource.KeyDwgGuidTable;
        }
        #endregion

        #region Assembly SubAssembly
        /// <summary>
        /// Retourne la <see cref="Assembly_Row"/> correspondant à l'assemblage
        /// </summary>
        /// <returns></returns>
        public Assembly_Row GetAssemblyRow()
        {
            return _assemblyRow;
        }
        public Assembly_Table GetAssemblyTable()
        {
            return _partViewTableSource.AssemblyTable;
        }
        public SubAssembly_Table GetSubAssemblyTable()
        {
            return _partViewTableSource.SubAssemblyTable;
        }

        public SubAssembly_Item_Table GetSubAssemblyItemTable()
        {
            return _partViewTableSource.SubAssemblyItemTable;
        }
        public SubAssembly_Guid_Table GetSubAssemblyGuidTable()
        {
            return _partViewTableSource.SubAssemblyGuidTable;
        }

        #endregion

        #region PartTool
        /// <summary>
        /// Retourne la PartToolTable 
        /// </summary>
        public PartTool_Table GetParttoolTable()
        {
            return _partToolTable;
        }

        #endregion

        #endregion

        #region Evenement
        #region AddingNew custom

        /// <summary>
        /// Evenement qui gère la création de lignes
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            // The new row is built with false as its second argument and is kept in _newRow, then
            // given back through e.NewObject after the base handler runs, so that it replaces
            // anything a subscriber may have set.
            _newRow = new PartView_Row(this, false);
            base.OnAddingNew(e);
            e.NewObject = this._newRow;
        }

        #endregion

        #region Supression sélective
        /// <summary>
        /// Evenement qui gère la suppression de ligne
        /// </summary>
        /// <param name="index"></param>
        protected override void RemoveItem(int index)
        {
            // Removal only runs when _selectedAssGuid equals ProjectGuid.Null; for any other value the call
            // does nothing and the row stays in the list.
            if (_selectedAssGuid == ProjectGuid.Null)
            {
                bool reassigneMasterPart = false;
                // Protection en cas de réentrance de l'évenement
                if (!this[index].RowIsVirtuelle)
                {
                    if (GetAssemblyRow() != null)
                    {
                        // Removing the main part clears ASS_PRI on the assembly row first, and
                        // SetMasterPartAuto picks a new one only after the row has left the list.
                        if (this[index].MasterPart == MasterPartState.Yes)
                        {
                            reassigneMasterPart = true;
                            GetAssemblyRow().ASS_PRI = DBNull.Value;
                        }
                    }

                    // A sub-assembly is collapsed and its child collection cleared before the row
                    // itself is handled, so its children do not stay in the flat list.
                    if (this[index].RowIsSubAssembly) // On est sur un sub assembly
                    {
                        this[index].Expand = "";
                        this[index].SubAssemblyRowCollection.SP_Clear();
                    }

                    // A row inside a sub-assembly is only taken out of its parent's
                    // SubAssemblyRowCollection; its key, items and part row stay in the tables and
                    // base.RemoveItem is not called here.
                    if (this[index].RowIsPartOfSubAssembly)     // On est sur un part appartenant à un subAssembly
                    {
                        this[index].GetRowPere().SubAssemblyRowCollection.Remove(this[index]);
                    }
                    else                                        // Sinon on est sur un part à part
                    {
                        // on supprime le KEY
                        _partViewTableSource.KeyAssTable.Remove(this[index].GetKeyAssRow());

                        foreach (PartItemRow item in this[index].GetItemCollection())
                        {
                            // Guid rows are removed only when Param.GestionGuid is on; the item
                            // row itself is always removed.
                            if (Param.GestionGuid)
                            foreach (KeyAss_Guid_Row guid in item.GuidList)
                                _partViewTableSource.KeyAssGuidTable.Remove(guid);
                            _partViewTableSource.KeyAssItemTable.Remove(item.Item);
                        }

                        // The part row is deleted only when no sub-assembly refers to this PCE_ID
                        // as either a piece or a parent; otherwise it stays in PartTable. With no
                        // sub-assembly table there is nothing to check, so it is always deleted.
                        if(_partViewTableSource.SubAssemblyTable != null)
                        {
                            if(_partViewTableSource.SubAssemblyTable.FindPceID(this[index].PCE_ID.ToInt32()) == null)
                            {
                                if(_partViewTableSource.SubAssemblyTable.FindPreID(this[index].PCE_ID.ToInt32()) == null)
                                {
                                    // SkipSaving is set before the part row is removed from
                                    // PartTable.
                                    this[index].GetPartRow().SkipSaving = true;
                                    _partViewTableSource.PartTable.Remove(this[index].GetPartRow());
                                }
                            }
                        }
                        else
                        {
                            this[index].GetPartRow().SkipSaving = true;
                            _partViewTableSource.PartTable.Remove(this[index].GetPartRow());
                        }
                        // Marking the row virtual before Dispose and base.RemoveItem sends any
                        // re-entrant removal of the same row to the short branch above.
                        this[index].RowIsVirtuelle = true;
                        this[index].Dispose();
                        base.RemoveItem(index);
                    }
                }
                else
                {
                    this[index].Dispose();
                    base.RemoveItem(index);
                }

                if (reassigneMasterPart)
                {
                    SetMasterPartAuto();
                }
            }

        }

        #endregion

        #region Fonction de tri
        /// <summary>
        /// Sorting runs on a flat list: expanded rows are collapsed first, the top level is sorted,
        /// each sub-assembly's own collection is sorted, and then the rows that were expanded
        /// before are expanded again.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // On Met à plat les lignes etendues
            List<PartView_Row> expanded = CollapseAll();

            //Trie dans la collection principal
            base.ApplySortCore(property, direction);

            // Trie dans les collection de l'ensemble des lignes ayant une collection
            for (int i = 0; i < Count; i++)
            {
                PartView_Row row = this[i];
                if (row.RowIsSubAssembly)
                {
                    // Le tri ici consiste a inverser la direction du tri sur les SubAssemblyRowCollection
                    ListSortDirection newDirection = ListSortDirection.Descending;
                    if (direction == ListSortDirection.Descending)
                        newDirection = ListSortDirection.Ascending;

                    row.SubAssemblyRowCollection.Sort(property, newDirection);
                }
            }

            //Remet les éléments à plat en détaillé 
            SetExpandRow(expanded);
        }
        #endregion

        #endregion

        #region Function
        /// <summary>
        /// Fonction gérant le changement de master part
        /// </summary>
        protected virtual void OnMasterPartChanged()
        {
            if (MasterPartChanged != null)
                MasterPartChanged(this, new EventArgs());
        }

        /// <summary>
        /// Fonction gérant le changement de master part
        /// </summary>
        protected virtual void OnMasterPartChanging(MasterPartChangingEventArgs e)
        {
            if (MasterPartChanging != null)
                MasterPartChanging(this, e);
        }

        /// <summary>
        /// Function for interevent OnSelectProfile
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnSelectProfile(SelectProfileEventArgs args)
        {
            if (SelectProfile != null)
                SelectProfile(this, args);
        }

        /// <summary>
        /// Function for interevent RenameSubAssemblyElement
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnRenameSubAssemblyElement(RenameSubAssemblyElementEventArgs args)
        {
            if (RenameSubAssemblyElement != null)
                RenameSubAssemblyElement(this, args);
        }
        protected virtual void OnNeedUpdateSelection(List<UpdateData> updateDataCollection)
        {
            OnNeedUpdateSelection(new NeedSelectionUpdateEventArgs(updateDataCollection));
        }
        protected virtual void OnNeedUpdateSelection(NeedSelectionUpdateEventArgs e)
        {
            if (needUpdateSelectionHandler != null)
                needUpdateSelectionHandler(this, e);
        }
        #region Function
        /// <summary>
        /// Lie un élément PartTool ligne. Le seul but de cette fonction est de gérer la liste rowHavePartTool
        /// </summary>
        /// <param name="row">Ligne PartView</param>
        /// <param name="usinage">Element type usinage</param>
        /// <param name="refPartTool"></param>
        private void PartToolSubPartAttack(PartView_Row row, Usinage usinage, int refPartTool)
        {
            // The row is recorded only when AddPartToolSubAssembly reports that it linked the
            // tool.
            if (row.AddPartToolSubAssembly(usinage, refPartTool))
                rowHavePartTool.Add(row);
        }

        /// <summary>
        ///  Lie une ligne de type PartTool {<see cref="PartToolRow"/>} a une ligne PartView {<see cref="PartView_Row"/>}. Le seul but de cette fonction est de gérer la liste rowHavePartTool
        /// </summary>
        /// <param name="row">Ligne PartView {<see cref="PartView_Row"/></param>
        /// <param name="p">Position en X</param>
        /// <param name="pa">Position en Y</param>
        /// <param name="a">Angle du couteau</param>
        /// <param name="l">Longueur du couteau</param>
        /// <param name="r">Rayon du couteau</param>
        /// <param name="e">Epaisseur du couteau</param>
        /// <param name="refPartTool"></param>
        private void PartToolPartAttack(PartView_Row row, int p, int pa, int a, int l, int r, int e, int refPartTool)
        {
            // The tool is always added, but the row is put in rowHavePartTool only once, however
            // many tools it has.
            row.AddPartToolSubAssembly(p, pa, a, l, r, e, refPartTool);
            if (!rowHavePartTool.Contains(row))
                rowHavePartTool.Add(row);
        }
        #endregion
        #endregion
    }
}
