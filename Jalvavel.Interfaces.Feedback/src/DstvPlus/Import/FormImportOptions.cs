/*
 * Options dialog for an import: a workstation search box and a traceability drop-down, placed in
 * the inherited pnlPrincipal and bound through bsOptions to WorkstationID and Traceability,
 * writing back on every property change.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Feedback.DstvPlus.Import
{
	public class FormImportOptions : FormBaseImportOptions
	{
		private IContainer components;

		/// <summary>
		/// Typed to ImportOptions at design time only; the instance to edit is assigned to
		/// DataSource afterwards.
		/// </summary>
		internal BindingSource bsOptions;

		internal LabelX lblUserName;

		internal DBSearchTextBox dbstbWs;

		internal SpComboBox cbTraceability;

		private LabelX lblTraceability;

		public FormImportOptions()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IContainer container = this.components;
				if (container != null)
				{
					container.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.lblUserName = new LabelX();
			this.dbstbWs = new DBSearchTextBox();
			this.bsOptions = new BindingSource(this.components);
			this.cbTraceability = new SpComboBox();
			this.lblTraceability = new LabelX();
			((ISupportInitialize)base.stateBar).BeginInit();
			base.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.bsOptions).BeginInit();
			this.SuspendLayout();
			base.stateBar.Location = new System.Drawing.Point(0, 118);
			base.stateBar.Size = new System.Drawing.Size(425, 42);
			base.pnlPrincipal.Controls.Add(this.cbTraceability);
			base.pnlPrincipal.Controls.Add(this.lblTraceability);
			base.pnlPrincipal.Controls.Add(this.dbstbWs);
			base.pnlPrincipal.Controls.Add(this.lblUserName);
			base.pnlPrincipal.Size = new System.Drawing.Size(425, 118);
			base.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			base.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			base.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			base.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			base.pnlPrincipal.Style.BorderSide = (eBorderSide.Left | eBorderSide.Right | eBorderSide.Top);
			base.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			base.pnlPrincipal.Style.GradientAngle = 90;
			this.lblUserName.BackColor = System.Drawing.Color.Transparent;
			this.lblUserName.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblUserName.Location = new System.Drawing.Point(30, 38);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(100, 18);
			this.lblUserName.TabIndex = 18;
			this.lblUserName.Text = "Worstation name";
			this.dbstbWs.AffichageIcone = true;
			this.dbstbWs.AllowDBNull = true;
			this.dbstbWs.AllowManualBackColor = false;
			this.dbstbWs.AutoCreation = false;
			this.dbstbWs.bConfirmeCreation = true;
			this.dbstbWs.Champ = "wks_name";
			this.dbstbWs.ChampCle = "wks_id";
			this.dbstbWs.ChampDefaultSort = null;
			this.dbstbWs.DataBindings.Add(new Binding("Value", this.bsOptions, "WorkstationID", true, DataSourceUpdateMode.OnPropertyChanged));
			this.dbstbWs.ForbiddenChar = null;
			this.dbstbWs.GetValRequete = false;
			this.dbstbWs.HasEmptyRow = false;
			this.dbstbWs.Location = new System.Drawing.Point(184, 36);
			this.dbstbWs.MandatoryField = false;
			this.dbstbWs.Margin = new Padding(0);
			this.dbstbWs.MaxLength = 32767;
			this.dbstbWs.ModeRequete = false;
			this.dbstbWs.Name = "dbstbWs";
			this.dbstbWs.ReadOnly = false;
			this.dbstbWs.Requete = null;
			this.dbstbWs.SelectionLength = 0;
			this.dbstbWs.SelectionStart = 0;
			this.dbstbWs.SelectProfileAuto = false;
			this.dbstbWs.Size = new System.Drawing.Size(212, 20);
			this.dbstbWs.TabIndex = 19;
			this.dbstbWs.Table = "workstation";
			this.dbstbWs.Titre = null;
			this.bsOptions.DataSource = typeof(ImportOptions);
			this.cbTraceability.DataBindings.Add(new Binding("SelectedValue", this.bsOptions, "Traceability", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbTraceability.DisplayMember = "Text";
			this.cbTraceability.DrawMode = DrawMode.OwnerDrawFixed;
			this.cbTraceability.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbTraceability.ForeColor = System.Drawing.Color.Black;
			this.cbTraceability.FormattingEnabled = true;
			this.cbTraceability.ItemHeight = 15;
			this.cbTraceability.Location = new System.Drawing.Point(184, 62);
			this.cbTraceability.Name = "cbTraceability";
			this.cbTraceability.Size = new System.Drawing.Size(212, 21);
			this.cbTraceability.Style = eDotNetBarStyle.OfficeMobile2014;
			this.cbTraceability.TabIndex = 21;
			this.cbTraceability.ValueMember = "ValueMemberOption";
			this.lblTraceability.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblTraceability.Location = new System.Drawing.Point(30, 62);
			this.lblTraceability.Name = "lblTraceability";
			this.lblTraceability.Size = new System.Drawing.Size(141, 23);
			this.lblTraceability.TabIndex = 20;
			this.lblTraceability.Text = "Traceability";
			base.ClientSize = new System.Drawing.Size(425, 160);
			base.HelpId = 149;
			this.Name = "FormImportOptions";
			base.ShowInTaskbar = false;
			this.Controls.SetChildIndex(base.stateBar, 0);
			this.Controls.SetChildIndex(base.pnlPrincipal, 0);
			((ISupportInitialize)base.stateBar).EndInit();
			base.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)this.bsOptions).EndInit();
			this.ResumeLayout(false);
		}
	}
}
