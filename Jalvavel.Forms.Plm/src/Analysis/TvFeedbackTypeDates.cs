/*
 * Shows a company's feedback types as a tree grid, one node per type, with a launch date and a
 * total-hours cell that can be edited in place, and writes each edit back to a per-job,
 * per-project or per-drawing table. LoadFeedbackTypes must run first: it stores the table and the
 * job, project and drawing ids that the edit handlers later read. It builds each node from a type
 * row and any matching table row. On each edit, the date or duration is validated, redisplayed in
 * a standard format and then saved through SaveFeedbackType.
 */
using System;
using DevComponents.AdvTree;
using System.Drawing;
using System.Globalization;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.FabjobFbkTyp;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Drawing_Fbk_Typ;
using ValvoNia.Base.Collections;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Project_Fbk_Typ;
using Jalvavel.Forms.Plm.Feedback;
using DateTimeEditControl = ElnoRa.Data.DateTimeEditControl;
using Variables = ValvoNia.Base.Variables;
using Traduction = ValvoNia.Base.Traduction;
using Constants = ValvoNia.UI.Constants;

namespace Jalvavel.Forms.Plm.Analysis
{
    [ToolboxBitmap(typeof(AdvTree))]
    public class TvFeedbackTypeDates : SpTreeView
    {
        /// <summary>
        /// Feedback types for the company given to LoadFeedbackTypes; a non-null value is what
        /// IsLoaded and ResetFbkNodes treat as loaded.
        /// </summary>
        private Feedback_Type_Table _TABLE_M;
        internal ColumnHeader chOrder;
        private ColumnHeader chLibelle;
        private ColumnHeader chDate;
        private ColumnHeader chTotalHours;
        private ElementStyle style2;
        private ElementStyle style1;
        private ElementStyle style4;
        private ElementStyle style3;
        private SuperTooltip superTooltip1;
        /// <summary>
        /// Converts seconds into a display value with a unit label for the progress items built by
        /// NewProgressMonitorItem.
        /// </summary>
        private UnitConverter _Converter;
        /// <summary>
        /// Table that edits are written to, set by LoadFeedbackTypes; SaveFeedbackType does nothing
        /// while it is null.
        /// </summary>
        private ITableForFeedbackType _ITableFdbTyp;
        /// <summary>
        /// Ids set by LoadFeedbackTypes, where -1 means not given; SaveFeedbackType uses them to
        /// pick the kind of row to create and the ID to put in it.
        /// </summary>
        private int _FabJobId;
        private int _ComId;
        private int _DwgId;
        private System.ComponentModel.IContainer components;

        public event EventHandler LoadCompleted;

        public TvFeedbackTypeDates()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds a new node and fills it; the optional date and seconds are left blank in the
        /// cells when null.
        /// </summary>
        private Node NewRowTvFeedbackType(Feedback_Type_Row rlibrow, DateTime? transferDate = new DateTime?(), double? transferTimeSeconds = null)
        {
            Node nodeRow = new Node();
            this.FillNodeWithFeedbackType(nodeRow, rlibrow, transferDate, transferTimeSeconds);
            return nodeRow;
        }

