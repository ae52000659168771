/*
 * Exposes an inner grid control through designer-visible properties and two events on the user
 * control. Most properties forward to dataGridView unchanged. Header sizes and the row height keep
 * a logical value in a field and push a DPI-scaled copy to the grid. The DataSource setter
 * detaches handlers from the previous source, then checks the new source (or the DataSource inside
 * a BindingSource) for optional capability interfaces, attaches handlers to them, and ends by
 * calling SetGridVisibleColumnsCount. SortString parses text of the form "column [ASC|DESC]" into
 * a grid sort, and both events store their handlers with lock-free compare-and-swap accessors.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.NormeLinGridView;
using ElnoRa.NormeLinGridView.Sort;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.UI;
using System;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Design;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;
using Jalvavel.Processes.Api.Model;

namespace ElnoRa
{
    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, SOLVEVANReadOnly
    {
        #region Properties

        #region Events

        /// <summary>
        /// Category, Description and Browsable only shape how the event appears in the designer.
        /// Subscriptions are kept in the beforeSuperTooltipShow delegate through the custom
        /// accessors below.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Se produit lorsque un tooltip est sur le point de s'afficher.")]
        [Browsable(true)]
        public event BeforeSuperTooltipShowEventHandler BeforeSuperTooltipShow
        {
            add
            {
                // Lock-free subscribe: the combined delegate is published only if beforeSuperTooltipShow still holds
                // the value it was built from. Otherwise the loop retries with the newer value, so
                // concurrent add and remove calls never lose a handler.
                BeforeSuperTooltipShowEventHandler beforeSuperTooltipShowEventHandler = beforeSuperTooltipShow;
                // Holds the snapshot the new delegate was built from. Comparing it with what
                // CompareExchange returns shows whether another thread changed the field in
                // between.
                BeforeSuperTooltipShowEventHandler beforeSuperTooltipShowEventHandler2;
                do
                {
                    beforeSuperTooltipShowEventHandler2 = beforeSuperTooltipShowEventHandler;
                    // Delegate.Combine returns a new delegate and accepts a null first argument,
                    // so the first subscription yields value itself. The stored delegate is never
                    // changed in place.
                    BeforeSuperTooltipShowEventHandler value2 = (BeforeSuperTooltipShowEventHandler)Delegate.Combine(beforeSuperTooltipShowEventHandler2, value);
                    // CompareExchange writes value2 only if the field still equals the snapshot.
                    // It returns the field's previous content, which becomes the next snapshot if
                    // the loop repeats.
                    beforeSuperTooltipShowEventHandler = Interlocked.CompareExchange<BeforeSuperTooltipShowEventHandler>(ref beforeSuperTooltipShow, value2, beforeSuperTooltipShowEventHandler2);
                }
                while (beforeSuperTooltipShowEventHandler != beforeSuperTooltipShowEventHandler2);
            }
            remove
            {
                // Same compare-and-swap retry as the add accessor. Removing a handler that was
                // never added leaves beforeSuperTooltipShow unchanged.
                BeforeSuperTooltipShowEventHandler beforeSuperTooltipShowEventHandler = beforeSuperTooltipShow;
                BeforeSuperTooltipShowEventHandler beforeSuperTooltipShowEventHandler2;
                do
                {
                    beforeSuperTooltipShowEventHandler2 = beforeSuperTooltipShowEventHandler;
                    // Delegate.Remove drops the last occurrence of value from the invocation list.
                    // Removing the only handler gives null, which returns the field to its empty
                    // state.
                    BeforeSuperTooltipShowEventHandler value2 = (BeforeSuperTooltipShowEventHandler)Delegate.Remove(beforeSuperTooltipShowEventHandler2, value);
                    beforeSuperTooltipShowEventHandler = Interlocked.CompareExchange<BeforeSuperTooltipShowEventHandler>(ref beforeSuperTooltipShow, value2, beforeSuperTooltipShowEventHandler2);
                }
                while (beforeSuperTooltipShowEventHandler != beforeSuperTooltipShowEventHandler2);
            }
        }

        /// <summary>
        /// GridKeyDown handlers are kept in gridKeyDown, apart from the user control's own KeyDown
        /// event.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Se produit qu'on appuie sur une touche.")]
        [Browsable(true)]
        public event KeyEventHandler GridKeyDown
        {
            add
            {
                // Same lock-free compare-and-swap pattern as BeforeSuperTooltipShow, applied to
                // the gridKeyDown backing delegate.
                KeyEventHandler keyEventHandler = gridKeyDown;
                KeyEventHandler keyEventHandler2;
                do
                {
                    keyEventHandler2 = keyEventHandler;
                    // As in the tooltip event, Combine builds a fresh delegate each pass, so a
                    // lost race only costs a retry.
                    KeyEventHandler value2 = (KeyEventHandler)Delegate.Combine(keyEventHandler2, value);
                    keyEventHandler = Interlocked.CompareExchange<KeyEventHandler>(ref gridKeyDown, value2, keyEventHandler2);
                }
                while (keyEventHandler != keyEventHandler2);
            }
            remove
            {
                // Retries until gridKeyDown is replaced atomically, so a handler added at the same time
                // from another thread is kept.
                KeyEventHandler keyEventHandler = gridKeyDown;
                KeyEventHandler keyEventHandler2;
                do
                {
                    keyEventHandler2 = keyEventHandler;
                    KeyEventHandler value2 = (KeyEventHandler)Delegate.Remove(keyEventHandler2, value);
                    keyEventHandler = Interlocked.CompareExchange<KeyEventHandler>(ref gridKeyDown, value2, keyEventHandler2);
                }
                while (keyEventHandler != keyEventHandler2);
            }
        }

        #endregion

        /// <summary>
        /// Hidden from the property grid but public. Both accessors go straight to the inner grid's
        /// TradContext.
        /// </summary>
        [Browsable(false)]
        public int TradContext
        {
            get { return dataGridView.TradContext; }
            set
            {
                // Zero is accepted and only negatives are rejected. When the exception is thrown,
                // the inner grid keeps its previous value.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("TradContext must be >= 0");

                dataGridView.TradContext = value;
            }
        }

        [Category("SelbeRel")]
        [Description("Permet de changer la couleur d'une ligne à une autre.")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool AlternateRowColor
        {
            get { return alternateRowColor; }
            set
            {
                // The equality check means assigning the current value raises no PropertyChanged
                // notification.
                if (alternateRowColor != value)
                {
                    alternateRowColor = value;
                    // This setter does not touch the inner grid. The new value reaches the display
                    // only through code that reads alternateRowColor or listens to
                    // PropertyChanged.
                    OnPropertyChanged("AlternateRowColor");
                }
            }
        }

        [Category("SelbeRel")]
        [Description("Permet d'activer le mode filtre sur la grille.")]
        [Browsable(true)]
        public bool SupportFiltering
        {
            get { return supportFiltering; }
            set
            {
                // Unlike AlternateRowColor, no PropertyChanged is raised. The visible column count
                // is recomputed only when the flag actually changes.
                if (supportFiltering != value)
                {
                    supportFiltering = value;
                    SetGridVisibleColumnsCount();
                }
            }
        }

        [Category("SelbeRel")]
        [Description("Permet d'activer les boutons de changement d'ordre (Si la collection le supporte).")]
        [Browsable(true)]
        public bool SupportMove
        {
            get { return supportMove; }
            set
            {
                if (supportMove != value)
                {
                    // Same pattern as SupportFiltering: the column count is recomputed on a real
                    // change, and no notification is sent.
                    supportMove = value;
                    SetGridVisibleColumnsCount();
                }
            }
        }

        #region DataGridView

        /// <summary>
        /// Content serialization makes the designer write each column into the inner grid's
        /// collection instead of replacing it. The property itself is read-only.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Colonne de la grille.")]
        [Browsable(true)]
        [Editor("System.Windows.Forms.Design.DataGridViewColumnCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataGridViewColumnCollection Columns
        {
            get { return dataGridView.Columns; }
        }

        /// <summary>
        /// Read-only access to the inner grid's rows. Rows added or removed through it change
        /// dataGridView directly.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Ligne de la grille.")]
        [Browsable(true)]
        public DataGridViewRowCollection Rows
        {
            get { return dataGridView.Rows; }
        }

        [Category("SelbeRel")]
        [Description("Style par défaut des cellules.")]
        [Browsable(true)]
        public DataGridViewCellStyle DefaultCellStyle
        {
            get { return dataGridView.DefaultCellStyle; }
            set
            {
                // The style object passed in is changed before it is assigned, so any other holder
                // of that instance also sees SelectionForeColor become black. A null value is
                // forwarded unchanged.
                if (value != null)
                    value.SelectionForeColor = Color.Black;

                dataGridView.DefaultCellStyle = value;
            }
        }

        [Category("SelbeRel")]
        [Description("Couleur de la grille.")]
        [Browsable(true)]
        public Color GridColor
        {
            get { return dataGridView.GridColor; }
            set { dataGridView.GridColor = value; }
        }

        [Category("SelbeRel")]
        [Description("Indicates the source of data for the control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get { return dataGridView.DataSource; }
            set
            {
                // The comparison is by reference, so assigning the instance already bound skips
                // all the rewiring below.
                if (dataGridView.DataSource != value)
                {
                    // settingDataSource stays true from here to the end of the setter, which marks
                    // that a source swap is in progress.
                    settingDataSource = true;

                    // Handlers are removed from the previous source before anything is reassigned,
                    // so the old source cannot call back into this control after the swap.
                    if (bindingSource != null)
                    {
                        bindingSource.DataSourceChanged -= new EventHandler(bindingSource_DataSourceChanged);
                        bindingSource = null;
                    }

                    if (sourceGridTable != null)
                    {
                        sourceGridTable.PendingChangesChanged -= new EventHandler(dataSource_PendingChangesChanged);
                        sourceGridTable = null;
                    }

                    if (sourceNotifyProcessing != null)
                    {
                        sourceNotifyProcessing.ProcessStarting -= new EventHandler(dataSource_ProcessStarting);
                        sourceNotifyProcessing.ProcessEnded -= new EventHandler(dataSource_ProcessEnded);
                        sourceNotifyProcessing = null;
                    }

                    if (sourceFormattedValueSorting != null)
                    {
                        sourceFormattedValueSorting.FormattedValueSorting -= new FormattedValuesSortingEventHandler(dataSource_FormattedValueSorting);
                        sourceFormattedValueSorting.FormattedValueRequired -= new FormattedValueRequiredEventHandler(dataSource_FormattedValueRequired);

                        sourceFormattedValueSorting = null;
                    }

                    // The as cast gives null for anything that is not a BindingSource, which
                    // selects the else branch below.
                    bindingSource = value as BindingSource;
                    // The grid receives the new source before the capability fields are filled in.
                    // Grid events raised by this assignment therefore run while sourceGridTable,
                    // sourceNotifyProcessing and sourceFormattedValueSorting are null.
                    dataGridView.DataSource = value;

                    if (bindingSource != null)
                    {
                        bindingSource.DataSourceChanged += new EventHandler(bindingSource_DataSourceChanged);
                        // With a BindingSource, each interface is tested on the BindingSource's
                        // inner DataSource and not on the BindingSource itself. For example, a
                        // BindingSource wrapping a GridTable sets sourceGridTable to that table.
                        sourceGridTable = bindingSource.DataSource as GridTable;
                        sourceNotifyProcessing = bindingSource.DataSource as INotifyProcessing;
                        sourceFormattedValueSorting = bindingSource.DataSource as IFormattedValueSorting;
                        // sourceMovableList is only assigned here and is never cleared when the source is
                        // replaced; if the new source is not movable the cast sets it to null.
                        sourceMovableList = bindingSource.DataSource as IMovableItemList;
                        sourceBindingListView = bindingSource.DataSource as IBindingListView;
                        SetSortableBindingList(bindingSource.DataSource as ISortableBindingList);
                    }
                    else
                    {
                        // Without a BindingSource the same interfaces are tested on value
                        // directly, and InitializeDataSource runs only on this path.
                        sourceNotifyProcessing = value as INotifyProcessing;

                        sourceGridTable = value as GridTable;
                        sourceBindingListView = value as IBindingListView;
                        sourceFormattedValueSorting = value as IFormattedValueSorting;
                        sourceMovableList = value as IMovableItemList;
                        SetSortableBindingList(value as ISortableBindingList);
                        InitializeDataSource();
                    }

                    // Subscriptions are added after both branches, so one block covers either kind
                    // of source. Each handler is attached once per swap, which matches the single
                    // removal above.
                    if (sourceGridTable != null)
                    {
                        sourceGridTable.PendingChangesChanged += new EventHandler(dataSource_PendingChangesChanged);
                    }

                    if (sourceNotifyProcessing != null)
                    {
                        sourceNotifyProcessing.ProcessStarting += new EventHandler(dataSource_ProcessStarting);
                        sourceNotifyProcessing.ProcessEnded += new EventHandler(dataSource_ProcessEnded);
                    }

                    if (sourceFormattedValueSorting != null)
                    {
                        sourceFormattedValueSorting.FormattedValueSorting += new FormattedValuesSortingEventHandler(dataSource_FormattedValueSorting);
                        sourceFormattedValueSorting.FormattedValueRequired += new FormattedValueRequiredEventHandler(dataSource_FormattedValueRequired);
                    }

                    // The column count is recomputed last, after every capability field reflects
                    // the new source.
                    SetGridVisibleColumnsCount();

                    settingDataSource = false;
                }
            }
        }

        [Category("SelbeRel")]
        [Description("Permet de définir la string pour le filtrage des données.")]
        [Browsable(true)]
        public string SortString
        {
            get { return sortString; }
            set
            {
                // While btnApplySort is checked, the text is only stored in sortString and
                // savedSortString, and no sort runs.
                if (btnApplySort != null && btnApplySort.Checked)
                {
                    sortString = value;
                    savedSortString = value;
                    return;
                }

                ListSortDirection direction = ListSortDirection.Ascending;

                // A null or empty value, a missing data source, a source that is not a sortable
                // IBindingList, or a grid with no columns leaves the current sort unchanged. sortString
                // is not updated on these paths.
                if (!string.IsNullOrEmpty(value))
                {
                    // BindingSource implements IBindingList, so a bound BindingSource passes this
                    // check. Its SupportsSorting answer comes from the list it wraps.
                    if (dataGridView.DataSource != null)
                    {
                        if (dataGridView.DataSource is IBindingList)
                        {
                            if (((IBindingList)dataGridView.DataSource).SupportsSorting)
                            {
                                if (dataGridView.Columns.Count > 0)
                                {
                                    // The text is split on single spaces. "Name DESC" gives
                                    // ["Name","DESC"], which sorts Name descending, and "Name"
                                    // alone sorts ascending. "Name  DESC" with two spaces gives
                                    // ["Name","","DESC"], so the second token is empty and the
                                    // sort is ascending.
                                    string[] sortData = value.Split(' ');
                                    // Columns[name] returns null for an unknown column name, and
                                    // Sort then throws. That exception, or any other from Sort, is
                                    // dropped by the empty catch, and the previous order stays.
                                    try
                                    {
                                        if (sortData.Length > 0)
                                        {
                                            if (sortData.Length > 1)
                                            {
                                                // ToUpperInvariant makes "desc" and "Desc" count as
                                                // DESC. Any other second word leaves direction at
                                                // Ascending, and tokens after the second are
                                                // ignored.
                                                string first = sortData[1].Trim().ToUpperInvariant();

                                                if (first == "ASC")
                                                {
                                                    direction = ListSortDirection.Ascending;
                                                }
                                                else if (first == "DESC")
                                                {
                                                    direction = ListSortDirection.Descending;
                                                }

                                                if (direction == ListSortDirection.Ascending)
                                                {
                                                    dataGridView.Sort(dataGridView.Columns[sortData[0].Trim()], ListSortDirection.Ascending);
                                                }
                                                else if (direction == ListSortDirection.Descending)
                                                {
                                                    dataGridView.Sort(dataGridView.Columns[sortData[0].Trim()], ListSortDirection.Descending);
                                                }
                                            }
                                            else
                                            {
                                                // A single token is taken as a column name and
                                                // sorted ascending.
                                                dataGridView.Sort(dataGridView.Columns[sortData[0].Trim()], ListSortDirection.Ascending);
                                            }

                                        }
                                    }
                                    catch { }
                                }
                            }
                        }

                    }
                }
            }
        }

        [Category("SelbeRel")]
        [Description("Permet d'afficher ou masquer l'en-tête de colonne.")]
        [Browsable(true)]
        public bool ColumnHeaderVisible
        {
            // The name differs from the inner grid's ColumnHeadersVisible, but both accessors pass
            // through unchanged.
            get { return dataGridView.ColumnHeadersVisible; }
            set { dataGridView.ColumnHeadersVisible = value; }
        }

        [Category("SelbeRel")]
        [Description("Permet d'afficher ou masquer l'en-tête de ligne.")]
        [Browsable(true)]
        public bool RowHeadersVisible
        {
            get { return dataGridView.RowHeadersVisible; }
            set { dataGridView.RowHeadersVisible = value; }
        }

        /// <summary>
        /// DefaultValue only tells the designer which value it need not serialize. It does not set
        /// rowHeadersWidth.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Largueur de l'en-tête de ligne.")]
        [Browsable(true)]
        [DefaultValue(41)]
        public int RowHeadersWidth
        {
            get { return rowHeadersWidth; }
            set
            {
                // The check compares logical values. Setting the same number again therefore does
                // not rescale it, even if dpi would now give a different result.
                if (rowHeadersWidth != value)
                {
                    rowHeadersWidth = value;
                    // The logical width is kept in rowHeadersWidth, and the grid receives the value scaled
                    // through dpi.GetX. The getter therefore returns the unscaled number that was
                    // set.
                    dataGridView.RowHeadersWidth = dpi.GetX(rowHeadersWidth);
                }
            }
        }

        [Category("SelbeRel")]
        [Description("Permet de définir la hauteur de l'en-tête de colonne.")]
        [Browsable(true)]
        [DefaultValue(23)]
        public int ColumnHeadersHeight
        {
            get { return columnHeadersHeight; }
            set
            {
                // As with the row header width, repeating the current logical height does not
                // reapply the scaling.
                if (columnHeadersHeight != value)
                {
                    columnHeadersHeight = value;
                    // Same scheme as RowHeadersWidth: columnHeadersHeight holds the logical height and the grid
                    // gets the value scaled through dpi.GetY.
                    dataGridView.ColumnHeadersHeight = dpi.GetY(columnHeadersHeight);
                }
            }
        }

        [Category("SelbeRel")]
        [Description("Mode d'affichage des en-têtes de colonne.")]
        [Browsable(true)]
        [DefaultValue(DataGridViewColumnHeadersHeightSizeMode.DisableResizing)]
        public DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode
        {
            // Passed through without scaling. In an AutoSize mode the inner grid sizes the headers
            // itself, so a height set through ColumnHeadersHeight may not hold.
            get { return dataGridView.ColumnHeadersHeightSizeMode; }
            set { dataGridView.ColumnHeadersHeightSizeMode = value; }
        }

        [Category("SelbeRel")]
        [Description("Propriété DataMember.")]
        [Browsable(true)]
        public string DataMember
        {
            // Forwarded straight to the grid. Unlike DataSource, changing it does not redo the
            // interface checks or the handler wiring.
            get { return dataGridView.DataMember; }
            set { dataGridView.DataMember = value; }
        }

        [Category("SelbeRel")]
        [Description("Permet de sauvegarder la configuration de la grille (Largueur des colonnes, filtre, ect...).")]
        [Browsable(true)]
        public bool SaveConfig
        {
            // A plain flag: setting it has no other effect in these accessors.
            get { return saveConfig; }
            set { saveConfig = value; }
        }

        [Category("SelbeRel")]
        [Description("Permet de générer automatiquement les colonnes.")]
        [Browsable(true)]
        public bool AutoGenerateColumns
        {
            // When true, the inner grid creates its columns itself on DataSource assignment.
            get { return dataGridView.AutoGenerateColumns; }
            set { dataGridView.AutoGenerateColumns = value; }
        }

        [Category("SelbeRel")]
        [Description("Template de la ligne.")]
        [Browsable(true)]
        [DefaultValue(22)]
        public int RowTemplateHeight
        {
            get { return rowTemplateHeight; }
            set
            {
                // Only a real change of the logical height reaches rowTemplate, so repeating the
                // current value does not rescale the template.
                if (rowTemplateHeight != value)
                {
                    rowTemplateHeight = value;
                    // The unscaled height is kept in rowTemplateHeight, and only the row template (rowTemplate) receives
                    // the scaled height. This means only rows created after the change use it.
                    rowTemplate.Height = dpi.GetY(rowTemplateHeight);
                }
            }
        }

        /// <summary>
        /// The override never calls base, so the user control's own drop flag is left as it is and
        /// only the inner grid's value changes.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Permet d'activer le drop sur le contrôle.")]
        [Browsable(true)]
        public override bool AllowDrop { get { return dataGridView.AllowDrop; } set { dataGridView.AllowDrop = value; } }

        /// <summary>
        /// This and the two properties below pass straight through to the matching inner grid
        /// properties, with no validation or notification.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Autorise l'utilisateur à redimensionner les lignes.")]
        [Browsable(true)]
        public bool AllowUserToResizeRows { get { return dataGridView.AllowUserToResizeRows; } set { dataGridView.AllowUserToResizeRows = value; } }

        [Category("SelbeRel")]
        [Description("Autorise l'utilisateur à redimensionner les colonnes.")]
        [Browsable(true)]
        public bool AllowUserToResizeColumns { get { return dataGridView.AllowUserToResizeColumns; } set { dataGridView.AllowUserToResizeColumns = value; } }

        [Category("SelbeRel")]
        [Description("Autorise l'utilisateur à réordonner les colonnes.")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool AllowUserToOrderColumns { get { return dataGridView.AllowUserToOrderColumns; } set { dataGridView.AllowUserToOrderColumns = value; } }

        #endregion

        #endregion
    }
}
