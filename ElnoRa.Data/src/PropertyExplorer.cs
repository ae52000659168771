/*
 * Shows a list of property rows as a two-column tree whose second column hosts one editing control
 * per row. BuildPropertyExplorer sorts the rows by Nam and groups them under category nodes keyed
 * by the trimmed Cat. AddParameterNode then picks an editor from the row's fields in a fixed
 * order: ParamEnum or TableRequest gives a combo box, Dim gives a measurement box, ChpAff gives a
 * DB search box, and otherwise Typ decides. Every editor is bound to the row's "Val", so edits
 * flow back into the row. Created editors are tracked in controlsList and released on rebuild and
 * on Dispose. SetReadOnly only affects nodes built after it is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Processes.Api.Model;

namespace ElnoRa.Data;

public partial class PropertyExplorer<T> : SpTreeView, SOLVEVANReadOnly where T : SOLVEVAN_PropertyRow<T>
{
    // current widths of items for property's details
    private const int PropertyExplorer_HostedDataGridWidth = ModuleExplorer_FormWidth;
    /// <summary>
    /// Also the value of PropertyExplorer_HostedDataGridWidth, which sizes the grid and every
    /// full-width text, path, date and token editor. A const may refer to one declared after it.
    /// </summary>
    private const int ModuleExplorer_FormWidth = 290;
    private const int ModuleExplorer_HostedTextBoxWidth = 290;
    /// <summary>
    /// Despite its name, this is used as the height of every single-line hosted editor.
    /// </summary>
    private const int ModuleExplorer_FixedWidthControls = 21;
    /// <summary>
    /// Height of the hosted DataGridViewX. Unlike most editors, the grid is never passed through
    /// Scale, so this height stays as written.
    /// </summary>
    private const int ModuleExplorer_HostedDataGridHeight = 200;
    /// <summary>
    /// Per-editor widths, in unscaled pixels. Each editor gets the same value for Size, MinimumSize
    /// and MaximumSize, which pins it to that width before Scale applies the DPI factors.
    /// </summary>
    private const int ModuleExplorer_HostedComboBoxWidth = 170;
    private const int ModuleExplorer_HostedDoubleInputWidth = 130;
    private const int ModuleExplorer_HostedDBSearchWidth = 200;
    private const int ModuleExplorer_HostedCheckBoxWidth = 19;
    private const int ModuleExplorer_HostedIntInputWidth = 80;
    private const int ModuleExplorer_HostedNumericsWidth = 80;

    /// <summary>
    /// Supplies GetX and GetY for sizes, and XFactor and YFactor for the Scale calls made on each
    /// hosted editor.
    /// </summary>
    private ValvoNia.Base.DpiManager dpiManager;
    private ElementStyle propertyNodeStyle;
    private ElementStyle categoryNodeStyle;
    /// <summary>
    /// BuildPropertyExplorer sorts this list in place by Nam on every build, so whoever holds the
    /// same list also sees the new order.
    /// </summary>
    private SortableBindingList<T> propertyList;
    private DevComponents.DotNetBar.SuperTooltip superToolTip;
    /// <summary>
    /// Created afresh in BuildPropertyExplorer and then filled with one entry per parameter node.
    /// It is null before the first build and after Dispose.
    /// </summary>
    private List<DevComponents.DotNetBar.SuperTooltipInfo> superTooltipInfoList;
    /// <summary>
    /// Starts false, so tooltips are disabled until Ctrl+Alt+N turns them on. It always mirrors
    /// superToolTip.Enabled through SetSuperTooltipEnabled.
    /// </summary>
    private bool superToolTipShowDescription;

    // list of controls hosted in cells's treeview and useful to dispose them
    private List<Control> controlsList;
    // tab index of cells's control
    private int tabIndex = 1;
    /// <summary>
    /// Read only while editors are being created in AddParameterNode. Changing it through
    /// SetReadOnly does not touch editors that already exist.
    /// </summary>
    private bool forceReadOnly;

    /// <summary>
    /// Assigning a list does not rebuild the tree. BuildPropertyExplorer has to be called
    /// afterwards.
    /// </summary>
    public SortableBindingList<T> PropertyList { get => propertyList; set => propertyList = value; }

    /// <summary>
    /// constructeur d'un PropertyExplorer
    /// </summary>
    public PropertyExplorer()
    {
        // The DPI manager comes first, because the column widths below are converted with GetX.
        this.dpiManager = ValvoNia.Base.DpiManager.GetDefault();
        this.controlsList = new List<Control>();
        // The first column shows the translated description and cannot be edited. Its width is 300
        // logical pixels scaled by GetX.
        DevComponents.AdvTree.ColumnHeader parameterColumn = new(Profil_Pe_Col_Parameters);
        parameterColumn.MinimumWidth = this.dpiManager.GetX(300);
        parameterColumn.Width.Absolute = this.dpiManager.GetX(300);
        parameterColumn.Editable = false;
        this.Columns.Add(parameterColumn);
        // The second column carries the cell that hosts each row's editor, which is why it is the
        // only editable column.
        DevComponents.AdvTree.ColumnHeader valueColumn = new(Profil_Pe_Col_Value);
        valueColumn.MinimumWidth = this.dpiManager.GetX(325);
        valueColumn.Width.Absolute = this.dpiManager.GetX(325);
        valueColumn.Editable = true;
        this.Columns.Add(valueColumn);

        // Both styles are added to Styles. The property style is then used for normal and selected
        // nodes alike, so selecting a row does not change how it looks.
        this.propertyNodeStyle = ValvoNia.UI.Variables.PropertyElementStyle.Copy();
        this.Styles.Add(propertyNodeStyle);

        this.categoryNodeStyle = ValvoNia.UI.Variables.CategoryElementStyle.Copy();

        this.Styles.Add(categoryNodeStyle);
        this.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Glyph;
        this.GridColumnLineResizeEnabled = false;
        this.GridColumnLines = false;

        this.NodeStyle = this.propertyNodeStyle;
        this.NodeStyleSelected = this.propertyNodeStyle;
        this.PathSeparator = "\\";
        this.SelectionBox = false;

        this.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
        this.AllowDrop = false;
        this.DragDropEnabled = false;
        this.DragDropNodeCopyEnabled = false;
        this.MultiNodeDragDropAllowed = false;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.BackgroundStyle.Class = DevComponents.DotNetBar.ElementStyleVariables.ColorScheme;
        this.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ExpandBackColor = System.Drawing.Color.WhiteSmoke;
        this.ExpandBackColor2 = System.Drawing.Color.Silver;

        // Headers are hidden, but the two columns still fix where the description and the editor
        // cells go.
        this.ColumnsVisible = false;
        this.superToolTip = new DevComponents.DotNetBar.SuperTooltip();
        // At this point superToolTipShowDescription is still false, so the tooltip component
        // starts disabled.
        this.superToolTip.Enabled = this.superToolTipShowDescription;
    }

    #region méthodes

    /// <summary>
    /// méthode permettant d'ajouter un noeud propriété
    /// </summary>
    /// <param name="parameter"></param>
    private void AddPropertyNode(T parameter)
    {
        // Trimming means " Cut" and "Cut" share one category node. GetCategoryNode matches on the
        // node Name, which AddCategory sets to this same trimmed text.
        string category = parameter.Cat.Trim();
        // Only the first row seen in a category decides whether its caption is translated. For
        // example, if rows A (Trad true) and B (Trad false) share Cat "X", and A comes first after
        // sorting, "X" is translated.
        SpNode categoryNode = GetCategoryNode(category);
        if (categoryNode == null)
        {
            categoryNode = AddCategory(category, parameter.Trad);
        }
        // Each top-level row, with its whole sub-parameter subtree, hangs under its category node.
        AddParameterNode(categoryNode, parameter);
    }

    /// <summary>
    /// méthode permettant d'ajouter un noeud paramètre
    /// </summary>
    /// <param name="parentNode"></param>
    /// <param name="parameters"></param>
    private void AddParameterNode(SpNode parentNode, T parameters)
    {
        System.Windows.Forms.BindingSource bindingSourceCb;
        // Used below for both Text and Name, so the node Name holds the translated text and not
        // Nam.
        string traductedDescription = parameters.Trad ? ValvoNia.Base.Traduction.TradWord(parameters.Des.Trim()) : parameters.Des.Trim();
        string name = parameters.Nam.Trim();
        string comment = parameters.Cmt.Trim();

        SpPropertyNode<T> spPropParameterNode = new();
        spPropParameterNode.Text = traductedDescription;
        spPropParameterNode.Name = traductedDescription;

        // creation du superTooltip
        DevComponents.DotNetBar.SuperTooltipInfo tooltipinfo = new(traductedDescription, name, comment, null, null, DevComponents.DotNetBar.eTooltipColor.System) { FooterVisible = true };
        // This list is only created in BuildPropertyExplorer, so nodes are only added through that
        // method.
        this.superTooltipInfoList.Add(tooltipinfo);
        this.superToolTip.SetSuperTooltip(spPropParameterNode.NodeSuperTooltipProvider, tooltipinfo);

        // The row becomes the node's data source, and the row keeps a back-reference through
        // LinkedNode. Both are set before any editor binding below is created.
        spPropParameterNode.DataSource = parameters;
        parameters.LinkedNode = spPropParameterNode;

        DevComponents.AdvTree.Cell cell = new DevComponents.AdvTree.Cell();
        // The visible value comes from the hosted control, so the cell's own text stays empty.
        cell.Text = "";

        // case of combobox or viewcombobox
        if (((parameters.ParamEnum != null) || (!string.IsNullOrEmpty(parameters.TableRequest) && !(parameters.ChpAff != null && parameters.ChpAff.Length > 0)))
            && parameters.Typ.ToString().Trim() != "s")
        {
            NormeLin.ParamEnum paramenum = null;
            if (parameters.ParamEnum != null)
            {
                paramenum = parameters.ParamEnum;
                // TradText is written into the row's own ParamEnum items, so the change stays on
                // the shared enum.
                for (int i = 0; i < parameters.ParamEnum.Count; i++)
                {
                    parameters.ParamEnum[i].TradText = Traduction.TradWord(parameters.ParamEnum[i].Text);
                }
            }
            else
            {
                // The request must return columns named ID and Label. Convert.ToInt32 throws if ID
                // is DBNull or not numeric. The using declaration closes the reader when this
                // block ends.
                using var reader = PropertyExplorer<T>.GetRequestCommand(parameters).ExecuteReader();
                paramenum = new ParamEnum();
                while (reader.Read())
                {
                    var item = new ParamEnumItem(Convert.ToInt32(reader[@"ID"]), reader[@"Label"].ToString());
                    // Request labels are translated here in the same way as enum texts, because
                    // the combo displays TradText.
                    item.TradText = Traduction.TradWord(item.Text);
                    paramenum.Add(item);
                }
            }

            var combobox = new SpComboBox();
            this.controlsList.Add(combobox);
            // The formatting-enabled binding writes the selected value into Val on every selection
            // change, not only when focus leaves.
            combobox.DataBindings.Add(new("SelectedValue", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));
            combobox.DrawMode = DrawMode.OwnerDrawFixed;
            combobox.DropDownStyle = ComboBoxStyle.DropDownList;
            combobox.FormattingEnabled = true;
            combobox.ItemHeight = this.dpiManager.GetY(14);
            combobox.Name = "combobox" + name;
            combobox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            combobox.Width = this.dpiManager.GetX(ModuleExplorer_HostedComboBoxWidth);

            bindingSourceCb = new System.Windows.Forms.BindingSource();
            bindingSourceCb.DataSource = paramenum;
            combobox.DataSource = bindingSourceCb;
            // Val receives the Index of the chosen item, while the list shows TradText.
            combobox.ValueMember = @"Index";
            combobox.DisplayMember = @"TradText";
            combobox.Location = new System.Drawing.Point(0, 0);
            combobox.Width = this.dpiManager.GetX(ModuleExplorer_HostedComboBoxWidth);
            // Size is given in unscaled pixels, and Scale multiplies it by the DPI factors.
            combobox.Size = new System.Drawing.Size(ModuleExplorer_HostedComboBoxWidth, ModuleExplorer_FixedWidthControls);
            combobox.MinimumSize = new System.Drawing.Size(ModuleExplorer_HostedComboBoxWidth, ModuleExplorer_FixedWidthControls);
            combobox.MaximumSize = new System.Drawing.Size(ModuleExplorer_HostedComboBoxWidth, ModuleExplorer_FixedWidthControls);
            combobox.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
            // Docking left inside the cell keeps each editor at its pinned width instead of
            // letting it stretch across the column.
            combobox.Dock = DockStyle.Left;
            // Each editor is added both as a child of the tree and as the cell's HostedControl.
            this.Controls.Add(combobox);
            cell.HostedControl = combobox;
        }
        else if (!DBNull.Value.Equals(parameters.Dim) && parameters.Dim != null)
        {
            var textboxMesure = new TexteBoxMesure();
            this.controlsList.Add(textboxMesure);
            textboxMesure.DataBindings.Add(new("Text", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));
            // Two bindings are made: Text follows Val and T_Type follows Dim. A change to the
            // row's Dim therefore updates the box's measurement type.
            textboxMesure.DataBindings.Add(new("T_Type", spPropParameterNode.BindingSource, "Dim", true, DataSourceUpdateMode.OnPropertyChanged));

            // The unit comes from Param.Unite, not from the row, so all measurement boxes share
            // one unit setting.
            textboxMesure.SP_Unite = Param.Unite;
            textboxMesure.SP_Allow_Negatif = parameters.AllowNegatif;
            textboxMesure.Width = ModuleExplorer_HostedDoubleInputWidth;
            textboxMesure.Size = new System.Drawing.Size(this.dpiManager.GetX(ModuleExplorer_HostedDoubleInputWidth), this.dpiManager.GetY(ModuleExplorer_FixedWidthControls));
            textboxMesure.MinimumSize = new System.Drawing.Size(ModuleExplorer_HostedDoubleInputWidth, ModuleExplorer_FixedWidthControls);
            textboxMesure.MaximumSize = new System.Drawing.Size(ModuleExplorer_HostedDoubleInputWidth, ModuleExplorer_FixedWidthControls);
            textboxMesure.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
            textboxMesure.Dock = DockStyle.Left;

            // Zero means no limit for both bounds. A row cannot set 0 as a real minimum or
            // maximum, but negative limits are applied. For example, MinValue -10 and MaxValue 0
            // set only the minimum.
            if (parameters.MinValue != 0)
            {
                textboxMesure.MinimumValue = parameters.MinValue;
            }

            if (parameters.MaxValue != 0)
            {
                textboxMesure.MaximumValue = parameters.MaxValue;
            }

            // These five names are compared with the untrimmed Nam, so a Nam with trailing spaces
            // does not match.
            if ((parameters.Nam == "LargToi") || (parameters.Nam == "HautToi") || (parameters.Nam == "LargTol") || (parameters.Nam == "HautTol") || (parameters.Nam == "DcoupPf"))
            {
                textboxMesure.IgnoreRoundedImperial = true;
            }

            // Translates the measurement box's own texts before it is hosted.
            SP_Traduction.TradControl(textboxMesure);
            this.Controls.Add(textboxMesure);
            cell.HostedControl = textboxMesure;
        }
        else if (parameters.ChpAff != null && parameters.ChpAff.Length > 0)
        {
            var searchControl = new ElnoRa.Data.DBSearchTextBox();
            this.controlsList.Add(searchControl);
            searchControl.Name = "DBSearchTextBox" + name;
            searchControl.ModeRequete = false;
            searchControl.Table = parameters.Tbl.ToString().Trim();
            searchControl.Champ = parameters.ChpAff.ToString().Trim();
            searchControl.ChampCle = parameters.Chp.ToString().Trim();
            searchControl.Width = ModuleExplorer_HostedDBSearchWidth;
            searchControl.Size = new System.Drawing.Size(ModuleExplorer_HostedDBSearchWidth, ModuleExplorer_FixedWidthControls);
            searchControl.MinimumSize = new System.Drawing.Size(ModuleExplorer_HostedDBSearchWidth, ModuleExplorer_FixedWidthControls);
            searchControl.MaximumSize = new System.Drawing.Size(ModuleExplorer_HostedDBSearchWidth, ModuleExplorer_FixedWidthControls);
            searchControl.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
            searchControl.Dock = DockStyle.Left;
            searchControl.SelectProfileAuto = parameters.AutoSelectProfileAuto;
            // A whitespace-only TableRequest is treated as absent here, and the control keeps
            // ModeRequete false with no query.
            if (!string.IsNullOrWhiteSpace(parameters.TableRequest))
            {
                searchControl.Requete = parameters.TableRequest;
                searchControl.ModeRequete = true;
            }

            // SelectedID, the key picked in the search box, is what gets written into Val.
            searchControl.DataBindings.Add(new("SelectedID", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));
            this.Controls.Add(searchControl);
            cell.HostedControl = searchControl;
        }
        else if (parameters.Typ.ToString().Trim() == "b")
        {
            DevComponents.DotNetBar.Controls.CheckBoxX checkboxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.controlsList.Add(checkboxX);
            checkboxX.BackColor = System.Drawing.Color.Transparent;
            checkboxX.BackgroundStyle.Class = "";
            checkboxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkboxX.Name = "CheckBoxX" + name;
            checkboxX.Text = "";
            // These strings set the CheckValue pair. The binding below uses the Checked property,
            // so Val is converted to and from a bool through the formatting-enabled binding.
            checkboxX.CheckValueChecked = "1";
            checkboxX.CheckValueUnchecked = "0";
            checkboxX.Width = ModuleExplorer_HostedCheckBoxWidth;
            checkboxX.Size = new System.Drawing.Size(ModuleExplorer_HostedCheckBoxWidth, ModuleExplorer_FixedWidthControls);
            checkboxX.MinimumSize = new System.Drawing.Size(ModuleExplorer_HostedCheckBoxWidth, ModuleExplorer_FixedWidthControls);
            checkboxX.MaximumSize = new System.Drawing.Size(ModuleExplorer_HostedCheckBoxWidth, ModuleExplorer_FixedWidthControls);
            checkboxX.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
            checkboxX.DataBindings.Add(new("Checked", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));
            checkboxX.Dock = DockStyle.Left;
            this.Controls.Add(checkboxX);
            cell.HostedControl = checkboxX;
        }
        else if (parameters.Typ.ToString().Trim() == "i")
        {
            IntegerInput intinput = new IntegerInput();
            this.controlsList.Add(intinput);
            intinput.BackgroundStyle.Class = "TextBoxKeyboard";
            intinput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            intinput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            intinput.Location = new System.Drawing.Point(0, 0);
            intinput.Name = "IntegerInput" + name;
            intinput.ShowUpDown = true;
            intinput.Width = this.dpiManager.GetX(ModuleExplorer_HostedIntInputWidth);
            intinput.Size = new System.Drawing.Size(ModuleExplorer_HostedIntInputWidth, ModuleExplorer_FixedWidthControls);
            intinput.MinimumSize = new System.Drawing.Size(ModuleExplorer_HostedIntInputWidth, ModuleExplorer_FixedWidthControls);
            intinput.MaximumSize = new System.Drawing.Size(ModuleExplorer_HostedIntInputWidth, ModuleExplorer_FixedWidthControls);
            intinput.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
            intinput.DataBindings.Add(new("Value", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));
            // MinValue passes through ToInt32 with 0 as its argument before it becomes the
            // IntegerInput minimum.
            intinput.MinValue = parameters.MinValue.ToInt32(0);
            if (parameters.MaxValue > 0)
            {
                intinput.MaxValue = parameters.MaxValue.ToInt32(0);
            }
            intinput.Dock = DockStyle.Left;
            this.Controls.Add(intinput);
            cell.HostedControl = intinput;
        }
        else if (parameters.Typ.ToString().Trim() == "d")
        {
            SpDoubleInput doubleinput = new SpDoubleInput();
            this.controlsList.Add(doubleinput);
            doubleinput.BackgroundStyle.Class = "TextBoxKeyboard";
            doubleinput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            doubleinput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            doubleinput.Increment = 1.0;
            doubleinput.Location = new System.Drawing.Point(0, 0);
            doubleinput.Name = "DoubleInput" + name;
            doubleinput.ShowUpDown = true;
            doubleinput.Width = ModuleExplorer_HostedNumericsWidth;
            doubleinput.Size = new System.Drawing.Size(ModuleExplorer_HostedNumericsWidth, ModuleExplorer_FixedWidthControls);
            doubleinput.MinimumSize = new System.Drawing.Size(ModuleExplorer_HostedNumericsWidth, ModuleExplorer_FixedWidthControls);
            doubleinput.MaximumSize = new System.Drawing.Size(ModuleExplorer_HostedNumericsWidth, ModuleExplorer_FixedWidthControls);
            doubleinput.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
            doubleinput.MinValue = parameters.MinValue;
            if (parameters.MaxValue > 0)
            {
                doubleinput.MaxValue = parameters.MaxValue;
            }

            doubleinput.DataBindings.Add(new("Value", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));
            doubleinput.Dock = DockStyle.Left;
            this.Controls.Add(doubleinput);
            cell.HostedControl = doubleinput;
        }
        else if (parameters.Typ.ToString().Trim() == "t")
        {
            // ouverture d'une table : affichage sous forme de datagrid view
            try
            {
                // Everything in this block runs under an empty catch. If Val is not a DataTable,
                // or a TYPE value is not numeric, the cell gets no editor. A grid created before
                // the failure stays in controlsList and is disposed later.
                var datagridview = new DevComponents.DotNetBar.Controls.DataGridViewX();
                this.controlsList.Add(datagridview);
                // Errors raised by the grid while binding or editing go to Datagridview_DataError
                // instead of escaping.
                datagridview.DataError += Datagridview_DataError;
                // Only the columns built below are shown. A column whose type is not int, float,
                // double or string, for example bool, gets no grid column.
                datagridview.AutoGenerateColumns = false;
                var table = (DataTable)parameters.Val;
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    DataGridViewColumn gridViewColumn = null;
                    if (table.Columns[i].DataType == typeof(int))
                    {
                        // This branch reads the key "Type". The float and double branch reads
                        // "TYPE". ExtendedProperties is a hashtable with case-sensitive keys, so
                        // the two branches look for different entries. A "MODE" value, or no
                        // value, gives an integer input column.
                        if (table.Columns[i].ExtendedProperties["Type"] != null && table.Columns[i].ExtendedProperties["Type"].ToString().Trim().ToUpperInvariant() != "MODE")
                        {
                            gridViewColumn = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
                        }
                        else
                        {
                            gridViewColumn = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
                        }
                    }
                    else if (table.Columns[i].DataType == typeof(float) || table.Columns[i].DataType == typeof(double))
                    {
                        if (table.Columns[i].ExtendedProperties["TYPE"] != null && table.Columns[i].ExtendedProperties["TYPE"].ToString().Trim().ToUpperInvariant() != "MODE")
                        {
                            // The TYPE text is cast straight to MeasurementType. For example, "2"
                            // becomes (MeasurementType)2. The unit label is hidden in the cells.
                            var measurementType = (ValvoNia.Base.Enums.MeasurementType)Convert.ToInt32(table.Columns[i].ExtendedProperties["TYPE"].ToString());
                            gridViewColumn = new SPTextBoxMesureColumn { Unite = Param.Unite, Type = measurementType, AffichageUnite = false };
                        }
                        else
                        {
                            gridViewColumn = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
                        }
                    }
                    else if (table.Columns[i].DataType == typeof(string))
                    {
                        gridViewColumn = new DataGridViewTextBoxColumn();
                    }

                    if (gridViewColumn != null)
                    {
                        // Columns bind by ColumnName, and their headers show the column Caption.
                        gridViewColumn.DataPropertyName = table.Columns[i].ColumnName;
                        gridViewColumn.HeaderText = table.Columns[i].Caption;
                        datagridview.Columns.Add(gridViewColumn);
                    }
                }

                datagridview.BackgroundColor = System.Drawing.Color.White;
                // The grid binds to the DataTable held in Val, so edits go into that table itself
                // and Val is not reassigned.
                datagridview.DataSource = table;
                // The grid fills its cell, while the single-line editors dock left.
                datagridview.Dock = DockStyle.Fill;
                datagridview.Width = PropertyExplorer_HostedDataGridWidth;
                datagridview.Size = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_HostedDataGridHeight);
                datagridview.MinimumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_HostedDataGridHeight);
                datagridview.MaximumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_HostedDataGridHeight);
                this.Controls.Add(datagridview);
                cell.HostedControl = datagridview;
            }
            catch
            {
            }
        }
        else if (parameters.Typ.ToString().Trim() == "f")
        {
            // A non-null Tbl is used as the file filter and selects a file picker. A null or
            // DBNull Tbl gives a folder picker instead. Both controls get the name "FileTextBox"
            // plus Nam.
            if (!ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(parameters.Tbl))
            {
                var filetextbox = new FileTextBox();
                this.controlsList.Add(filetextbox);
                filetextbox.Name = "FileTextBox" + name;
                filetextbox.Border.Class = "TextBoxBorder";
                filetextbox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                // The control's default error text is translated in place.
                filetextbox.DirectoryErrorString = Traduction.TradWord(filetextbox.DirectoryErrorString);
                filetextbox.Dock = DockStyle.Left;
                filetextbox.Filter = parameters.Tbl.ToString();
                filetextbox.FillMode = FileTextBoxFillMode.WithDefaultFolder;
                filetextbox.Location = new System.Drawing.Point(0, 0);
                filetextbox.Width = PropertyExplorer_HostedDataGridWidth;
                filetextbox.Size = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
                filetextbox.MinimumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
                filetextbox.MaximumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
                filetextbox.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
                // ValidateOnValidPath is turned off on this file picker.
                filetextbox.ValidateOnValidPath = false;
                filetextbox.DataBindings.Add(new("Text", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));

                this.Controls.Add(filetextbox);
                cell.HostedControl = filetextbox;
            }
            else
            {
                var pathtextbox = new PathTextBox();
                this.controlsList.Add(pathtextbox);
                pathtextbox.Name = "FileTextBox" + name;
                pathtextbox.BackgroundStyle.Class = "TextBoxBorder";
                pathtextbox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                pathtextbox.DirectoryErrorString = Traduction.TradWord(pathtextbox.DirectoryErrorString);
                pathtextbox.Dock = DockStyle.Left;
                // Filter extensions are turned off on this folder picker, and a new-folder button
                // is offered.
                pathtextbox.SupportFilterExtension = false;
                pathtextbox.FillMode = PathTextBoxFillMode.WithDefaultFolder;
                pathtextbox.Location = new System.Drawing.Point(0, 0);
                pathtextbox.ShowNewFolderButton = true;
                pathtextbox.Width = PropertyExplorer_HostedDataGridWidth;
                pathtextbox.Size = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
                pathtextbox.MinimumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
                pathtextbox.MaximumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
                pathtextbox.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
                // ValidateOnValidPath is also turned off on the folder picker.
                pathtextbox.ValidateOnValidPath = false;
                pathtextbox.DataBindings.Add(new("Text", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));

                this.Controls.Add(pathtextbox);
                cell.HostedControl = pathtextbox;
            }
        }
        else if (parameters.Typ.ToString().Trim() == "str")
        {
            SPTextBox textbox = new SPTextBox();
            this.controlsList.Add(textbox);
            textbox.Name = "TextBox" + name;
            textbox.Dock = DockStyle.Left;
            textbox.Border.Class = "TextBoxBorder";
            textbox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textbox.Location = new System.Drawing.Point(0, 0);
            textbox.Width = PropertyExplorer_HostedDataGridWidth;
            textbox.Size = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            textbox.MinimumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            textbox.MaximumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            textbox.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
            textbox.DataBindings.Add(new("Text", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));

            this.Controls.Add(textbox);
            cell.HostedControl = textbox;
        }
        else if (parameters.Typ.ToString().Trim() == "m")
        {
            var textboxcom = new CommentTextBox();
            this.controlsList.Add(textboxcom);
            textboxcom.BackgroundStyle.Class = "TextBoxBorder";
            textboxcom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textboxcom.Name = "TextBoxCom" + name;
            textboxcom.Dock = DockStyle.Left;
            textboxcom.Location = new System.Drawing.Point(0, 0);
            textboxcom.Width = PropertyExplorer_HostedDataGridWidth;
            textboxcom.Size = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            textboxcom.MinimumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            textboxcom.MaximumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            textboxcom.MaxLength = 250;
            textboxcom.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
            textboxcom.DataBindings.Add(new("Text", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));

            this.Controls.Add(textboxcom);
            cell.HostedControl = textboxcom;
        }
        else if (parameters.Typ.ToString().Trim() == "pwd")
        {
            SPTextBox password = new SPTextBox();
            this.controlsList.Add(password);
            password.Name = "TextBox" + name;
            password.Dock = DockStyle.Left;
            password.Border.Class = "TextBoxBorder";
            password.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            password.Location = new System.Drawing.Point(0, 0);
            password.Width = PropertyExplorer_HostedDataGridWidth;
            password.Size = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            password.MinimumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            password.MaximumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            password.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
            password.UseSystemPasswordChar = true;
            password.DataBindings.Add(new("Text", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));

            this.Controls.Add(password);
            cell.HostedControl = password;
        }
        else if (parameters.Typ.ToString().Trim() == "date")
        {
            var date = new ValvoNia.UI.SpDateTimeInput();
            this.controlsList.Add(date);
            date.Name = "DateTime" + name;
            date.Dock = DockStyle.Left;
            date.BackgroundStyle.Class = "TextBoxKeyboard";
            date.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            date.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            date.ButtonDropDown.Visible = true;
            date.IsPopupCalendarOpen = false;
            date.AllowEmptyState = true;
            date.ButtonClear.Visible = true;
            date.Location = new System.Drawing.Point(0, 0);
            date.Width = PropertyExplorer_HostedDataGridWidth;
            date.Size = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            date.MinimumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            date.MaximumSize = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            date.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
            date.DataBindings.Add(new("Value", spPropParameterNode.BindingSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged));
            this.Controls.Add(date);
            cell.HostedControl = date;
        }
        else if (parameters.Typ.ToString().Trim() == "s")
        {
            var multiSelect = new BindableTokenEditor();
            this.controlsList.Add(multiSelect);
            multiSelect.Name = "CheckComboBoxEdit" + parameters.Nam.Trim();
            multiSelect.Dock = DockStyle.Left;
            multiSelect.Location = new System.Drawing.Point(0, 0);
            // Size and MaximumSize are set together, and AutoSizeHeight is off, so the editor
            // stays one row high.
            multiSelect.MaximumSize = multiSelect.Size = new System.Drawing.Size(PropertyExplorer_HostedDataGridWidth, ModuleExplorer_FixedWidthControls);
            multiSelect.AutoSizeHeight = false;
            multiSelect.CheckBoxesVisible = true;
            multiSelect.DropDownButtonVisible = true;
            multiSelect.PopupCloseButtonVisible = true;
            multiSelect.EnterKeyValidatesToken = true;
            multiSelect.ValidateTokenTextOnLostFocus = true;
            multiSelect.RemoveTokenButtonVisible = false;

            multiSelect.Separators.Clear();
            multiSelect.Separators.AddRange(new[] { "Space", Environment.NewLine, "Tab" });
            multiSelect.TextSeparator = Environment.NewLine;

            // Tokens are rebuilt from scratch. Each token's Tag holds the value that the selection
            // is built from: the enum Index, or the request's ID.
            multiSelect.Tokens.Clear();
            if (parameters.ParamEnum != null)
            {
                // Adding enum Token into token editor
                var propT = TypeDescriptor.GetProperties(typeof(ParamEnumItem))["TradText"];
                if (propT != null)
                {
                    // Sorts the row's shared ParamEnum in place by TradText before tokens are
                    // made, so the token order follows that sort.
                    parameters.ParamEnum.Sort(propT, ListSortDirection.Ascending);
                }

                foreach (var enumtemp in parameters.ParamEnum)
                {
                    EditToken entry = new(Traduction.TradWord(enumtemp.Text.Trim(' ')));
                    entry.Tag = enumtemp.Index;
                    multiSelect.Tokens.Add(entry);
                }
            }
            else if (!string.IsNullOrEmpty(parameters.TableRequest))
            {
                // Uses the same ID and Label contract as the combo branch. Labels from the request
                // are shown as returned here, without TradWord.
                using var reader = PropertyExplorer<T>.GetRequestCommand(parameters).ExecuteReader();
                while (reader.Read())
                {
                    EditToken entry = new(reader[@"Label"].ToString());
                    entry.Tag = Convert.ToInt32(reader[@"ID"]);
                    multiSelect.Tokens.Add(entry);
                }
            }

            // Initial selection is pushed from Val before binding. A null Val gives an empty selection.
            multiSelect.SetSelectedValues(Convert.ToString(parameters.Val));

            multiSelect.Scale(new System.Drawing.SizeF((float)this.dpiManager.XFactor, (float)this.dpiManager.YFactor));
            // This binding goes straight to the row through the node's DataSource. The other
            // editors bind through the node's BindingSource.
            multiSelect.DataBindings.Add("SelectedValue", spPropParameterNode.DataSource, "Val", true, DataSourceUpdateMode.OnPropertyChanged);
            this.Controls.Add(multiSelect);
            cell.HostedControl = multiSelect;
        }

        // checking readonly
        if (!string.IsNullOrEmpty(parameters.ValidationRequest) && cell.HostedControl != null)
        {
            try
            {
                // Runs the request as plain text on the main connection, with no parameters.
                var command = ConnexionManager.PlmMain.GetCommand(parameters.ValidationRequest);
                command.CommandType = System.Data.CommandType.Text;
                object extensionObj = command.ExecuteScalar();

                cell.HostedControl.Enabled = extensionObj == DBNull.Value || extensionObj == null;
            }
            catch
            {
                // A failing request leaves the editor enabled.
                cell.HostedControl.Enabled = true;
            }
        }

        // This line can only disable an editor, never enable one. It is skipped when no hosted
        // control exists, as after a failed table grid.
        if (cell.HostedControl != null && cell.HostedControl.Enabled)
        {
            // checking readonly property set by the parent property explorer
            cell.HostedControl.Enabled = !this.forceReadOnly;
        }

        // Checked after the read-only steps above, so disabled editors never get this Tag binding.
        if (cell.HostedControl != null && cell.HostedControl.Enabled)
        {
            // Force refresh if the cell change
            cell.HostedControl.DataBindings.Add(new("Tag", spPropParameterNode.BindingSource, "Tag", true, DataSourceUpdateMode.OnPropertyChanged));
        }

        // A Typ matched by no branch, such as "x", leaves the cell without an editor. The node
        // then shows only its description.
        if (cell.HostedControl != null)
        {
            // tabstop
            cell.HostedControl.TabIndex = this.tabIndex++;
            // Creates the control and its handle now, instead of waiting until the cell first
            // shows it.
            cell.HostedControl.CreateControl();
            this.superToolTip.SetSuperTooltip(cell.HostedControl, tooltipinfo);
        }
        // Added only after the editor is fully set up, so this cell lands in the value column.
        spPropParameterNode.Cells.Add(cell);

        // recursive call if the parameter owns child parameter
        if (parameters.SubParameter != null && parameters.SubParameter.Count > 0)
        {
            var propName = TypeDescriptor.GetProperties(typeof(T))[@"Nam"];
            parameters.SubParameter.Sort(propName, ListSortDirection.Ascending);
            foreach (var param in parameters.SubParameter)
            {
                this.AddParameterNode(spPropParameterNode, param);
            }
        }

        // Attaching last means a parent shows up in the tree together with its complete subtree.
        parentNode.Nodes.Add(spPropParameterNode);
    }

    private static DbCommand GetRequestCommand(T parameters)
    {
        var command = ConnexionManager.PlmMain.GetCommand(parameters.TableRequest);
        command.CommandType = System.Data.CommandType.Text;
        if (parameters.TableRequest.Contains(@"@VostraId"))
        {
            ConnexionManager.PlmMain.AddIntParameter(command, @"@VostraId", parameters.CpyId);
        }

        return command;
    }

    /// <summary>
    /// méthode permettant de récupérer le noeud de catégorie si existant à partir de son nom
    /// </summary>
    /// <param name="categoryName">nom de la catégorie</param>
    /// <returns>le noeud ou null</returns>
    private SpNode GetCategoryNode(string categoryName)
    {
        // The false argument keeps the search to top-level nodes, which are the category nodes.
        // Exactly one match is required. Zero or several matches return null, and the caller then
        // creates another category with the same name.
        var items = this.Nodes.Find(categoryName, false);
        if (items != null && items.Length == 1)
        {
            return (SpNode)items[0];
        }

        return null;
    }

    /// <summary>
    /// méthode permettant d'ajouter une catégorie
    /// </summary>
    /// <param name="categoryName">nom de la catégorie</param>
    /// <param name="toTraduct">traduction ou non</param>
    /// <returns>le noeud correspondant</returns>
    private SpNode AddCategory(string categoryName, bool toTraduct)
    {
        // The untranslated name is kept as Name for lookups, while Text may be translated. The
        // node starts collapsed and cannot be selected. Its expand button appears only once it has
        // children.
        SpNode parentCategoryNode = new SpNode();
        parentCategoryNode.Text = toTraduct ? Traduction.TradWord(categoryName) : categoryName;
        parentCategoryNode.Style = this.categoryNodeStyle;
        parentCategoryNode.Name = categoryName;
        parentCategoryNode.FullRowBackground = true;
        parentCategoryNode.Expanded = false;
        parentCategoryNode.Selectable = false;
        parentCategoryNode.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Auto;
        this.Nodes.Add(parentCategoryNode);
        return parentCategoryNode;
    }

    /// <summary>
    /// méthode appelée lorsque un dataset est relié à un datagrid
    /// permet de catcher l'exception et non faire crasher le programme
    /// </summary>
    /// <param name="sender">control</param>
    /// <param name="e">event</param>
    private void Datagridview_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        // Only constraint violations show a message. All other grid data errors are dropped
        // without a message, because a handler exists and e.ThrowException stays false.
        if (e.Exception is ConstraintException)
        {
            ElnoRa.MessageBox.Show(Traduction.TradWord(Profil_Pe_Err_GeneralMsg), Traduction.TradWord(Profil_Pe_Err_GeneralMsgTitre), ValvoNia.Base.Enums.SP_Message_Image.Error);
        }
    }
    #endregion

    /// <summary>
    /// méthode permettant d'activer ou non le SuperTooltip
    /// </summary>
    /// <param name="value">valeur</param>
    private void SetSuperTooltipEnabled(bool value)
    {
        // The component and the flag are always set together, so OnKeyDown can toggle from the
        // flag alone.
        this.superToolTip.Enabled = value;
        this.superToolTipShowDescription = value;
    }

    /// <summary>
    /// Méthode permettant de libérer les controls hébergés dans le treeview
    /// </summary>
    private void ReleaseHostedControls()
    {
        // The null check covers calls after Dispose, which sets the list to null. Bindings are
        // cleared before each dispose, so the disposed editor no longer refers to the row's
        // binding source. The list is emptied at the end for the next build.
        if (this.controlsList != null)
        {
            int i = 0;
            while (i < this.controlsList.Count)
            {
                this.controlsList[i].DataBindings.Clear();
                this.controlsList[i].Dispose();
                this.controlsList[i] = null;
                i++;
            }

            this.controlsList.Clear();
        }
    }

    /// <summary>
    /// touche Ctrl+Alt+N
    /// </summary>
    /// <param name="e">La variable e.</param>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Ctrl+Alt+N flips the tooltip state and then reports the new state. The key is still
        // passed to the base handler in every case.
        if (e.KeyCode == Keys.N && e.Control && e.Alt)
        {
            this.SetSuperTooltipEnabled(!this.superToolTipShowDescription);
            MessageBox.Show(this.superToolTipShowDescription ? Traduction.TradWord(Profil_Pe_Status_toolTipDescriptionOn) : Traduction.TradWord(Profil_Pe_Status_toolTipDescriptionOff));
        }

        base.OnKeyDown(e);
    }

    #region events

    /// <summary>
    /// méthode appelée lors de la disposition du document
    /// </summary>
    /// <param name="disposing">true or false</param>
    protected override void Dispose(bool disposing)
    {
        // Hosted editors are released before the base dispose runs. Fields are set to null so a
        // later rebuild or key press does not reach disposed objects through them.
        if (disposing)
        {
            this.ReleaseHostedControls();
            this.controlsList = null;
            if (this.superToolTip != null)
            {
                this.superToolTip.Dispose();
                this.superToolTip = null;
            }

            this.superTooltipInfoList = null;
        }

        base.Dispose(disposing);
    }
    #endregion

    /// <summary>
    /// méthode permettant de construire le treeview
    /// </summary>
    public void BuildPropertyExplorer()
    {
        // With no list the method does nothing, and the current nodes and editors stay as they
        // are.
        if (this.propertyList != null)
        {
            // Layout and painting stay suspended until every node and editor exists, and are
            // resumed only after the last row is added.
            this.SuspendLayout();
            this.BeginUpdate();

            // init of the superToolTip's infos list
            this.superTooltipInfoList = new List<DevComponents.DotNetBar.SuperTooltipInfo>();

            // nodes deletion
            this.Nodes.Clear();
            // Nodes are cleared first, then the editors they hosted are released before new ones
            // are created.
            this.ReleaseHostedControls();

            // creation of the properties's node recursively
            PropertyDescriptor propName = TypeDescriptor.GetProperties(typeof(T))[@"Nam"];
            // Sorting by Nam fixes both row order and category order. For example, rows B in X, A
            // in Y and C in X become A, B, C. Category Y is created first, and X then holds B
            // followed by C.
            this.propertyList.Sort(propName, ListSortDirection.Ascending);
            foreach (T propItem in this.propertyList)
            {
                // A row with Visible false is skipped together with all of its sub-parameters,
                // because those are only reached through their parent.
                if (propItem.Visible)
                {
                    this.AddPropertyNode(propItem);
                }
            }

            this.EndUpdate();
            this.ResumeLayout();
        }
    }

    /// <summary>
    /// méthode permettant de mettre en mode lecture seule une propriété
    /// </summary>
    /// <param name="value">valeur</param>
    public void SetReadOnly(bool value)
    {
        // Only stored here. It takes effect the next time BuildPropertyExplorer creates the
        // editors.
        this.forceReadOnly = value;
    }
}
