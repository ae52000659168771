/*
 * Loads a set of MEF records, finds where their stored parts differ, and shows those differences
 * in a tree so the user can accept or reject them. The constructor sets up the unit converter and
 * the tree columns. OnLoaded then fetches paintings, nestdets, nest bars and nestings and hands
 * them to MefManualCheckerHelper, which returns the MefManualChecker. If nothing differs, the
 * dialog closes with IsCanceled set; otherwise the checker items become fab job, MEF, bar and part
 * nodes. Accept and Reject set RejectChanges on the checker items, and GetRejectedModifications
 * later reads those flags back.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestBar;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Nesting;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

#endregion

namespace Jalvavel.Forms.Plm.Nesting.MefManualChecking
{
  public class FormMefManualCheckingManager : FormBaseDialogManager<FormMefManualChecking>
  {
    /// <summary>
    /// Formats volumes with two decimals, a point separator and the unit from Param.Unite; it is
    /// only passed to the helper that builds the checker.
    /// </summary>
    private readonly UnitConverter converter;
    private MefManualChecker _mefManualChecker;
    private readonly UpdateMef _updateMef;
    private readonly List<Fabjob_Row> _bradavanFabJobRow;
    protected List<FabJobNode> fabJobNodeList;

    private string _headerText = Traduction.TradWord(PlmTradWordEnum.EditionMef);

    public string HeaderText
    {
      get { return _headerText; }
      set { _headerText = value; }
    }

    /// <summary>
    /// Set to true by InitializeList just before the form closes itself, when the checker reports
    /// no changes.
    /// </summary>
    public bool IsCanceled = false;

    public FormMefManualCheckingManager(UpdateMef updateMef, List<Fabjob_Row> bradavanFabJobRow)
    {
      converter = new UnitConverter()
        {SP_Nb_Decimale = 2, SP_separation_decimale = DecimalSeparator.Point, SP_Type = MeasurementType.Volume, SP_Unite = Param.Unite};
      
      _updateMef = updateMef;
      _bradavanFabJobRow = bradavanFabJobRow;
      Form.Text = Traduction.TradWord(PlmTradWordEnum.IntegrityVariation);
      // Columns are created here in the constructor, so they exist before OnLoaded adds nodes
      // under them.
      InitializeTree();
    }

    protected override void Initialize()
    {
      base.Initialize();
      Form.tvMefManualChecking.HeaderText = HeaderText;
    }

    protected override void OnLoaded()
    {
      try
      {
        InitializeList();
      }
      catch (Exception ex)
      {
        // Any failure while loading data or building nodes is shown to the user here instead of
        // propagating, so the dialog may stay open with a partly filled or empty tree.
        ElnoRa.MessageBox.Show(ex);
      }
    }

    protected override void HandleEvents()
    {
      base.HandleEvents();
      Form.tvMefManualChecking.RejectChanges += tvMefManualChecking_RejectChanges;
      Form.tvMefManualChecking.AcceptChanges += tvMefManualChecking_AcceptChanges;
      Form.btnOk.Click += btnOk_Click;
      Form.btnCancel.Click += btnCancel_Click;
      Form.KeyDown += Form_KeyDown;
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      Form.tvMefManualChecking.RejectChanges -= tvMefManualChecking_RejectChanges;
      Form.tvMefManualChecking.AcceptChanges -= tvMefManualChecking_AcceptChanges;
      Form.btnOk.Click -= btnOk_Click;
      Form.btnCancel.Click -= btnCancel_Click;
      Form.KeyDown -= Form_KeyDown;
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // The Enabled check also covers clicks raised from code; a failed Form.Validate leaves the
      // dialog open with no result set.
      if (Form.btnOk.Enabled)
      {
        if (Form.Validate())
        {
          Form.DialogResult = DialogResult.OK;
        }
      }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      if (Form.btnCancel.Enabled)
      {
        Form.DialogResult = DialogResult.Cancel;
      }
    }

    private void Form_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyData == Keys.Escape)
      {
        // Escape goes through the cancel button's click so the same Enabled check applies as for a
        // mouse click.
        Form.btnCancel.RaiseClick();
      }
    }

    private void InitializeTree()
    {
      var colMef = new ColumnHeader();
      colMef.Width.Absolute = 200;
      colMef.ColumnName = "METHOD_COL1";
      colMef.Name = Properties.Resources.METHOD_COL1;
      colMef.Text = Traduction.TradWord(PlmTradWordEnum.METHOD);

      var colMark = new ColumnHeader();
      colMark.Width.Absolute = 60;
      colMark.ColumnName = "MARK_COL2";
      colMark.Name = Properties.Resources.MARK_COL2;
      colMark.Text = Traduction.TradWord(PlmTradWordEnum.Mark);

      var colQty = new ColumnHeader();
      colQty.Width.Absolute = 60;
      colQty.ColumnName = "QUANTITY_COL3";
      colQty.Name = Properties.Resources.QUANTITY_COL3;
      colQty.Text = Traduction.TradWord(PlmTradWordEnum.Quantity);

      var colProfile = new ColumnHeader();
      colProfile.Width.Absolute = 100;
      colProfile.ColumnName = "PROFILE_COL4";
      colProfile.Name = Properties.Resources.PROFILE_COL4;
      colProfile.Text = Traduction.TradWord(PlmTradWordEnum.Profile);

      var colQualityOf = new ColumnHeader();
      colQualityOf.Width.Absolute = 120;
      colQualityOf.ColumnName = "QUALITY_COL5";
      colQualityOf.Name = Properties.Resources.QUALITY_COL5;
      colQualityOf.Text = Traduction.TradWord(PlmTradWordEnum.Quality);

      var colDimensions = new ColumnHeader();
      colDimensions.Width.Absolute = 95;
      colDimensions.ColumnName = "DIMENSIONS_COL7";
      colDimensions.Name = Properties.Resources.DIMENSIONS_COL7;
      colDimensions.Text = Traduction.TradWord(PlmTradWordEnum.Dimensions);

      var colActivity = new ColumnHeader();
      colActivity.Width.Absolute = 120;
      colActivity.ColumnName = "ACTIVITY_COL9";
      colActivity.Name = Properties.Resources.ACTIVITY_COL10;
      colActivity.Text = "ACTIVITY_COL9";

      var colActiviyCodeOf = new ColumnHeader();
      colActiviyCodeOf.Width.Absolute = 95;
      colActiviyCodeOf.ColumnName = "ACTIVITY_CODE_COL10";
      colActiviyCodeOf.Name = Properties.Resources.ACTIVITY_CODE_COL10;
      colActiviyCodeOf.Text = "ACTIVITY_CODE_COL10";

      // The order of these Add calls sets the display order: method, mark, quantity, profile,
      // quality, activity, activity code, and dimensions last.
      Form.tvMefManualChecking.AdvTree.Columns.Add(colMef);
      Form.tvMefManualChecking.AdvTree.Columns.Add(colMark);
      Form.tvMefManualChecking.AdvTree.Columns.Add(colQty);
      Form.tvMefManualChecking.AdvTree.Columns.Add(colProfile);
      Form.tvMefManualChecking.AdvTree.Columns.Add(colQualityOf);
      Form.tvMefManualChecking.AdvTree.Columns.Add(colActivity);
      Form.tvMefManualChecking.AdvTree.Columns.Add(colActiviyCodeOf);
      Form.tvMefManualChecking.AdvTree.Columns.Add(colDimensions);
    }

    private void InitializeList()
    {
      var treatmentList = Painting_Factory.GetAll();
      var nestdetsList = Nestdet_Factory.GetByMefIds(_updateMef.BradavanMefNesting);
      // Nest bars are looked up by the distinct NES_BON values of the nestdets and nestings by
      // their distinct NES_ID values, so each key is queried once.
      var nestBarsList = NestBar_Factory.GetByNesBon(nestdetsList.Select(itm => itm.NES_BON.ToInt32(0)).Distinct().ToList(), true);

      var nestingList = Nesting_Factory.GetAllNesting(nestdetsList.Select(itm => itm.NES_ID.ToInt32(0)).Distinct().ToList());

      _mefManualChecker = MefManualCheckerHelper.GetMefManualChecker(_updateMef.BradavanMefNesting, _bradavanFabJobRow, converter,
        nestingList, nestBarsList, nestdetsList, _updateMef.TreatmentTable, treatmentList, _updateMef.ProfileTable,
        _updateMef.MaterialTable);

      // With no differences the form closes before the tree is touched, and fabJobNodeList stays
      // unset.
      if (_mefManualChecker.HasChanges == false)
      {
        IsCanceled = true;
        Close();
        return;
      }

      // BeginUpdate and EndUpdate bracket the node building so the tree redraws once after all
      // nodes are added.
      Form.tvMefManualChecking.AdvTree.BeginUpdate();

      BuildNodes();

      if (fabJobNodeList != null)
      {
        fabJobNodeList.ForEach(addNodeToTree);
      }

      Form.tvMefManualChecking.AdvTree.EndUpdate();
      // Runs only after EndUpdate, so the tree is complete when the focus moves to the
      // differences.
      Form.tvMefManualChecking.FocusDifferences();
    }

    /// <summary>
    /// Items are grouped by their MefId and ComId pair, and each group gets one FabJobNode built
    /// from its first sorted leaf. For example, leaves with NesId/BarId pairs (1,10), (1,10),
    /// (1,11), (2,12) give MEF nodes 1 and 2, bars 10 and 11 under 1 and bar 12 under 2, and four
    /// part nodes.
    /// </summary>
    private void BuildNodes()
    {
      // The list is recreated on each call, so nodes from an earlier build are not kept.
      fabJobNodeList = new List<FabJobNode>();

      foreach (var bradavanLeaves in _mefManualChecker.MefList
        .GroupBy(mef => new { mefId = mef.MefId, comId = mef.ComId }))
      {
        FabJobNode fabJobNode = null;
        MefNode mefNode = null;
        BarNode barNode = null;

        // New nesting and bar nodes are made only when the ID changes from the previous leaf.
        // Leaves are sorted by NesId then BarId, so each nesting gets a single node.
        foreach (var leaf in bradavanLeaves.OrderBy(mef => mef.NesId).ThenBy(mef => mef.BarId))
        {
          if (fabJobNode == null)
          {
            fabJobNode = FabJobNode.GetMefNode(leaf);
            fabJobNodeList.Add(fabJobNode);
          }
          if (mefNode == null || mefNode.ID != leaf.NesId)
          {
            mefNode = MefNode.GetMefNode(leaf);
            fabJobNode.Nodes.Add(mefNode);
          }
          //Add bar
          if (barNode == null || barNode.ID != leaf.BarId)
          {
            barNode = BarNode.GetMefNode(leaf);
            mefNode.Nodes.Add(barNode);
          }
          //Add part
          var partNode = PartNode.GetPartNodeMef(leaf);
          barNode.Nodes.Add(partNode);
        }
      }
    }

    private void tvMefManualChecking_RejectChanges(object sender, EventArgs e)

    {
      SetSelectedRowsChanges(true);
    }

    private void tvMefManualChecking_AcceptChanges(object sender, EventArgs e)
    {
      SetSelectedRowsChanges(false);
    }

    /// <summary>
    /// Sets the flag on every item in MefList, whatever is selected in the tree; true means reject
    /// and false means accept.
    /// </summary>
    private void SetSelectedRowsChanges(bool value)
    {
      foreach (var itemCheck in _mefManualChecker.MefList)
      {
        itemCheck.RejectChanges = value;
      }
    }

    /// <summary>
    /// Keeps only items that report differences and are flagged for rejection. When several items
    /// share a PceId, only the first of them is converted, so each part appears at most once.
    /// Returns an empty list when nothing is rejected.
    /// </summary>
    internal List<MefPartManualChecking> GetRejectedModifications()
    {
      var li = new List<MefPartManualChecking>();
      var bradavanModif = _mefManualChecker.MefList.Where(item => item.HasDifferences()).ToList();
      if (bradavanModif.Count != 0)
      {
        foreach (var itemCheck in bradavanModif)
        {
          if (itemCheck.RejectChanges)
          {
            if (li.Any(pce => pce.PceId == itemCheck.PceId) == false)
            {
              li.Add(MefManualCheckerHelper.GetMefPartManualChecking(itemCheck));
            }
          }
        }
      }

      return li;
    }

    private void addNodeToTree(FabJobNode node)
    {
      Form.tvMefManualChecking.AdvTree.Nodes.Add(node);
    }
  }
}
