/*
 * A dialog built on FormBaseDialog that shows a Fabtrol project label above a search box. The box
 * looks up PLM_COMPANY rows, displays COM_LIB and keys on COM_PLM. OK and Cancel sit in the
 * inherited state bar.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using Jalvavel.Forms;
using Jalvavel.Processes.Base;

namespace Jalvavel.Interfaces.Job.Fabtrol;

public class FormProjectCorrespondence : FormBaseDialog
{
	private IContainer components;

	internal ButtonItem btnOK;

	internal ButtonItem btnCancel;

	internal LabelX lbFabtrol;

	internal DBSearchTextBox dbsProject;

	internal LabelX lblFabtrolProject;

	internal LabelX lbPLM;

	public FormProjectCorrespondence()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Layout of the inherited stateBar and pnlPrincipal is suspended while controls are added,
	/// then resumed at the end.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProjectCorrespondence));
		btnOK = new ButtonItem();
		btnCancel = new ButtonItem();
		lbFabtrol = new LabelX();
		lbPLM = new LabelX();
		lblFabtrolProject = new LabelX();
		dbsProject = new DBSearchTextBox();
		((ISupportInitialize)stateBar).BeginInit();
		pnlPrincipal.SuspendLayout();
		SuspendLayout();
		stateBar.Items.AddRange(new BaseItem[] { btnOK, btnCancel });
		stateBar.Location = new Point(0, 111);
		stateBar.Size = new Size(278, 42);
		pnlPrincipal.Controls.Add(dbsProject);
		pnlPrincipal.Controls.Add(lblFabtrolProject);
		pnlPrincipal.Controls.Add(lbFabtrol);
		pnlPrincipal.Controls.Add(lbPLM);
		pnlPrincipal.DialogResult = DialogResult.Cancel;
		pnlPrincipal.Size = new Size(278, 111);
		pnlPrincipal.Style.Alignment = StringAlignment.Center;
		pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
		pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.BarBackground2;
		pnlPrincipal.Style.Border = eBorderType.SingleLine;
		pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Top | eBorderSide.Right;
		pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.BarDockedText;
		pnlPrincipal.Style.GradientAngle = 90;
		btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
		btnCancel.Icon = (Icon)resources.GetObject("btnCancel.Icon");
		btnCancel.ItemAlignment = eItemAlignment.Far;
		btnCancel.Name = "btnCancel";
		btnCancel.Text = "&Cancel";
		btnOK.ButtonStyle = eButtonStyle.ImageAndText;
		btnOK.Icon = (Icon)resources.GetObject("btnOK.Icon");
		btnOK.ItemAlignment = eItemAlignment.Far;
		btnOK.Name = "btnOK";
		btnOK.Text = "&Ok";
		dbsProject.AffichageIcone = true;
		dbsProject.AllowDBNull = true;
		dbsProject.ChampCle = "COM_PLM";
		dbsProject.ChampDefaultSort = null;
		dbsProject.ForbiddenChar = null;
		dbsProject.HasEmptyRow = false;
		dbsProject.Location = new Point(78, 58);
		dbsProject.Margin = new Padding(0);
		dbsProject.MaxLength = 32767;
		dbsProject.MandatoryField = false;
		dbsProject.Name = "dbsProject";
		dbsProject.ReadOnly = false;
		dbsProject.Requete = null;
		dbsProject.ModeRequete = false;
		dbsProject.SelectionLength = 0;
		dbsProject.SelectionStart = 0;
		dbsProject.Size = new Size(187, 20);
		dbsProject.TabIndex = 3;
		dbsProject.Table = "PLM_COMPANY";
		dbsProject.Titre = null;
		dbsProject.AllowManualBackColor = false;
		dbsProject.AutoCreation = false;
		dbsProject.bConfirmeCreation = true;
		dbsProject.Champ = "COM_LIB";
		lblFabtrolProject.BackgroundStyle.CornerType = eCornerType.Square;
		lblFabtrolProject.Location = new Point(81, 29);
		lblFabtrolProject.Name = "lblFabtrolProject";
		lblFabtrolProject.Size = new Size(231, 23);
		lblFabtrolProject.TabIndex = 2;
		lblFabtrolProject.Text = "labelX1";
		lbFabtrol.BackgroundStyle.CornerType = eCornerType.Square;
		lbFabtrol.Location = new Point(12, 29);
		lbFabtrol.Name = "lbFabtrol";
		lbFabtrol.Size = new Size(63, 23);
		lbFabtrol.TabIndex = 0;
		lbFabtrol.Text = "labelX1";
		lbPLM.BackgroundStyle.CornerType = eCornerType.Square;
		lbPLM.Location = new Point(12, 58);
		lbPLM.Name = "lbPLM";
		lbPLM.Size = new Size(63, 23);
		lbPLM.TabIndex = 1;
		lbPLM.Text = "labelX1";
		base.Icon = (Icon)resources.GetObject("$this.Icon");
		base.Name = "FormProjectCorrespondence";
		base.StartPosition = FormStartPosition.CenterScreen;
		base.Text = "";
		ClientSize = new Size(278, 153);
		DoubleBuffered = true;
		((ISupportInitialize)stateBar).EndInit();
		pnlPrincipal.ResumeLayout(false);
		ResumeLayout(false);
	}
}
