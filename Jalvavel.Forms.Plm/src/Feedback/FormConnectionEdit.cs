/*
 * Defines a form that hosts a ConnectionTablesExplorer inside its main panel, and a manager that
 * drives it. The designer code lays out the inherited panels and dock sites and leaves the
 * explorer's database null. Only the manager's AfterOpenAndNew gives the explorer a database, then
 * sets its mode, then calls Initialize, in that order.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Feedback
{
	[DesignTimeVisible(false)]
	public class FormConnectionEdit : FormStandard
	{
		internal ElementStyle elementStyle;
		private IContainer components;
		internal BindingSource feedbackEquivProject_TableBindingSource;
		internal ConnectionTablesExplorer connectionTablesExplorer1;

		public FormConnectionEdit()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// Only disposes the designer-created container when disposing explicitly.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Inherited controls are held in BeginInit/SuspendLayout while their properties are set
		/// and released with EndInit/ResumeLayout at the end, so layout is not recalculated after
		/// each size change.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.feedbackEquivProject_TableBindingSource = new BindingSource(this.components);
			this.connectionTablesExplorer1 = new ConnectionTablesExplorer();
			((ISupportInitialize)this.tsButtonBar).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.errorProviderForm).BeginInit();
			((ISupportInitialize)this.feedbackEquivProject_TableBindingSource).BeginInit();
			this.SuspendLayout();
			//
			// pnlRecherche
			//
			this.pnlRecherche.Size = new Size(881, 30);
			this.pnlRecherche.Style.Alignment = StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.pnlRecherche.Style.Border = eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			//
			// pnlPrincipal
			//
			this.pnlPrincipal.Controls.Add(this.connectionTablesExplorer1);
			this.pnlPrincipal.Location = new Point(0, 41);
			this.pnlPrincipal.Size = new Size(881, 440);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			//
			// lblCle0
			//
			this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			//
			// lblCle1
			//
			this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			//
			// dockSiteBottom
			//
			this.dockSiteBottom.Location = new Point(0, 481);
			//
			// dockSiteLeft
			//
			this.dockSiteLeft.Size = new Size(0, 481);
			//
			// dockSiteRight
			//
			this.dockSiteRight.Size = new Size(0, 481);
			//
			// toolBarDockSiteLeft
			//
			this.toolBarDockSiteLeft.Size = new Size(0, 481);
			//
			// toolBarDockSiteRight
			//
			this.toolBarDockSiteRight.Size = new Size(0, 481);
			//
			// toolBarDockSiteBottom
			//
			this.toolBarDockSiteBottom.Location = new Point(0, 481);
			//
			// feedbackEquivProject_TableBindingSource
			//
			this.feedbackEquivProject_TableBindingSource.DataSource = typeof(NormeLin.Plm.Feedback.FeedbackEquivProject.FeedbackEquivProject_Table);
			//
			// connectionTablesExplorer1
			//
			this.connectionTablesExplorer1.Location = new Point(3, 3);
			this.connectionTablesExplorer1.Mode = FbkConsolKind.Project;
			this.connectionTablesExplorer1.Name = "";
			this.connectionTablesExplorer1.Size = new Size(694, 368);
			this.connectionTablesExplorer1.SpDatabase = null;
			this.connectionTablesExplorer1.TabIndex = 2;
			//
			// FormConnectionEdit
			//
			this.ActiveKey2 = false;
			this.HelpId = 121;
			this.Name = "";
			this.PnlRechercheVisible = PnlRechercheStatus.Hide;
			this.Size = new Size(881, 481);
			((ISupportInitialize)this.tsButtonBar).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)this.errorProviderForm).EndInit();
			((ISupportInitialize)this.feedbackEquivProject_TableBindingSource).EndInit();
			this.ResumeLayout(false);
		}
	}

    public class FormConnectionEditManager : FormStandardManager<FormConnectionEdit>
	{
		public FormConnectionEditManager()
		{
			LockStandard = new LockStandard(base.Name, "");
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
		}

		/// <summary>
		/// Runs after a record is opened or created, so the explorer gets the database current at
		/// that point rather than the null set by the designer.
		/// </summary>
		protected override void AfterOpenAndNew()
		{
			this.form.connectionTablesExplorer1.SpDatabase = SpDatabase;
			// Switched from the designer's Project mode to All so every consolidation kind is
			// covered; set before Initialize so it takes effect.
			this.form.connectionTablesExplorer1.Mode = FbkConsolKind.All;
			this.form.connectionTablesExplorer1.Initialize();
		}
	}
}
