/*
 * A user control that shows a part-change log in a read-only grid, one row per log record. The
 * constructor builds the columns and their two group headers, then hooks the grid's cell-range
 * event. InjectData replaces every row from a log table and a user table; it must run after
 * InitGrid, because each row's cells are added in the same order as the columns. While the grid
 * lays out, OnGetCellRanges walks the rows and merges runs of equal values in five columns
 * vertically. DoTrad translates the column headers on demand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base.Users;
using NormeLin.Plm.PartLog;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Variables = ValvoNia.UI.Variables;

namespace ElnoRa.Data.Alridex.PartStatus
{
  /// <summary>
  /// Grid-based log view that can be translated through DoTrad and adds no translatable child items
  /// of its own.
  /// </summary>
  public class ProjectPartLog : PartLogBase, ICustomTradItem
  {
    /// <summary>
    /// Keeps the last table passed to InjectData; it is replaced on every call.
    /// </summary>
    private PartLog_Table partLogTable;
    /// <summary>
    /// Source of user names: InjectData looks up a log record's user id by primary key here to fill
    /// the author cell.
    /// </summary>
    private NormeLin.Base.Users.Users_Table userTable;
    private const string PceNameColName = "pceNameCol";
    private const string RevColName = "revCol";
    private const string EventDateColName = "eventDateCol";
    private const string EventTimeColName = "eventTimeCol";
    private const string EventTimestampColName = "eventTimestampCol";
    private const string TriggerColName = "triggerCol";
    private const string TriggerReasonColName = "triggerReasonCol";
    private const string ChangeAuthorColName = "changeAuthorCol";
    private const string ChangesCharColName = "changesCharCol";
    private const string ChangesDrawColName = "changesDrawCol";
    private const string ChangesStatColName = "changesStatCol";
    private const string ChangesColName = "changesCol";
    /// <summary>
    /// Column objects are created in InitGrid rather than by the designer, so they stay null when
    /// the control is built in design mode.
    /// </summary>
    internal GridColumn pceNameCol;
    internal GridColumn revCol;
    internal GridColumn eventDateCol;
    internal GridColumn eventTimeCol;
    internal ColumnGroupHeader eventTimeStampHeader;
    internal GridColumn triggerCol;
    internal GridColumn triggerReasonCol;
    internal GridColumn changesAuthorCol;
    internal GridColumn changesCharCol;
    internal GridColumn changesDrawCol;
    internal GridColumn changesStatCol;
    internal ColumnGroupHeader changeHeader;
    private IContainer components;
    internal SuperGridControl sgProjectPartLog;
    /// <summary>
    /// InitializeComponent must run first, because InitGrid and SubscribeEvents both use
    /// sgProjectPartLog.
    /// </summary>
    public ProjectPartLog()
    {
      this.InitializeComponent();
      // In the designer, no columns or event handlers are set up, so only the bare grid is shown.
      if (this.DesignMode)
        return;
      this.InitGrid();
      this.SubscribeEvents();
    }

    /// <summary>
    /// False because only this control's own column headers are translated, not any nested items.
    /// </summary>
    public bool TradSubItems => false;

    /// <summary>
    /// Each call runs TradWord on the current header text, so the text is translated from whatever
    /// it holds at that moment. The group headers are not covered here; they get TradWord once in
    /// InitGrid.
    /// </summary>
    public void DoTrad()
    {
      foreach (GridColumn column in (CollectionBase) this.sgProjectPartLog.PrimaryGrid.Columns)
        column.HeaderText = column.HeaderText.TradWord();
    }

    private void SubscribeEvents()
    {
      this.sgProjectPartLog.GetCellRanges += new EventHandler<GridGetCellRangesEventArgs>(this.OnGetCellRanges);
    }

    private void UnsubscribeEvents()
    {
      this.sgProjectPartLog.GetCellRanges -= new EventHandler<GridGetCellRangesEventArgs>(this.OnGetCellRanges);
    }

    /// <summary>
    /// The grid handler is detached before the components are disposed, and this happens whether or
    /// not disposing is true.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      this.UnsubscribeEvents();
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Makes ten read-only, fill-sized columns with row-range highlighting. The revision, date and
    /// time columns ask for merging of identical content; the others do not.
    /// </summary>
    internal void InitGrid()
    {
      // Shows the piece name as plain text; InjectData may prefix it and tint its cell.
      this.pceNameCol = new GridColumn(cx.dmd(18354))
      {
        AllowEdit = false,
        AutoSizeMode = ColumnAutoSizeMode.Fill,
        CellHighlightMode = CellHighlightMode.RowRange,
        CellMergeMode = CellMergeMode.None,
        HeaderText = cx.dmd(18391),
        EditorType = typeof (GridTextBoxXEditControl)
      };
      this.pceNameCol.CellStyles.Default.Alignment = Alignment.MiddleCenter;
      this.revCol = new GridColumn(cx.dmd(16421))
      {
        AllowEdit = false,
        AutoSizeMode = ColumnAutoSizeMode.Fill,
        CellHighlightMode = CellHighlightMode.RowRange,
        CellMergeMode = CellMergeMode.OnlyIdenticalContent,
        HeaderText = cx.dmd(16652)
      };
      this.revCol.CellStyles.Default.Alignment = Alignment.MiddleCenter;
      // The date and time columns are both filled from the same DATC value; their short-date and
      // long-time editors decide which part is shown.
      this.eventDateCol = new GridColumn(cx.dmd(18250))
      {
        AllowEdit = false,
        AutoSizeMode = ColumnAutoSizeMode.Fill,
        CellHighlightMode = CellHighlightMode.RowRange,
        CellMergeMode = CellMergeMode.OnlyIdenticalContent,
        HeaderText = cx.dmd(18267),
        EditorType = typeof (ShortDateEditControl)
      };
      this.eventDateCol.CellStyles.Default.Alignment = Alignment.MiddleCenter;
      this.eventTimeCol = new GridColumn(cx.dmd(16573))
      {
        AllowEdit = false,
        AutoSizeMode = ColumnAutoSizeMode.Fill,
        CellHighlightMode = CellHighlightMode.RowRange,
        CellMergeMode = CellMergeMode.OnlyIdenticalContent,
        HeaderText = cx.dmd(15567),
        EditorType = typeof (LongTimeEditControl)
      };
      this.eventTimeCol.CellStyles.Default.Alignment = Alignment.MiddleCenter;
      // The two trigger columns pass an image list and AutoFit sizing to the image editor, so
      // their cells show the enum value through that list.
      this.triggerCol = new GridColumn(cx.dmd(16221))
      {
        AllowEdit = false,
        AutoSizeMode = ColumnAutoSizeMode.Fill,
        CellHighlightMode = CellHighlightMode.RowRange,
        CellMergeMode = CellMergeMode.None,
        HeaderText = cx.dmd(14520),
        EditorType = typeof (ConfigurableImageEditControl),
        EditorParams = new object[2]
        {
          (object) this.ilPartLogTriggerIcons,
          (object) ImageSizeMode.AutoFit
        }
      };
      this.triggerReasonCol = new GridColumn(cx.dmd(16520))
      {
        AllowEdit = false,
        AutoSizeMode = ColumnAutoSizeMode.Fill,
        CellHighlightMode = CellHighlightMode.RowRange,
        CellMergeMode = CellMergeMode.None,
        HeaderText = cx.dmd(16539),
        EditorType = typeof (ConfigurableImageEditControl),
        EditorParams = new object[2]
        {
          (object) this.ilPartLogTriggerReasonIcons,
          (object) ImageSizeMode.AutoFit
        }
      };
      this.changesAuthorCol = new GridColumn(cx.dmd(16534))
      {
        AllowEdit = false,
        AutoSizeMode = ColumnAutoSizeMode.Fill,
        CellHighlightMode = CellHighlightMode.RowRange,
        CellMergeMode = CellMergeMode.None,
        HeaderText = cx.dmd(16600)
      };
      // The three change columns use check boxes to show the bool that InjectData derives from
      // each flag of the change type.
      this.changesCharCol = new GridColumn(cx.dmd(18299))
      {
        AllowEdit = false,
        AutoSizeMode = ColumnAutoSizeMode.Fill,
        CellHighlightMode = CellHighlightMode.RowRange,
        CellMergeMode = CellMergeMode.None,
        HeaderText = cx.dmd(16134),
        EditorType = typeof (GridCheckBoxXEditControl)
      };
      this.changesDrawCol = new GridColumn(cx.dmd(16239))
      {
        AllowEdit = false,
        AutoSizeMode = ColumnAutoSizeMode.Fill,
        CellHighlightMode = CellHighlightMode.RowRange,
        CellMergeMode = CellMergeMode.None,
        HeaderText = cx.dmd(16200),
        EditorType = typeof (GridCheckBoxXEditControl)
      };
      this.changesStatCol = new GridColumn(cx.dmd(18221))
      {
        AllowEdit = false,
        AutoSizeMode = ColumnAutoSizeMode.Fill,
        CellHighlightMode = CellHighlightMode.RowRange,
        CellMergeMode = CellMergeMode.None,
        HeaderText = cx.dmd(18234),
        EditorType = typeof (GridCheckBoxXEditControl)
      };
      GridPanel primaryGrid = this.sgProjectPartLog.PrimaryGrid;
      // Merging is turned on for the panel but left off by default, so only the columns that set
      // their own merge mode, and the ranges from OnGetCellRanges, take part.
      primaryGrid.EnableCellMerging = true;
      primaryGrid.CellMergeMode = CellMergeMode.None;
      // The order of these Add calls sets the column index and display order. InjectData's cell
      // order and the group-header spans below both depend on it.
      primaryGrid.Columns.Add(this.revCol);
      primaryGrid.Columns.Add(this.eventDateCol);
      primaryGrid.Columns.Add(this.eventTimeCol);
      primaryGrid.Columns.Add(this.triggerCol);
      primaryGrid.Columns.Add(this.triggerReasonCol);
      primaryGrid.Columns.Add(this.changesAuthorCol);
      primaryGrid.Columns.Add(this.pceNameCol);
      primaryGrid.Columns.Add(this.changesCharCol);
      primaryGrid.Columns.Add(this.changesDrawCol);
      primaryGrid.Columns.Add(this.changesStatCol);
      this.eventTimeStampHeader = new ColumnGroupHeader()
      {
        MinRowHeight = 24,
        Name = cx.dmd(18270),
        HeaderText = cx.dmd(16544).TradWord()
      };
      // Both ends are found by the same names given to eventDateCol and eventTimeCol, so the
      // header spans the date and time columns. This has to come after the columns are added.
      this.eventTimeStampHeader.StartDisplayIndex = primaryGrid.Columns.GetDisplayIndex(primaryGrid.Columns[cx.dmd(18250)]);
      this.eventTimeStampHeader.EndDisplayIndex = primaryGrid.Columns.GetDisplayIndex(primaryGrid.Columns[cx.dmd(16573)]);
      primaryGrid.ColumnHeader.GroupHeaders.Add(this.eventTimeStampHeader);
      this.changeHeader = new ColumnGroupHeader()
      {
        MinRowHeight = 24,
        Name = cx.dmd(18184),
        HeaderText = cx.dmd(18193).TradWord()
      };
      // Spans changesCharCol through changesStatCol, so it relies on the three change columns
      // staying next to each other in that order.
      this.changeHeader.StartDisplayIndex = primaryGrid.Columns.GetDisplayIndex(primaryGrid.Columns[cx.dmd(18299)]);
      this.changeHeader.EndDisplayIndex = primaryGrid.Columns.GetDisplayIndex(primaryGrid.Columns[cx.dmd(18221)]);
      primaryGrid.ColumnHeader.GroupHeaders.Add(this.changeHeader);
      // Merged cells get a light theme background, and selected cells the full theme color, so a
      // merged block looks like one highlighted cell.
      CellVisualStyles mergedCellStyles = primaryGrid.DefaultVisualStyles.MergedCellStyles;
      HSLColor spColorLight1 = new HSLColor(Variables.SpColorLight);
      mergedCellStyles.Default.Background = new Background((Color) spColorLight1);
      mergedCellStyles.Selected.Background = new Background(Variables.SpColor);
      mergedCellStyles.SelectedMouseOver.Background = new Background(Variables.SpColorLight);
      primaryGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.Background = new Background(Variables.SpColorLight);
    }

    /// <summary>
    /// A null or empty log table leaves the grid cleared but empty. BeginDataUpdate and
    /// EndDataUpdate bracket all the row changes so the grid refreshes once.
    /// </summary>
    public void InjectData(PartLog_Table partLogTable, NormeLin.Base.Users.Users_Table userTable)
    {
      this.partLogTable = partLogTable;
      this.sgProjectPartLog.PrimaryGrid.BeginDataUpdate();
      this.sgProjectPartLog.PrimaryGrid.Rows.Clear();
      this.userTable = userTable;
      if (this.partLogTable != null && this.partLogTable.Count > 0)
      {
        // A null filter returns all rows, sorted by the given sort expression, and rows are added
        // in that order. The order matters because OnGetCellRanges only merges neighbouring rows.
        PartLog_Row[] partLogRowArray = this.partLogTable.Select((string) null, cx.dmd(14494));
        for (int index = 0; index < partLogRowArray.Length; ++index)
        {
          PartLog_Row partLogRow = partLogRowArray[index];
          PartLogTrigger triggerEnum = (PartLogTrigger) partLogRow.PLG_TRG.ToInt32(0);
          GridRow row = new GridRow();
          // Only rows whose trigger is User get a user-action value; for other triggers the cell
          // is empty, and OnGetCellRanges reads that null as 0.
          GridCell userActionCell = triggerEnum != PartLogTrigger.User ? new GridCell() : new GridCell((object) (PartLogUserAction) partLogRow.PLG_TRG_USER_ACTION.ToInt32(0));
          GridCell nameCell = new GridCell((object) partLogRow.PCE_NAM.ToString().Trim());
          // A record with no piece id gets a prefixed name and a background whose hue is shifted
          // by 100 from the theme colors, in normal, selected and hover states alike. For example,
          // a hue of 200 becomes 300.
          if (partLogRow.PCE_ID.IsNullOrDbNull())
          {
            object name = nameCell.Value;
            string str = name == null ? (string) null : name.ToString();
            nameCell.Value = (object) (cx.dmd(14574) + str);
            HSLColor defaultColor = new HSLColor(Variables.SpColorLight);
            HSLColor selectedColor = new HSLColor(Variables.SpColor);
            defaultColor.Hue += 100.0;
            selectedColor.Hue += 100.0;
            nameCell.CellStyles.Default.Background = new Background((Color) defaultColor);
            nameCell.CellStyles.Selected.Background = new Background((Color) selectedColor);
            nameCell.CellStyles.SelectedMouseOver.Background = new Background((Color) selectedColor);
          }
          // The id falls back to -1, and the lookup below needs an id above 0, so a missing id
          // leaves the author cell empty and read-only.
          int userId = partLogRow.PLG_TRG_USER.ToInt32(-1);
          GridCell userCell = new GridCell()
          {
            ReadOnly = true
          };
          if (this.userTable != null && this.userTable.Count > 0 && userId > 0)
          {
            string s = ((object) this.userTable.FindPrimaryKey((object) userId).USR_NAM).ToString().Trim();
            // A blank or whitespace-only user name keeps the empty read-only cell.
            if (!string.IsNullOrWhiteSpace(s))
              userCell = new GridCell((object) s);
          }
          // Cells follow the column order: revision, date, time, trigger, trigger reason, author,
          // name, then the three change flags.
          row.Cells.Add(new GridCell((object) partLogRow.PCE_REV.ToInt32(0)));
          row.Cells.Add(new GridCell((object) partLogRow.DATC));
          row.Cells.Add(new GridCell((object) partLogRow.DATC));
          // Besides the enum value itself, the trigger cell carries the translated enum name as
          // its info text.
          row.Cells.Add(new GridCell((object) triggerEnum)
          {
            InfoText = triggerEnum.ToString().TradWord()
          });
          row.Cells.Add(userActionCell);
          row.Cells.Add(userCell);
          row.Cells.Add(nameCell);
          // The change type is treated as a flag set. Each of the three HasFlag tests becomes its
          // own check-box cell, so one record can mark several kinds of change.
          PartLogChangeType partLogChangeType = (PartLogChangeType) partLogRow.PLG_TYP_CHANGE.ToInt32(0);
          if (partLogChangeType.HasFlag((Enum) PartLogChangeType.Characteristics))
            row.Cells.Add(new GridCell((object) true));
          else
            row.Cells.Add(new GridCell((object) false));
          if (partLogChangeType.HasFlag((Enum) PartLogChangeType.Drawing))
            row.Cells.Add(new GridCell((object) true));
          else
            row.Cells.Add(new GridCell((object) false));
          if (partLogChangeType.HasFlag((Enum) PartLogChangeType.Status))
            row.Cells.Add(new GridCell((object) true));
          else
            row.Cells.Add(new GridCell((object) false));
          this.sgProjectPartLog.PrimaryGrid.Rows.Add((GridElement) row);
        }
      }
      this.sgProjectPartLog.PrimaryGrid.EndDataUpdate();
    }

    /// <summary>
    /// Builds vertical merge ranges for five columns found by name. For each column it tracks one
    /// open run, closes it when the value differs from the previous row, and starts a new one-cell
    /// range there. Cancel is set and the computed list is handed back through e.CellRanges.
    /// </summary>
    private void OnGetCellRanges(object sender, GridGetCellRangesEventArgs e)
    {
      List<CellRange> cellRangeList = new List<CellRange>();
      e.Cancel = true;
      GridPanel gridPanel = e.GridPanel;
      // A null string, or -1 for the int columns, marks that no earlier row has been seen yet, so
      // the first row always opens a run.
      string previousFirst = (string) null;
      CellRange firstRange = (CellRange) null;
      int firstIndex = gridPanel.Columns[cx.dmd(14909)].ColumnIndex;
      string previousSecond = (string) null;
      CellRange secondRange = (CellRange) null;
      CellRange nextToSecondRange = (CellRange) null;
      int secondIndex = gridPanel.Columns[cx.dmd(14898)].ColumnIndex;
      int previousThird = -1;
      CellRange thirdRange = (CellRange) null;
      int thirdIndex = gridPanel.Columns[cx.dmd(14849)].ColumnIndex;
      int previousFourth = -1;
      CellRange fourthRange = (CellRange) null;
      int fourthIndex = gridPanel.Columns[cx.dmd(14866)].ColumnIndex;
      string previousFifth = (string) null;
      CellRange fifthRange = (CellRange) null;
      int fifthIndex = gridPanel.Columns[cx.dmd(14949)].ColumnIndex;
      // Only neighbouring rows can merge. For example, second-column values A, A, B give rows 0 to
      // 1 as one range and row 2 as a new range, which is added after the loop.
      foreach (GridRow row in gridPanel.Rows)
      {
        // The first column is merged on its own value alone; changes in the second column do not
        // split it.
        string first = row.Cells[firstIndex].Value.ToString();
        if (previousFirst != null && first != previousFirst)
        {
          if (firstRange != null)
            cellRangeList.Add(firstRange);
          firstRange = new CellRange(row.RowIndex, firstIndex, 1, 1);
        }
        else if (firstRange == null)
          firstRange = new CellRange(row.RowIndex, firstIndex, 1, 1);
        else
          ++firstRange.RowCount;
        string second = row.Cells[secondIndex].Value.ToString();
        // A change in the second column also splits the third, fourth and fifth runs, even when
        // their own values repeat, so their merges never cross a second-column boundary.
        bool secondChanged = previousSecond != null && previousSecond != second;
        if (secondChanged)
        {
          if (secondRange != null)
            cellRangeList.Add(secondRange);
          secondRange = new CellRange(row.RowIndex, secondIndex, 1, 1);
          if (nextToSecondRange != null)
            cellRangeList.Add(nextToSecondRange);
          // The column just after the second one gets a range with exactly the same breaks as the
          // second column, whatever that column holds.
          nextToSecondRange = new CellRange(row.RowIndex, secondIndex + 1, 1, 1);
        }
        else
        {
          if (secondRange == null)
            secondRange = new CellRange(row.RowIndex, secondIndex, 1, 1);
          else
            ++secondRange.RowCount;
          if (nextToSecondRange == null)
            nextToSecondRange = new CellRange(row.RowIndex, secondIndex + 1, 1, 1);
          else
            ++nextToSecondRange.RowCount;
        }
        // This cell must hold a boxed int, or the cast throws.
        int third = (int) row.Cells[thirdIndex].Value;
        if (previousThird >= 0 && previousThird != third || secondChanged)
        {
          if (thirdRange != null)
            cellRangeList.Add(thirdRange);
          thirdRange = new CellRange(row.RowIndex, thirdIndex, 1, 1);
        }
        else if (thirdRange == null)
          thirdRange = new CellRange(row.RowIndex, thirdIndex, 1, 1);
        else
          ++thirdRange.RowCount;
        // An empty cell counts as 0, so successive rows with empty cells merge together.
        int fourth = row.Cells[fourthIndex].Value == null ? 0 : (int) row.Cells[fourthIndex].Value;
        if (previousFourth >= 0 && previousFourth != fourth || secondChanged)
        {
          if (fourthRange != null)
            cellRangeList.Add(fourthRange);
          fourthRange = new CellRange(row.RowIndex, fourthIndex, 1, 1);
        }
        else if (fourthRange == null)
          fourthRange = new CellRange(row.RowIndex, fourthIndex, 1, 1);
        else
          ++fourthRange.RowCount;
        // Like the first and second columns, this cell must be non-null, because ToString is
        // called on its value.
        string fifth = row.Cells[fifthIndex].Value.ToString();
        if (previousFifth != null && previousFifth != fifth || secondChanged)
        {
          if (fifthRange != null)
            cellRangeList.Add(fifthRange);
          fifthRange = new CellRange(row.RowIndex, fifthIndex, 1, 1);
        }
        else if (fifthRange == null)
          fifthRange = new CellRange(row.RowIndex, fifthIndex, 1, 1);
        else
          ++fifthRange.RowCount;
        previousFirst = first;
        previousSecond = second;
        previousThird = third;
        previousFourth = fourth;
        previousFifth = fifth;
      }
      // The loop only adds a run when the next one starts, so each column's last open run is added
      // here.
      if (firstRange != null)
        cellRangeList.Add(firstRange);
      if (secondRange != null)
        cellRangeList.Add(secondRange);
      if (nextToSecondRange != null)
        cellRangeList.Add(nextToSecondRange);
      if (thirdRange != null)
        cellRangeList.Add(thirdRange);
      if (fourthRange != null)
        cellRangeList.Add(fourthRange);
      if (fifthRange != null)
        cellRangeList.Add(fifthRange);
      // With no rows no range is built, and e.CellRanges is left unassigned.
      if (cellRangeList.Count <= 0)
        return;
      e.CellRanges = cellRangeList;
    }

    /// <summary>
    /// The grid fills the control with a white background and black text; the grid and the control
    /// share the same initial size.
    /// </summary>
    private void InitializeComponent()
    {
      this.sgProjectPartLog = new SuperGridControl();
      this.sgProjectPartLog.FilterExprColors.SysFunction = Color.DarkRed;
      this.SuspendLayout();
      this.sgProjectPartLog.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue);
      this.sgProjectPartLog.Dock = DockStyle.Fill;
      this.sgProjectPartLog.ForeColor = Color.Black;
      this.sgProjectPartLog.LicenseKey = cx.dmd(13923);
      this.sgProjectPartLog.Location = new Point(0, 0);
      this.sgProjectPartLog.Name = cx.dmd(14248);
      this.sgProjectPartLog.Size = new Size(781, 573);
      this.sgProjectPartLog.TabIndex = 0;
      this.sgProjectPartLog.Text = cx.dmd(13894);
      this.Controls.Add((Control) this.sgProjectPartLog);
      this.Name = cx.dmd(13841);
      this.Size = new Size(781, 573);
      this.ResumeLayout(false);
    }
  }
}
