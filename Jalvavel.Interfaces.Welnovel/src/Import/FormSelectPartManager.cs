/*
 * Shows the rows passed in as a read-only grid with four text columns and lets the user pick one
 * of them. The rows are copied into a DataTable in the constructor, and the window title is built
 * from the first row's ID_OP value. The grid is bound to that table only when its Load event
 * fires. OK stores the picked row's index in RowSelected and closes with DialogResult.OK. Cancel
 * closes with Cancel and leaves RowSelected at -1.
 */
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Welnovel.Import
{
  public sealed class FormSelectPartManager : FormManager<FormSelectPart>
  {
    public int RowSelected
    {
      get { return rowSelected; }
    }

    private DataTable dataToShow;

    /// <summary>
    /// A null or empty array leaves dataToShow null, so the grid binds to nothing and the title is
    /// not set. rowSelected starts at -1 so that a caller reading RowSelected after Cancel gets -1.
    /// </summary>
    public FormSelectPartManager(DataRow[] dataRows) : base()
    {
      rowSelected = -1;
      if (dataRows != null && dataRows.Length > 0)
      {
        dataToShow = dataRows.CopyToDataTable();
        Form.Text = string.Concat(Traduction.TradWord("CATPRODUCT_OP"), " : ", dataRows[0]["ID_OP"].ToString());
      }
      InitGrid();
    }

    private int rowSelected;

    protected override void HandleEvents()
    {
      base.HandleEvents();
      Form.dgvProfilStrict.Load += DgvProfilStrictLoad;
      Form.btnCancel.Click += BtnCancelClick;
      Form.btnOK.Click += BtnOKClick;
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      Form.dgvProfilStrict.Load -= DgvProfilStrictLoad;
      Form.btnOK.Click -= BtnOKClick;
      Form.btnCancel.Click -= BtnCancelClick;
    }

    protected override void OnLoaded()
    {
      base.OnLoaded();
      Form.BringToFront();
    }

    private void InitGrid()
    {
      Form.dgvProfilStrict.RowTemplateHeight = 25;
      Form.dgvProfilStrict.CanEditGrid = false;
      DataGridViewTextBoxColumn tbc;

      tbc = SP_DataGridViewColumn.AddTextBoxColumn("colCamName", "cam_name", true);
      tbc.Width = 180;
      tbc.HeaderText = Traduction.TradWord("cam_name");
      Form.dgvProfilStrict.Columns.Add(tbc);

      tbc = SP_DataGridViewColumn.AddTextBoxColumn("colCamDim", "cam_dim", true);
      tbc.Width = 180;
      tbc.HeaderText = Traduction.TradWord("cam_dim");
      Form.dgvProfilStrict.Columns.Add(tbc);

      tbc = SP_DataGridViewColumn.AddTextBoxColumn("colCamMat", "cam_mat", true);
      tbc.Width = 180;
      tbc.HeaderText = Traduction.TradWord("cam_mat");
      Form.dgvProfilStrict.Columns.Add(tbc);
      Form.dgvProfilStrict.Columns[Form.dgvProfilStrict.Columns.Count - 1].HeaderText = Traduction.TradWord("cam_mat");

      tbc = SP_DataGridViewColumn.AddTextBoxColumn("colCamPrg", "cam_prg", true);
      tbc.Width = 180;
      tbc.HeaderText = Traduction.TradWord("cam_prg");
      Form.dgvProfilStrict.Columns.Add(tbc);
    }

    private void DgvProfilStrictLoad(object sender, EventArgs e)
    {
      // Binding waits for the grid's Load event, which HandleEvents attaches. The columns added in
      // InitGrid are already in place by then.
      Form.dgvProfilStrict.DataSource = dataToShow;
    }

    private void BtnCancelClick(object sender, EventArgs e)
    {
      Form.DialogResult = DialogResult.Cancel;
    }

    void BtnOKClick(object sender, EventArgs e)
    {
      var curRow = Form.dgvProfilStrict.CurrentRow;
      if (curRow == null)
      return;
      var drv = curRow.DataBoundItem as DataRowView;
      // The index is taken within dataToShow, which CopyToDataTable fills in the same order as the
      // constructor's array, so the caller can index its own array with it. A row not found gives
      // -1 and the dialog stays open.
      rowSelected = dataToShow.Rows.IndexOf(drv.Row);
      if (rowSelected < 0)
        return;
      Form.DialogResult = DialogResult.OK;
    }

  }
}
