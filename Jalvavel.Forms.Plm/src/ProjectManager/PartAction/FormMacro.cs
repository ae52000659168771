/*
 * Sets up a resizable dialog with an editable grid bound through a binding source, plus OK and
 * Cancel buttons added to the status bar.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction;

public class FormMacro    : FormBaseDialog
{
   private IContainer              components;
   internal ButtonItem             btnOk;
   internal ButtonItem             btnCancel;
   internal ElnoRa.SP_DataGridView                  dgvData;
   /// <summary>
   /// Its data source is a row type rather than data, so the grid starts empty.
   /// </summary>
   internal BindingSource          bsCamMacroTable;
   public FormMacro()
   {
      InitializeComponent();
   }
   protected override void Dispose(bool disposing)
   {
      if(disposing)
      {
         if(components != null)
         {
            components.Dispose();
         }
      }
      base.Dispose(disposing);
   }
   /// <summary>
   /// Each BeginInit or SuspendLayout is paired with a closing call at the end, so no layout runs
   /// mid-setup.
   /// </summary>
   private void InitializeComponent()
   {
      ComponentResourceManager resources;
      DataGridViewCellStyle    cellStyle;
      components = new Container();
      resources = new ComponentResourceManager(typeof(FormMacro));
      cellStyle = new DataGridViewCellStyle();
      btnOk = new ButtonItem();
      btnCancel = new ButtonItem();
      dgvData = new ElnoRa.SP_DataGridView();
      bsCamMacroTable = new BindingSource(components);
      ((ISupportInitialize)stateBar).BeginInit();
      pnlPrincipal.SuspendLayout();
      ((ISupportInitialize)dgvData).BeginInit();
      ((ISupportInitialize)bsCamMacroTable).BeginInit();
      SuspendLayout();

      stateBar.Items.AddRange(new BaseItem[] { btnOk, btnCancel });
      stateBar.Location = new Point(0, 394);
      stateBar.Size = new Size(960, 42);

      pnlPrincipal.Controls.Add(dgvData);
      pnlPrincipal.Size = new Size(960, 394);
      pnlPrincipal.Style.Alignment = StringAlignment.Center;
      pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      pnlPrincipal.Style.Border = eBorderType.SingleLine;
      pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
      pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      pnlPrincipal.Style.GradientAngle = 90;

      btnOk.ButtonStyle = eButtonStyle.ImageAndText;
      btnOk.Icon = (Icon)resources.GetObject("btnOk.Icon");
      btnOk.ItemAlignment = eItemAlignment.Far;
      btnOk.Name = "btnOk";
      btnOk.Text = "OK (F12)";

      btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
      btnCancel.Icon = (Icon)resources.GetObject("btnCancel.Icon");
      btnCancel.ItemAlignment = eItemAlignment.Far;
      btnCancel.Name = "btnCancel";
      btnCancel.Text = "Αποχώρηση";

      dgvData.AllowExpandButtons = false;
      dgvData.AllowUserToAddRows = false;
      dgvData.AllowUserToChangeEditGrid = false;
      dgvData.AllowUserToDeleteRows = false;
      dgvData.AllowUserToResizeColumns = false;
      dgvData.AllowUserToResizeRows = false;
      dgvData.AutoGenerateColumns = false;
      dgvData.BackgroundColor = Color.FromArgb(255, 255, 255);
      dgvData.CanEditGrid = true;
      dgvData.CanShowToolBar = false;
      dgvData.ColumnHeaderVisible = true;
      dgvData.DataMember = "";
      dgvData.DataSource = bsCamMacroTable;
      cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      cellStyle.BackColor = Color.FromArgb(255, 255, 255);
      cellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular,
                         GraphicsUnit.Point, 0);
      cellStyle.ForeColor = Color.Black;
      cellStyle.SelectionBackColor = SystemColors.Highlight;
      cellStyle.SelectionForeColor = Color.Black;
      cellStyle.WrapMode = DataGridViewTriState.False;
      dgvData.DefaultCellStyle = cellStyle;
      dgvData.Dock = DockStyle.Fill;
      dgvData.EditGrid = true;
      dgvData.EnableButtonNewInBar = true;
      dgvData.EnableButtonSupprInBar = true;
      dgvData.EnableWaitAnim = false;
      dgvData.GridColor = Color.FromArgb(200, 200, 200);
      dgvData.Location = new Point(0, 0);
      dgvData.ManualConfigMode = false;
      dgvData.Margin = new Padding(4);
      dgvData.MultiSelect = false;
      dgvData.Name = "dgvData";
      dgvData.OverridedParent = null;
      dgvData.RowHeadersVisible = false;
      dgvData.SaveConfig = false;
      dgvData.ShowColumnContextMenu = true;
      dgvData.ShowToolBar = true;
      dgvData.Size = new Size(960, 394);
      dgvData.SortString = null;
      dgvData.StringAlphaNumeric = true;
      dgvData.SupportFiltering = false;
      dgvData.TabIndex = 1;
      dgvData.TradContext = 0;
      dgvData.VirtualMode = false;

      bsCamMacroTable.DataSource = typeof(NormeLin.Plm.CamMacro.CamMacro_Table);

      ClientSize = new Size(960, 436);
      DoubleBuffered = true;
      HelpId = 163;
      Icon = (Icon)resources.GetObject("$this.Icon");
      Name = "FormMacro";
      Sizable = true;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Ορισμός Μακροεντολών";
      Controls.SetChildIndex(stateBar, 0);
      Controls.SetChildIndex(pnlPrincipal, 0);

      ((ISupportInitialize)stateBar).EndInit();
      pnlPrincipal.ResumeLayout(false);
      ((ISupportInitialize)dgvData).EndInit();
      ((ISupportInitialize)bsCamMacroTable).EndInit();
      ResumeLayout(false);
   }
}