        /// <summary>
        /// Replaces the node's cells with order, name, date and time cells, in the same order as
        /// the four columns added in InitializeComponent. Calling it again on an existing node
        /// rebuilds that node, because the cells are cleared first.
        /// </summary>
        private void FillNodeWithFeedbackType(Node aNode, Feedback_Type_Row rlibrow, DateTime? transferDate = new DateTime?(), double? transferTimeSeconds = null)
        {
            Cell cellTransferDate;
            Cell cellTransferTime;
            // A missing or unreadable order becomes 0, and the node and cell names use the same
            // fallback.
            int num = rlibrow.FDB_TYP_ORD.ToInt32(0);
            Cell cellOrderDisplay = new Cell(num.ToString());
            cellOrderDisplay.Editable = false;
            Cell cellName = new Cell(rlibrow.FDB_TYP_NAM.ToString());
            cellName.Editable = false;
            cellTransferDate = new Cell {
                Name = "Article" + (rlibrow.FDB_TYP_ORD.ToInt32(0).ToString())
            };
            cellTransferDate.Editable = true;
            // Custom editor type makes the tree raise ProvideCustomCellEditor, which supplies the
            // date picker for this column.
            cellTransferDate.EditorType = eCellEditorType.Custom;
            if (transferDate != null)
            {
                cellTransferDate.Text = transferDate.Value.ToString(Variables.Culture.DateTimeFormat.ShortDatePattern, Variables.Culture);
            }
            cellTransferTime = new Cell();
            cellTransferTime.Name = "Article" + (rlibrow.FDB_TYP_ORD.ToInt32(0).ToString());
            cellTransferTime.Editable = true;
            cellTransferTime.EditorType = eCellEditorType.Custom;
            if (transferTimeSeconds != null)
            {
                // Seconds are turned into a TimeSpan and formatted by the same call that
                // CellEditEnding uses, so loaded values and edited values look the same.
                cellTransferTime.Text = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(transferTimeSeconds.Value), true, true, true, null, false);
            }
            aNode.Cells.Clear();
            aNode.Cells.Add(cellOrderDisplay);
            aNode.Cells.Add(cellName);
            aNode.Cells.Add(cellTransferDate);
            aNode.Cells.Add(cellTransferTime);
            aNode.Name = "TreeNode" + (rlibrow.FDB_TYP_ORD.ToInt32(0).ToString());
            // The tag holds the type row; CellEditEnding reads it back through the cell's parent,
            // and the style update on the next line reads its colour, so the tag must be set
            // before that call.
            aNode.Tag = rlibrow;
            this.UpdateNodeStyleForTransferedFeedback(aNode);
            cellTransferDate.StyleSelected = this.style1;
            // The node itself cannot be edited, but the date and time cells can, because cell
            // editing is enabled on the tree.
            aNode.Editable = false;
            aNode.Selectable = true;
        }

        /// <summary>
        /// A new picker is created for each edit. It uses the culture's short date pattern and
        /// first day of the week, and AllowEmptyState lets the user clear a date, which the save
        /// treats as removal.
        /// </summary>
        private DateTimeEditControl InitializeDateTimeInput()
        {
            DateTimeEditControl editor = new DateTimeEditControl();
            editor.CustomFormat = Variables.Culture.DateTimeFormat.ShortDatePattern;
            editor.MonthCalendar.FirstDayOfWeek = Variables.Culture.DateTimeFormat.FirstDayOfWeek;
            editor.MonthCalendar.TodayButtonVisible = true;
            editor.AllowEmptyState = true;
            editor.BackgroundStyle.Class = "DateTimeInputBackground";
            editor.BackgroundStyle.CornerType = eCornerType.Square;
            editor.ButtonDropDown.Shortcut = eShortcut.AltDown;
            editor.ButtonDropDown.Visible = true;
            editor.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Hidden;
            editor.Format = eDateTimePickerFormat.Long;
            editor.IsPopupCalendarOpen = false;
            editor.Location = new Point(0x80, 0x203);
            editor.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            editor.MonthCalendar.CalendarDimensions = new Size(1, 1);
            editor.MonthCalendar.ClearButtonVisible = true;
            editor.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            editor.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            editor.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            editor.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            editor.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.PanelBorder;
            editor.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            editor.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            editor.MonthCalendar.DayClickAutoClosePopup = false;
            editor.MonthCalendar.DisplayMonth = new DateTime(0x7dc, 6, 1, 0, 0, 0, 0);
            editor.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            editor.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            editor.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            editor.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            editor.Name = "DateTimeInput1";
            editor.Size = new Size(0x80, 20);
            editor.Style = eDotNetBarStyle.StyleManagerControlled;
            editor.TabIndex = 1;
            return editor;
        }

