/*
 * Drives the edge gap dialog: it keeps the DataTable passed at construction, builds the grid's
 * five columns on Load and then binds the table to them. HandleEvents and UnhandleEvents attach
 * and detach the Close click and the Escape key handler as a pair. Escape goes through the same
 * click path, so both close the dialog with OK only while the button is enabled.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
  using System;
  using System.Data;
  using System.Windows.Forms;
  using ElnoRa;
  using ValvoNia.Base;
  using DevComponents.DotNetBar;
  using Par = ValvoNia.Base.Param;

  /// <summary>
  /// Manager de la fenêtre affichant les valeurs des bordures 
  /// </summary>
  public sealed class FormWorkstationEdgeGapForStockManager : FormBaseDialogManager<FormWorkstationEdgeGapForStock>
  {
    /// <summary>
    /// Holds the reference given to the constructor; a null table leaves the grid without rows once
    /// it is bound.
    /// </summary>
    private DataTable edgeGapData;

    public FormWorkstationEdgeGapForStockManager(DataTable edgeGapData)
    {
      this.edgeGapData = edgeGapData;
    }
    /// <summary>
    /// Gestion des événements du Manager 
    /// </summary>
    protected override void HandleEvents()
    {
      base.HandleEvents();
      Form.btnClose.Click      += new EventHandler(this.BtnCloseClick);
      Form.KeyDown += FormWorkstationEdgeGapForStockManager_KeyDown;
    }
    private void FormWorkstationEdgeGapForStockManager_KeyDown(object sender, KeyEventArgs e)
    {
      if(e.KeyData == Keys.Escape)
      {
        // RaiseClick runs BtnCloseClick, so the Enabled check there also governs the Escape key.
        Form.btnClose.RaiseClick();
      }
    }

    /// <summary>
    /// Gestion du desinteressement des événements du Manager
    /// </summary>
    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      // A new delegate to the same instance method compares equal to the one added in
      // HandleEvents, so this removes that handler.
      Form.btnClose.Click      -= new EventHandler(this.BtnCloseClick);
      Form.KeyDown -= FormWorkstationEdgeGapForStockManager_KeyDown;
    }

    /// <summary>
    /// Evenement du click du bouton pour fermer la fenêtre
    /// </summary>
    /// <param name="sender">Object envoyeur</param>
    /// <param name="e">EventArgs</param>
    private void BtnCloseClick(object sender, EventArgs e)
    {
      if (Form.btnClose.Enabled)
      {
        // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
        // caller.
        this.Form.DialogResult = DialogResult.OK;
      }
    }

    /// <summary>
    /// Initialisation de la fenêtre
    /// </summary>
    public override void Load()
    {
      base.Load();
      // One plain text column for the range and four measure columns, each measure column carrying
      // the unit from Param.Unite.
      ElnoRa.SP_TextBoxDataGridViewColumn sp_TextBoxDataGridViewColumn = new ElnoRa.SP_TextBoxDataGridViewColumn();
      ElnoRa.SPTextBoxMesureColumn sPTextBoxMesureColumn = new ElnoRa.SPTextBoxMesureColumn();
      ElnoRa.SPTextBoxMesureColumn sPTextBoxMesureColumn2 = new ElnoRa.SPTextBoxMesureColumn();
      ElnoRa.SPTextBoxMesureColumn sPTextBoxMesureColumn3 = new ElnoRa.SPTextBoxMesureColumn();
      ElnoRa.SPTextBoxMesureColumn sPTextBoxMesureColumn4 = new ElnoRa.SPTextBoxMesureColumn();
      // 
      // FormWorkstationEdgeGapForStock
      // 
      this.Form.Text = Traduction.TradWord(this.Form.Text);
      // Each column binds by DataPropertyName to the matching column of edgeGapData, while its
      // header comes from a separate translated name.
      sp_TextBoxDataGridViewColumn.DataPropertyName = Param.RM_GAMME_CODE;
      sp_TextBoxDataGridViewColumn.HeaderText = Traduction.TradWord(Param.RM_GAMME_NAME); 
      this.Form.dgvData.Columns.Add(sp_TextBoxDataGridViewColumn);
      sPTextBoxMesureColumn.DataPropertyName = Param.RM_THICKNESS_CODE;
      sPTextBoxMesureColumn.HeaderText = Traduction.TradWord(Param.RM_THICKNESS_NAME);
      sPTextBoxMesureColumn.Unite = Param.Unite;
      this.Form.dgvData.Columns.Add(sPTextBoxMesureColumn);
      sPTextBoxMesureColumn2.DataPropertyName = Param.RM_PRICE_CODE;
      sPTextBoxMesureColumn2.HeaderText = Traduction.TradWord(Param.RM_PRICE_NAME);
      sPTextBoxMesureColumn2.Unite = Param.Unite;
      this.Form.dgvData.Columns.Add(sPTextBoxMesureColumn2);
      sPTextBoxMesureColumn3.DataPropertyName = Param.RM_WIDTH_CODE;
      sPTextBoxMesureColumn3.HeaderText = Traduction.TradWord(Param.RM_WIDTH_NAME);
      sPTextBoxMesureColumn3.Unite = Param.Unite;
      this.Form.dgvData.Columns.Add(sPTextBoxMesureColumn3);
      sPTextBoxMesureColumn4.DataPropertyName = Param.RM_LENGTH_CODE;
      sPTextBoxMesureColumn4.HeaderText = Traduction.TradWord(Param.RM_LENGTH_NAME);
      sPTextBoxMesureColumn4.Unite = Param.Unite;
      this.Form.dgvData.Columns.Add(sPTextBoxMesureColumn4);
      // Binding comes last, after the columns exist; since the designer turns AutoGenerateColumns
      // off, only these five columns appear, and other table columns stay hidden.
      this.Form.dgvData.DataSource = edgeGapData;

    }


  }
}
