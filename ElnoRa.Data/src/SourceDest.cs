/*
 * Implements a two-list picker in which items move between an active source list and a destination
 * list. The source list is lvSource, or lvSource2 when ShowSource2 is set. The add/remove buttons,
 * double-click, the Insert and Delete keys and drag-and-drop all end in Btn_AddClick or
 * Btn_RemoveClick. The lvSelected property decides which source list those moves and the
 * bool-based AddToListView overloads use, and UpdateLayout with UpdateEvents keeps the table
 * columns and source-side handlers in step with it. Each move copies the item's text, image key,
 * name, font and tag, raises DestAdd or DestRemove with the image key, and refuses any item whose
 * tag is an int above zero.
 */
using ValvoNia.UI;
using NormeLin;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Api.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace ElnoRa.Data
{
    [ToolboxBitmap(typeof(ListViewEx))]
    public partial class SourceDest : SpUserControl, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        /// <summary>
        /// Handler type for DestAdd and DestRemove; the event args are built from the moved item's
        /// ImageKey, which the AddToListView overloads fill from sKey.
        /// </summary>
        public delegate void MoveEventHandler(object sender, SPRowMoveEventArgs e);
        public event MoveEventHandler DestAdd;
        public event MoveEventHandler DestRemove;
        /// <summary>
        /// Raised with the inner ListViewEx as sender, not this control, plus the TargetLv that the
        /// sender maps to.
        /// </summary>
        public delegate void LvSelectedIndexChangedEventHandler(object sender, TargetLv targetLv);
        public event LvSelectedIndexChangedEventHandler SelectedIndexChanged;
        /// <summary>
        /// Shared empty-text header that is cloned into each list in Details view, so the three
        /// lists never share one ColumnHeader instance.
        /// </summary>
        private ColumnHeader column;
        private bool showsource2 = false;
        /// <summary>
        /// Stored by TypeSourceCreation; its setter also uses the value to decide whether
        /// btnCreateSource is shown.
        /// </summary>
        private Type typeSourceCreation;
        /// <summary>
        /// Set by SetReadOnly and checked first in both move methods, so the double-click, key and
        /// drop paths are blocked along with the button.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// Selects one of the three inner lists in the public per-list methods; the explicit values
        /// are 0, 1 and 2.
        /// </summary>
        public enum TargetLv
        {
            Source = 0,
            Source2 = 1,
            Dest = 2,
        }

     
        /// <summary>
        /// Resolves the active source list: lvSource2 when showsource2 is true, otherwise lvSource.
        /// Each move, RemoveSourceItem and the bool-based AddToListView overloads go through it, so
        /// toggling ShowSource2 redirects them all.
        /// </summary>
        private ListViewEx lvSelected
        {
            get
            {
                if (showsource2)
                {
                    return lvSource2;
                }
                else
                {
                    return lvSource;
                }
            }
        }

   

        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Obtient ou définit la couleur d'arrière-plan du contrôle.")]
        public override Color BackColor
        {
            get { return base.BackColor; }
            // Also pushes the colour to btnAddRemove, which sits between the lists and does not
            // follow this control's colour by itself.
            set
            {
                base.BackColor = value;
                btnAddRemove.BackColor = value;
            }
        }
        public string EnTeteSource { set => labelItem2.Text = value; }
        public string EnTeteSource2 { set => labelItem4.Text = value; }
        public string EnTeteDestination { set => labelItem1.Text = value; }

        /// <summary>
        /// Setting null hides btnCreateSource; any non-null Type shows it. There is no getter.
        /// </summary>
        public Type TypeSourceCreation 
        {
            set
            {
                typeSourceCreation = value;
                btnCreateSource.Visible = value != null;
            }
        }

        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Indique si le double-clic permet de déplacer un élément.")]
        public bool DoubleClickEnabled { get; set; } = true;
        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Permet d'affiche une deuxième listview Source.")]
        public bool ShowSource2
        {
            // Setting this calls UpdateLayout, which resizes the columns and moves the source-side
            // event handlers to the newly active list.
            get => showsource2;
            set
            {
                showsource2 = value;
                UpdateLayout();
            }
        }
        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(View.Tile)]
        [Description("Obtient ou définit la façon d'afficher les éléments dans les listview.")]
        public View View
        {
            // Reads only lvSource; the setter keeps all three lists equal, so lvSource stands for
            // all of them.
            get { return lvSource.View; }
            set
            {
                lvSource.View = value;
                lvSource2.View = value;
                lvDest.View = value;
                // Adds or removes the single hidden column each list needs, because Details view
                // shows nothing without a column.
                SetColumnHeaderStyle();
            }
        }

        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Obtient ou définit une valeur qui indique si le fait de cliquer sur un élément sélectionne aussi tous ses sous-éléments.")]
        public bool FullRowSelect
        {
            set
            {
                lvSource.FullRowSelect = value;
                lvSource2.FullRowSelect = value;
                lvDest.FullRowSelect = value;
            }
        }

        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Obtient ou définit une valeur indiquant si l'élément sélectionné dans le contrôle reste en surbrillance quand le focus passe à un autre contrôle.")]
        public bool HideSelection
        {
            set
            {
                lvSource.HideSelection = value;
                lvDest.HideSelection = value;
                lvSource2.HideSelection = value;
            }
        }
        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Obtient ou définit une valeur qui indique si la sélection est conservée après l'ajout ou la suppression d'éléments listes.")]
        public bool KeepSelection { get; set; } = false;

        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Définit si la sélection n'autorise qu'un seul élément dans la liste cible.")]
        public bool ExclusiveSelection { get;  set; } = false;
        /// <summary>
        /// InitializeComponent must run first so the lists exist. UpdateLayout then wires the drag,
        /// drop, key and double-click handlers on the active source list, and InitMouseAction wires
        /// resize and selection handlers on all three lists.
        /// </summary>
        public SourceDest()
        {
            InitializeComponent();
            UpdateLayout();
            InitMouseAction();
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
 
        }

        /// <summary>
        /// Besides disabling the button and drops, it stores isReadOnly so that keyboard and
        /// double-click moves also stop.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            btnAddRemove.Enabled = !value;
            lvDest.AllowDrop = !value;
            lvSource.AllowDrop = !value;
            lvSource2.AllowDrop = !value;
            btnCreateSource.Enabled = !value;
            isReadOnly = value;
        }

        /// <summary>
        /// ListView.Clear removes columns as well as items, so SetColumnHeaderStyle runs afterwards
        /// to restore the Details-view column.
        /// </summary>
        public void Clear()
        {
            lvDest.Clear();
            // clear en bas de la hierarchie
            lvSource.Clear();
            lvSource2.Clear();
            SetColumnHeaderStyle();
        }

        /// <summary>
        /// Removes only the items and keeps the columns, unlike Clear.
        /// </summary>
        public void ClearItems(TargetLv targetLv)
        {
            switch (targetLv)
            {
                case TargetLv.Source:
                    lvSource.Items.Clear();
                    break;
                case TargetLv.Source2:
                    lvSource2.Items.Clear();
                    break;
                case TargetLv.Dest:
                    lvDest.Items.Clear();
                    break;
            }
        }
        public void ClearSelectedItems(TargetLv targetLv)
        {
            switch (targetLv)
            {
                case TargetLv.Source:
                    lvSource.SelectedItems.Clear();
                    break;
                case TargetLv.Source2:
                    lvSource2.SelectedItems.Clear();
                    break;
                case TargetLv.Dest:
                    lvDest.SelectedItems.Clear();
                    break;
            }
        }

        public void SetMultiSelect(TargetLv targetLv, bool multiSelect)
        {
            switch (targetLv)
            {
                case TargetLv.Source:
                    lvSource.MultiSelect = multiSelect;
                    break;
                case TargetLv.Source2:
                    lvSource2.MultiSelect = multiSelect;
                    break;
                case TargetLv.Dest:
                    lvDest.MultiSelect = multiSelect;
                    break;
            }
        }

        /// <summary>
        /// Returns the first selected item of the chosen list, or null when nothing is selected.
        /// </summary>
        public ListViewItem GetSelectedItem(TargetLv targetLv)
        {
            ListViewItem item = null;
            switch (targetLv)
            {
                case TargetLv.Source:
                    if (lvSource.SelectedItems.Count > 0)
                    {
                        item = lvSource.SelectedItems[0];
                    }
                    break;
                case TargetLv.Source2:
                    if (lvSource2.SelectedItems.Count > 0)
                    {
                        item = lvSource2.SelectedItems[0];
                    }
                    break;
                case TargetLv.Dest:
                    if (lvDest.SelectedItems.Count > 0)
                    {
                        item = lvDest.SelectedItems[0];
                    }
                    break;
            }
            return item;
        }

        /// <summary>
        /// Returns the list's live collection, so changes made through it show up at once; it stays
        /// null only for a value outside the enum.
        /// </summary>
        public ListView.ListViewItemCollection GetItems(TargetLv targetLv)
        {
            ListView.ListViewItemCollection items = null;
            switch (targetLv)
            {
                case TargetLv.Source:
                    items = lvSource.Items;
                    break;
                case TargetLv.Source2:
                    items = lvSource2.Items;
                    break;
                case TargetLv.Dest:
                    items = lvDest.Items;
                    break;
            }
            return items;
        }

        /// <summary>
        /// Items[sKey] looks items up by Name, which only the TargetLv overload of AddToListView
        /// sets. If no item has that name the indexer returns null and setting Selected throws.
        /// </summary>
        public void SetSelectedItem(TargetLv targetLv, string sKey)
        {
            switch (targetLv)
            {
                case TargetLv.Source:
                    lvSource.Items[sKey].Selected = true;
                    break;
                case TargetLv.Source2:
                    lvSource2.Items[sKey].Selected = true;
                    break;
                case TargetLv.Dest:
                    lvDest.Items[sKey].Selected = true;
                    break;
            }
        }

        /// <summary>
        /// Suspends repainting of one list; each call should be paired with EndUpdate on the same
        /// TargetLv.
        /// </summary>
        public void BeginUpdate(TargetLv targetLv)
        {
            switch (targetLv)
            {
                case TargetLv.Source:
                    lvSource.BeginUpdate();
                    break;
                case TargetLv.Source2:
                    lvSource2.BeginUpdate();
                    break;
                case TargetLv.Dest:
                    lvDest.BeginUpdate();
                    break;
            }
        }

        public void EndUpdate(TargetLv targetLv)
        {
            switch (targetLv)
            {
                case TargetLv.Source:
                    lvSource.EndUpdate();
                    break;
                case TargetLv.Source2:
                    lvSource2.EndUpdate();
                    break;
                case TargetLv.Dest:
                    lvDest.EndUpdate();
                    break;
            }
        }
        /// <summary>
        /// The arguments go to Items.Add(text, imageKey): sAff becomes the visible text and sKey
        /// the ImageKey. The ImageKey is what the move events later report, and no Name is set
        /// here.
        /// </summary>
        public void AddToListView(string sKey, string sAff, bool bDest)
        {
            if (bDest)
            {
                lvDest.Items.Add(sAff, sKey);
            }
            else
            {
                lvSelected.Items.Add(sAff, sKey);
            }
        }
        public void AddToListView(string sKey, string sAff, bool bDest, object tag)
        {
            ListViewItem item = null;
            if (bDest)
            {

                item = lvDest.Items.Add(sAff, sKey);
            }
            else
            {
                item = lvSelected.Items.Add(sAff, sKey);

            }
            // Tag is set after the Add, so passing an int above zero makes the item unmovable, as
            // in the locked case of the TargetLv overload.
            item.Tag = tag;
        }

        /// <summary>
        /// Unlike the bool overloads, this one targets a list explicitly instead of going through
        /// lvSelected, and it also sets Name, so RemoveSourceItem and SetSelectedItem can find the
        /// item.
        /// </summary>
        public void AddToListView(string sKey, string sAff, TargetLv targetLv, bool bold = false, bool locked = false)
        {
            ListViewEx lvi = lvSource;
            switch (targetLv)
            {
                case TargetLv.Source2:
                    lvi = lvSource2;
                    break;
                case TargetLv.Dest:
                    lvi = lvDest;
                    break;
                default:
                    lvi = lvSource;
                    break;
            }

            if (lvi != null)
            {
                ListViewItem item = lvi.Items.Add(sAff, sKey);
                if (bold || locked)
                {
                    // The style flags combine; for example bold and locked both true give Bold |
                    // Italic, and locked alone gives Italic.
                    item.Font = new Font(Font.FontFamily, Font.Size, ((bold ? FontStyle.Bold : 0) | (locked ? FontStyle.Italic : 0)));
                }
                item.Name = sKey;
                // A locked item gets Tag 1, which the move loops treat as "do not move". An
                // unlocked item gets 0, which moves normally.
                item.Tag = locked ? 1 : 0;
         
            }
        }

        public void RemoveSourceItem(string sKey)
        {
           // RemoveByKey matches on Name, so only items whose Name equals sKey are removed, and
           // only from the active source list.
           this.lvSelected.Items.RemoveByKey(sKey);
        }

        private void SetColumnHeaderStyle()
        {
            // Columns are added only to lists that have none, so repeated View changes or Clear
            // calls never stack extra columns.
            if (View == View.Details)
            {
                if (column == null)
                {
                    column = new ColumnHeader() { Text = string.Empty };
                }
                if (lvSource.Columns.Count <= 0)
                {
                    lvSource.Columns.Add((ColumnHeader)column.Clone());
                    lvSource.HeaderStyle = ColumnHeaderStyle.None;
                }
                if (lvSource2.Columns.Count <= 0)
                {
                    lvSource2.Columns.Add((ColumnHeader)column.Clone());
                    lvSource2.HeaderStyle = ColumnHeaderStyle.None;
                }
                if (lvDest.Columns.Count <= 0)
                {
                    lvDest.Columns.Add((ColumnHeader)column.Clone());
                    lvDest.HeaderStyle = ColumnHeaderStyle.None;
                }
            }
            else
            {
                // Outside Details view the hidden column is not needed, so every list drops its
                // columns.
                lvSource.Columns.Clear();
                lvSource2.Columns.Clear();
                lvDest.Columns.Clear();
            }
            lvSource.Refresh();
            lvSource2.Refresh();
            lvDest.Refresh();
        }

        /// <summary>
        /// The percent columns always total 100 with the fixed 60-pixel button column. Showing the
        /// second source gives 25 + 25 + 50; hiding it gives 50 + 0 + 50, and lvSource and
        /// pnlSource2 then span both source columns.
        /// </summary>
        private void UpdateLayout()
        {
            lvSource2.Visible = pnlSource2.Visible = showsource2;
            if (showsource2)
            {
                sptable.ColumnStyles[0].Width = 25;
                sptable.ColumnStyles[1].Width = 25;
                sptable.SetColumnSpan(lvSource, 1);
                sptable.SetColumnSpan(pnlSource2, 1);
            }
            else
            {
                sptable.ColumnStyles[1].Width = 0;
                sptable.ColumnStyles[0].Width = 50;
                sptable.SetColumnSpan(lvSource, 2);
                sptable.SetColumnSpan(pnlSource2, 2);
            }
            // Must follow the showsource2 change so the handlers move to the list lvSelected now
            // returns.
            UpdateEvents();
        }

        private void InitMouseAction()
        {
            // All three lists share one resize handler, which keeps the single Details column
            // filling the list width.
            lvSource.Resize += new EventHandler(this.ListViewEx_SizeChanged);
            lvSource2.Resize += new EventHandler(this.ListViewEx_SizeChanged);
            lvDest.Resize += new EventHandler(this.ListViewEx_SizeChanged);
            lvSource.SelectedIndexChanged += LvSource_SelectedIndexChanged;
            lvSource2.SelectedIndexChanged += LvSource_SelectedIndexChanged;
            lvDest.SelectedIndexChanged += LvSource_SelectedIndexChanged;
            lvDest.DoubleClick += LvDest_DoubleClick;
        }
        /// <summary>
        /// Synchronise l'état des Event handlers en fonction de l'affichage de la deuxième liste source
        /// </summary>
        private void UpdateEvents()
        {
            // Detaches the handlers from the source list that just became inactive; removing a
            // delegate that was never attached does nothing.
            if (showsource2)
            {
                lvSource.ItemDrag -= ListViewEx_ItemDrag;
                lvSource.DoubleClick -= LvSelected_DoubleClick;
                lvSource.DragDrop -= ListViewEx_lvDestItemDrag;
                lvSource.DragOver -= lvSelected_DragOver;
                lvSource.KeyDown -= LvSelected_KeyDown;
            }
            else
            {
                lvSource2.ItemDrag -= ListViewEx_ItemDrag;
                lvSource2.DragOver -= lvSelected_DragOver;
                lvSource2.DragDrop -= ListViewEx_lvDestItemDrag;
                lvSource2.DoubleClick -= LvSelected_DoubleClick;
                lvSource2.KeyDown -= LvSelected_KeyDown;
            }
            // Detaching before attaching keeps exactly one subscription per handler, even when
            // UpdateLayout runs again with the same ShowSource2 value.
            lvSelected.ItemDrag -= ListViewEx_ItemDrag;
            lvSelected.DoubleClick -= LvSelected_DoubleClick;
            lvSelected.DragDrop -= ListViewEx_lvDestItemDrag;
            lvSelected.DragOver -= lvSelected_DragOver;
            lvSelected.KeyDown -= LvSelected_KeyDown;
            lvSelected.ItemDrag += ListViewEx_ItemDrag;
            lvSelected.DoubleClick += LvSelected_DoubleClick;
            lvSelected.DragDrop += ListViewEx_lvDestItemDrag;
            lvSelected.DragOver += lvSelected_DragOver;
            lvSelected.KeyDown += LvSelected_KeyDown;
        }
        /// <summary>
        /// Moves the selected items of the active source list into lvDest one by one. It stops at
        /// the first item whose Tag is an int above zero, and that item and any still-selected
        /// items stay where they are.
        /// </summary>
        private void Btn_AddClick(object sender, System.EventArgs e)
        {
            if (isReadOnly) { return; }
            if (ExclusiveSelection)
            {
                // enleve item deja exite dans la destination
                foreach (ListViewItem item in lvDest.Items)
                {
                    // Selects every destination item so the call to Btn_RemoveClick below sends
                    // them all back to the source first.
                    item.Selected = true;
                }
                bool keepSelection = KeepSelection;
                // KeepSelection is forced off while the items go back, so they do not arrive
                // selected in the source and get moved straight back by the loop below.
                KeepSelection = false;
                Btn_RemoveClick(sender, e);
                KeepSelection = keepSelection;
            }

            // si item sans tag, on r faire le comportement standard
            // si item avec tag de type int et > 0 pas de permission de faire le mouve

            while (lvSelected.SelectedItems.Count > 0)
            {
                ListViewItem selected = lvSelected.SelectedItems[0];
                if (selected.Tag is int && (int)selected.Tag > 0)
                {
                    // This returns from the whole method, not only the loop, so the focus step at
                    // the end is skipped.
                    return;
                }
                // Items.Add(text, imageKey) followed by the copies below carries over only text,
                // image key, name, font, selection state and tag; subitems are not copied.
                ListViewItem lvSel = lvDest.Items.Add(lvSelected.SelectedItems[0].Text, lvSelected.SelectedItems[0].ImageKey);
                lvSel.Name = selected.Name;
                lvSel.Font = selected.Font;
                lvSel.Selected = KeepSelection;
                lvSel.Tag = selected.Tag;
                //Déclenche l'événement DestAdd avec la clé de l'élément déplacé.
                RaiseDestAdd(lvSelected.SelectedItems[0].ImageKey);
                // Removing the item also drops it from SelectedItems, which shrinks the count and
                // lets the while loop end.
                lvSelected.SelectedItems[0].Remove();
            }

            // Le contrôle auquel l'élément selectionné se rapporte reçoit le focus
            if (KeepSelection)
            {
                lvDest.Focus();
            }
        }
        /// <summary>
        /// Mirror of Btn_AddClick: moves selected destination items back into the active source
        /// list and stops at the first item whose Tag is an int above zero.
        /// </summary>
        private void Btn_RemoveClick(object sender, System.EventArgs e)
        {
            if (isReadOnly) { return; }
            // si item sans tag, on r faire le comportement standard
            // si item avec tag de type int et > 0 pas de permission de faire le mouve

            while (lvDest.SelectedItems.Count > 0)
            {
                ListViewItem selected = lvDest.SelectedItems[0];
                if (selected.Tag is int  && (int)selected.Tag > 0)
                {
                    return;
                }
                // The item always returns to the active source list, whatever list it came from
                // when it was added.
                ListViewItem lvSel = lvSelected.Items.Add(lvDest.SelectedItems[0].Text, lvDest.SelectedItems[0].ImageKey);
                lvSel.Name = selected.Name;
                lvSel.Font = selected.Font;
                lvSel.Selected = KeepSelection;
                lvSel.Tag = selected.Tag;
                //Déclenche l'événement DestRemove avec la clé de l'élément déplacé.
                RaiseDestRemove(lvDest.SelectedItems[0].ImageKey);
                lvDest.SelectedItems[0].Remove();
            }

            if (KeepSelection)
            {
                // Le contrôle auquel l'élément selectionné se rapporte reçoit le focus
                lvSelected.Focus();
            }
        }

        private void LvSelected_DoubleClick(object sender, EventArgs e)
        {
            if (DoubleClickEnabled)
            {
                Btn_AddClick(sender, e);
            }
        }

        private void LvSelected_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal Keys.Insert exactly, so Insert pressed with Shift, Ctrl or Alt
            // does not trigger a move.
            if (e.KeyData == Keys.Insert)
            {
                Btn_AddClick(sender, e);
            }
        }

        private void LvDest_KeyDown(object sender, KeyEventArgs e)
        {
            // As with Insert, Delete with any modifier held does nothing.
            if (e.KeyData == Keys.Delete)
            {
                Btn_RemoveClick(sender, e);
            }
        }

        /// <summary>
        /// Runs on a drop onto lvDest. The drag payload is ignored; it moves whatever is currently
        /// selected in the active source list.
        /// </summary>
        private void ListViewItemdragdrop(object sender, DragEventArgs e)
        {
            Btn_AddClick(sender, e);
        }

        private void ListViewEx_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Starts the drag with the sending list as the payload. The drop handlers never read
            // it and act on the current selections instead.
            lvSource.DoDragDrop(sender, DragDropEffects.Copy);
        }

        private void ListViewEx_lvSelectedItemDrag(object sender, ItemDragEventArgs e)
        {
            lvDest.DoDragDrop(sender, DragDropEffects.Copy);
        }

        /// <summary>
        /// Runs on a drop onto the active source list and moves whatever is currently selected in
        /// lvDest back.
        /// </summary>
        private void ListViewEx_lvDestItemDrag(object sender, DragEventArgs e)
        {
            Btn_RemoveClick(sender, e);
        }

        private void lvSelected_DragOver(object sender, DragEventArgs e)
        {
            // Accepting every effect over any wired list lets the drop happen whatever effect the
            // drag offered.
            e.Effect = DragDropEffects.All;
        }

        private void ListViewEx_SizeChanged(object sender, System.EventArgs e)
        {
            if (View == View.Details)
            {
                ListViewEx item = (ListViewEx)sender;
                // In Details view each list has exactly one column, and this keeps it 10 pixels
                // narrower than the list, for example 132 wide gives 122.
                item.Columns[0].Width = item.Width - 10;   
            }
        }
        private void RaiseDestAdd(string key)
        {
            // The null check skips the event args when no one listens; this control is passed as
            // sender.
            if (DestAdd != null)
            {
                DestAdd(this, new SPRowMoveEventArgs(key));
            }
        }
        private void RaiseDestRemove(string key)
        {
            if (DestRemove != null)
            {
                DestRemove(this, new SPRowMoveEventArgs(key));
            }
        }

        private void LvSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = (ListViewEx)sender;
            TargetLv target = TargetLv.Source;
            // The comparisons run in order, and a sender matching none of the lists leaves the
            // default TargetLv.Source.
            if (item == lvDest)
            {
                target = TargetLv.Dest;
            }
            else if (item == lvSource2)
            {
                target = TargetLv.Source2;
            }
            else if (item == lvSource)
            {
                target = TargetLv.Source;
            }

            SelectedIndexChanged?.Invoke(sender, target);
        }

        /// <summary>
        /// Double-clicking the destination moves its selected items back, and DoubleClickEnabled
        /// gates this just as it gates the source-side double-click.
        /// </summary>
        private void LvDest_DoubleClick(object sender, EventArgs e)
        {
            if (DoubleClickEnabled)
            {
                Btn_RemoveClick(sender, e);
            }
        }
    }
}
