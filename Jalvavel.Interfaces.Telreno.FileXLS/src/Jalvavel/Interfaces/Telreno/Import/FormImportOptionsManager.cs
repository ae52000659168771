/*
 * Wraps FormImportOptions around one ImportOptions instance. The constructor points the form's
 * binding source at that instance and builds the hole grid's four columns. It then clears the
 * panel captions and sets the mark-position box to millimetres. The event and accept overrides
 * only call the base class.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Forms.Data.Link;
using ValvoNia.Base;
using Jalvavel.Processes;
using DevComponents.DotNetBar;
using ValvoNia.Cad;

namespace Jalvavel.Interfaces.Telreno.Import
{
  public sealed class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
  {
    private ImportOptions options;

    public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
    {
      this.options = options;
      // Replacing the design-time type with this instance binds tbmPosMrkY's DefaultValue to this
      // object's UO_DefPosMarkY.
      base.Form.bsOptions.DataSource = this.options;
      BuildColumn();
      // Clears the captions the designer set, so the panels show no text.
      base.Form.pnlGen.Text = String.Empty;
      base.Form.pnlHole.Text = String.Empty;
      base.Form.pnlPunch.Text = String.Empty;

      Form.tbmPosMrkY.SP_Unite = ValvoNia.Base.Enums.Unite.mm;
    }

    protected override void HandleEvents()
    {
      base.HandleEvents();
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
    }
        
    protected override void Accept()
    {
      base.Accept();
    }

    /// <summary>
    /// Columns are bound by property name because the designer turns off AutoGenerateColumns. The
    /// lead-in and lead-out values are shown in millimetres.
    /// </summary>
    private void BuildColumn()
    {
      System.Windows.Forms.DataGridViewColumn column = ElnoRa.SP_DataGridViewColumn.AddCheckBoxColumn("bIsPunchHole", null, false);
      column.HeaderText = ValvoNia.Base.Traduction.TradWord("Poincon");
      this.Form.dgvHoles.Columns.Add(column);
      column = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("sIDElement", null);
      column.HeaderText = "ID";
      this.Form.dgvHoles.Columns.Add(column);
      column = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("dLeadIn", null);
      column.HeaderText = ValvoNia.Base.Traduction.TradWord("Entrée outil");
      (column as ElnoRa.SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.mm;
      this.Form.dgvHoles.Columns.Add(column);
      column = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("dLeadOut", null);
      column.HeaderText = ValvoNia.Base.Traduction.TradWord("Sortie outil");
      (column as ElnoRa.SPTextBoxMesureColumn).Unite = ValvoNia.Base.Enums.Unite.mm;
      this.Form.dgvHoles.Columns.Add(column);
      
      // Overrides the designer's AllowUserToAddRows = false, so the grid shows a new-row line.
      this.Form.dgvHoles.AllowUserToAddRows = true;
      this.Form.dgvHoles.AllowUserToDeleteRows = true;
    }
  }
}
