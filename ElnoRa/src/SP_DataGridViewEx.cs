/*
 * Extends a DotNetBar-based grid with a search and tool bar, a column-visibility menu, an
 * edit/read-only switch and keyboard shortcuts. Setup is deferred: the first paint outside design
 * mode, once the grid has a parent, calls SP_DataGridViewEx_Init. That method wraps the grid and a
 * new SP_DataGridViewBar in a TableLayoutPanel, wires the bar's buttons and the grid's own
 * context-menu buttons to the same handlers, and loads a saved layout when SaveConfig is set. Find
 * fills cells_Search, cell formatting paints those cells yellow, and the previous/next handlers
 * step through them using Current_Search_Index. The flag pairs canEditGrid/editGrid and
 * canShowToolBar/showToolBar gate each other through the Init methods, and the layout is written
 * back just before disposal.
 */
using Variables = ValvoNia.UI.Variables;
using Traduction = ValvoNia.Base.Traduction;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Most members that touch searchBar, btnNew, btnDelete, btnEditGrid or GridColumns assume
    /// SP_DataGridViewEx_Init has already run. Before the first real paint these are null, so
    /// calling those members earlier fails.
    /// </summary>
    public class SP_DataGridViewEx : SP_DataGridViewX
    {
        /// <summary>
        /// Four of these five handlers share the plain (sender, EventArgs) signature. Only the
        /// click delegate carries a NormeLinGridViewClicEventArgs with the row, column and hit
        /// type.
        /// </summary>
        public delegate void BtnNewInDataBaseClickEventHandler(object sender, EventArgs e);
        public delegate void BtnFindClickEventHandler(object sender, EventArgs e);
        public delegate void BtnNewClickEventHandler(object sender, EventArgs e);
        public delegate void KeyPressEnterEventHandler(object sender, EventArgs e);
        public delegate void NormeLinGridViewClicEventHandler(object sender, NormeLinGridViewClicEventArgs e);


        /// <summary>
        /// Created by CreateBarre during the deferred init and null until then. The handlers, the
        /// Init methods and the IndexColumnRecherche setter all reach into its controls.
        /// </summary>
        public SP_DataGridViewBar searchBar;
        /// <summary>
        /// The four ButtonItems below are the grid's own entries for the parent form's context
        /// menu. They mirror the bar's buttons, share their icons and click handlers, and their
        /// Enabled/Checked state is kept in step with the bar's by the Init methods.
        /// </summary>
        private ButtonItem btnDelete;
        private ButtonItem btnEditGrid;
        private ButtonItem btnNew;
        private ButtonItem btnSearchBar;
        private ContextMenuBar ContextMenuBar;

        /// <summary>
        /// Root item of the column-visibility menu. It has one checkable sub-item per column with a
        /// non-blank header, keyed by column name so the column events can find it again.
        /// </summary>
        private ButtonItem GridColumns;
        private bool showColumnContextMenu;
        private System.Drawing.Color Alternate_RowBackGround;
        private List<string> ColumnList;
        /// <summary>
        /// Cache filled by the Alternate_ContextMenu getter. It holds the menu the form's
        /// ContextMenuBar assigns to this grid, and Parent_ContextMenuBarObject holds that bar.
        /// </summary>
        private BaseItem Parent_ContextMenuBar;
        private ContextMenuBar Parent_ContextMenuBarObject;
        /// <summary>
        /// Index of the column Find searches. SP_DataGridViewEx_Init sets it to -2 and any negative
        /// value means no column is chosen yet, so Find picks the first visible column.
        /// </summary>
        private int index_SearchColumn;
        private List<DataGridViewCell> cells_Search; // Contient la liste des résultats de Ctrl + F
        /// <summary>
        /// Position of the current result within cells_Search. It is 0 after a successful Find, -1
        /// after init, and the previous/next handlers wrap it at both ends.
        /// </summary>
        private int Current_Search_Index;
        /// <summary>
        /// The two allow flags record the requested setting. The base class's
        /// AllowUserToAddRows/AllowUserToDeleteRows are what actually take effect, and InitDeleting
        /// and InitEditing can set them differently.
        /// </summary>
        private bool allowUserToAddRows;
        private bool allowUserToDeleteRows;
        private bool editGrid;
        /// <summary>
        /// canEditGrid gates editGrid, and canShowToolBar gates showToolBar. While a can-flag is
        /// false, InitEditing or InitToolBarShowHide ignore requests to change the paired flag.
        /// </summary>
        private bool canEditGrid;
        private bool showToolBar;
        private bool canShowToolBar;
        private bool saveConfig;
        private SP_ConfigDataGridViewEx gridConfig;
        private string sortString;
        /// <summary>
        /// Row that was current at the last current-cell change. Comparing against it lets
        /// CurrentRowChanged fire only on a row change, not on every cell move within the same row.
        /// </summary>
        private DataGridViewRow BeginEdit_Row;
        /// <summary>
        /// Set on the first qualifying paint, so the deferred init runs only once.
        /// </summary>
        private bool IsBeginInit_NormeLinGridViewEx;
        private IContainer components;

        public SP_DataGridViewEx()
            : base()
        {
            InitializeComponent();

            // Starting from an empty string means the SortString getter returns a non-null value
            // even if no sort was ever set.
            this.sortString = string.Empty;
        }

        /// <summary>
        /// Persists the layout only when SaveConfig is set and a config object exists. gridConfig
        /// is created only inside the deferred init, so a grid disposed before its first paint
        /// saves nothing.
        /// </summary>
        protected override void OnBeforeDispose(object sender, EventArgs e)
        {
            if (this.saveConfig) // si on désire sauvegarder les configurations
            {
                if (this.gridConfig != null) // Si une config existe
                {
                    this.gridConfig.SetConfig();
                }
            }
            base.OnBeforeDispose(sender, e);
        }


        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // The base paints the header first, and the icon is then drawn over it.
            base.OnCellPainting(e);

            if (e.RowIndex == -1) //si Row Header c'est à dire Columns
            {
                // On récupère le seul index de la colonne de la loupe
                if (e.ColumnIndex == this.index_SearchColumn)
                {
                    // The icon is 14x14 and sits 18 pixels in from the right edge. For example, a
                    // 120-pixel-wide header with 60 pixels of text leaves 60 > 32, so the icon is
                    // drawn at Right - 32 and centred vertically. With 95 pixels of text it leaves
                    // 25 and nothing is drawn.
                    Size imageSize = new Size(14, 14);
                    Point imageLocation = new Point();
                    Rectangle r = new Rectangle();
                    Image img = null;
                    img = ResourceDataGridView.Search as Image;

                    //On stock la longueur du texte
                    Size size = TextRenderer.MeasureText((string)e.FormattedValue, e.CellStyle.Font);
                    int textWidth = size.Width;

                    // s'il reste la place pour l'image à droite du texte
                    if (e.CellBounds.Width - textWidth > imageSize.Width + 18)
                    {
                        imageLocation = new Point(e.CellBounds.Right - (imageSize.Width + 18), e.CellBounds.Top + (e.CellBounds.Height / 2 - imageSize.Height / 2));

                        r = new Rectangle(imageLocation, imageSize);
                        e.Graphics.DrawImage(img, r);
                    }
                }
            }
        }


        /// <summary>
        /// Refreshes the bar caption with the search column's header after a rebind, if the stored
        /// index still fits the new column set. It then raises PropertyChanged for DataSource
        /// before the base handles the change.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            // si la datagridview a des colonnes, que le nb de colonnes est supérieur à l'index de recherche et que l'index est valide
            if (this.Columns.Count > this.IndexColumnRecherche && this.IndexColumnRecherche >= 0)
            {
                // la barre existe
                if (this.searchBar != null)
                {
                    // on affiche le bon texte pour la recherche
                    this.searchBar.tbSearch.Caption = this.Columns[this.IndexColumnRecherche].HeaderText;
                    // on redessine la barre de menu
                    this.searchBar.bar1.Invalidate();
                }
            }

            this.OnPropertyChanged(nameof(DataSource));
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Fires CurrentRowChanged once per row change. Moving between cells of the same row leaves
        /// BeginEdit_Row equal to CurrentRow and raises nothing.
        /// </summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            // si la ligne courante est différent de la ligne asscocier à la cellule courante
            if (this.BeginEdit_Row != this.CurrentRow)
            {
                this.BeginEdit_Row = CurrentRow;
                this.OnCurrentRowChanged();
            }
            base.OnCurrentCellChanged(e);
        }


        /// <summary>
        /// A header value change on the search column updates the bar caption, so the caption
        /// follows a renamed header.
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // On se dirige vers la colonne de recherche
            if(e.ColumnIndex == this.index_SearchColumn)
            {
                // on est sur le row Header donc on se trouve sur la cellule de recherche
                if (e.RowIndex == -1)
                {
                    //Affiche la bar de recherche courante
                    if(this.searchBar != null)
                    {
                        this.searchBar.tbSearch.Caption = this.Columns[e.ColumnIndex].HeaderText;
                        this.searchBar.bar1.Invalidate();
                    }
                }
            }
            base.OnCellValueChanged(e);
        }

        #region Rendering

        /// <summary>
        /// Three passes run in order, each able to override the previous one. First, per-cell
        /// read-only is taken from an IReadOnlyPropertyObject row. Next, the background is set:
        /// mandatory colour in edit mode, or the renderer's normal row colour for non-editable
        /// cells. Last, search hits are painted yellow, so a hit stays yellow even when the cell is
        /// read-only or mandatory.
        /// </summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);


            //Lié à la proporiété devComponent readOnlyProperty
            if (!this.ReadOnly)
            {
                if (!this.Columns[e.ColumnIndex].ReadOnly)
                {
                    if (this.Rows[e.RowIndex].DataBoundItem != null)
                    {
                        IReadOnlyPropertyObject rop = this.Rows[e.RowIndex].DataBoundItem as IReadOnlyPropertyObject;
                        if (rop != null)
                        {
                            // Cells in edit mode are skipped so that changing ReadOnly on them
                            // does not disturb the edit caret.
                            if (!this.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)  // ajout de cette condition pour éviter les erreurs de curseurs sur la cellule en cours d'édition
                            {
                                this.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = rop.IsReadOnlyProperty(this.Columns[e.ColumnIndex].DataPropertyName);
                            }
                        }
                    }
                }
            }


            //Rendu visuel des propriétés readOnly et obligatoires
            if (this.ReadOnly == false && this.Columns[e.ColumnIndex].ReadOnly == false &&
                                    this.Rows[e.RowIndex].ReadOnly == false && this.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly == false)
            {
                // on définit le style de la cellule en fonction de si elle est obligatoire ou pas
                if (this.EditGrid)
                {
                    // The mandatory colour is applied only in edit mode and only when the bound
                    // row implements IMandatoryPropertyObject, asked by the column's
                    // DataPropertyName.
                    IMandatoryPropertyObject mpo = this.Rows[e.RowIndex].DataBoundItem as IMandatoryPropertyObject;
                    if (mpo != null)
                    {
                        if (mpo.IsMandatoryField(this.Columns[e.ColumnIndex].DataPropertyName))
                        {
                            e.CellStyle.BackColor = Variables.ColorChampObligatoire;
                        }
                    }
                }
            }
            else // si la cellule n'a pas les propriétés pour changer
            {
                // The cast requires the global DotNetBar renderer to be an Office2007Renderer; any
                // other renderer makes this line throw. The result is also stored in
                // Alternate_RowBackGround.
                this.Alternate_RowBackGround = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start;
                e.CellStyle.BackColor = Alternate_RowBackGround;
            }


            // si la cellule est contenue dans la table des résultats
            if (this.cells_Search != null)
            {
                // Contains is a linear search over the result list. Every formatted cell pays for
                // it while a search is active.
                if (this.cells_Search.Contains(this.Rows[e.RowIndex].Cells[e.ColumnIndex]) == true)
                {
                    e.CellStyle.BackColor = Color.Yellow;
                }
            }
        }

        #endregion


        #region Events Overrides

        /// <summary>
        /// The checks run as a chain, so order matters. Insert without Ctrl adds a row, Escape
        /// clears the search, and Alt+F is tested before plain F so Alt+F picks the search column
        /// instead of running a search. The remaining keys are Enter, Ctrl+Insert, Ctrl+B,
        /// Backspace and Alt+Up/Down. The base handler runs afterwards in every case.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && e.Control == false)
            {
                this.btnNew_Click(this, new EventArgs());
            }
            else
            {
                // touche escape, effacer les recherches en cours
                if (e.KeyCode == Keys.Escape)
                {
                    // Clears the result list but keeps it allocated. The search box, result count
                    // and grid are then repainted so the yellow highlighting goes away.
                    if (this.cells_Search != null)
                    {
                        this.cells_Search.Clear();

                        // effacer définitif
                        this.searchBar.tbSearch.TextBox.Text = "";
                        this.searchBar.btnNbSelection.Text = "";
                        this.searchBar.bar1.Refresh();
                        this.Refresh();
                    }
                }
                else
                {
                    if (e.KeyCode == Keys.F && e.Alt)
                    {
                        // on selectionne la colonne sur laquelle on a appuyer
                        if (this.CurrentCell != null)
                        {
                            // Setting the property, not the field, also updates the caption and
                            // clears the search text and results.
                            this.IndexColumnRecherche = this.CurrentCell.ColumnIndex;
                        }
                    }
                    else
                    {
                        //affichage/ masquage barre de recherche
                        if (e.KeyCode == Keys.F)
                        {
                            // F is matched here without a modifier check other than the Alt case
                            // above. Only Alt+F changes the search column; any other F press goes
                            // through btnFind_Click, which runs Find and raises ClickBtnFind.
                            this.btnFind_Click(this, new EventArgs());
                        }
                        else
                        {
                            // Enter is swallowed so the control does not beep, and it is surfaced
                            // as the KeyPressEnter event.
                            if (e.KeyCode == Keys.Return)
                            {
                                //Eviter le ding
                                e.SuppressKeyPress = true;
                                this.OnKeyPressEnter(this, new EventArgs());
                            }
                            else
                            {
                                //Changer l'edition de la grid
                                if (e.KeyCode == Keys.Insert && e.Control == true)
                                {
                                    //Verifier que l'on peut editer le grid
                                    if (this.searchBar.btnEditGrid.Enabled == true)
                                    {
                                        this.btnEditGrid_Click(this, new EventArgs());
                                    }
                                }
                                else
                                {
                                    if (e.KeyCode == Keys.B && e.Control == true)
                                    {
                                        this.btnOuvrirFermerBar_Click(this, new EventArgs());
                                    }
                                    else
                                    {
                                        //Effacer derniere lettre tbSearch
                                        if (e.KeyCode == Keys.Back)
                                        {
                                            // Backspace edits the search text only in read-only
                                            // mode. In edit mode the key is left to the cell
                                            // editor.
                                            if (this.EditGrid == false && this.searchBar.tbSearch.TextBox.Text.Length > 0)
                                            {
                                                this.searchBar.tbSearch.TextBox.Text = this.searchBar.tbSearch.TextBox.Text.Substring(0, this.searchBar.tbSearch.TextBox.Text.Length - 1);
                                            }
                                        }
                                        else
                                        {
                                            //Changer colonne recherche precedente
                                            if (e.KeyCode == Keys.Up && e.Alt)
                                            {
                                                // Alt+Up/Down step through results with wrap-around.
                                                // SuppressKeyPress stops the grid from also moving
                                                // the current row.
                                                this.btnPrecedent_Click(this, new EventArgs());
                                                e.SuppressKeyPress = true;
                                            }
                                            else
                                            {
                                                //Changer colonne recherche suivante
                                                if (e.KeyCode == Keys.Down && e.Alt)
                                                {
                                                    this.btnSuivant_Click(this, new EventArgs());
                                                    e.SuppressKeyPress = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Columns added after the deferred init get a menu item here. Columns that already exist
        /// at init are covered by InitializeContextMenus, because GridColumns is still null before
        /// then. Columns with blank headers never get an item.
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            if (this.DesignMode == false)
            {
                // un item existe et si le texte de la colonne n'est pas null
                if (this.GridColumns != null)
                {
                    if (e.Column.HeaderText.Trim() != string.Empty)
                    {
                        ButtonItem itemCTX = new ButtonItem(e.Column.Name, e.Column.HeaderText);
                        itemCTX.Checked = e.Column.Visible;

                        // permet d'afficher le bouton sous forme de cochage pour visibilté des colonnes / quand false le check est séparé
                        itemCTX.AutoCheckOnClick = true;
                        // The item is visible only if the column was visible when it was added.
                        // Hidden columns therefore get an item that is also hidden, which
                        // SetColumnContextMenu_HideColumn can change later.
                        itemCTX.Visible = e.Column.Visible;
                        itemCTX.CheckedChanged += new EventHandler(showHideColumn);
                        this.GridColumns.SubItems.Add(itemCTX);
                    }
                }
            }
            base.OnColumnAdded(e);
        }

        /// <summary>
        /// Removes the matching menu item and detaches its handler first, so a removed column's
        /// item cannot try to toggle a column that no longer exists.
        /// </summary>
        protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
        {
            if (this.DesignMode == false)
            {
                if (this.GridColumns != null)
                {
                    //si la colonne en cours de suppresion existe vraiement dans la table des sous items
                    if (this.GridColumns.SubItems.Contains(e.Column.Name))
                    {
                        ButtonItem item = this.GridColumns.SubItems[e.Column.Name] as ButtonItem;
                        if (item != null)
                        {
                            // on désinscrit l'évenement
                            item.CheckedChanged -= new EventHandler(showHideColumn);
                        }

                        // on supprime la sous item lié au nom de la column
                        this.GridColumns.SubItems.Remove(this.GridColumns.SubItems[e.Column.Name]);
                    }
                }
            }
            base.OnColumnRemoved(e);
        }

        /// <summary>
        /// Keeps the menu item text in step with the column header. Columns without an item, such
        /// as those with blank headers, are skipped by the null check.
        /// </summary>
        protected override void OnColumnHeaderCellChanged(DataGridViewColumnEventArgs e)
        {
            if (this.DesignMode == false)
            {
                if (this.GridColumns != null)
                {
                    //si la colonne de l'évenement existe bien dans les souscolonnes du contextBar
                    if (this.GridColumns.SubItems[e.Column.Name] != null)
                    {
                        this.GridColumns.SubItems[e.Column.Name].Text = e.Column.HeaderText;
                    }
                }
            }
            base.OnColumnHeaderCellChanged(e);
        }

        /// <summary>
        /// A right-click on a column header makes that column the search column and discards the
        /// previous results entirely. cells_Search is set to null, so the highlighting disappears
        /// and Find starts a fresh list.
        /// </summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // si l'évenement est un clic droit
            if (e.Button == MouseButtons.Right)
            {
                this.IndexColumnRecherche = e.ColumnIndex;

                if (this.cells_Search != null)
                {
                    this.cells_Search.Clear();
                    this.cells_Search = null;
                }
            }
            base.OnColumnHeaderMouseClick(e);
        }

        /// <summary>
        /// On a right-click the form's context menu is first detached from the grid and then
        /// reattached only for cell hits, so the menu appears on cells but not on headers. The
        /// top-left corner shows the column menu instead. Row-header and empty-area right-clicks
        /// never reach the base handler.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // on affecte le context menu à la gridview si elle ne le possède pas cela évite d'attendre que la fénêtre est ouverte
                if (this.Alternate_ContextMenu != null)
                {
                    this.Parent_ContextMenuBarObject.SetContextMenuEx(this, null);
                }


                DataGridView.HitTestInfo hit = this.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.TopLeftHeader)
                {
                    if (this.showColumnContextMenu == true)
                    {
                        // The column menu pops up at the mouse position converted to screen
                        // coordinates, and only when ShowColumnContextMenu is true.
                        this.GridColumns.Popup(this.PointToScreen(new Point(e.X, e.Y)));
                    }
                }
                else if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    base.OnMouseDown(e);
                }
                else if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    if (this.Alternate_ContextMenu != null)
                    {
                        this.Parent_ContextMenuBarObject.SetContextMenuEx(this, Alternate_ContextMenu);
                    }

                    base.OnMouseDown(e);
                }

            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// The deferred init waits for a paint with a parent outside design mode because
        /// CreateBarre inserts a panel into Parent. On later paints the parent is that panel, and
        /// its background is made transparent.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // le parant n'a pas le même background que la grid
            if (this.Parent != null)
            {
                // verifions que l'on est pas en mode conception, dans la grid
                if (this.DesignMode == false)
                {
                    if (this.IsBeginInit_NormeLinGridViewEx == true)
                    {
                        this.Parent.BackColor = Color.Transparent;
                    }
                    else
                    {
                        this.IsBeginInit_NormeLinGridViewEx = true;

                        // creition des outils associés à la grid pour amelorer l'affichage
                        this.SP_DataGridViewEx_Init();
                    }
                }
            }
            base.OnPaint(pe);
        }

        #endregion

        #region Private Functions
        /// <summary>
        /// The order is required. CreateBarre creates searchBar, which the event wiring and
        /// InitializeButtons read for icons. Update_ContextItemEnablings needs the four buttons,
        /// and InitializeContextMenus creates GridColumns for the column events.
        /// </summary>
        private void SP_DataGridViewEx_Init()
        {
            this.CreateBarre();

            this.SetBarresActions_Events(this.searchBar);

            this.InitializeButtons();

            this.Update_ContextItemEnablings();
            this.InitializeContextMenus();

            // Initialisation de la recherche
            this.cells_Search = null;
            this.Current_Search_Index = -1;
            // -2 marks no chosen column. The Alt+F or right-click paths and Find's fallback pick a
            // real index later.
            this.index_SearchColumn = -2;
            this.searchBar.tbSearch.Caption = "";

            // Initialisation des états de la grille
            this.allowUserToAddRows = false;
            base.AllowUserToAddRows = this.allowUserToAddRows;
            this.allowUserToDeleteRows = true;
            base.AllowUserToDeleteRows = this.allowUserToDeleteRows;
            this.editGrid = false;
            this.searchBar.btnEditGrid.Checked = this.editGrid;
            this.showToolBar = false;
            this.canShowToolBar = true;

            // CanEditGrid and CanShowToolBar are raised before their paired Init calls because
            // InitEditing and InitToolBarShowHide ignore requests while those flags are false. The
            // net result is: toolbar hidden, read-only mode, and delete and add enabled subject to
            // selection.
            this.InitCanToolBarShowHide(true);
            this.InitToolBarShowHide(false);
            this.InitCanEditing(true);
            this.InitEditing(false);
            this.InitDeleting(true);
            this.InitAdding(true);

            this.BeginEdit_Row = null;

            // chargement de la configuration sauvegardée
            if (this.saveConfig)
            {
                this.gridConfig = new SP_ConfigDataGridViewEx(this);
                this.gridConfig.GetConfig();
            }
        }


        /// <summary>
        /// Button names are prefixed with the grid's name so that several grids on one form give
        /// distinct item names. Icons are copied from the bar's buttons, so searchBar must already
        /// exist.
        /// </summary>
        private void InitializeButtons()
        {
            // on créer les nouveaux boutons associés à la dataGridview
            this.btnNew = new DevComponents.DotNetBar.ButtonItem(this.Name + "_New", ResourceDataGridView.Name_btnNew);
            this.btnEditGrid = new DevComponents.DotNetBar.ButtonItem(this.Name + "_EditGrid", ResourceDataGridView.Name_btnEditGrid);
            this.btnDelete = new DevComponents.DotNetBar.ButtonItem(this.Name + "_Delete", ResourceDataGridView.Name_btnDelete);
            this.btnSearchBar = new DevComponents.DotNetBar.ButtonItem(this.Name + "_SearchBar", ResourceDataGridView.Name_SearchBar);

            this.btnSearchBar.Icon = ResourceDataGridView.Icone_SearchBar;
            this.btnNew.Icon = this.searchBar.btnNew.Icon;
            this.btnEditGrid.Icon = this.searchBar.btnEditGrid.Icon;
            this.btnDelete.Icon = this.searchBar.btnDelete.Icon;

            this.btnNew.AlternateShortCutText = "Ctrl+Ins";
            this.btnEditGrid.AlternateShortCutText = "Ctrl+I";
            this.btnDelete.AlternateShortCutText = "Ctrl+Del";
            this.btnSearchBar.AlternateShortCutText = "Ctrl+B";

            // On affecte les fonctions aux boutons
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            this.btnEditGrid.Click += new EventHandler(this.btnEditGrid_Click);
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnSearchBar.Click += new EventHandler(this.btnOuvrirFermerBar_Click);
        }

        /// <summary>
        /// Builds the column menu from the columns present at init time, with one checkable item
        /// per column that has a non-blank header. Toggling an item's check runs showHideColumn,
        /// which shows or hides the column of the same name.
        /// </summary>
        private void InitializeContextMenus()
        {
            this.ContextMenuBar = new ContextMenuBar();
            this.GridColumns = new ButtonItem("GridColumns");
            this.ColumnList = new List<string>();
            this.ContextMenuBar.Items.Add(this.GridColumns);
            foreach (DataGridViewColumn colonne in this.Columns)
            {
                // On s'assure que le texte de la cellule ne soit pas null
                if (colonne.HeaderText.Trim() != string.Empty)
                {
                    ButtonItem itemCTX = new ButtonItem(colonne.Name, colonne.HeaderText);
                    itemCTX.Checked = colonne.Visible;
                    // permet d'afficher le bouton sous forme de cochage pour visibilté des colonnes / quand false le check est séparé
                    itemCTX.AutoCheckOnClick = true;
                    itemCTX.Visible = colonne.Visible;
                    itemCTX.CheckedChanged += new EventHandler(showHideColumn);

                    this.GridColumns.SubItems.Add(itemCTX);
                }
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Wraps the grid in a one-column TableLayoutPanel that takes the grid's size, location and
        /// anchor. The search bar fills the first row, which is auto-sized. The
        /// grid goes in the second row, which is sized as a 100 percent row. Adding the panel to Parent
        /// before adding this grid to it is what moves the grid out of its old container, so Parent
        /// must not be null here.
        /// </summary>
        private void CreateBarre()
        {
            // Layout is suspended while the grid changes container, size and dock.
            // ResumeLayout(false) followed by PerformLayout then applies everything in one pass.
            this.SuspendLayout();

            // entre la table padre et le form courant
            TableLayoutPanel tabP = new TableLayoutPanel();

            //redefinition des dimensions des parents          
            {
                // on definit la vue sur un seul colonne
                tabP.ColumnCount = 1;

                // pour le placer correctement nous ajouterons 2 lignes .
                tabP.RowCount = 2;

                // Ajout des régles de dimensions
                tabP.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                // The bar's row is auto-sized so it grows and shrinks as bar controls are shown or
                // hidden. The grid's 100% row takes the rest.
                tabP.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                tabP.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

                // mettre a jour les dimensions des nouveaux objets avec celles de la datagridView en cours
                tabP.Size = new Size(this.Size.Width, this.Size.Height);

                // mettre a jour les dimensions des nouveaux objets avec celles de la datagridView en cours
                tabP.Anchor = this.Anchor;

                Point p = new Point(this.Location.X, this.Location.Y);
                tabP.Location = p;
            }

            //Creation du panel
            tabP.Name = this.Name + "_Panels";

            //***** Insertion sur la fenetre principale ******
            Parent.Controls.Add(tabP);

            //Creation de la searchBar
            this.searchBar = new SP_DataGridViewBar();
            this.searchBar.Location = new Point(0, 0);
            this.searchBar.Dock = DockStyle.Fill;
            this.searchBar.Margin = new Padding(0);

            // autodimensionnement des nouveaux objets au changement de dimensions du form propriétaire
            this.Dock = DockStyle.Fill;

            // ********** Insertion des nouveaux objets dans la zone de la datagridView
            tabP.Controls.Add(this.searchBar, 0, 0);
            tabP.Controls.Add(this, 0, 1);

            this.Margin = new Padding(0);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each of the four buttons is removed if present and then inserted at position 0 in the
        /// order SearchBar, Delete, EditGrid, New. The menu ends up as New, EditGrid, Delete,
        /// SearchBar followed by the form's own items. Removing first means repeated calls never
        /// add duplicates.
        /// </summary>
        private void Update_ContextItemEnablings()
        {
            if (this.DesignMode == false)
            {
                if (this.btnDelete != null && this.btnEditGrid != null && this.btnNew != null && this.btnSearchBar != null)
                {
                    BaseItem menu = this.Alternate_ContextMenu;
                    if (menu != null)
                    {
                        if (menu.SubItems.Contains(this.btnDelete))
                        {
                            menu.SubItems.Remove(this.btnDelete);
                        }

                        if (menu.SubItems.Contains(this.btnEditGrid))
                        {
                            menu.SubItems.Remove(this.btnEditGrid);
                        }

                        if (menu.SubItems.Contains(this.btnNew))
                        {
                            menu.SubItems.Remove(this.btnNew);
                        }

                        if (menu.SubItems.Contains(this.btnSearchBar))
                        {
                            menu.SubItems.Remove(this.btnSearchBar);
                        }

                        menu.SubItems.Add(this.btnSearchBar, 0);
                        menu.SubItems.Add(this.btnDelete, 0);
                        menu.SubItems.Add(this.btnEditGrid, 0);
                        menu.SubItems.Add(this.btnNew, 0);

                        // séparation entre les boutons de la grille et les autres éléments
                        if (menu.SubItems.Count > 4)
                        {
                            menu.SubItems[4].BeginGroup = true;
                        }

                        // Every sub-item is cast to ButtonItem, so the form's menu for this grid
                        // must contain only ButtonItems.
                        for (int i = 0; i < menu.SubItems.Count; i++)
                        {
                            ((ButtonItem)menu.SubItems[i]).ImageFixedSize = new System.Drawing.Size(16, 16);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete is enabled only if the flag allows it and the selection holds a real row. For
        /// example, one selected row that is the new-row placeholder leaves delete disabled, while
        /// two selected rows enable it. The bar button, the menu button and the base class's
        /// AllowUserToDeleteRows are set together.
        /// </summary>
        private void InitDeleting(bool value)
        {
            this.allowUserToDeleteRows = value;

            bool canDelete = false;
            // au moins une ligne sélectionnée qui n'est pas la ligne d'ajout
            if (this.SelectedRows.Count > 1 || (this.SelectedRows.Count == 1 && !this.SelectedRows[0].IsNewRow))
            {
                canDelete = this.allowUserToDeleteRows;
            }

            if (canDelete)
            {
                this.searchBar.btnDelete.Enabled = true;
                this.btnDelete.Enabled = true;
                base.AllowUserToDeleteRows = true;
            }
            else
            {
                this.searchBar.btnDelete.Enabled = false;
                this.btnDelete.Enabled = false;
                base.AllowUserToDeleteRows = false;
            }
        }

        /// <summary>
        /// Only the New buttons follow this flag. The base class's AllowUserToAddRows is left
        /// untouched here; InitEditing is what lowers it.
        /// </summary>
        private void InitAdding(bool value)
        {
            this.allowUserToAddRows = value;

            if (this.allowUserToAddRows)
            {
                this.btnNew.Enabled = true;
                this.searchBar.btnNew.Enabled = true;
            }
            else
            {
                this.searchBar.btnNew.Enabled = false;
                this.btnNew.Enabled = false;
            }
        }

        /// <summary>
        /// The flag is stored even before the bar exists. Disabling editing first leaves edit mode
        /// through InitEditing while CanEditGrid is still true, and only then greys out both
        /// buttons.
        /// </summary>
        private void InitCanEditing(bool value)
        {
            this.canEditGrid = value;
            if (this.searchBar == null)
            {
                return;
            }

            if (!this.canEditGrid)
            {
                this.InitEditing(false);
                this.btnEditGrid.Enabled = false;
                this.searchBar.btnEditGrid.Enabled = false;
            }
            else
            {
                this.searchBar.btnEditGrid.Enabled = true;
                this.btnEditGrid.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing at all while CanEditGrid is false. The steps after this are: move off the
        /// new-row placeholder when leaving edit mode, sync both buttons, switch selection mode,
        /// re-seat the current cell, adjust row adding and read-only, raise ClickBtnNewInDataBase
        /// and repaint.
        /// </summary>
        private void InitEditing(bool value)
        {
            if (this.CanEditGrid)
            {
                this.editGrid = value;
                if (this.searchBar == null)
                {
                    return;
                }

                // The placeholder check runs only on a real state change, detected by the bar
                // button still showing the old state.
                if (this.searchBar.btnEditGrid.Checked != this.editGrid)
                {
                    // en sortie d'édition, on quitte la ligne d'ajout
                    if (this.CurrentCell != null)
                    {
                        // If the current cell is on the last row when leaving edit mode, it moves
                        // up one row, but only while adding rows is allowed. With a single row the
                        // current cell is cleared instead.
                        if (!this.editGrid && this.CurrentCell.RowIndex == this.Rows.Count - 1)
                        {
                            if (this.Rows.Count > 1)
                            {
                                if (base.AllowUserToAddRows)
                                {
                                    this.CurrentCell = this.Rows[this.CurrentCell.RowIndex - 1].Cells[this.CurrentCell.ColumnIndex];
                                }
                            }
                            else if (this.Rows.Count == 1)
                            {
                                this.CurrentCell = null;
                            }
                        }
                    }
                }

                this.searchBar.btnEditGrid.Checked = this.editGrid;
                this.btnEditGrid.Checked = this.editGrid;

                // Edit mode uses single-row, row-header selection so cells can be edited.
                // Read-only mode uses full-row multi-selection so several rows can be deleted at
                // once.
                if (this.editGrid)
                {
                    this.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                    this.MultiSelect = false;
                }
                else
                {
                    this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    this.MultiSelect = true;
                }

                // on réaffecte la cellule courante pour rafraîchir son état
                if (this.CurrentCell != null)
                {
                    // Setting CurrentCell to null and back forces the grid to re-enter the cell
                    // under the new read-only and selection settings.
                    DataGridViewCell cell = this.CurrentCell;
                    this.CurrentCell = null;
                    this.CurrentCell = cell;
                }

                // This only ever lowers the base flag. When AllowUserToAddRows is already false,
                // entering edit mode leaves it false.
                if (base.AllowUserToAddRows)
                {
                    base.AllowUserToAddRows = this.editGrid;
                }

                this.ReadOnly = !this.editGrid;
                // ClickBtnNewInDataBase is raised on every pass through here, whichever direction
                // the mode changed.
                this.OnClickBtnNewInDataBase();
                this.Refresh();
            }
        }

        /// <summary>
        /// The flag is stored even before the bar exists. Disabling first hides the bar through
        /// InitToolBarShowHide while CanShowToolBar is still true, then hides the bar's open
        /// button. The menu's search-bar button follows the value in both cases.
        /// </summary>
        private void InitCanToolBarShowHide(bool value)
        {
            this.canShowToolBar = value;
            if (this.searchBar == null)
            {
                return;
            }

            if (!this.canShowToolBar)
            {
                this.InitToolBarShowHide(false);
                this.searchBar.btnOuvrirBar.Visible = false;
            }
            else
            {
                this.searchBar.btnOuvrirBar.Visible = true;
            }

            this.btnSearchBar.Visible = value;
        }

        /// <summary>
        /// Ignored while CanShowToolBar is false. bar1 and the open button are always shown in
        /// opposite states, so exactly one of them is visible after the call.
        /// </summary>
        private void InitToolBarShowHide(bool value)
        {
            if (this.CanShowToolBar)
            {
                this.showToolBar = value;
                if (this.searchBar == null)
                {
                    return;
                }
                this.btnSearchBar.Checked = value;

                this.SuspendLayout();
                this.searchBar.bar1.Visible = this.showToolBar;
                this.searchBar.btnOuvrirBar.Visible = !this.showToolBar;
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Searches only the search column and stores the matching cells in a new list. A leading
        /// and/or trailing '?' chooses the match type: "abc" means equal, "abc?" means starts with,
        /// "?abc" means ends with, and "?abc?" means contains. A lone "?" becomes empty and
        /// searches nothing.
        /// </summary>
        private void Find()
        {
            string text = this.searchBar.tbSearch.TextBox.Text.Trim();

            if (string.IsNullOrEmpty(text) == false)
            {
                // un '?' au début et/ou à la fin indique une recherche de fin, de début ou de contenu
                bool startJoker = text[0] == '?';
                // The text was trimmed and found non-empty just above, so indexing the first and
                // last characters is in range.
                bool endJoker = text[text.Length - 1] == '?';

                if (!startJoker && endJoker)
                {
                    text = text.Substring(0, text.Length - 1);
                }
                else if (startJoker && !endJoker)
                {
                    text = text.Substring(1, text.Length - 1);
                }
                else if (startJoker && endJoker)
                {
                    if (text.Length >= 2)
                    {
                        text = text.Substring(1, text.Length - 2);
                    }
                    else
                    {
                        text = "";
                    }
                }

                if (text.Length > 0 && this.Columns.Count > 0)
                {
                    // pas de colonne de recherche : on prend la première colonne visible
                    if (this.index_SearchColumn < 0)
                    {
                        // Going through the property updates index_SearchColumn, which ends the
                        // loop at the first visible column. The setter clears the search box, but
                        // the text already copied into the local variable is still used.
                        for (int i = 0; i < this.Columns.Count && this.index_SearchColumn < 0; i++)
                        {
                            if (this.Columns[i].Visible)
                            {
                                this.IndexColumnRecherche = i;
                            }
                        }
                    }

                    if (this.cells_Search != null)
                    {
                        this.cells_Search.Clear();
                        this.cells_Search = null;
                    }
                    this.cells_Search = new List<DataGridViewCell>();

                    for (int row = 0; row < this.Rows.Count; row++)
                    {
                        bool found = false;

                        if (this.Rows[row].Cells[this.index_SearchColumn].FormattedValue != Convert.DBNull)
                        {
                            if (this.Rows[row].Cells[this.IndexColumnRecherche].FormattedValue != null)
                            {
                                string value = this.Rows[row].Cells[this.index_SearchColumn].FormattedValue.ToString().Trim();

                                // Without case sensitivity both sides are upper-cased with the
                                // invariant culture before comparing. The cell value is also
                                // trimmed, so surrounding spaces never block a match.
                                if (!this.searchBar.ChbCaseSentive.Checked)
                                {
                                    value = value.ToUpperInvariant();
                                    text = text.ToUpperInvariant();
                                }

                                if (!startJoker && !endJoker)
                                {
                                    // égalité
                                    if (value == text)
                                    {
                                        found = true;
                                    }
                                }
                                else if (!startJoker && endJoker)
                                {
                                    // commence par
                                    if (value.Length > text.Length)
                                    {
                                        if (value.Substring(0, text.Length) == text)
                                        {
                                            found = true;
                                        }
                                    }
                                    else if (value.Length == text.Length && value == text)
                                    {
                                        found = true;
                                    }
                                }
                                else if (startJoker && !endJoker)
                                {
                                    // finit par
                                    if (value.Length > text.Length)
                                    {
                                        if (value.Substring(value.Length - text.Length, text.Length) == text)
                                        {
                                            found = true;
                                        }
                                    }
                                    else if (value.Length == text.Length && value == text)
                                    {
                                        found = true;
                                    }
                                }
                                else
                                {
                                    // contient
                                    if (value.Contains(text))
                                    {
                                        found = true;
                                    }
                                }

                                if (found)
                                {
                                    this.cells_Search.Add(this.Rows[row].Cells[this.index_SearchColumn]);
                                }
                            }
                        }
                    }

                    if (this.cells_Search != null)
                    {
                        // The count label combines the number with the translated word "Results".
                        // An empty result sends focus back to the search box, while any hit
                        // selects the first match and focuses the grid.
                        this.searchBar.btnNbSelection.Text = this.cells_Search.Count.ToString() + " " + Traduction.TradWord("Results");

                        if (this.cells_Search.Count < 1)
                        {
                            this.searchBar.tbSearch.Focus();
                        }
                        else
                        {
                            this.CurrentCell = this.cells_Search[0];
                            this.Current_Search_Index = 0;
                            this.Focus();
                        }

                        this.searchBar.bar1.Refresh();
                    }
                }
            }

            // The repaint runs even when nothing was searched, so a cleared search also clears the
            // highlighting.
            this.Refresh();
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Puts the given text into the search box and runs the same search as the bar. Unlike
        /// btnFind_Click, it does not raise ClickBtnFind.
        /// </summary>
        public void Find(string Chaine)
        {
            this.searchBar.tbSearch.TextBox.Text = Chaine;
            this.Find();
        }

        /// <summary>
        /// Every menu item is reset on each call. Items whose column is in the argument list are
        /// hidden; all others, including items with no matching column, are shown. The local flag
        /// is true exactly when the column is in the list.
        /// </summary>
        public void SetColumnContextMenu_HideColumn(params DataGridViewColumn[] ColumnList)
        {
            foreach (BaseItem item in this.GridColumns.SubItems)
            {
                if (this.Columns.Contains(item.Name))
                {
                    // On recupere la colonne associé à la colonne
                    DataGridViewColumn col = this.Columns[item.Name];

                    bool isVisible = false;

                    // On regarde si c'est l'une des colonnes à cacher
                    for (int i = 0; i < ColumnList.Length; i++)
                    {
                        if (ColumnList[i] == col)
                        {
                            isVisible = true;
                            break;
                        }
                    }

                    // colonne cachée
                    item.Visible = !isVisible;
                }
                else
                {
                    item.Visible = true;
                }
            }
        }

        internal void btnDelete_Click(object sender, System.EventArgs e)
        {
            //A utiliser avec AllowUserToDeleteRows = true
            //Il souvent impossible de supprimer des lignes dans dataGridView
            //L'algo suivant fonctionne, mais on ne peut pas supprimer une ligne si le champ clé n'existe pas encore
            //car la BDD n'existe pas tant que l'utilisateur n'a pas appuyer sur le bouton OK !!
            //Utiliser un delete dans KeyDown & ContextMenu 
            //C'est dans utisateur qu'il faut gérer la suppression proprement et la validation finale
            if (this.searchBar.btnDelete.Enabled == true)
            {
                // on parse à l'envers pour pourvoir supprimer des lignes, car on décalerait l'index des ligne au fur et à mesure des suppressions
                for (int i = this.SelectedRows.Count - 1; i >= 0; i--)
                {
                    DataGridViewRowCancelEventArgs e2 = new DataGridViewRowCancelEventArgs(this.Rows[this.SelectedRows[i].Index]);
                    e2.Cancel = false; // declanche l'evenement de suppression pour supprimer un record de la base de données
                    this.OnUserDeletingRow(e2);
                    if (e2.Cancel == false) // si on déclance l'évenement de suppresion mais que celui ci dit qu'on ne peu pas supprimer alors on ne supprime pas la grid
                    {
                        this.Rows.RemoveAt(this.SelectedRows[i].Index);
                    }
                }
            }
        }

        /// <summary>
        /// change dataGrdiview in edit or readonly mode
        /// </summary>
        internal void btnEditGrid_Click(object sender, System.EventArgs e)
        {
            this.EditGrid = !this.EditGrid;
        }
        /// <summary>
        /// Hiding goes through InitToolBarShowHide, so it is ignored while CanShowToolBar is false.
        /// </summary>
        internal void btnFermerBar_Click(object sender, System.EventArgs e)
        {
            this.InitToolBarShowHide(false);
        }

        internal void btnFind_Click(object sender, System.EventArgs e)
        {
            this.Find();
            this.OnClickBtnFind();
        }

        /// <summary>
        /// The bar button's Enabled state, set by InitAdding, gates the event for every caller,
        /// including the Insert shortcut and the menu button.
        /// </summary>
        internal void btnNew_Click(object sender, EventArgs e)
        {
            if (this.searchBar.btnNew.Enabled == true)
            {
                this.OnClickBtnNew();
            }
        }

        internal void btnOuvrirBar_Click(object sender, System.EventArgs e)
        {
            this.InitToolBarShowHide(true);
        }

        /// <summary>
        /// Steps back through the results and wraps to the last one from the first. For example,
        /// with 3 results at index 0 this moves to index 2. Setting CurrentCell scrolls the grid to
        /// the hit.
        /// </summary>
        internal void btnPrecedent_Click(object sender, EventArgs e)
        {
            if (this.cells_Search != null && this.cells_Search.Count > 0)
            {
                // on revient au dernier résultat après le premier
                if (this.Current_Search_Index - 1 >= 0)
                {
                    this.Current_Search_Index--;
                }
                else
                {
                    this.Current_Search_Index = this.cells_Search.Count - 1;
                }
                this.CurrentCell = this.cells_Search[this.Current_Search_Index];
            }
        }

        /// <summary>
        /// Steps forward through the results and wraps to the first one after the last. For
        /// example, with 3 results at index 2 this moves to index 0.
        /// </summary>
        internal void btnSuivant_Click(object sender, EventArgs e)
        {
            if (this.cells_Search != null && this.cells_Search.Count > 0)
            {
                // on revient au premier résultat après le dernier
                if (this.Current_Search_Index + 1 < this.cells_Search.Count)
                {
                    this.Current_Search_Index++;
                }
                else
                {
                    this.Current_Search_Index = 0;
                }
                this.CurrentCell = this.cells_Search[this.Current_Search_Index];
            }
        }

        internal void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData is compared whole, so only a plain Enter in the search box runs the search;
            // Shift+Enter or Ctrl+Enter do not.
            if (e.KeyData == Keys.Return)
            {
                this.btnFind_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Toggles from the stored showToolBar value. When CanShowToolBar is false, the request is
        /// ignored and the stored value stays the same.
        /// </summary>
        internal void btnOuvrirFermerBar_Click(object sender, EventArgs e)
        {
            this.InitToolBarShowHide(!this.showToolBar);
        }
        #endregion

        #region Properties
        public bool ShowColumnContextMenu
        {
            get
            {
                return showColumnContextMenu;
            }

            set
            {
                this.showColumnContextMenu = value;
            }
        }

        /// <summary>
        /// The setter acts only on a real change. It needs searchBar to exist, so it fails before
        /// the deferred init. A negative value keeps the old caption. Each change empties the
        /// search text, the count label and the result list, then repaints.
        /// </summary>
        public int IndexColumnRecherche
        {
            get
            {
                return this.index_SearchColumn;
            }
            set
            {
                if (this.index_SearchColumn != value)
                {
                    this.index_SearchColumn = value;
                    if (this.index_SearchColumn >= 0 && this.Columns.Count > 0)
                    {
                        this.searchBar.tbSearch.Caption = this.Columns[this.index_SearchColumn].HeaderText;
                    }

                    this.searchBar.btnNbSelection.Text = "";
                    this.searchBar.bar1.Refresh();
                    this.searchBar.tbSearch.TextBox.Text = "";

                    if (this.cells_Search != null)
                    {
                        this.cells_Search.Clear();
                    }

                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Setting true while CanEditGrid is false changes nothing, because InitEditing ignores the
        /// request and editGrid stays false.
        /// </summary>
        public bool EditGrid
        {
            get
            {
                return this.editGrid;
            }
            set
            {
                if (this.editGrid != value)
                {
                    this.InitEditing(value);
                }
            }
        }

        public bool CanEditGrid
        {
            get
            {
                return this.canEditGrid;
            }
            set
            {
                if (this.canEditGrid != value)
                {
                    this.InitCanEditing(value);
                }
            }
        }

        /// <summary>
        /// Setting true while CanShowToolBar is false changes nothing, because InitToolBarShowHide
        /// ignores the request.
        /// </summary>
        public bool ShowToolBar
        {
            get
            {
                return this.showToolBar;
            }
            set
            {
                if (this.showToolBar != value)
                {
                    this.InitToolBarShowHide(value);
                }
            }
        }

        public bool CanShowToolBar
        {
            get
            {
                return this.canShowToolBar;
            }
            set
            {
                if (this.canShowToolBar != value)
                {
                    this.InitCanToolBarShowHide(value);
                }
            }
        }

        /// <summary>
        /// Finds, and caches after the first success, the menu the form's ContextMenuBar assigns to
        /// this grid. The grid must sit inside a Form, because otherwise the walk ends at null and
        /// the control scan fails. When no bar has a menu for this grid, the result stays null and
        /// the scan repeats on every read.
        /// </summary>
        private BaseItem Alternate_ContextMenu
        {
            get
            {
                if (this.Parent_ContextMenuBar == null)
                {
                    Control parent = this.Parent; // on récupère le parent de la dataGridView
                    while (parent != null && !(parent is Form))// jusqu'à ce que l'on arrive sur la form qui contient les menu contextuels
                    {
                        parent = parent.Parent;
                    }

                    // pour chacun des contrôles de la liste des contrôles de la form. 
                    foreach (Control c in MyExtensions.All(parent.Controls))
                    {
                        // The exact type is compared, so a class derived from ContextMenuBar is
                        // not matched.
                        if (c.GetType() == typeof(ContextMenuBar)) // Si le contrôle est de type contextMenuBar
                        {
                            ContextMenuBar cmb = c as ContextMenuBar;

                            //autant de contextMenuBar que de grid , on verifie que le contextMenuBar est bien celui en cours
                            BaseItem menu = cmb.GetContextMenuEx(this);
                            if (menu != null)
                            {
                                this.Parent_ContextMenuBar = menu;
                                this.Parent_ContextMenuBarObject = cmb;
                                break; // on arrete la recheche car le contextMenuBarObjet est trouvé
                            }
                        }
                    }
                }
                return this.Parent_ContextMenuBar;
            }
        }

        /// <summary>
        /// Ecrire un string comme suit :
        /// nomChamps SC_Ascendant ou nomChamps SC_Descandant
        /// </summary>
        public string SortString
        {
            get
            {
                return this.sortString;
            }
            // The string is stored before parsing. It is split on spaces: the first part names the
            // column, and a second part equal to "SC_Descandant" sorts descending, with any other
            // value ascending. Any exception is swallowed, so an unknown column name leaves the
            // order unchanged while the string is still kept.
            set
            {
                this.sortString = value;

                ListSortDirection lsd = ListSortDirection.Ascending;

                if (string.IsNullOrEmpty(value) == false)
                {
                    string[] sortSpecs = value.Split(new char[] { ' ' });
                    try
                    {
                        if (sortSpecs.Length != 0)
                        {
                            if (sortSpecs.Length > 1)
                            {
                                string dir = sortSpecs[1].Trim();
                                if (dir == "SC_Descandant")
                                {
                                    lsd = ListSortDirection.Descending;
                                }
                                else
                                {
                                    lsd = ListSortDirection.Ascending;
                                }
                            }

                            // On fait le tri compte-tenu de la premiere partie de la chaine
                            this.Sort(this.Columns[sortSpecs[0].Trim()], lsd);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Read only at the deferred init, to load the layout, and before disposal, to save it.
        /// </summary>
        public bool SaveConfig
        {
            get
            {
                return this.saveConfig;
            }
            set
            {
                this.saveConfig = value;
            }
        }

        #endregion

        #region barre Méthodes d'accès Evènements

        #region Ajout enlevement evenement sur les boutons
        /// <summary>
        /// Wires the bar's buttons to the same handlers the grid's menu buttons use, so both paths
        /// share the enabled checks.
        /// </summary>
        private void SetBarresActions_Events(SP_DataGridViewBar b)
        {
            b.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            b.btnNew.Click += new EventHandler(this.btnNew_Click);
            b.btnFermerBar.Click += new EventHandler(this.btnFermerBar_Click);
            b.btnEditGrid.Click += new EventHandler(this.btnEditGrid_Click);
            b.BtnSuivant.Click += new EventHandler(this.btnSuivant_Click);
            b.BtnPrecedent.Click += new EventHandler(this.btnPrecedent_Click);

            b.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            b.btnOuvrirBar.Click += new System.EventHandler(this.btnOuvrirBar_Click);
        }

        #endregion

        #region Evenements pour gestion barres

        // Event Handler de l'action sur les items de trois
        private void showHideColumn(object o, EventArgs e)
        {
            // Uses the item's name as the column key, which is why menu items are created with the
            // column's Name.
            ButtonItem item = o as ButtonItem;

            if (item != null)
            {
                this.Columns[item.Name].Visible = item.Checked;
            }
        }
        #endregion

        #endregion

        #region enum companents controls description / event declaration

        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Click sur le bouton New in database")]
        public event BtnNewInDataBaseClickEventHandler ClickBtnNewInDataBase;

        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Click sur le bouton Find")]
        public event BtnFindClickEventHandler ClickBtnFind;

        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Click sur le bouton New")]
        public event BtnNewClickEventHandler ClickBtnNew;

        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("KeyPress sur enter")]
        public event KeyPressEnterEventHandler KeyPressEnter;

        [Category("SP_Action")]
        [Browsable(true)]
        [Description("Se produit lorsque la propriété CurrentRow est modifiée.")]
        public event EventHandler CurrentRowChanged;

        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Evenement déclenché lorsqu'on clic sur un row")]
        public event NormeLinGridViewClicEventHandler DataGridViewClic;


        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region protected functions raising events

        /// <summary>
        /// Each raiser below invokes its event only when a handler is attached, and passes the grid
        /// as sender.
        /// </summary>
        protected virtual void OnClickBtnNewInDataBase()
        {
            if (this.ClickBtnNewInDataBase != null)
            {
                this.ClickBtnNewInDataBase(this, new EventArgs());
            }
        }

        protected virtual void OnClickBtnFind()
        {
            if (this.ClickBtnFind != null)
            {
                this.ClickBtnFind(this, new EventArgs());
            }
        }

        protected virtual void OnClickBtnNew()
        {
            if (this.ClickBtnNew != null)
            {
                this.ClickBtnNew(this, new EventArgs());
            }
        }

        /// <summary>
        /// Forwards the original sender and arguments instead of creating new ones.
        /// </summary>
        protected virtual void OnKeyPressEnter(object sender, EventArgs e)
        {
            if (this.KeyPressEnter != null)
            {
                this.KeyPressEnter(sender, e);
            }
        }

        protected virtual void OnDataGridViewClic(DataGridViewRow RowClic, DataGridViewColumn ColumnClic, DataGridViewHitTestType Type)
        {
            if (this.DataGridViewClic != null)
            {
                this.DataGridViewClic(this, new NormeLinGridViewClicEventArgs(RowClic, ColumnClic, Type));
            }
        }

        protected virtual void OnCurrentRowChanged()
        {
            if (this.CurrentRowChanged != null)
            {
                this.CurrentRowChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raised from OnDataSourceChanged with the name "DataSource".
        /// </summary>
        protected virtual void OnPropertyChanged(string Property)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(Property));
            }
        }
        #endregion

        #region Reprise des fonctions
        /// <summary>
        /// Disposes the container created in InitializeComponent and then lets the base dispose the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
