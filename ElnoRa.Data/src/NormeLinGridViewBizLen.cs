/*
 * Shows profile ranges as a matrix: rows are profile category and prefix pairs, ordered by profile
 * type then prefix, and columns after the two frozen key columns are business lengths in ascending
 * order. Prepare must run first, since it loads the profile types and creates the key columns that
 * AddCatPref, AddBizLength and FillFromDataset extend. Range cells obtain their DataView through
 * CellClaimsValue and the OnGetCellValue handler. Clicks, SelectCells and drag and drop mostly act
 * by raising OnNewRange or OnDelRange for the owner to apply; a right-click toggle and a prefix
 * rename write to the rows directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;

using ValvoNia.Base.TradCombos;

using Jalvavel.Processes.Base;

using ElnoRa.Graphics;
using ElnoRa.Data.Properties;

using NormeLin;
using NormeLin.Base.Enums;
using NormeLin.Base.ProfileBizLength;
 
namespace ElnoRa.Data
{
  /// <summary>
  /// Columns 0 and 1 hold the category and prefix of each row; every column from index 2 is
  /// expected to be an SpBizLenRangeColumn, and the handlers below cast on that basis.
  /// </summary>
  public class NormeLinGridViewBizLen : SP_DataGridViewX
  {
    /// <summary>
    /// Key column created once by profilePrepare; it stays null until Prepare runs.
    /// </summary>
    private SPProfileCategoryColumn PROFILE_CATEGORY;
    /// <summary>
    /// Created with the category column by profilePrepare and null before Prepare, which is why the
    /// OnlyDesactivate setter checks it.
    /// </summary>
    private DataGridViewTextBoxColumn PROFILE_PREFIX;
    /// <summary>
    /// Optional detail panel; when null, OnCellEnter skips any panel update.
    /// </summary>
    private SpDetailsBizLen panelDetail;
    private Dictionary<int, Bitmap> myImageList;
    /// <summary>
    /// Ordered profile types loaded by Prepare; the index of a category in this collection fixes
    /// where PrfCatPreFullAdd inserts its row.
    /// </summary>
    private ProfileTypeCollection myProfilTypes;
    /// <summary>
    /// Read by profilePrepare to make the prefix column read-only when it is created.
    /// </summary>
    private bool myOnlyDesactiv;
    /// <summary>
    /// Only read when profilePrepare creates the prefix column, so it must be set before Prepare to
    /// have any effect.
    /// </summary>
    private bool myColPrefResizable;
    private DpiManager dpiManager;

    public NormeLinGridViewBizLen()
    {
      // The DPI scaling read here sizes the row and header heights below and the column widths
      // later.
      dpiManager = DpiManager.GetDefault();

      RowHeadersWidth = dpiManager.GetX(RowHeadersWidth);
      ((DataGridView)this).RowTemplate.Height = dpiManager.GetY(40);
      BackgroundColor = Color.White;
      AllowUserToAddRows = false;
      ColumnHeadersHeight = dpiManager.GetY(ColumnHeadersHeight);
    }

    /// <summary>
    /// Hides the inherited RowTemplate and returns null, which is why the constructor casts to
    /// DataGridView to reach the real template.
    /// </summary>
    public object RowTemplate { get { return null; } }

    /// <summary>
    /// Rebuilt from the columns on every read, so each call scans all columns; lengths compare as
    /// exact doubles, so 1500 and 1500.0000001 would become two columns.
    /// </summary>
    public HashSet<double> BizLengths
    {
      get
      {
        var lCol = new HashSet<double>();

        foreach (DataGridViewColumn lC in Columns)
          if (lC is SpBizLenRangeColumn)
            lCol.Add((lC as SpBizLenRangeColumn).BizLen);

        return lCol;
      }
    }

    public SpDetailsBizLen EditPanel
    {
      get { return panelDetail; }
      set { panelDetail = value; }
    }

    public bool OnlyDesactivate
    {
      get { return myOnlyDesactiv; }
      set
      {
        myOnlyDesactiv = value;
        if (myOnlyDesactiv)
        {
          if (PROFILE_PREFIX != null)
            PROFILE_PREFIX.ReadOnly = true;
        }
      }
    }

    public bool ColPrefResizable
    {
      get { return myColPrefResizable; }
      set { myColPrefResizable = value; }
    }

    #region " ajout evenements "
    public event GetCellValueEventHandler OnGetCellValue;
    public event GetNewRangeEventHandler OnNewRange;
    #endregion

    #region " methodes publiques "
    /// <summary>
    /// A length that already has a column is ignored; otherwise bizLenFullAdd places it in
    /// ascending order.
    /// </summary>
    public void AddBizLength(double aBizLen)
    {
      if (!BizLengths.Contains(aBizLen))
        bizLenFullAdd(aBizLen);
    }

    /// <summary>
    /// Linear search for a row with this category and prefix, where a null prefix cell counts as an
    /// empty string; only a missing pair is inserted, so repeated calls leave a single row.
    /// </summary>
    public void AddCatPref(string pPrfCat, string pPrfPrefix)
    {
      // teste si la profil series existe
      int lRow = 0;
      bool lRowFind = false;
      while ((lRow < Rows.Count) && (!lRowFind))
      {
        lRowFind = Rows[lRow].Cells[0].Value.ToString() == pPrfCat &&
          (Rows[lRow].Cells[1].Value != null ? Rows[lRow].Cells[1].Value.ToString() : "") == pPrfPrefix;
        if (!lRowFind)
          lRow++;
      }

      if (!lRowFind)
        PrfCatPreFullAdd(pPrfCat, pPrfPrefix);

    }

    /// <summary>
    /// Adds the length column and the category-prefix row when absent; cell values are not set here
    /// but come through OnGetCellValue. Prepare must have run, as the row insert needs
    /// myProfilTypes and the key columns.
    /// </summary>
    public void FillFromDataset(SOLVEVAN_BizLenRow pRow)
    {
      AddBizLength(pRow.BizLen);
      AddCatPref(pRow.PrfCat, pRow.PrfPrefix);
    }

    /// <summary>
    /// Profile types are loaded before profilePrepare, and profilePrepare adds columns only to an
    /// empty grid, so a second Prepare keeps the existing columns.
    /// </summary>
    public void Prepare()
    {
      prepareImageList();

      myProfilTypes = ProfileTypeCollection.GetAll();
      profilePrepare();
      MultiSelect = true;
      AllowDrop = true;
    }

    /// <summary>
    /// Ajoute ou supprime les plages des cellules sélectionnées
    /// </summary>
    public void SelectCells(bool select = true)
    {
      // With select true, each selected empty range cell raises OnNewRange with zero dimensions;
      // with select false, each filled one raises OnDelRange for its first range. Filled cells are
      // skipped when selecting and empty ones when deselecting, so neither mode touches the other
      // kind.
      if (ReadOnly == false)
      {
        string lCat;
        string lPre;
        double lBizLen;

        foreach (DataGridViewCell lC in SelectedCells)
        {
          // Header cells are skipped here; key columns are skipped below, once the category has
          // been read.
          if (lC.RowIndex < 0)
            continue;

          lCat = Rows[lC.RowIndex].Cells[0].Value.ToString();

          if ((lC.ColumnIndex < 2))
            continue;

          lPre = Rows[lC.RowIndex].Cells[1].Value != null ? Rows[lC.RowIndex].Cells[1].Value.ToString() : "";
          lBizLen = (Columns[lC.ColumnIndex] as SpBizLenRangeColumn).BizLen;

          if ((this[lC.ColumnIndex, lC.RowIndex].Value != null) &&
             (this[lC.ColumnIndex, lC.RowIndex].Value is DataView) &&
             ((this[lC.ColumnIndex, lC.RowIndex].Value as DataView).Count > 0))
          {
            if (select)
              continue;

            // Only the first range of the view is sent for deletion, even when the cell holds
            // several.
            int lPblId = (this[lC.ColumnIndex, lC.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PROFILE_BIZLENGTH_ID].ToInt32(0);
            validateNodeCell(lPblId, lCat, lPre, lBizLen);
          }
          else
          {
            if (!select)
              continue;

            raiseGetNewRange(lCat, lPre, lBizLen, false, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d);
          }
        }
      }
    }
    #endregion

    #region " methodes prive "
    private void profilePrepare()
    {
      // Runs only on an empty grid, so the two key columns are created once and sit at indexes 0
      // and 1 ahead of any length column.
      if (ColumnCount <= 0)
      {
        PROFILE_CATEGORY = new SPProfileCategoryColumn();

        PROFILE_CATEGORY.DataPropertyName = "PrfCat";
        PROFILE_CATEGORY.HeaderText = Traduction.TradWord("");
        PROFILE_CATEGORY.ReadOnly = true;
        Columns.Add(PROFILE_CATEGORY);
        PROFILE_CATEGORY.Resizable = DataGridViewTriState.False;
        PROFILE_CATEGORY.SortMode = DataGridViewColumnSortMode.NotSortable;
        PROFILE_CATEGORY.Width = dpiManager.GetX(70);
        // Freezing both key columns keeps them visible while the length columns scroll.
        PROFILE_CATEGORY.Frozen = true;

        PROFILE_PREFIX = new DataGridViewTextBoxColumn();
        PROFILE_PREFIX.DataPropertyName = "PrfPrefix";
        PROFILE_PREFIX.HeaderText = Traduction.TradWord("pre");
        if (!myColPrefResizable)
          PROFILE_PREFIX.Resizable = DataGridViewTriState.False;
        else
          PROFILE_PREFIX.Resizable = DataGridViewTriState.True;
        // OnlyDesactivate set before Prepare makes the new prefix column read-only here; set
        // later, its own setter applies it.
        PROFILE_PREFIX.ReadOnly = myOnlyDesactiv;
        PROFILE_PREFIX.SortMode = DataGridViewColumnSortMode.NotSortable;
        PROFILE_PREFIX.Width = dpiManager.GetX(70);
        PROFILE_PREFIX.MaxInputLength = 31;
        PROFILE_PREFIX.Frozen = true;
        Columns.Add(PROFILE_PREFIX);
      }
    }

    /// <summary>
    /// The insert position is the index of the first length column with a larger value, or the end
    /// of the list. Example: with columns category, prefix, 1000, 3000, adding 2000 counts past the
    /// first three and stops at 3000, inserting at index 3.
    /// </summary>
    private  void bizLenFullAdd(double c)
    {
      int i = 0;
      foreach (DataGridViewColumn lC in Columns)
      {
        if ((lC is SpBizLenRangeColumn) && ((lC as SpBizLenRangeColumn).BizLen > c))
          break;
        i++;
      }

      // creation du format de colonne
      SpBizLenRangeColumn lNewCol = new SpBizLenRangeColumn(c);
      lNewCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      lNewCol.Width = dpiManager.GetX(40);
      lNewCol.SortMode = DataGridViewColumnSortMode.NotSortable;
      //  ajout colonne
      Columns.Insert(i, lNewCol);
    }

    /// <summary>
    /// Keys 0 to 3 index the pie images; the list is filled once, so repeated calls keep its four
    /// entries and load no new bitmaps.
    /// </summary>
    private void prepareImageList()
    {
      if (myImageList != null)
        return;
      myImageList = new Dictionary<int, Bitmap>();

      myImageList.Add(0, Resources.Camembert_30vide);
      myImageList.Add(1, Resources.Camembert_30plein);
      myImageList.Add(2, Resources.Camembert_30_2tiers);
      myImageList.Add(3, Resources.Camembert_30_1_1tier);
    }

    /// <summary>
    /// Rows stay sorted by the category's index in myProfilTypes, then by prefix: the new row goes
    /// before the first row of a later type, or of the same type whose prefix compares greater or
    /// equal. Example: rows (A,10), (A,30), (B,''), with A before B; adding (A,20) passes row 0
    /// because '10' sorts below '20', stops at (A,30) and inserts at index 1.
    /// </summary>
    private void PrfCatPreFullAdd(String pCat, String pPre)
    {
      int lCollPro = myProfilTypes.IndexOf(myProfilTypes[pCat]);
      int lRow = 0;
      int lCmpCol;

      // teste la position pour inserer les nouvelles valeurs
      bool lInserLine = false;
      while ((lRow < Rows.Count) && (!lInserLine))
      {
        lCmpCol = myProfilTypes.IndexOf(myProfilTypes[Rows[lRow].Cells[0].Value.ToString()]);
        if (lCmpCol == lCollPro)
        {
          lInserLine = (Rows[lRow].Cells[1].Value != null ? Rows[lRow].Cells[1].Value.ToString() : "").CompareTo(pPre) >= 0;
        }
        else
          if (lCmpCol >= lCollPro)
          lInserLine = true;

        if (!lInserLine)
          lRow++;
      }

      // The two values fill the category and prefix columns in that order.
      string[] lNewNode = { pCat, pPre };
      Rows.Insert(lRow, lNewNode);
    }

    #endregion

    #region " drag & drop "
    /// <summary>
    /// True only when the drag carries an SpBizLenRangeCell and the drop point lies over a
    /// different range cell, with row index 0 or more and column index 2 or more; in every other
    /// case both outputs are set to null.
    /// </summary>
    private bool dragDropGetValue(DragEventArgs e, out SpBizLenRangeCell pOriginCell, out SpBizLenRangeCell pCellTarget)
    {
      if (e.Data.GetDataPresent(typeof(SpBizLenRangeCell)))
      {
        pOriginCell = (SpBizLenRangeCell)e.Data.GetData(typeof(SpBizLenRangeCell));

        // The mouse locations are relative to the screen, so they must be 
        // converted to client coordinates.
        Point lPt = PointToClient(new Point(e.X, e.Y));

        // Get the row and column index of the cell at the given location.
        DataGridView.HitTestInfo lHit = HitTest(lPt.X, lPt.Y);

        // Identify target
        pCellTarget = null;

        if (lHit.RowIndex >= 0 && lHit.ColumnIndex >= 2)
          pCellTarget = Rows[lHit.RowIndex].Cells[lHit.ColumnIndex] as SpBizLenRangeCell;

        if ((pCellTarget != null) && (pOriginCell != pCellTarget))
          return true;
      }

      pCellTarget = null;
      pOriginCell = null;

      return false;
    }

    /// <summary>
    /// Does nothing without a handler; callers pass zeros for a blank range, or the source
    /// dimensions when a drop copies a range.
    /// </summary>
    private void raiseGetNewRange(string pPrfCat, string pPrfPrefix, double pBizLen, 
      bool pDispo, double pPrfH1, double pPrfB1, double pPrfH2, double pPrfB2, double pPrfA1, double pPrfA2, double pPrfE1, double pPrfE2)
    {
      if (OnNewRange != null)
      {
        GetNewRangeEvent lE = new GetNewRangeEvent();
        lE.BizLen = pBizLen;
        lE.PrfCat = pPrfCat;
        lE.PrfPrefix = pPrfPrefix;
        lE.Dispo = pDispo;

        lE.H1 = pPrfH1;
        lE.H2 = pPrfH2;
        lE.B1 = pPrfB1;
        lE.B2 = pPrfB2;
        lE.A1 = pPrfA1;
        lE.A2 = pPrfA2;
        lE.E1 = pPrfE1;
        lE.E2 = pPrfE2;
        OnNewRange(this, lE);
      }
    }
    #endregion

    #region " gestion du dataset "
    /// <summary>
    /// Only raises OnDelRange with the range id and the cell's key, leaving the removal to the
    /// handler; nothing happens without one.
    /// </summary>
    private void validateNodeCell(int CellId, string pPrfCat, string pPrfPref, double BizLen)
    {
      if (OnDelRange != null)
      {
        DelRangeEvent lR = new DelRangeEvent();
        lR.PblId = CellId;
        lR.PrfCat = pPrfCat;
        lR.PrfPrefix = pPrfPref;
        lR.BizLen = BizLen;

        OnDelRange(this, lR);
      }
    }

    public event DelRangeEventHandler OnDelRange;

    /// <summary>
    /// Completes the request with the column's length, or -1 for a key column, and the row's
    /// category and prefix, empty for header rows or null cells, then returns the handler's
    /// DataView; returns null when no handler is attached.
    /// </summary>
    internal DataView CellClaimsValue(GetCellValueEvent eventParam)
    {
      if (OnGetCellValue != null)
      {
        if (this.Columns[eventParam.ColIndex] is SpBizLenRangeColumn)
          eventParam.BizLen = (this.Columns[eventParam.ColIndex] as SpBizLenRangeColumn).BizLen;
        else
          eventParam.BizLen = -1;

        if (eventParam.RowIndex >= 0)
        {
          eventParam.PrfCat = this.Rows[eventParam.RowIndex].Cells[0].Value != null ? this.Rows[eventParam.RowIndex].Cells[0].Value.ToString() : "";
          eventParam.PrfPrefix = this.Rows[eventParam.RowIndex].Cells[1].Value != null ? this.Rows[eventParam.RowIndex].Cells[1].Value.ToString() : "";
        }
        else
        {
          eventParam.PrfCat = "";
          eventParam.PrfPrefix = "";
        }

        return OnGetCellValue(this, eventParam);
      }
      return null;
    }
    #endregion

    #region " gestion souris dragdrop"
    protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
    {
      // Right-click acts only on editable range cells below the header.
      if ((e.Button == MouseButtons.Right) && (ReadOnly == false) && (e.ColumnIndex >= 2) && (e.RowIndex >= 0))
      {
        string lCat = Rows[e.RowIndex].Cells[0].Value.ToString();
        string lPre = Rows[e.RowIndex].Cells[1].Value != null ? Rows[e.RowIndex].Cells[1].Value.ToString() : "";
        double lBizLen = (Columns[e.ColumnIndex] as SpBizLenRangeColumn).BizLen;

        if ((this[e.ColumnIndex, e.RowIndex].Value != null) && (this[e.ColumnIndex, e.RowIndex].Value is DataView))
        {
          // A single range whose eight node fields are all zero has its availability flag flipped
          // directly in the row; any non-zero node field leaves it untouched.
          if ((this[e.ColumnIndex, e.RowIndex].Value as DataView).Count == 1)
          {
            if (((this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PBL_NODE_ON].ToInt32(0) == 0) &&
              ((this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PBL_NODE_I2].ToInt32(0) == 0) &&
              ((this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PBL_NODE_I1].ToInt32(0) == 0) &&
              ((this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PBL_NODE_IO].ToInt32(0) == 0) &&
              ((this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PBL_NODE_A2].ToInt32(0) == 0) &&
              ((this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PBL_NODE_A1].ToInt32(0) == 0) &&
              ((this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PBL_NODE_E2].ToInt32(0) == 0) &&
              ((this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PBL_NODE_E1].ToInt32(0) == 0))
            {
              // An unreadable flag counts as false, so the first click sets it true.
              if ((this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PBL_NODE_AV].ToBoolean(false))
                (this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PBL_NODE_AV] = false;
              else
                (this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PBL_NODE_AV] = true;
            }
          }

          // An empty view raises OnNewRange with Dispo true and zero dimensions; a cell holding no
          // DataView does nothing.
          if ((this[e.ColumnIndex, e.RowIndex].Value as DataView).Count == 0)
            raiseGetNewRange(lCat, lPre, lBizLen, true, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d);
        }
      }
      base.OnCellMouseClick(e);
    }

    /// <summary>
    /// Double-click toggles a range cell: a filled cell raises OnDelRange for its first range, an
    /// empty one raises OnNewRange, and OnCellEnter then rebinds the detail panel to the cell's
    /// value after the handler has run.
    /// </summary>
    protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
    {
      if ((ReadOnly == false) && (e.ColumnIndex >= 2))
      {
        if (e.RowIndex >= 0)
        {
          string lCat = Rows[e.RowIndex].Cells[0].Value.ToString();
          string lPre = Rows[e.RowIndex].Cells[1].Value != null ? Rows[e.RowIndex].Cells[1].Value.ToString() : "" ;
          double lBizLen = (Columns[e.ColumnIndex] as SpBizLenRangeColumn).BizLen;

          if ((this[e.ColumnIndex, e.RowIndex].Value != null) && (this[e.ColumnIndex, e.RowIndex].Value is DataView) &&
              ((this[e.ColumnIndex, e.RowIndex].Value as DataView).Count > 0))
          {
            int lPblId = (this[e.ColumnIndex, e.RowIndex].Value as DataView)[0].Row[ProfileBizLength_Cst.PROFILE_BIZLENGTH_ID].ToInt32(0);
            validateNodeCell(lPblId, lCat, lPre, lBizLen);
            OnCellEnter(e);
          }
          else
          {
            raiseGetNewRange(lCat, lPre, lBizLen, false, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d);
            OnCellEnter(e);
          }
        }
      }
      base.OnCellDoubleClick(e);
    }

    protected override void OnCellEnter(DataGridViewCellEventArgs e)
    {
      // The panel follows the entered cell: enabled and bound to the DataView with its category,
      // prefix and length for a range cell holding a view, disabled for any other cell.
      if (panelDetail != null)
      {
        if ((e.ColumnIndex >= 2) && (e.RowIndex >= 0) && 
          (Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) &&
          (Rows[e.RowIndex].Cells[e.ColumnIndex].Value is DataView))
        {
          panelDetail.Enabled = true;
          panelDetail.ChangeSource(
            this[e.ColumnIndex, e.RowIndex].Value as DataView,
            Rows[e.RowIndex].Cells[0].Value.ToString(),
            Rows[e.RowIndex].Cells[1].Value != null ? Rows[e.RowIndex].Cells[1].Value.ToString() : "",
            (Columns[e.ColumnIndex] as SpBizLenRangeColumn).BizLen
            );
        }
        else
          panelDetail.Enabled = false;
      }

      base.OnCellEnter(e);
    }

    protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
    {
      // Column selection is limited to length columns. DataGridView allows ColumnHeaderSelect only
      // while no column sorts automatically, which holds because every column here is created
      // NotSortable.
      if (e.ColumnIndex > 1)
        SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

      base.OnColumnHeaderMouseClick(e);
    }

    protected override void OnRowHeaderMouseClick(DataGridViewCellMouseEventArgs e)
    {
      // Any row header click switches back to row selection.
      if (e.RowIndex >= 0)
        SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;

      base.OnRowHeaderMouseClick(e);
    }

    protected override void OnDragStart()
    {
      if ((CurrentCell != null) &&
          (CurrentCell is SpBizLenRangeCell))
      {
        // The cell itself is the drag payload, offered as a copy; dragDropGetValue reads it back
        // by type.
        DoDragDrop(CurrentCell as SpBizLenRangeCell, DragDropEffects.Copy);
      }
    }

    protected override void OnDragOver(DragEventArgs drgevent)
    {
      SpBizLenRangeCell lCellSource;
      SpBizLenRangeCell lCellTarget;

      if (dragDropGetValue(drgevent, out lCellSource, out lCellTarget))
      {
        // The allowed effect is shown only over a valid, different range cell.
        drgevent.Effect = drgevent.AllowedEffect;
      }
      else
        drgevent.Effect = DragDropEffects.None;
    }

    protected override void OnDragDrop(DragEventArgs drgevent)
    {
      SpBizLenRangeCell lCellSource;
      SpBizLenRangeCell lCellTarget;

      // Each source range is copied into the target in turn; a source with no ranges copies
      // nothing.
      if (dragDropGetValue(drgevent, out lCellSource, out lCellTarget) &&
          (lCellSource.Value as DataView).Count > 0)
      {
        // Target destination

        foreach (DataRowView lV in (lCellSource.Value as DataView))
        {
          bool lNew = true;
          SP_DataRow lDataRow = (lV.Row as SP_DataRow);
          ProfileBizLength_Row lSourceRow = (lDataRow.Row as ProfileBizLength_Row);

          // A source range is skipped when the target already holds one with the same eight
          // dimensions, compared exactly after unreadable values default to 0.
          if ((lCellTarget.Value as DataView).Count > 0)
          {
            foreach (DataRowView lVO in (lCellTarget.Value as DataView))
            {
              ProfileBizLength_Row lTargetRow = ((lVO.Row as SP_DataRow).Row as ProfileBizLength_Row);

              if ((lTargetRow.PBL_PRF_H1.ToDouble(0d) == lSourceRow.PBL_PRF_H1.ToDouble(0d)) &&
                  (lTargetRow.PBL_PRF_H2.ToDouble(0d) == lSourceRow.PBL_PRF_H2.ToDouble(0d)) &&
                  (lTargetRow.PBL_PRF_B1.ToDouble(0d) == lSourceRow.PBL_PRF_B1.ToDouble(0d)) &&
                  (lTargetRow.PBL_PRF_B2.ToDouble(0d) == lSourceRow.PBL_PRF_B2.ToDouble(0d)) &&
                  (lTargetRow.PBL_PRF_A1.ToDouble(0d) == lSourceRow.PBL_PRF_A1.ToDouble(0d)) &&
                  (lTargetRow.PBL_PRF_A2.ToDouble(0d) == lSourceRow.PBL_PRF_A2.ToDouble(0d)) &&
                  (lTargetRow.PBL_PRF_E2.ToDouble(0d) == lSourceRow.PBL_PRF_E2.ToDouble(0d)) &&
                  (lTargetRow.PBL_PRF_E1.ToDouble(0d) == lSourceRow.PBL_PRF_E1.ToDouble(0d)))
              {
                lNew = false;
                break;
              }
            }
          }

          if (lNew)
          {
            // Each new copy is requested through OnNewRange under the target's category, prefix
            // and length, with the source dimensions and Dispo false.
            raiseGetNewRange(
                Rows[lCellTarget.RowIndex].Cells[0].Value.ToString(),
                Rows[lCellTarget.RowIndex].Cells[1].Value != null ? Rows[lCellTarget.RowIndex].Cells[1].Value.ToString() : "",
                (Columns[lCellTarget.ColumnIndex] as SpBizLenRangeColumn).BizLen,
                false,
                lSourceRow.PBL_PRF_H1.ToDouble(0d),
                lSourceRow.PBL_PRF_B1.ToDouble(0d),
                lSourceRow.PBL_PRF_H2.ToDouble(0d),
                lSourceRow.PBL_PRF_B2.ToDouble(0d),
                lSourceRow.PBL_PRF_A1.ToDouble(0d),
                lSourceRow.PBL_PRF_A2.ToDouble(0d),
                lSourceRow.PBL_PRF_E1.ToDouble(0d),
                lSourceRow.PBL_PRF_E2.ToDouble(0d)
              );
          }
        }
      }
      // The target becomes the current cell, or the current cell is cleared when the drop was
      // invalid and the target is null; the effect is reset to None afterwards.
      CurrentCell = (DataGridViewCell)lCellTarget;
      drgevent.Effect = DragDropEffects.None;
    }

    protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
    {
      // Error text is cleared on every validation, so a rejected-prefix message goes away once an
      // accepted edit or another cell is validated.
      Rows[e.RowIndex].ErrorText = "";

      // Only an edited prefix cell is checked; an unchanged value skips both the duplicate check
      // and the write-back.
      if ((e.RowIndex >= 0) && (e.ColumnIndex == 1) && Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)
      {
        var lCat = Rows[e.RowIndex].Cells[0].Value.ToString();
        var lPre = e.FormattedValue.ToString();
        var lSrc = Rows[e.RowIndex].Cells[1].Value != null ? Rows[e.RowIndex].Cells[1].Value.ToString() : "";

        if (lSrc != lPre)
        {
          // The current row still holds its old prefix in Value, so it never matches itself; any
          // match means another row already has this category and prefix, and the edit is
          // cancelled.
          for (var lRow = 0; lRow < Rows.Count; lRow++)
            if ((Rows[lRow].Cells[0].Value.ToString() == lCat) &&
                ((Rows[lRow].Cells[1].Value != null ? Rows[lRow].Cells[1].Value.ToString() : "") == lPre))
            {
              e.Cancel = true;
              Rows[e.RowIndex].ErrorText = Traduction.TradWord("Cette référencé existe déjà.");
              return;
            }

          // Writes the new prefix into PBL_PRF_PRE of every range in each length cell of the row,
          // so the stored ranges match the row key once the edit commits.
          for (var lCol = 2; lCol < Rows[e.RowIndex].Cells.Count; lCol++)
          {
            if (Rows[e.RowIndex].Cells[lCol] is SpBizLenRangeCell lCell)
              foreach (var lV in lCell.Value as DataView)
                (((lV as DataRowView).Row as SP_DataRow).Row as ProfileBizLength_Row).PBL_PRF_PRE = lPre;
          }
        }
      }
      base.OnCellValidating(e);
    }
    #endregion
  }
}
