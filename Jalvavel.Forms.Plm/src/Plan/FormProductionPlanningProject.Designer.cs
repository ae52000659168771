using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa.Data;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Plan
{
	[DesignTimeVisible(false)]
	public class FormProductionPlanningProject : FormPlanningProjectBase
	{
		private IContainer components;
		public DBSearchTextBox dbstbPlanProjectBinding;
		public LabelX lblPlanProjectBinding;

		public FormProductionPlanningProject()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.dbstbPlanProjectBinding = new DBSearchTextBox();
			this.lblPlanProjectBinding = new LabelX();

			((Control)pnlGenerall).SuspendLayout();
			((ISupportInitialize)this.bsPlanningProjectRow).BeginInit();
			((Control)pnlGeneralContainer).SuspendLayout();
			((ISupportInitialize)tsButtonBar).BeginInit();
			((Control)pnlRecherche).SuspendLayout();
			((Control)pnlPrincipal).SuspendLayout();
			((ISupportInitialize)errorProviderForm).BeginInit();
			this.SuspendLayout();

			((BaseItemControl)this.lblName).BackgroundStyle.CornerType = eCornerType.Square;

			((Control)pnlGenerall).Controls.Add(this.lblPlanProjectBinding);
			((Control)pnlGenerall).Controls.Add((Control)this.dbstbPlanProjectBinding);
			((Control)pnlGenerall).Controls.SetChildIndex((Control)this.dbstbPlanProjectBinding, 0);
			((Control)pnlGenerall).Controls.SetChildIndex((Control)this.lblPlanProjectBinding, 0);

			((Control)pnlGenerall).Controls.SetChildIndex((Control)tbName, 0);
			((Control)pnlGenerall).Controls.SetChildIndex((Control)lblName, 0);
			((Control)pnlGenerall).Controls.SetChildIndex((Control)tbDescription, 0);
			((Control)pnlGenerall).Controls.SetChildIndex((Control)lblDescription, 0);

			((TextBoxX)this.tbName).Border.Class = "TextBoxBorder";
			((TextBoxX)this.tbName).Border.CornerType = eCornerType.Square;

			((BaseItemControl)this.lblDescription).BackgroundStyle.CornerType = eCornerType.Square;

			((TextBoxX)this.tbDescription).Border.Class = "TextBoxBorder";
			((TextBoxX)this.tbDescription).Border.CornerType = eCornerType.Square;

			pnlRecherche.Style.Alignment = StringAlignment.Center;
			pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlRecherche.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlRecherche.Style.Border = eBorderType.SingleLine;
			pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlRecherche.Style.GradientAngle = 90;

			pnlPrincipal.Style.Alignment = StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlPrincipal.Style.Border = eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;

			((BaseItemControl)this.lblCle0).BackgroundStyle.CornerType = eCornerType.Square;
			((BaseItemControl)this.lblCle1).BackgroundStyle.CornerType = eCornerType.Square;

			//
			// dbstbPlanProjectBinding
			//
			this.dbstbPlanProjectBinding.AffichageIcone = true;
			this.dbstbPlanProjectBinding.AllowDBNull = true;
			this.dbstbPlanProjectBinding.AllowManualBackColor = false;
			this.dbstbPlanProjectBinding.AutoCreation = false;
			this.dbstbPlanProjectBinding.bConfirmeCreation = true;
			this.dbstbPlanProjectBinding.Champ = "";
			this.dbstbPlanProjectBinding.ChampCle = "";
			this.dbstbPlanProjectBinding.ChampDefaultSort = null;
			this.dbstbPlanProjectBinding.ForbiddenChar = null;
			this.dbstbPlanProjectBinding.HasEmptyRow = true;
			((Control)this.dbstbPlanProjectBinding).Location = new Point(488, 12);
			this.dbstbPlanProjectBinding.MandatoryField = false;
			((Control)this.dbstbPlanProjectBinding).Margin = new Padding(0);
			this.dbstbPlanProjectBinding.MaxLength = 32767;
			this.dbstbPlanProjectBinding.ModeRequete = true;
			((Control)this.dbstbPlanProjectBinding).Name = "dbstbPlanProjectBinding";
			this.dbstbPlanProjectBinding.ReadOnly = true;
			this.dbstbPlanProjectBinding.Requete = null;
			this.dbstbPlanProjectBinding.SelectionLength = 0;
			this.dbstbPlanProjectBinding.SelectionStart = 0;
			((Control)this.dbstbPlanProjectBinding).Size = new Size(231, 20);
			((Control)this.dbstbPlanProjectBinding).TabIndex = 9;
			this.dbstbPlanProjectBinding.Table = "";
			this.dbstbPlanProjectBinding.Titre = "Lien Production";
			//
			// lblPlanProjectBinding
			//
			((BaseItemControl)this.lblPlanProjectBinding).BackgroundStyle.CornerType = eCornerType.Square;
			((Control)this.lblPlanProjectBinding).Location = new Point(381, 9);
			((Control)this.lblPlanProjectBinding).Name = "lblPlanProjectBinding";
			((Control)this.lblPlanProjectBinding).Size = new Size(104, 23);
			((Control)this.lblPlanProjectBinding).TabIndex = 10;
			((Control)this.lblPlanProjectBinding).Text = "Lien Production";

			base.HelpId = 127;
			this.MinimumSize = new Size(793, 214);
			base.Name = "FormProductionPlanningProject";
			((Control)pnlGenerall).ResumeLayout(false);
			((ISupportInitialize)this.bsPlanningProjectRow).EndInit();
			((Control)pnlGeneralContainer).ResumeLayout(false);
			((ISupportInitialize)tsButtonBar).EndInit();
			((Control)pnlRecherche).ResumeLayout(false);
			((Control)pnlPrincipal).ResumeLayout(false);
			((ISupportInitialize)errorProviderForm).EndInit();
			this.ResumeLayout(false);
		}
	}

	public sealed class FormProductionPlanningProjectManager : FormPlanningProjectBaseManager<FormProductionPlanningProject>
	{
		public FormProductionPlanningProjectManager()
			: base(NormeLin.Plm.Plan.PlanningProject.PlanningProjectMode.Production)
		{

			ChampObligatoire(new Control[1]
			{
				Form.dbstbPlanProjectBinding
			});
		}

		protected override void FormVisible()
		{
			base.FormVisible();

			Form.dbstbPlanProjectBinding.ModeRequete = true;

			if (!plpRow.MEF_ID.IsNullOrDbNull())
			{
				Form.lblPlanProjectBinding.Text = ValvoNia.Base.Traduction.TradWord("Fabrication");
				Form.dbstbPlanProjectBinding.Table = "DEPLIEMENT";
				Form.dbstbPlanProjectBinding.Champ = "MEF_NOMMEF";
				Form.dbstbPlanProjectBinding.ChampCle = "MEF_ID";
				Form.dbstbPlanProjectBinding.Titre = "Fabrication";
				Form.dbstbPlanProjectBinding.Requete = NormeLin.Plm.Fabjob.Fabjob_Factory.RequestGetByCpyId(Form.ecCle0.ValeurCle.ToInt32(-1));
				Form.dbstbPlanProjectBinding.DataBindings.Add(new Binding("Keydb", (object)Form.bsPlanningProjectRow, "MEF_ID", true, DataSourceUpdateMode.OnPropertyChanged));
			}
			else if (!plpRow.NES_ID.IsNullOrDbNull())
			{
				Form.lblPlanProjectBinding.Text = ValvoNia.Base.Traduction.TradWord("Nesting");
				Form.dbstbPlanProjectBinding.Table = "NESNESTING";
				Form.dbstbPlanProjectBinding.Champ = "NES_NUMERO";
				Form.dbstbPlanProjectBinding.ChampCle = "NES_ID";
				Form.dbstbPlanProjectBinding.Titre = ValvoNia.Base.Traduction.TradWord("Nesting");
				Form.dbstbPlanProjectBinding.Requete = NormeLin.Plm.Nesting.Nesting_Factory.sRequeteNestingForCompany(Form.ecCle0.ValeurCle.ToInt32(-1), true);
				Form.dbstbPlanProjectBinding.DataBindings.Add(new Binding("Keydb", (object)Form.bsPlanningProjectRow, "NES_ID", true, DataSourceUpdateMode.OnPropertyChanged));
			}
		}
	}
}
