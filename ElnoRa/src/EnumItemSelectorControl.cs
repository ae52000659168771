/*
 * A generic WinForms selector for the members of enum T: members not yet chosen sit in lvValues,
 * and chosen members sit in lvCurrentValues in the order of the bound list xValues. Four bindable
 * lists can be attached: the chosen values, a checked subset, an int per value and a bool per
 * value. Each one can be passed as a BindingList or a BindingSource, goes through a
 * Set_*DataSource method into a Set_* list method, and that method swaps the ListChanged
 * subscriptions and repaints. Buttons, context menu items and cell edits only change these lists.
 * The lists' ListChanged handlers then move nodes or repaint images and cells, so the trees follow
 * the data. Every node carries its enum value in Tag, its int in the second cell and its bool as
 * an image in the third cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;

namespace ElnoRa
{
    /// <summary>
    /// DataSource is the default binding property, so simple binding in the designer targets the
    /// list of chosen values. T must be an enum because every rebuild walks
    /// Enum.GetValues(typeof(T)) and reads member attributes by name.
    /// </summary>
    [DefaultBindingProperty("DataSource")]
    public class EnumItemSelectorControl<T> : EnumItemSelectorControl where T : Enum
    {
        #region Fields

        /// <summary>
        /// The context menu bar built in the constructor and attached to lvCurrentValues as its
        /// right-click menu.
        /// </summary>
        private ContextMenuBar contextBar;
        /// <summary>
        /// Root item of the popup menu, whose four sub items are the actions below.
        /// </summary>
        private ButtonItem btnEdit;
        /// <summary>
        /// Adds the selected current values to the checked list.
        /// </summary>
        private ButtonItem btnAddText;
        /// <summary>
        /// Removes the selected current values from the checked list.
        /// </summary>
        private ButtonItem btnMultiPrecent;
        /// <summary>
        /// Sets the bool entry to true for eligible selected values. It is hidden until a bool list
        /// is bound.
        /// </summary>
        private ButtonItem btnSuccess;
        /// <summary>
        /// Sets the bool entry to false for selected values not marked read-only true. It is hidden
        /// until a bool list is bound.
        /// </summary>
        private ButtonItem btnResetChoice;
        /// <summary>
        /// Owned by the control and disposed in Dispose. Node ImageIndex values elsewhere are
        /// positions in this list.
        /// </summary>
        private ImageList imageList1;

        /// <summary>
        /// The BindingSource currently wired for DataSource. Its ListChanged only triggers
        /// rebinding when the schema changes.
        /// </summary>
        private BindingSource xListvValuesDataSource;
        /// <summary>
        /// The raw object last assigned to DataSource, returned as is by the getter.
        /// </summary>
        private object dataSource;
        /// <summary>
        /// The BindingSource wired for CheckedDataSource.
        /// </summary>
        private BindingSource xChoices;
        /// <summary>
        /// The raw object last assigned to CheckedDataSource.
        /// </summary>
        private object checkedDataSource;
        /// <summary>
        /// The BindingSource wired for ExtendedDataSource.
        /// </summary>
        private BindingSource xListvValuesExtendedDataSource;
        /// <summary>
        /// The BindingSource wired for Extended2DataSource.
        /// </summary>
        private BindingSource xListvValuesExtended2DataSource;
        /// <summary>
        /// The raw object last assigned to ExtendedDataSource.
        /// </summary>
        private object extendedDataSource;
        /// <summary>
        /// The raw object last assigned to Extended2DataSource.
        /// </summary>
        private object extended2DataSource;

        /// <summary>
        /// The chosen values in display order. It starts as an empty list so the control works
        /// unbound. It becomes null when the bound source's List is not a BindingList&lt;T&gt;.
        /// </summary>
        private BindingList<T> xValues = new BindingList<T>();
        /// <summary>
        /// The subset of chosen values drawn with image 1. When it is null, the context menu is
        /// disabled.
        /// </summary>
        private BindingList<T> xCheckedList = new BindingList<T>();
        /// <summary>
        /// Holds one int per value. The editing code replaces an existing pair rather than adding a
        /// second one, and a value with no pair reads as 0.
        /// </summary>
        private BindingList<SerializableKeyValuePair<T, int>> xValuesExtended = new BindingList<SerializableKeyValuePair<T, int>>();
        /// <summary>
        /// Holds one bool per value. A true entry shows image 3 in the node's third cell, and false
        /// or a missing entry shows no image.
        /// </summary>
        private BindingList<SerializableKeyValuePair<T, bool>> xValuesExtended2 = new BindingList<SerializableKeyValuePair<T, bool>>();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur
        /// </summary>
        public EnumItemSelectorControl()
        {
            //Init Table
            chIntValue.Visible = false;
            // Both extra columns stay hidden until a matching list is bound.
            // Set_ValuesExtendedList and Set_ValuesExtended2List toggle their visibility.
            chBoolValue.Visible = false;

            #region Control Image List 

            // The order of the Add calls fixes the indexes used later: 0 for unchecked nodes, 1
            // for checked nodes, 3 for a true bool entry. Reordering the calls changes which icon
            // each state shows.
            imageList1 = new ImageList();
            imageList1.ImageSize = new Size(20, 20);
            imageList1.ColorDepth = ColorDepth.Depth32Bit;

            // Each resource is converted with ToBitmap and passed through ResizeImage at 20 by 20,
            // matching ImageSize.
            imageList1.Images.Add(Properties.Resources.empty.ToBitmap().ResizeImage(new SizeF(20, 20)));
            imageList1.Images.Add(Properties.Resources.Haut.ToBitmap().ResizeImage(new SizeF(20, 20)));
            imageList1.Images.Add(Properties.Resources.Aborted16.ToBitmap().ResizeImage(new SizeF(20, 20)));
            imageList1.Images.Add(Properties.Resources.Ok16.ToBitmap().ResizeImage(new SizeF(20, 20)));

            // From here on, node ImageIndex values in lvCurrentValues refer to imageList1.
            lvCurrentValues.ImageList = imageList1;

            #endregion

            #region Control DescriptorList

            #region context menu

            // Menu labels are passed through Traduction.TradWord.
            btnAddText = new ButtonItem();
            btnAddText.Name = "btnContextMenuAdd";
            btnAddText.Text = Traduction.TradWord("Ajouter texte...");

            btnMultiPrecent = new ButtonItem();
            btnMultiPrecent.Name = "btnContextMenuMultiPrecent";
            btnMultiPrecent.Text = Traduction.TradWord("Retirer texte...");

            // These two items start with empty text and hidden. The Extended2ColumnTitle setter
            // gives them text, and Set_ValuesExtended2List shows them. BeginGroup starts a new
            // group in the menu before btnSuccess.
            btnSuccess = new ButtonItem();
            btnSuccess.Name = "btnContextMenuSuccess";
            btnSuccess.Text = string.Empty;
            btnSuccess.Visible = false;
            btnSuccess.BeginGroup = true;

            btnResetChoice = new ButtonItem();
            btnResetChoice.Name = "btnContextMenuResetChoice";
            btnResetChoice.Text = string.Empty;
            btnResetChoice.Visible = false;

            // The four sub items open from this root item and collapse again after a click.
            btnEdit = new ButtonItem();
            btnEdit.AutoExpandOnClick = true;
            btnEdit.AutoCollapseOnClick = true;
            btnEdit.Name = "btnContextMenuAdd";
            btnEdit.SubItems.AddRange(new BaseItem[] { btnAddText, btnMultiPrecent, btnSuccess, btnResetChoice });
            btnEdit.Text = "";

            #endregion

            // The Location and Size values only place the bar. SetContextMenuEx is what makes
            // btnEdit pop up over lvCurrentValues.
            contextBar = new ContextMenuBar
            {
                AntiAlias = true,
                Items = { btnEdit }
            };
            contextBar.Location = new Point(100, 180);
            contextBar.Name = "contextBar";
            contextBar.Size = new Size(281, 25);
            contextBar.Stretch = true;
            contextBar.Style = eDotNetBarStyle.StyleManagerControlled;
            contextBar.TabIndex = 0;
            contextBar.TabStop = false;
            contextBar.Text=string.Empty;
            contextBar.SetContextMenuEx(lvCurrentValues,btnEdit);

            // Both selection events only recompute whether the up and down buttons are enabled.
            lvCurrentValues.SelectedIndexChanged += lvCurrentValues_SelectedIndexChanged;
            lvCurrentValues.SelectionChanged += lvCurrentValues_SelectionChanged;
            // Edits of the int cell reach xValuesExtended through this handler.
            lvCurrentValues.AfterCellEdit += lvCurrentValues_AfterCellEdit;

            #endregion

            #region Buttons

            btnAddValues.Click += btnAddValues_Click;
            btnRemoveValues.Click += btnRemoveValues_Click;

            btnUp.Click += btnUp_Click;
            btnDown.Click += btnDown_Click;

            btnAddText.Click += btnAddText_Click;
            btnMultiPrecent.Click += btnMultiPrecent_Click;
            btnSuccess.Click += btnSuccess_Click;
            btnResetChoice.Click += btnResetChoice_Click;

            // RefreshList fills both trees from the empty initial xValues before the subscription
            // is made. So every enum value that OnAddingValue accepts starts in lvValues, and
            // RefreshList's own removals from xValues don't reach Values_ListChanged.
            RefreshList();
            xValues.ListChanged += Values_ListChanged;

            #endregion
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Raised after every Add_Extended2 call, including calls that leave the stored bool
        /// unchanged.
        /// </summary>
        public event EventHandler Extended2ValueChanged;

        /// <summary>
        /// Raised before an edited int is stored. A handler can cancel the edit or supply a
        /// replacement value through the event args.
        /// </summary>
        public event CellValueChangingEventHandler CellValueChanging;

        [Category("SelbeRel")]
        [Description("Nom de la colonne d'extension.")]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string ExtendedColumnTitle
        {
            // The header text of the int column, read and written straight on chIntValue.
            get { return chIntValue.Text; }
            set { chIntValue.Text = value; }
        }

        [Category("SelbeRel")]
        [Description("Nom de la colonne d'extension 2.")]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Extended2ColumnTitle
        {
            get { return chBoolValue.Text; }
            // Besides the column header, the setter builds the labels of btnSuccess and
            // btnResetChoice by appending the translated title to a translated prefix.
            set
            {
                chBoolValue.Text = value;
                btnSuccess.Text = Traduction.TradWord("Souligner l'image en rouge") + @" - " + Traduction.TradWord(value);
                btnResetChoice.Text = Traduction.TradWord("Sélectionner multiple 1") + @" - " + Traduction.TradWord(value);
            }
        }

        /// <summary>
        /// Accepts a BindingList&lt;T&gt;, wrapped in a new BindingSource, or a BindingSource used
        /// as is. Null unbinds and leaves xValues null. Any other type calls no Set_ method, so the
        /// previous binding stays active while the getter returns the new object.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [AttributeProvider(typeof(IListSource))]
        [Description("Permet d'associer la source de donnée du contrôle.")]
        [Category("SelbeRel")]
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                // This is a reference comparison, so assigning the same object again does nothing.
                if (dataSource != value)
                {
                    if (value == null)
                        Set_ValuesDataSource(null);
                    else
                    {
                        if (value is BindingList<T>)
                        {
                            var binding = new BindingSource();
                            binding.DataSource = value;
                            Set_ValuesDataSource(binding);
                        }
                        else if (value is BindingSource)
                            Set_ValuesDataSource((BindingSource)value);
                    }
                    dataSource = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as DataSource, feeding xChoices and through it xCheckedList.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [AttributeProvider(typeof(IListSource))]
        [Description("Permet d'associer la source de donnée des éléments sélectionnés du contrôle.")]
        [Category("SelbeRel")]
        public object CheckedDataSource
        {
            get { return checkedDataSource; }
            set
            {
                if (checkedDataSource != value)
                {
                    if (value == null)
                        Set_CheckedListDataSource(null);
                    else
                    {
                        if (value is BindingList<T>)
                        {
                            var binding = new BindingSource();
                            binding.DataSource = value;
                            Set_CheckedListDataSource(binding);
                        }
                        else if (value is BindingSource)
                            Set_CheckedListDataSource((BindingSource)value);
                    }
                    checkedDataSource = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as DataSource for the int pairs. A BindingList of pairs keyed by T is
        /// wrapped, and a BindingSource is used directly.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [AttributeProvider(typeof(IListSource))]
        [Description("Permet d'associer la source de donnée des éléments étendu du contrôle.")]
        [Category("SelbeRel")]
        public object ExtendedDataSource
        {
            get { return extendedDataSource; }
            set
            {
                if (extendedDataSource != value)
                {
                    if (value == null)
                        Set_ValuesExtendedDataSource(null);
                    else
                    {
                        if (value is BindingList<SerializableKeyValuePair<T, int>>)
                        {
                            var binding = new BindingSource();
                            binding.DataSource = value;
                            Set_ValuesExtendedDataSource(binding);
                        }
                        else if (value is BindingSource)
                            Set_ValuesExtendedDataSource((BindingSource)value);
                    }
                    extendedDataSource = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as DataSource for the bool pairs. Binding a list here also shows the bool
        /// column and the two related menu items.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [AttributeProvider(typeof(IListSource))]
        [Description("Permet d'associer la source de donnée des éléments étendu du contrôle.")]
        [Category("SelbeRel")]
        public object Extended2DataSource
        {
            get { return extended2DataSource; }
            set
            {
                if (extended2DataSource != value)
                {
                    if (value == null)
                        Set_ValuesExtended2DataSource(null);
                    else
                    {
                        if (value is BindingList<SerializableKeyValuePair<T, bool>>)
                        {
                            var binding = new BindingSource();
                            binding.DataSource = value;
                            Set_ValuesExtended2DataSource(binding);
                        }
                        else if (value is BindingSource)
                            Set_ValuesExtended2DataSource((BindingSource)value);
                    }
                    extended2DataSource = value;
                }
            }
        }

        /// <summary>
        /// Replays an edit of the given cell as though it was typed on the keyboard. The text goes
        /// through lvCurrentValues_AfterCellEdit, so parsing, the CellValueChanging event and the
        /// update of xValuesExtended all happen. The cell's Parent must be a node whose Tag holds a
        /// T.
        /// </summary>
        public void RefreshEnumItemSelectorControlState(Cell cell, string newTextValue)
        {
            var cellEdit = new CellEditEventArgs(cell, eTreeAction.Keyboard, newTextValue);
            lvCurrentValues_AfterCellEdit(this, cellEdit);
        }

        #endregion

        #region private

        /// <summary>
        /// Example: with three current nodes, selecting only the node at index 2 enables Up and
        /// disables Down. Selecting two nodes disables both.
        /// </summary>
        private void RefreshControlsState()
        {
            // Button UP must be enable if only one node is selected and is not the first one
            btnUp.Enabled = lvCurrentValues.SelectedNodes.Count == 1 && lvCurrentValues.SelectedNodes[0].Index != 0;
            btnDown.Enabled = lvCurrentValues.SelectedNodes.Count == 1 && lvCurrentValues.SelectedNodes[0].Index != lvCurrentValues.Nodes.Count - 1;
        }

        /// <summary>
        /// Detaches from the old source before switching, then forwards its List to Set_Values. A
        /// List that is not a BindingList&lt;T&gt; leaves xValues null while the BindingSource
        /// stays wired.
        /// </summary>
        private void Set_ValuesDataSource(BindingSource dataSource)
        {
            if (xListvValuesDataSource != dataSource)
            {
                if (xListvValuesDataSource != null)
                    xListvValuesDataSource.ListChanged -= BindingSourceListForControl_ListChanged;
                xListvValuesDataSource = dataSource;
                if (xListvValuesDataSource != null)
                {
                    if (xListvValuesDataSource.List is BindingList<T>)
                        Set_Values((BindingList<T>)xListvValuesDataSource.List);
                    else
                        Set_Values(null);
                    xListvValuesDataSource.ListChanged += BindingSourceListForControl_ListChanged;
                }
                else
                    Set_Values(null);
            }
        }

        /// <summary>
        /// Unsubscribes from the old list before swapping, so a list no longer shown can't move
        /// nodes. RefreshList runs before the new subscription, so the values it removes from
        /// xValues don't re-enter Values_ListChanged.
        /// </summary>
        private void Set_Values(BindingList<T> values)
        {
            if (xValues != values)
            {
                if (xValues != null)
                    xValues.ListChanged -= Values_ListChanged;
                xValues = values;
                RefreshList();
                if (xValues != null)
                    xValues.ListChanged += Values_ListChanged;
            }
        }

        /// <summary>
        /// Rebuilds both trees from scratch by walking every member in Enum.GetValues order.
        /// Members rejected by OnAddingValue are gathered and removed from xValues. Accepted
        /// members in xValues go into a sort array at their xValues index, so lvCurrentValues
        /// follows the list order. The rest go to lvValues in enum order. Example: enum A, B, C
        /// with xValues [C, A] gives lvCurrentValues C, A and lvValues B.
        /// </summary>
        private void RefreshList()
        {
            try
            {
                // Définition de la collection d'item
                lvValues.BeginUpdate();
                lvCurrentValues.BeginUpdate();
                lvValues.Nodes.Clear();
                lvCurrentValues.Nodes.Clear();

                // Création d'un tableau dans l'ordre de la collection                
                int iValuesCount = 0;
                if (xValues != null)
                    iValuesCount = xValues.Count;
                // The array is sized by xValues.Count. A value listed twice only fills its first
                // index (IndexOf), and the empty slot is skipped when nodes are added.
                var fCurrentValuesSortArray = new Node[iValuesCount];

                var toDelete = new List<T>();
                foreach (T value in Enum.GetValues(typeof(T)))
                    if (OnAddingValue(value))
                    {
                        // calcul du texte et de l'image de l'item en cours
                        String lText = null;
                        // The display text comes from the member's EnumItemSelectorParam attribute
                        // when present. Otherwise it comes from Traduction applied to the enum key
                        // word.
                        string keyStr = Enum.GetName(typeof(T), value);
                        if (string.IsNullOrEmpty(keyStr) == false)
                        {
                            object[] ValueAttribute =
                                typeof (T).GetField(keyStr).GetCustomAttributes(typeof (EnumItemSelectorParam), false);

                            if (ValueAttribute.Length > 0)
                                lText = ((EnumItemSelectorParam) ValueAttribute[0]).GetText();
                        }
                        if (lText == null)
                            lText = Traduction.TradWord(Traduction.GetTradEnumKeyWord(value));

                        // Création de l'item de la listview

                        var lvi = new Node
                                      {
                                          Text = lText,
                                          // Récupération de l'identifiant de la ressoure associée à value
                                          Tag=value,
                                          Editable = true
                                      };
                        // Cell 1 holds the int column with a numeric editor, and Cell 2 shows the
                        // bool image. Other methods index Cells[1] and Cells[2] on this layout.
                        var val = new Cell {Editable = true, EditorType = eCellEditorType.NumericInteger};
                        lvi.Cells.Add(val);
                        var img = new Cell {Editable = false};
                        lvi.Cells.Add(img);
                        // PATCH pour eviter certins tris
                        int index;
                        // The assignment inside the condition keeps the list position used as the
                        // slot in the sort array.
                        if (xValues != null && (index = xValues.IndexOf(value)) >= 0)
                        {
                            fCurrentValuesSortArray[index] = lvi;
                            // Only nodes going into lvCurrentValues get a checked or unchecked
                            // image here.
                            if(xCheckedList != null && xCheckedList.Contains(value))
                                lvi.ImageIndex = 1;
                            else
                                lvi.ImageIndex = 0;
                        }
                        else
                            // Ajout à la bradavanView des choix
                            lvValues.Nodes.Add(lvi);
                    }
                    else
                        toDelete.Add(value);

                // Ajout des items à la bradavanView
                if (xValues != null)
                    foreach (var value in toDelete)
                        if (xValues.Contains(value))
                            xValues.Remove(value);

                // Slots left null by duplicates or by values without a node are skipped.
                foreach (var tnode in fCurrentValuesSortArray)
                    if (tnode != null)
                        lvCurrentValues.Nodes.Add(tnode);
            }
            finally
            {
                // EndUpdate sits in finally so a throw while building doesn't leave the trees
                // frozen in update mode.
                lvValues.EndUpdate();
                lvCurrentValues.EndUpdate();
            }
            // These refreshes walk lvCurrentValues, so they must run after the nodes have been
            // added.
            RefreshExtendedValues();
            RefreshExtended2Values();
            RefreshControlsState();
        }

        /// <summary>
        /// Same detach, swap and attach sequence as Set_ValuesDataSource, for the checked list.
        /// </summary>
        private void Set_CheckedListDataSource(BindingSource dataSource)
        {
            if (xChoices != dataSource)
            {
                if (xChoices != null)
                    xChoices.ListChanged -= BindingSourceList_ListChanged;
                xChoices = dataSource;
                if (xChoices != null)
                {
                    if (xChoices.List is BindingList<T>)
                        Set_CheckedList((BindingList<T>)xChoices.List);
                    else
                        Set_CheckedList(null);
                    xChoices.ListChanged += BindingSourceList_ListChanged;
                }
                else
                    Set_CheckedList(null);
            }
        }

        /// <summary>
        /// Refreshes images before subscribing to the new list. It also disables the context menu
        /// whenever no checked list remains, since the menu actions write into xCheckedList.
        /// </summary>
        private void Set_CheckedList(BindingList<T> checkedList)
        {
            if (xCheckedList != checkedList)
            {
                if (xCheckedList != null)
                    xCheckedList.ListChanged -= CheckedList_ListChanged;
                xCheckedList = checkedList;
                RefreshCheckedState();
                if (xCheckedList != null)
                    xCheckedList.ListChanged += CheckedList_ListChanged;
                // Si la liste n'existe pas alor on désactive le ContextMenu
                btnEdit.Enabled = xCheckedList != null;
            }
        }

        /// <summary>
        /// Only current nodes are repainted. Nodes in lvValues keep whatever image they had.
        /// </summary>
        private void RefreshCheckedState()
        {
            foreach (Node n in lvCurrentValues.Nodes)
            {
                T value = GetNodeValue(n);
                n.ImageIndex = xCheckedList != null && xCheckedList.Contains(value) ? 1 : 0;
            }
        }

        /// <summary>
        /// Same detach, swap and attach sequence as Set_ValuesDataSource, for the int pairs.
        /// </summary>
        private void Set_ValuesExtendedDataSource(BindingSource dataSource)
        {
            if (xListvValuesExtendedDataSource != dataSource)
            {
                if (xListvValuesExtendedDataSource != null)
                    xListvValuesExtendedDataSource.ListChanged -= BindingSourceListForControlExtended_ListChanged;
                xListvValuesExtendedDataSource = dataSource;
                if (xListvValuesExtendedDataSource != null)
                {
                    if (xListvValuesExtendedDataSource.List is BindingList<SerializableKeyValuePair<T, int>>)
                        Set_ValuesExtendedList((BindingList<SerializableKeyValuePair<T, int>>) xListvValuesExtendedDataSource.List);
                    else
                        Set_ValuesExtendedList(null);
                    xListvValuesExtendedDataSource.ListChanged += BindingSourceListForControlExtended_ListChanged;
                }
                else
                    Set_ValuesExtendedList(null);
            }
        }

        /// <summary>
        /// Same detach, swap and attach sequence as Set_ValuesDataSource, for the bool pairs.
        /// </summary>
        private void Set_ValuesExtended2DataSource(BindingSource dataSource)
        {
            if (xListvValuesExtended2DataSource != dataSource)
            {
                if (xListvValuesExtended2DataSource != null)
                    xListvValuesExtended2DataSource.ListChanged -= BindingSourceListForControlExtended2_ListChanged;
                xListvValuesExtended2DataSource = dataSource;
                if (xListvValuesExtended2DataSource != null)
                {
                    if (xListvValuesExtended2DataSource.List is BindingList<SerializableKeyValuePair<T, bool>>)
                        Set_ValuesExtended2List((BindingList<SerializableKeyValuePair<T, bool>>)xListvValuesExtended2DataSource.List);
                    else
                        Set_ValuesExtended2List(null);
                    xListvValuesExtended2DataSource.ListChanged += BindingSourceListForControlExtended2_ListChanged;
                }
                else
                    Set_ValuesExtended2List(null);
            }
        }

        /// <summary>
        /// Shows the int column only while an int list is bound. The column values are repainted
        /// before the new subscription is made.
        /// </summary>
        private void Set_ValuesExtendedList(BindingList<SerializableKeyValuePair<T, int>> values)
        {
            if (xValuesExtended != values)
            {
                if (xValuesExtended != null)
                    xValuesExtended.ListChanged -= ValuesExtended_ListChanged;
                xValuesExtended = values;
                RefreshExtendedValues();
                if (xValuesExtended != null)
                    xValuesExtended.ListChanged += ValuesExtended_ListChanged;
                chIntValue.Visible = xValuesExtended != null;
            }
        }

        /// <summary>
        /// The bool column and its two menu items are shown or hidden together, depending on
        /// whether a bool list is bound.
        /// </summary>
        private void Set_ValuesExtended2List(BindingList<SerializableKeyValuePair<T, bool>> values)
        {
            if (xValuesExtended2 != values)
            {
                if (xValuesExtended2 != null)
                    xValuesExtended2.ListChanged -= ValuesExtended2_ListChanged;
                xValuesExtended2 = values;
                RefreshExtended2Values();
                if (xValuesExtended2 != null)
                    xValuesExtended2.ListChanged += ValuesExtended2_ListChanged;
                chBoolValue.Visible = xValuesExtended2 != null;
                btnSuccess.Visible = xValuesExtended2 != null;
                btnResetChoice.Visible = xValuesExtended2 != null;
            }
        }
        
        /// <summary>
        /// A value without a pair shows "0" through Get's default pair. With no list bound, every
        /// cell shows "0".
        /// </summary>
        private void RefreshExtendedValues()
        {
            foreach (Node n in lvCurrentValues.Nodes)
            {
                T value = GetNodeValue(n);
                n.Cells[1].Text = xValuesExtended != null ? Get(xValuesExtended, value).Value.ToString() : "0";
            }
        }

        /// <summary>
        /// GetIconImageIndex returns 3 for a true entry and -1, meaning no image, otherwise.
        /// </summary>
        private void RefreshExtended2Values()
        {
            foreach (Node n in lvCurrentValues.Nodes)
            {
                T value = GetNodeValue(n);
                n.Cells[2].Images.ImageIndex = xValuesExtended2 != null ? GetIconImageIndex(xValuesExtended2, value) : -1;
            }
        }

        /// <summary>
        /// Keeps the trees in step with xValues one change at a time. ItemAdded moves the value's
        /// node from lvValues to lvCurrentValues at NewIndex, restoring its image and cells first.
        /// If the node is not found in lvValues, the view is left as it is. ItemDeleted relies on
        /// node positions matching list positions, so it takes the node at NewIndex. Reset rebuilds
        /// everything. Other change types are ignored.
        /// </summary>
        private void Values_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                T value = xValues[e.NewIndex];
                Node lvi = GetNodeByValueInside(lvValues, value);
                if (lvi != null)
                {
                    if (xCheckedList != null && xCheckedList.Contains(value))
                        lvi.ImageIndex = 1;
                    else
                        lvi.ImageIndex = 0;

                    if (xValuesExtended != null)
                        lvi.Cells[1].Text = Get(xValuesExtended, value).Value.ToString();
                    else
                        lvi.Cells[1].Text = "0";
                    if(xValuesExtended2!=null)
                        lvi.Cells[2].Images.ImageIndex = GetIconImageIndex(xValuesExtended2, value);
                    else
                        lvi.Cells[2].Images.ImageIndex = -1;

                    lvValues.Nodes.Remove(lvi);
                    lvCurrentValues.Nodes.Insert(e.NewIndex, lvi);
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                Node lvi = lvCurrentValues.Nodes[e.NewIndex];
                // The node is stripped of its image and int text before going back to the end of
                // lvValues. The third cell's image is set again when the node is added back.
                lvi.ImageIndex = -1;
                lvi.Cells[1].Text = "0";
                lvi.Cells[2].Text = "";
                lvCurrentValues.Nodes.Remove(lvi);
                lvValues.Nodes.Add(lvi);
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                // The handler is detached during the rebuild, so the removals RefreshList makes
                // for rejected values are not handled a second time here.
                xValues.ListChanged -= Values_ListChanged;
                RefreshList();
                xValues.ListChanged += Values_ListChanged;
            }
        }

        /// <summary>
        /// Any change, whatever its type, repaints every current node's image.
        /// </summary>
        private void CheckedList_ListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshCheckedState();
        }

        /// <summary>
        /// Any change repaints the whole int column.
        /// </summary>
        private void ValuesExtended_ListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshExtendedValues();
        }

        /// <summary>
        /// Any change repaints the whole bool column.
        /// </summary>
        private void ValuesExtended2_ListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshExtended2Values();
        }

        /// <summary>
        /// Only the three property-descriptor change types make this handler re-read List and
        /// rebind. Item changes arrive through the subscription on the list itself.
        /// </summary>
        private void BindingSourceListForControl_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged
                || e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
                if (xListvValuesDataSource.List is BindingList<T>)
                    Set_Values((BindingList<T>) xListvValuesDataSource.List);
                else
                    Set_Values(null);
        }

        /// <summary>
        /// Schema changes on xChoices re-read its List into xCheckedList.
        /// </summary>
        private void BindingSourceList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged
                || e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
                if (xChoices.List is BindingList<T>)
                    Set_CheckedList((BindingList<T>) xChoices.List);
                else
                    Set_CheckedList(null);
        }

        /// <summary>
        /// Schema changes re-read the int-pair source's List.
        /// </summary>
        private void BindingSourceListForControlExtended_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged
                || e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
                if (xListvValuesExtendedDataSource.List is BindingList<SerializableKeyValuePair<T, int>>)
                    Set_ValuesExtendedList((BindingList<SerializableKeyValuePair<T, int>>) xListvValuesExtendedDataSource.List);
                else
                    Set_ValuesExtendedList(null);
        }

        /// <summary>
        /// Schema changes re-read the bool-pair source's List.
        /// </summary>
        private void BindingSourceListForControlExtended2_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged
                || e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
                if (xListvValuesExtended2DataSource.List is BindingList<SerializableKeyValuePair<T, bool>>)
                    Set_ValuesExtended2List((BindingList<SerializableKeyValuePair<T, bool>>)xListvValuesExtended2DataSource.List);
                else
                    Set_ValuesExtended2List(null);            
        }

        /// <summary>
        /// The selection is copied first because each Add fires ItemAdded, which moves the node out
        /// of lvValues and would change SelectedNodes during the loop. A value whose attribute
        /// marks its bool read-only value as true also gets a true bool entry. This needs xValues
        /// and xValuesExtended2 to be non-null.
        /// </summary>
        private void btnAddValues_Click(object sender, EventArgs e)
        {
            var lvis = new Node[lvValues.SelectedNodes.Count];
            lvValues.SelectedNodes.CopyTo(lvis, 0);
            foreach (Node lvi in lvis)
                if (lvi.Tag != null && lvi.Tag is T)
                {
                    xValues.Add((T)lvi.Tag);
                    bool? extended2Enable = GetReadOnlyExtended2Value(typeof(T), (T) lvi.Tag);
                    if(extended2Enable.HasValue && extended2Enable.Value)
                        Add_Extended2((T)lvi.Tag, true);
                }
        }

        /// <summary>
        /// The selection is copied for the same reason as when adding. The loop stops at the first
        /// value that Remove does not find in xValues.
        /// </summary>
        private void btnRemoveValues_Click(object sender, EventArgs e)
        {
            var lvis = new Node[lvCurrentValues.SelectedNodes.Count];
            lvCurrentValues.SelectedNodes.CopyTo(lvis, 0);
            foreach (Node lvi in lvis)
                if (lvi.Tag != null && lvi.Tag is T && !xValues.Remove((T) lvi.Tag))
                    break;
        }

        /// <summary>
        /// The move is done as Remove then Insert on xValues, and the trees follow through the two
        /// events. Example: for [A, B, C] with B selected, removing B sends its node to lvValues,
        /// and inserting at 0 brings it back first. The node is then selected again at its new
        /// index.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (lvCurrentValues.SelectedNodes.Count == 1)
            {
                Node lvi = lvCurrentValues.SelectedNodes[0];
                if (lvi != null && lvi.Index != 0 && lvi.Tag != null && lvi.Tag is T)
                {
                    int index = lvi.Index;
                    xValues.Remove((T)lvi.Tag);
                    xValues.Insert(index - 1, (T)lvi.Tag);
                    lvCurrentValues.SelectedNodes.Clear();
                    lvCurrentValues.SelectedIndex = lvCurrentValues.Nodes.IndexOf(lvi);
                }
            }
        }

        /// <summary>
        /// Mirror of btnUp_Click: the value is reinserted one position later. The last node can't
        /// move down.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (lvCurrentValues.SelectedNodes.Count == 1)
            {
                Node lvi = lvCurrentValues.SelectedNodes[0];
                if (lvi != null && lvi.Index != lvCurrentValues.Nodes.Count - 1 && lvi.Tag != null && lvi.Tag is T)
                {
                    int index = lvi.Index;
                    xValues.Remove((T)lvi.Tag);
                    xValues.Insert(index + 1, (T)lvi.Tag);
                    lvCurrentValues.SelectedNodes.Clear();
                    lvCurrentValues.SelectedIndex = lvCurrentValues.Nodes.IndexOf(lvi);
                }
            }
        }

        /// <summary>
        /// SelectedNodes is enumerated directly because changing xCheckedList only repaints images.
        /// The Contains check keeps each value in the checked list once.
        /// </summary>
        private void btnAddText_Click(object sender, EventArgs e)
        {
            IEnumerator lvis = lvCurrentValues.SelectedNodes.GetEnumerator();
            while (lvis.MoveNext())
            {
                var value = GetNodeValue((Node)lvis.Current);
                if (!xCheckedList.Contains(value))
                    xCheckedList.Add(value);
            }
        }

        /// <summary>
        /// Removes each selected value from the checked list if it is there, and ignores the
        /// others.
        /// </summary>
        private void btnMultiPrecent_Click(object sender, EventArgs e)
        {
            IEnumerator lvis = lvCurrentValues.SelectedNodes.GetEnumerator();
            while (lvis.MoveNext())
            {
                var value = GetNodeValue((Node)lvis.Current);
                if (xCheckedList.Contains(value))
                    xCheckedList.Remove(value);
            }
        }

        /// <summary>
        /// Writes true for each selected value whose attribute's Extended2Enable.Value is true and
        /// whose read-only value is null or true. Example: a value without the attribute gets false
        /// from GetExtended2IsEnable and is skipped.
        /// </summary>
        private void btnSuccess_Click(object sender, EventArgs e)
        {
            IEnumerator lvis = lvCurrentValues.SelectedNodes.GetEnumerator();
            while (lvis.MoveNext())
            {
                var value = GetNodeValue((Node) lvis.Current);
                bool? isEnable = GetExtended2IsEnable(typeof(T), value);
                if (isEnable.HasValue && isEnable.Value)
                {
                    bool? extended2Value = GetReadOnlyExtended2Value(typeof(T), value);
                    if ((!extended2Value.HasValue || extended2Value.Value))
                    {
                        Add_Extended2(value, true);
                    }
                }
              }
        }

        /// <summary>
        /// Writes false unless the read-only value is true. Values without the attribute read as
        /// false, so they are set to false too.
        /// </summary>
        private void btnResetChoice_Click(object sender, EventArgs e)
        {
            IEnumerator lvis = lvCurrentValues.SelectedNodes.GetEnumerator();
            while (lvis.MoveNext())
            {
                var value = GetNodeValue((Node) lvis.Current);
                bool? extended2Value = GetReadOnlyExtended2Value(typeof(T), value);
                if ((!extended2Value.HasValue || !extended2Value.Value))
                {
                    Add_Extended2(value, false);
                }
            }
        }

        /// <summary>
        /// A changed entry is removed and a new pair appended, so its position moves to the end of
        /// xValuesExtended2. Every list change repaints the column through
        /// ValuesExtended2_ListChanged. The event is raised even when nothing changed.
        /// </summary>
        private void Add_Extended2(T value, bool isChecked)
        {
            int index = IndexOf(xValuesExtended2, value);
            if (index >= 0)
            {
                if (xValuesExtended2[index].Value != isChecked)
                {
                    xValuesExtended2.RemoveAt(index);
                    xValuesExtended2.Add(new SerializableKeyValuePair<T, bool>(value, isChecked));
                }
            }
            else
                xValuesExtended2.Add(new SerializableKeyValuePair<T, bool>(value, isChecked));
            OnExtendedValueChanged();
        }

            /// <summary>
            /// Déclenche la séléction d'un item
            /// </summary>
        private void lvCurrentValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshControlsState();
        }

        /// <summary>
        /// Both selection events share the same refresh of the Up and Down buttons.
        /// </summary>
        private void lvCurrentValues_SelectionChanged(object sender, EventArgs e)
        {
            RefreshControlsState();
        }

        /// <summary>
        /// Text that doesn't parse as Int32 leaves xValuesExtended untouched. Otherwise the parsed
        /// number goes to CellValueChanging, and a replacement value rewrites both the stored
        /// number and e.NewText. Example: if "12" is typed and a handler overwrites it with 5, the
        /// pair stores 5 and the cell shows "5". The stored pair is replaced by remove and append,
        /// as in Add_Extended2.
        /// </summary>
        private void lvCurrentValues_AfterCellEdit(object sender, CellEditEventArgs e)
        {
            if (!e.IsUserCanceled)
            {
                int val;
                if (Int32.TryParse(e.NewText, out val))
                {
                    var v = GetNodeValue(e.Cell.Parent);
                    int index = IndexOf(xValuesExtended, v);
                    var args = new CellValueChangingEventArgs(e.Cell.Parent, val);
                    OnCellValueChanging(args);
                    // L'événement peut annuler la modification ou remplacer la valeur
                    if (args.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (args.OverwriteValue && args.OverwrittedValue.HasValue)
                    {
                        val = ObjectExtensions.ToInt32(args.OverwrittedValue, 0);
                        e.NewText = val.ToString();
                    }
                    if (index >= 0)
                    {
                        if (xValuesExtended[index].Value != val)
                        {
                            xValuesExtended.RemoveAt(index);
                            xValuesExtended.Add(new SerializableKeyValuePair<T, int>(v, val));
                        }
                    }
                    else
                        xValuesExtended.Add(new SerializableKeyValuePair<T, int>(v, val));
                }
            }
        }

        /// <summary>
        /// The delegate is copied to a local before the null check, so a handler removed in between
        /// can't cause a call on null.
        /// </summary>
        private void OnExtendedValueChanged()
        {
            EventHandler handler = Extended2ValueChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same copy-then-invoke pattern as OnExtendedValueChanged, for CellValueChanging.
        /// </summary>
        private void OnCellValueChanging(CellValueChangingEventArgs e)
        {
            CellValueChangingEventHandler handler = CellValueChanging;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// The filter RefreshList uses on each member. The default defers to
        /// ParamUtils.IsParamValid. Rejected values are taken out of xValues at every rebuild.
        /// </summary>
        protected virtual Boolean OnAddingValue(T value)
        {
            return ParamUtils.IsParamValid(value);
        }
        #endregion

        #region Overriden

        protected override void OnValidating(CancelEventArgs e)
        {
            // To force de flush of the Cell in Edition mode
            if (lvCurrentValues.IsCellEditing)
            {
                // Selecting lvValues happens before base.OnValidating, so whatever ending the edit
                // triggers, including AfterCellEdit, runs ahead of the Validating handlers.
                lvValues.Select();
            }
            base.OnValidating(e);
        }
        #region Dispose
        /// <summary>
        /// Detaches from every list and binding source, because a subscription lets a longer-lived
        /// source keep the control reachable. Only the image list is disposed. The bound sources
        /// belong to the caller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (imageList1 != null)
                {
                    imageList1.Dispose();
                    imageList1 = null;
                }
                if (xListvValuesDataSource != null)
                    xListvValuesDataSource.ListChanged -= BindingSourceListForControl_ListChanged;
                if (xChoices != null)
                    xChoices.ListChanged -= BindingSourceList_ListChanged;
                if (xListvValuesExtendedDataSource != null)
                    xListvValuesExtendedDataSource.ListChanged -= BindingSourceListForControlExtended_ListChanged;
                if (xListvValuesExtended2DataSource != null)
                    xListvValuesExtended2DataSource.ListChanged -= BindingSourceListForControlExtended2_ListChanged;
                if (xValues != null)
                    xValues.ListChanged -= Values_ListChanged;
                if (xCheckedList != null)
                    xCheckedList.ListChanged -= CheckedList_ListChanged;
                if (xValuesExtended != null)
                    xValuesExtended.ListChanged -= ValuesExtended_ListChanged;
                if (xValuesExtended2 != null)
                    xValuesExtended2.ListChanged -= ValuesExtended2_ListChanged;
            }
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// Focus given to the control itself is passed on to lvValues.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            //Renvoi le focus au premier control du conteneur
            lvValues.Focus();
        }

        #endregion

        #region Static Methods

        #region private
        /// <summary>
        /// An unchecked cast: the node's Tag must hold a T. Nodes built by RefreshList always do.
        /// </summary>
        private static T GetNodeValue(Node lvi)
        {
            return (T)lvi.Tag;
        }

        /// <summary>
        /// A linear search comparing Tags with Equals. It returns null when no node holds the
        /// value.
        /// </summary>
        private static Node GetNodeByValueInside(AdvTree bradavan, T value)
        {
            foreach (Node lvi in bradavan.Nodes)
                if (lvi.Tag != null && lvi.Tag is T && Equals((T)lvi.Tag, value))
                    return lvi;
            return null;
        }

        /// <summary>
        /// Returns the index of the first pair whose key equals value, or -1. The search is linear
        /// in the list length.
        /// </summary>
        private static int IndexOf(BindingList<SerializableKeyValuePair<T, int>> values, T value)
        {
            for (int i = 0; i < values.Count; i++)
                if (Equals(values[i].Key, value))
                    return i;
            return -1;
        }

        /// <summary>
        /// Same search as the int overload, for bool pairs.
        /// </summary>
        private static int IndexOf(BindingList<SerializableKeyValuePair<T, bool>> values, T value)
        {
            for (int i = 0; i < values.Count; i++)
                if (Equals(values[i].Key, value))
                    return i;
            return -1;
        }

        /// <summary>
        /// Returns a fresh pair with 0 when the value has no entry, so readers can always call
        /// .Value.
        /// </summary>
        private static SerializableKeyValuePair<T, int> Get(BindingList<SerializableKeyValuePair<T, int>> values, T value)
        {
            int index = IndexOf(values, value);
            if (index >= 0)
                return values[index];
            return new SerializableKeyValuePair<T, int>(value, 0);
        }

        /// <summary>
        /// 3 is the position of the fourth image added in the constructor, and -1 shows no image.
        /// </summary>
        private static int GetIconImageIndex(BindingList<SerializableKeyValuePair<T, bool>> values, T value)
        {
            int index = IndexOf(values, value);
            if (index >= 0 && values[index].Value)
                return 3;
            return -1;
        }
        #endregion
        #region Public

        #region Extended2

        /// <summary>
        /// Vérifie si l'état selctionné actuellement
        /// </summary>
        public static bool GetExtended2IsEnable(Type type, object value)
        {
            // Reads Extended2Enable.Value from the member's EnumItemSelectorParam attribute. It
            // returns false when the value has no member name or the member has no attribute.
            String keyStr = Enum.GetName(type, value);
            if (string.IsNullOrEmpty(keyStr) == false)
            {
                object[] ValueAttribute = type.GetField(keyStr).GetCustomAttributes(typeof(EnumItemSelectorParam), false);

                if (ValueAttribute.Length > 0)
                    return ((EnumItemSelectorParam)ValueAttribute[0]).Extended2Enable.Value;
            }
            return false;
        }

        /// <summary>
        /// Récupère l'état associée à la valeur
        /// </summary>
        public static bool? GetReadOnlyExtended2Value(Type type, object value)
        {
            // Reads Extended2Enable.ReadonlyValue from the attribute. Members without the
            // attribute return false rather than null, which btnResetChoice_Click treats as "may
            // be set to false".
            String keyStr = Enum.GetName(type, value);
            if (string.IsNullOrEmpty(keyStr) == false)
            {
                object[] ValueAttribute = type.GetField(keyStr).GetCustomAttributes(typeof(EnumItemSelectorParam), false);

                if (ValueAttribute.Length > 0)
                    return((EnumItemSelectorParam)ValueAttribute[0]).Extended2Enable.ReadonlyValue;
            }
            return false;
        }

        #endregion
        #endregion

        #endregion

        #endregion
    }
}