        /// <summary>
        /// Duration editor whose value type is seconds; MaxLength 9 caps the characters that can be
        /// typed.
        /// </summary>
        private EditTimeSpanInput InitializeEditDurationInput() => 
            new EditTimeSpanInput { 
                Border = { 
                    CornerType = eCornerType.Square,
                    Class = "TextBoxBorder"
                },
                DisabledBackColor = Color.White,
                EditSecond = true,
                ErrorInvalid = false,
                FocusHighlightColor = SystemColors.Window,
                FocusHighlightEnabled = true,
                Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0),
                InputChar = '_',
                Location = new Point(110, 0),
                MaxLength = 9,
                Name = "TimeSpanInput1",
                PreventEnterBeep = true,
                ReadOnly = false,
                Size = new Size(0x76, 20),
                TabIndex = 4,
                TimeSpanValue = TimeSpan.Parse("00:00:00"),
                ValueType = ElnoRa.ValueType.Seconds
            };

        /// <summary>
        /// Sets up the columns and the node styles and attaches the edit handlers. The columns are
        /// added in the order the node cells are filled: order, name, launch date, total hours.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chLibelle = new ColumnHeader();
            this.chOrder = new ColumnHeader();
            this.chDate = new ColumnHeader();
            this.chTotalHours = new ColumnHeader();
            this.style1 = new ElementStyle();
            this.style4 = new ElementStyle();
            this.style2 = new ElementStyle();
            this.style3 = new ElementStyle();
            base.NodeSpacing = 10;
            base.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            base.BackgroundStyle.BackColor = SystemColors.Window;
            base.BackgroundStyle.BackColor2 = SystemColors.Window;
            base.BackgroundStyle.Class = "TreeBorderKey";
            base.BackgroundStyle.CornerType = eCornerType.Square;
            base.Columns.Add(this.chOrder);
            base.Columns.Add(this.chLibelle);
            base.Columns.Add(this.chDate);
            base.Columns.Add(this.chTotalHours);
            base.DragDropEnabled = false;
            base.DragDropNodeCopyEnabled = false;
            base.DropAsChildOffset = 0x186a0;
            base.EnableMassageOverlay = false;
            base.EnableWaitAnim = false;
            base.ExpandButtonType = eExpandButtonType.Triangle;
            base.ExpandLineColor = Color.Black;
            base.Nodes.AddRange(new Node[0]);
            base.NodeStyle = this.style1;
            base.PathSeparator = @"¤";
            this.AllowDrop = false;
            base.CellEdit = true;
            this.chOrder.Name = "colOrder";
            this.chOrder.SortingEnabled = false;
            this.chOrder.Text = "#";
            this.chOrder.Width.Absolute = 120;
            this.chLibelle.Name = "colLibelle";
            this.chLibelle.SortingEnabled = false;
            this.chLibelle.Width.Absolute = 170;
            this.chLibelle.Text = "Libellé";
            this.chDate.Name = "colDate";
            this.chDate.SortingEnabled = false;
            this.chDate.Width.Absolute = 120;
            this.chDate.Text = "Lancement";
            this.chTotalHours.Name = "colHtotales";
            this.chTotalHours.SortingEnabled = false;
            this.chTotalHours.Width.Absolute = 120;
            this.chTotalHours.Text = "Heures totales";
            this.style1.CornerType = eCornerType.Square;
            this.style1.Name = "element1";
            this.style1.TextColor = SystemColors.ControlText;
            this.style1.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.style1.BackColor = Color.Empty;
            this.style1.BackColor2 = Color.Empty;
            this.style1.Border = eStyleBorderType.None;
            this.style4.PaddingBottom = 0;
            this.style4.PaddingTop = 0;
            this.style4.PaddingLeft = 0;
            this.style2.CornerDiameter = 4;
            this.style2.CornerType = eCornerType.Square;
            this.style2.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.style2.Name = "element2";
            this.style2.PaddingBottom = 2;
            this.style2.PaddingTop = 1;
            this.style2.TextColor = SystemColors.ControlText;
            this.style4.BackColor = Color.White;
            this.style4.BackColor2 = Color.FromArgb(0xe4, 0xe4, 240);
            this.style4.BackColorGradientAngle = 90;
            this.style4.BorderBottom = eStyleBorderType.Solid;
            this.style4.BorderBottomWidth = 1;
            this.style4.BorderColor = Color.DarkGray;
            this.style4.BorderLeft = eStyleBorderType.Solid;
            this.style4.BorderLeftWidth = 1;
            this.style4.BorderRight = eStyleBorderType.Solid;
            this.style4.BorderRightWidth = 1;
            this.style4.BorderTop = eStyleBorderType.Solid;
            this.style4.BorderTopWidth = 1;
            this.style4.CornerDiameter = 4;
            this.style4.CornerType = eCornerType.Square;
            this.style4.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.style4.Name = "element4";
            this.style4.PaddingBottom = 3;
            this.style4.PaddingTop = 1;
            this.style4.PaddingLeft = 5;
            this.style4.TextColor = Color.Black;
            this.style3.BackColorGradientAngle = 90;
            this.style3.CornerType = eCornerType.Square;
            this.style3.Font = new Font("Tahoma", 9f, FontStyle.Italic, GraphicsUnit.Point, 0);
            this.style3.Name = "element3";
            this.style3.TextColor = Color.Gray;
            this.style3.BackColor = Color.Silver;
            this.style3.BackColor2 = Color.FromArgb(0xe4, 0xe4, 240);
            base.Nodes.Clear();
            base.ProvideCustomCellEditor += new CustomCellEditorEventHandler(this.mdtgSpeTask_ProvideCustomCellEditor);
            base.CellEditEnding += new CellEditEventHandler(this.mdtgSpeTask_CellEditEnding);
        }

        /// <summary>
        /// Runs when a cell edit finishes. It parses the new text, rewrites it into the standard
        /// display form, or empties it when the value is not positive, and then saves. When no
        /// editor is present, nothing is saved.
        /// </summary>
        private void mdtgSpeTask_CellEditEnding(object sender, CellEditEventArgs e)
        {
            // The sentinels stand for "no value": MinValue for the date and -1 for the duration.
            // Only the editor that was used changes its own sentinel, so an edit of one column
            // always passes "no value" for the other.
            DateTime dToSave = DateTime.MinValue;
            double transferDurationToSave = -1.0;
            if (e.Editor != null)
            {
                Feedback_Type_Row feedbackTypeRow = e.Cell.Parent.Tag as Feedback_Type_Row;
                if (e.Editor is DateTimeEditControl)
                {
                    // Parsing follows the shared culture. A text that does not parse leaves
                    // dToSave at MinValue, so the save treats it like a cleared date.
                    if (DateTime.TryParse(e.NewText, Variables.Culture, DateTimeStyles.None, out dToSave))
                    {
                        if (dToSave > DateTime.MinValue)
                        {
                            e.NewText = dToSave.ToString(Variables.Culture.DateTimeFormat.ShortDatePattern, Variables.Culture);
                        }
                        else
                        {
                            e.NewText = string.Empty;
                        }
                    }
                }
                if (e.Editor is EditTimeSpanInput)
                {
                    // For example, a text that parses to 5400 seconds is positive, so it is
                    // reformatted; a text that parses to zero clears the cell.
                    TimeSpan span = LongTimeSpanEdit.LongTimeStringToTimeSpan(e.NewText);
                    transferDurationToSave = span.TotalSeconds;
                    if (transferDurationToSave > 0.0)
                    {
                        e.NewText = ConversionFunctions.TimeSpanToString(span, true, true, true, null, false);
                    }
                    else
                    {
                        e.NewText = string.Empty;
                    }
                }
                this.SaveFeedbackType(feedbackTypeRow, new DateTime?(dToSave), new double?(transferDurationToSave));
            }
        }

        /// <summary>
        /// Applies one edit to the row whose key is the type's FDB_TYP_ID. An existing row gets a
        /// date that is later than MinValue. Failing that, it gets a positive duration as TIM. With
        /// neither, the row is removed from the table. When no row exists, one is created only if
        /// there is a date or a positive duration.
        /// </summary>
        private void SaveFeedbackType(Feedback_Type_Row row, DateTime? transferDate = new DateTime?(), double? prod = null)
        {
            if (this._ITableFdbTyp != null)
            {
                if (row != null)
                {
                    NormeLin.Row row2 = this._ITableFdbTyp.FindPrimaryKey(new object[] { row.FDB_TYP_ID.ToInt32(0) });
                    if (row2 != null)
                    {
                        NormeLin.Base.Project_Fbk_Typ.IRowForFeedbackType newRow = row2 as NormeLin.Base.Project_Fbk_Typ.IRowForFeedbackType;
                        if (newRow != null)
                        {
                            // The date check comes first, so whenever a valid date is passed, the
                            // duration argument is ignored for that row.
                            if ((transferDate != null) && (transferDate.GetValueOrDefault() > DateTime.MinValue))
                            {
                                newRow.DAT = transferDate;
                            }
                            else if ((prod == null) || (prod.GetValueOrDefault() <= 0.0))
                            {
                                this._ITableFdbTyp.Remove(row2);
                            }
                            else
                            {
                                newRow.TIM = prod;
                            }
                        }
                    }
                    else
                    {
                        IRowForFeedbackType newRow = null;
                        if ((transferDate != null) && (transferDate.GetValueOrDefault() > DateTime.MinValue))
                        {
                            // Dated rows are always created as job rows keyed by _FabJobId.
                            newRow = new FabjobFbkTyp_Row((System.Data.DataTable)this._ITableFdbTyp.GetTable());
                            newRow.ID = this._FabJobId;
                            newRow.DAT = transferDate;
                        }
                        else if ((prod != null) && (prod.GetValueOrDefault() > 0.0))
                        {
                            // For durations, the kind of row depends on which id was left at -1:
                            // no drawing id creates a project row keyed by _ComId, and no project
                            // id creates a drawing row keyed by _DwgId.
                            if (this._DwgId == -1)
                            {
                                newRow = new Project_Fbk_Typ_Row((System.Data.DataTable)this._ITableFdbTyp.GetTable());
                                newRow.ID = this._ComId;
                            }
                            else if (this._ComId == -1)
                            {
                                newRow = new Drawing_Fbk_Typ_Row((System.Data.DataTable)this._ITableFdbTyp.GetTable());
                                newRow.ID = this._DwgId;
                            }
                            newRow.TIM = prod;
                        }
                        if (newRow != null)
                        {
                            // The type id is copied from the tree's row, and only then is the new
                            // row added through the table's NewRow.
                            newRow.FDB_TYP_ID = row.FDB_TYP_ID;
                            this._ITableFdbTyp.NewRow((NormeLin.Row)newRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hands the tree a fresh editor that matches the column being edited. Columns other than
        /// date and hours get no custom editor.
        /// </summary>
        private void mdtgSpeTask_ProvideCustomCellEditor(object sender, CustomCellEditorEventArgs e)
        {
            if (e.Cell.ColumnHeader == this.chDate)
            {
                e.EditControl = this.InitializeDateTimeInput();
            }
            if (e.Cell.ColumnHeader == this.chTotalHours)
            {
                e.EditControl = this.InitializeEditDurationInput();
            }
        }

        /// <summary>
        /// Takes its key from the cell's column caption and its title from the parent node's text,
        /// and always uses the completely-produced colour.
        /// </summary>
        private BaseItem NewProgressMonitorItem(SpCell theCell, double maximum, double value, bool valueIsTimeSpanSeconds, string formatValue = null, float percent = -1f) => 
            this.NewProgressMonitorItem(Constants.CompletelyProducedColor, theCell.ColumnHeader.Text, theCell.Parent.Text, maximum, value, valueIsTimeSpanSeconds, formatValue, percent);

        /// <summary>
        /// Builds a single-value progress item whose header is "Avancement" followed by the maximum
        /// in brackets. When valueIsTimeSpanSeconds is set, both the value and the maximum are
        /// converted and given the converter's unit label.
        /// </summary>
        private SpProgressMonitorItem NewProgressMonitorItem(Color valueColor, string valueKey, string title, double maximum, double value, bool valueIsTimeSpanSeconds, string formatValue = null, float percent = -1f)
        {
            ProgressMonitorData data = new ProgressMonitorData(title);
            string str = maximum.ToString();
            // A blank formatValue is computed from value. A given formatValue is kept, and only
            // the unit is appended for time values.
            if (string.IsNullOrWhiteSpace(formatValue))
            {
                if (valueIsTimeSpanSeconds)
                {
                    formatValue = string.Format("{0} {1}", this._Converter.SetVal(value), this._Converter.sLibUnit());
                }
                else
                {
                    formatValue = value.ToString();
                }
            }
            else
            {
                if (valueIsTimeSpanSeconds)
                {
                    formatValue = string.Format("{0} {1}", formatValue, this._Converter.sLibUnit());
                }
            }
            if (valueIsTimeSpanSeconds)
            {
                str = string.Format("{0} {1}", this._Converter.SetVal(maximum), this._Converter.sLibUnit());
            }
            ProgressMonitorValues values = new ProgressMonitorValues(Traduction.TradWord("Avancement") + " (" + str + ")");
            // A negative percent means "derive it". For example, a value of 1800 with a maximum of
            // 3600 gives 50. A maximum of zero or less gives 0 rather than dividing.
            if (percent < 0f)
            {
                percent = (maximum > 0.0) ? ((float) ((value / maximum) * 100.0)) : 0f;
            }
            values.Values.Add(new ProgressMonitorValue(valueColor.ToArgb(), new ProgressMonitorPercentValue(percent, formatValue), valueKey, null));
            data.AddValues(values);
            return new SpProgressMonitorItem(data);
        }

        /// <summary>
        /// Adds a new cell to the node that hosts a progress item for num out of den, and registers
        /// the item's tooltip. The shared tooltip component is created on first use.
        /// </summary>
        private void FillNodeCell(Node pnode, double num, double den, bool valueIsTimeSpanSeconds = false, string formatValue = null, float percent = -1f)
        {
            if (this.superTooltip1 == null)
            {
                this.superTooltip1 = new SuperTooltip();
            }
            SpCell cell = new SpCell();
            pnode.Cells.Add(cell);
            cell.HostedItem = this.NewProgressMonitorItem(cell, den, num, valueIsTimeSpanSeconds, formatValue, percent);
            this.superTooltip1.SetSuperTooltip(cell.CellSuperTooltipProvider, ((SpProgressMonitorItem)cell.HostedItem).SuperTooltipInfo);
        }

        /// <summary>
        /// Raises LoadCompleted with the control as sender; with no subscribers it does nothing.
        /// </summary>
        private void RaiseLoadEvent()
        {
            if (this.LoadCompleted != null)
            {
                this.LoadCompleted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Applies the grey italic style on top of whatever style the node already has, rather than
        /// replacing it.
        /// </summary>
        private void UpdateNodeStyleForReservedFeedback(Node node)
        {
            node.Style.ApplyStyle(this.style3);
        }

        /// <summary>
        /// Gives the node a new style object, so colours from an earlier call are not carried over.
        /// The colour is the type's FDB_TYP_COU read as an ARGB integer. The fallback -1 gives
        /// opaque white, and a tag that is not a type row gives black.
        /// </summary>
        private void UpdateNodeStyleForTransferedFeedback(Node node)
        {
            Color color = Color.Black;
            if (node.Tag != null)
            {
                if (node.Tag is Feedback_Type_Row)
                {
                    color = Color.FromArgb((node.Tag as Feedback_Type_Row).FDB_TYP_COU.ToInt32(-1));
                }
            }
            node.Style = new ElementStyle();
            // Reserved nodes get the bordered style with the type colour as the gradient's end.
            // Other nodes get the plain style, a solid type-colour background and a left offset.
            if (node.IsReserved())
            {
                node.Style.ApplyStyle(this.style4);
                node.Style.BackColor2 = color;
                return;
            }
            node.Style.ApplyStyle(this.style2);
            node.Style.BackColor = color;
            node.Style.MarginLeft = 10;
            node.Style.PaddingLeft = 2;
        }

        /// <summary>
        /// Drops the converter and, on disposal, the container and tooltip, then detaches the
        /// edit-ending handler before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this._Converter = null;
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                    if (this.superTooltip1 != null)
                    {
                        this.superTooltip1.Dispose();
                        this.superTooltip1 = null;
                    }
                }
            }
            this.CellEditEnding -= new CellEditEventHandler(this.mdtgSpeTask_CellEditEnding);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilds every node from the company's feedback types and remembers the table and ids
        /// for later saves. Column visibility follows the table's ManageDate and ManageTime flags.
        /// Updates are batched between BeginUpdate and EndUpdate. Errors are shown in a message box
        /// and are not rethrown, and the finally block always ends the update and stops the wait
        /// animation.
        /// </summary>
        public void LoadFeedbackTypes(int cpyId, ITableForFeedbackType iTable, int fabJobId, int comId = -1, int dwgId = -1)
        {
            DateTime? transferDate = null;
            double? transferTime = null;
            NormeLin.Row row = null;
            base.EnableWaitAnim = true;
            try
            {
                base.BeginUpdate();
                base.Nodes.Clear();
                this._TABLE_M = NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Factory.GetByCpyId(cpyId);
                this._ITableFdbTyp = iTable;
                this._FabJobId = fabJobId;
                this._ComId = comId;
                this._DwgId = dwgId;
                this.chDate.Visible = iTable.ManageDate;
                this.chTotalHours.Visible = iTable.ManageTime;
                foreach (Feedback_Type_Row current in this._TABLE_M)
                {
                    // Reset on each pass so that a type without a matching table row does not show
                    // the previous type's values.
                    transferDate = null;
                    transferTime = null;
                    row = null;
                    if (iTable != null)
                    {
                        if (iTable.HasData())
                        {
                            // The matching table row is found by the type's id as primary key.
                            row = this._ITableFdbTyp.FindPrimaryKey(new object[] { current.FDB_TYP_ID });
                            NormeLin.Base.Project_Fbk_Typ.IRowForFeedbackType feedbackTypeRow = row as NormeLin.Base.Project_Fbk_Typ.IRowForFeedbackType;
                            if (feedbackTypeRow != null)
                            {
                                if (iTable.ManageDate)
                                {
                                    transferDate = feedbackTypeRow.DAT.ToDateTimeNullable();
                                }
                                if (iTable.ManageTime)
                                {
                                    // Time is shown when a project id was given; without one, it
                                    // is shown only for rows whose IS_RESERV_FBK is 0.
                                    if (((this._ComId == -1) && (row["IS_RESERV_FBK"].ToInt32(0) == 0)) || (this._ComId != -1))
                                    {
                                        transferTime = feedbackTypeRow.TIM.ToDouble(0.0);
                                    }
                                }
                            }
                        }
                    }
                    var node = this.NewRowTvFeedbackType(current, transferDate, transferTime);
                    // With time management on, every type except order 1 is listed. Order 1 is
                    // listed only when dates are managed. When neither branch applies, the node is
                    // built but not added.
                    if (iTable.ManageTime && (current.FDB_TYP_ORD.ToInt32(0) != 1))
                    {
                        // Reserved rows are shown read-only by locking every cell.
                        if ((row != null) && (row["IS_RESERV_FBK"].ToInt32(0) == 1))
                        {
                            foreach (Cell cell in node.Cells)
                            {
                                cell.Editable = false;
                            }
                        }
                        base.Nodes.Add(node);
                    }
                    else if (iTable.ManageDate)
                    {
                        base.Nodes.Add(node);
                    }
                }
            }
            catch (Exception exception)
            {
                ElnoRa.MessageBox.Show(exception);
            }
            finally
            {
                this.EndUpdate();
                base.EnableWaitAnim = false;
            }
        }

        /// <summary>
        /// After a load, keeps the nodes but removes their children and restores the type colour
        /// style. Before any load, it simply clears the tree.
        /// </summary>
        public void ResetFbkNodes()
        {
            if (this._TABLE_M != null)
            {
                foreach (Node current in this.Nodes)
                {
                    current.Nodes.Clear();
                    this.UpdateNodeStyleForTransferedFeedback(current);
                }
                return;
            }
            this.Nodes.Clear();
        }

        /// <summary>
        /// Empty; calling it has no effect, like the other manager and computing methods below.
        /// </summary>
        public void DisposeManager()
        {
        }

        public void ResetManager()
        {
        }

        public void SuspendComputing()
        {
        }

        /// <summary>
        /// True once LoadFeedbackTypes has set the type table.
        /// </summary>
        public bool IsLoaded()
            => this._TABLE_M != null;

        /// <summary>
        /// Always false; this control has no suspended state.
        /// </summary>
        public bool IsSuspended()
        {
            return false;
        }

        public void ResumeComputing()
        {
        }
    }
}
