/*
 * Provides a tree node whose added cell hosts a drop-down list, so a row can offer a choice among
 * caller-supplied objects. The constructor builds and configures the combo box and its cell, but
 * the cell joins the node's cells only on the first Fill call. Fill rebuilds the items, optionally
 * putting a "none" entry whose value is DBNull first, and chooses the initial selection. Every
 * SelectedIndexChanged from the combo box is passed on as this node's SelectionChanged event.
 * Dispose unhooks and releases the combo box, so its accessors must not be used afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.Ship
{
    /// <summary>
    /// Un node avec un selecteur dans la cellule 0
    /// </summary>
    [DesignTimeVisible(false)]
    public class NodeWithSelection : DevComponents.AdvTree.Node, IDisposable
    {
        #region Attributes

        private DevComponents.AdvTree.Cell _cell = null;

        /// <summary>
        /// Owned by this node: created in the constructor, disposed and set to null in Dispose.
        /// </summary>
        private ElnoRa.SpComboBox _comboBoxSelectorExSupplier = null;

        /// <summary>
        /// Replaced by a new instance on each Fill when DisplayNoneItem is true; IsNoneItemSelected
        /// compares by reference against the latest one.
        /// </summary>
        private DevComponents.Editors.ComboItem _noneItem = null;

        #endregion

        #region Events

        /// <summary>
        /// Déclenché quand la selection d'item change
        /// </summary>
        public event EventHandler SelectionChanged;

        #endregion

        #region Properties

        private string _noneItemText = "N/A";
        /// <summary>
        /// Texte 'None' dans le combobox
        /// </summary>
        public string NoneItemText
        {
            get { return _noneItemText; }
            set { _noneItemText = value; }
        }

        /// <summary>
        /// Afficher ou non le NoneItem dans le combobox
        /// </summary>
        public bool DisplayNoneItem { get; set; } = false;

        /// <summary>
        /// item selectionné
        /// </summary>
        public object SelectedItem
        {
            get { return _comboBoxSelectorExSupplier.SelectedItem; }
            set { _comboBoxSelectorExSupplier.SelectedItem = value; }
        }

        /// <summary>
        /// valeur selectionnée
        /// </summary>
        public object SelectedValue
        {
            // Reads Value from the selected ComboItem, so a selection must exist; with the none
            // entry selected it returns DBNull.Value rather than null.
            get { return ((DevComponents.Editors.ComboItem)_comboBoxSelectorExSupplier.SelectedItem).Value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public NodeWithSelection()
        {
            _comboBoxSelectorExSupplier = new ElnoRa.SpComboBox();

            #region _comboBoxSelectorExSupplier
            _comboBoxSelectorExSupplier.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _comboBoxSelectorExSupplier.SelectedIndexChanged += OnCbSelectionChanged;
            #endregion

            #region cell
            _cell = new DevComponents.AdvTree.Cell();
            _cell.StyleMouseOver = null;
            _cell.HostedControl = _comboBoxSelectorExSupplier;

            _comboBoxSelectorExSupplier.DrawMode = DrawMode.OwnerDrawFixed;
            _comboBoxSelectorExSupplier.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboBoxSelectorExSupplier.Items.Clear();
            _comboBoxSelectorExSupplier.FormattingEnabled = false;
            #endregion
        }

        #endregion

        /// <summary>
        /// Remplir le combobox
        /// </summary>
        /// <param name="selectionItems">items</param>
        /// <param name="defaultSelectedItem">item sélectionnée</param>
        /// <param name="imageItem">image optionelle pour chaque item</param>
        public void Fill<T>(List<T> selectionItems, T defaultSelectedItem = null, Image imageItem = null) where T : class
        {
            // The Contains check lets Fill be called repeatedly without adding the hosting cell
            // twice.
            if (!this.Cells.Contains(_cell))
            {
                this.Cells.Add(_cell);
            }

            _comboBoxSelectorExSupplier.Items.Clear();
            DevComponents.Editors.ComboItem comboItem;

            // Add NoneItem, if needed
            if (DisplayNoneItem)
            {
                _noneItem = new DevComponents.Editors.ComboItem();
                _noneItem.Text = _noneItemText;
                _noneItem.Value = DBNull.Value;
                _comboBoxSelectorExSupplier.Items.Add(_noneItem);
            }

            foreach (var item in selectionItems)
            {
                comboItem = new DevComponents.Editors.ComboItem();
                // The item's ToString becomes the displayed text, and the object itself is kept as
                // Value, which SelectedValue returns.
                comboItem.Text = item.ToString();
                comboItem.Value = item;

                if (imageItem != null)
                {
                    // The same image, when given, is used for every item; the none entry gets no
                    // image.
                    comboItem.Image = imageItem;
                }

                _comboBoxSelectorExSupplier.Items.Add(comboItem);

                if (defaultSelectedItem != null)
                {
                    // Matching uses Equals, so a distinct but equal object counts as the default;
                    // if several items match, the last one ends up selected.
                    if (item.Equals(defaultSelectedItem))
                    {
                        _comboBoxSelectorExSupplier.SelectedItem = comboItem;
                    }
                }
            }

            // If 'DisplayNoneItem' set, the default value is the NoneItem, if no other default is specific,
            if (DisplayNoneItem)
            {
                // When DisplayNoneItem is false and no default is given, Fill sets no selection
                // itself.
                if (defaultSelectedItem == null)
                {
                    _comboBoxSelectorExSupplier.SelectedItem = _noneItem;
                }
            }
        }

        #region Methods privates

        /// <summary>
        /// Event SelectionChanged
        /// </summary>
        private void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                // Sender is this node, not the inner combo box, so handlers can find the node that
                // raised the event.
                SelectionChanged(this, new EventArgs());
            }
        }

        #endregion

        /// <summary>
        /// Dispose()
        /// </summary>
        /// <param name="disposing">true/false</param>
        protected override void Dispose(bool disposing)
        {
            if (_comboBoxSelectorExSupplier != null)
            {
                _comboBoxSelectorExSupplier.SelectedIndexChanged -= OnCbSelectionChanged;
                _comboBoxSelectorExSupplier.Dispose();
                // Clearing the field makes a second Dispose call skip this block.
                _comboBoxSelectorExSupplier = null;
            }
            base.Dispose(disposing);
        }

        private void OnCbSelectionChanged(object sender, EventArgs e)
        {
            OnSelectionChanged();
        }

        /// <summary>
        /// Renvoie si l'item 'None' est sélectionné dans le combobox
        /// </summary>
        public bool IsNoneItemSelected()
        {
            if (!DisplayNoneItem)
            {
                // Returns false whenever the flag is off, even if a none entry from an earlier
                // Fill is still selected.
                return false;
            }

            return _comboBoxSelectorExSupplier.SelectedItem == _noneItem;
        }
    }
}
