/*
 * Splits the rows of a source DataTable between two ListViewEx lists, with those already present
 * in a SOLVEVAN_Table on the destination side and the rest on the source side, then keeps the
 * lists and that table in step as items move. Load fills both lists, and Add and Remove are the
 * only paths that move items. Buttons, double clicks, the Delete key and drag and drop all call
 * one of those two methods. Each item's Tag holds its destination Row, or null while it sits in
 * the source list. A new Row is only created through the AddingNew event, which the host must
 * handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Data.Properties;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Processes.Api.Model;

namespace ElnoRa.Data {
    public class SrcDestListViewManager : Component, SOLVEVANReadOnly {
        /// <summary>
        /// Set only through SetReadOnly; when true, Add, Remove and the start of a drag all return
        /// at once.
        /// </summary>
        bool _readOnly = false;

        DataTable srcDataTable;
        /// <summary>
        /// Receives every Row added through AddingNew and loses every Row moved back to the source
        /// list.
        /// </summary>
        SOLVEVAN_Table destTable;
        ListViewEx _lvSrc;
        ListViewEx _lvDest;
        ButtonX _btnAdd;
        ButtonX _btnRemove;
        bool _moveOnDoubleClic=true;

        public SrcDestListViewManager() { }

        [Category("SelbeRel"), Browsable(true), Description("Demande la création d'un row quand l'utilisateur ajoute un élément à la liste de destination.")]
        public event AddingNewRowEventHandler AddingNew;

        [Category("SelbeRel"), Browsable(true), Description("Liste des éléments source.")]
        public ListViewEx LvSrc {
            get { return _lvSrc; }
            // The old list's handlers are unhooked before the new one is hooked, so a swapped list
            // never keeps raising Add or Remove on this manager.
            set {
                if (_lvSrc != value) {
                    if (_lvSrc != null) {
                        _lvSrc.ItemDrag -= _lvSrc_ItemDrag;
                        _lvSrc.DragDrop -= LvSrc_DragDrop;
                        _lvSrc.DragOver -= LvSrc_DragOver;
                        _lvSrc.DoubleClick -= _lvSrc_DoubleClick;
                    }
                    _lvSrc = value;
                    if (_lvSrc != null) {
                        _lvSrc.ItemDrag += _lvSrc_ItemDrag;
                        _lvSrc.DragOver += LvSrc_DragOver;
                        _lvSrc.DragDrop += LvSrc_DragDrop; ;
                        _lvSrc.DoubleClick += _lvSrc_DoubleClick;
                    }
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Liste des élément de destination.")]
        public ListViewEx LvDest {
            get { return _lvDest; }
            set {
                if (_lvDest != value) {
                    if (_lvDest != null) {
                        _lvDest.ItemDrag -= _lvDest_ItemDrag;
                        _lvDest.DragDrop -= LvDest_DragDrop;
                        _lvDest.DragOver -= LvDest_DragOver;
                        _lvDest.DoubleClick -= _lvDest_DoubleClick;
                        _lvDest.KeyDown -= _lvDest_KeyDown;

                    }
                    _lvDest = value;
                    if (_lvDest != null) {
                        _lvDest.ItemDrag += _lvDest_ItemDrag;
                        _lvDest.DragOver += LvDest_DragOver;
                        _lvDest.DragDrop += LvDest_DragDrop;
                        _lvDest.DoubleClick += _lvDest_DoubleClick;
                        _lvDest.KeyDown += _lvDest_KeyDown;
                    }
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Bouton utilisé pour déclencher l'action 'Ajouter'. ")]
        public ButtonX BtnAdd
        {
            get { return _btnAdd; }
            set
            {
                if (_btnAdd != value)
                {
                    if (_btnAdd != null)
                    {
                        _btnAdd.Click -= _btnAdd_Click;
                    }
                    _btnAdd = value;
                    if (_btnAdd != null)
                    {
                        _btnAdd.Click += _btnAdd_Click;
                    }
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Bouton utilisé pour déclencher l'action 'Supprimer'.")]
        public ButtonX BtnRemove
        {
            get { return _btnRemove; }
            set
            {
                if (_btnRemove != value)
                {
                    if (_btnRemove != null)
                    {
                        _btnRemove.Click -= _btnRemove_Click;
                    }
                    _btnRemove = value;
                    if (_btnRemove != null)
                    {
                        _btnRemove.Click += _btnRemove_Click;
                    }
                }
            }
        }


        [Category("SelbeRel"), Browsable(true), Description("Déplacement des éléments sur le double clic.")]
        public bool MoveOnDoubleClic {
            get { return _moveOnDoubleClic; }
            // Defaults to true; when false, double clicks on either list do nothing, while
            // buttons, drag and drop and the Delete key still work.
            set {
                _moveOnDoubleClic = value;
            }
        }

        #region Events

        void _btnRemove_Click(object sender, EventArgs e)
        {
            Remove();
        }

        void _btnAdd_Click(object sender, EventArgs e)
        {
            Add();
        }

        void LvDest_DragDrop(object sender, DragEventArgs e) {
            Add();
        }

        void LvDest_DragOver(object sender, DragEventArgs e) {
            // A drop is accepted only when the dragged data is LvSrc's own SelectedItems
            // collection, so only a drag that started in the source list can drop here.
            if (e.Data.GetData(LvSrc.SelectedItems.GetType()) == LvSrc.SelectedItems) {
                e.Effect = DragDropEffects.Move;
            } else { e.Effect = DragDropEffects.None; }

        }

        void _lvDest_ItemDrag(object sender, ItemDragEventArgs e) {
            if (_readOnly) return;
            // The selection collection itself is the drag payload, which LvSrc_DragOver compares
            // against to accept the drop.
            LvDest.DoDragDrop(LvDest.SelectedItems, DragDropEffects.Move);
        }

        void _lvSrc_DoubleClick(object sender, EventArgs e) {
            if (!_moveOnDoubleClic) return;
            Add();
        }

        void LvSrc_DragDrop(object sender, DragEventArgs e) {
            Remove();
        }

        void LvSrc_DragOver(object sender, DragEventArgs e) {
            // The mirror of LvDest_DragOver: only a drag that started in the destination list is
            // accepted here.
            if (e.Data.GetData(LvDest.SelectedItems.GetType()) == LvDest.SelectedItems) {
                e.Effect = DragDropEffects.Move;
            } else { e.Effect = DragDropEffects.None; }
        }

        void _lvSrc_ItemDrag(object sender, ItemDragEventArgs e) {
            if (_readOnly) return;
            LvSrc.DoDragDrop(LvSrc.SelectedItems, DragDropEffects.Move);
        }

        void _lvDest_DoubleClick(object sender, EventArgs e) {
            if (!_moveOnDoubleClic) return;
            Remove();
        }

        void _lvDest_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Delete) {
                Remove();
            }
        }

        #endregion

        /// <summary>
        /// LvSrc and LvDest must be set first; both lists are cleared and rebuilt, and the source
        /// table must have "Id" and "Content" columns.
        /// </summary>
        public void Load(System.Data.DataTable srcDataTable, SOLVEVAN_Table destTable) {
            this.srcDataTable = srcDataTable;

            this.destTable = destTable;
            LvSrc.Items.Clear();
            LvDest.Items.Clear();

            foreach (DataRow dr in srcDataTable.Rows) {
                // The Id passes through ToInt32 with 0 as its argument, so the key looked up below
                // is that result and not the raw cell value.
                object i= dr["Id"].ToInt32(0);
                string content = dr["Content"].ToString();
                CreateItem(i, content);
            }
        }

        /// <summary>
        /// The id is stored as text in Name, and Add parses it back when it raises AddingNew.
        /// </summary>
        void CreateItem(object id, string content) {
            ListViewItem lvi = new ListViewItem();
            lvi.Name = id.ToString();
            lvi.Text = content;
            // A Row found by primary key means the item is already chosen, so it goes to the
            // destination list with that Row as its Tag.
            lvi.Tag = destTable.FindPrimaryKey(id);
            if (lvi.Tag == null) {
                LvSrc.Items.Add(lvi);
            }else {
                LvDest.Items.Add(lvi);
            }    
        }

        /// <summary>
        /// Throws when no AddingNew handler is attached, even if nothing is selected, but only
        /// after the read-only check has passed.
        /// </summary>
        public void Add() {
            if (_readOnly) return;
            if (AddingNew == null) throw new InvalidOperationException("Pas d'éviènement *AddingNew* renseigné.");
            // Walks backwards because removing an item from LvSrc also drops it from
            // SelectedItems. For three selected items, the indices 2, 1 and 0 stay valid as each
            // one leaves.
            for (int i = LvSrc.SelectedItems.Count - 1; i >= 0; i--) {
                ListViewItem lvi = LvSrc.SelectedItems[i];
                AddingNewRowEventArgs e = new AddingNewRowEventArgs(destTable, lvi.Name.ToInt32(-1), lvi.Text);
                OnAddingNew(e);
                // A handler that leaves NewRow null refuses that item, which then stays in the
                // source list.
                if(e.NewRow == null) continue;
                LvSrc.Items.Remove(lvi);
                lvi.Tag = e.NewRow;
                // The Row goes into destTable before the item is shown in the destination list,
                // and the Tag keeps it so Remove can find it later.
                destTable.NewRow(e.NewRow);
                LvDest.Items.Add(lvi);
            }
        }

        public void Remove(){
            if (_readOnly) return;
            // Iterates backwards for the same reason as Add, since removing the item from LvDest
            // shrinks SelectedItems.
            for (int i = LvDest.SelectedItems.Count - 1; i >= 0; i--) {
                ListViewItem lvi = LvDest.SelectedItems[i];
                LvDest.Items.Remove(lvi);
                Row r = lvi.Tag as Row;
                // An item whose Tag is not a Row is still moved back, with no change to destTable.
                if (r!=null) {                     
                    destTable.Remove(r);                 
                }
                // Clearing the Tag restores the rule that source items carry no Row.
                lvi.Tag = null;
                LvSrc.Items.Add(lvi);
            }
        }

        public void SetReadOnly(bool value) {
            _readOnly = value;
        }


        /// <summary>
        /// Setting the properties to null runs their setters, which unhook every handler from the
        /// lists and buttons.
        /// </summary>
        protected override void Dispose(bool disposing) {
            LvSrc = null;
            LvDest = null;
            destTable = null;
            BtnRemove = null;
            BtnAdd = null;
            srcDataTable = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised once per selected item in Add; the handler builds the Row and returns it through
        /// e.NewRow.
        /// </summary>
        protected virtual void OnAddingNew(AddingNewRowEventArgs e) {
            if (AddingNew != null) {
                AddingNew(this, e);
            }
        }
    }
}
