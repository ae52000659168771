/*
 * Drives FormProjectCorrespondence. The constructor shows the given Fabtrol project name in a
 * label and sets a translated title. OK and Cancel clicks set the form's DialogResult, after which
 * COM_ID reads the key chosen in the search box.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Job.Fabtrol;

public sealed class FormProjectCorrespondenceManager : FormBaseDialogManager<FormProjectCorrespondence>
{
	/// <summary>
	/// Returns the search box's key value; its key field is set to COM_PLM in the form's setup.
	/// </summary>
	public string COM_ID => base.form.dbsProject.ValeurCle;

	private void OnOkClick(object sender, EventArgs e)
	{
		base.Form.DialogResult = DialogResult.OK;
	}

	private void OnCancelClick(object sender, EventArgs e)
	{
		base.Form.DialogResult = DialogResult.Cancel;
	}

	public FormProjectCorrespondenceManager(string fabtrolProject)
	{
		SetTradControlException(base.Form.lblFabtrolProject, base.Form.lbFabtrol, base.Form.lbPLM);
		form.lblFabtrolProject.Text = fabtrolProject;
		base.Form.Text = Traduction.TradWord("投施伽");
	}

	protected override void HandleEvents()
	{
		base.HandleEvents();
		// Handlers are attached here and removed in UnhandleEvents, so each subscription is paired
		// with an unsubscription.
		base.Form.btnOK.Click += OnOkClick;
		base.Form.btnCancel.Click += OnCancelClick;
	}

	protected override void UnhandleEvents()
	{
		base.UnhandleEvents();
		base.Form.btnOK.Click -= OnOkClick;
		base.Form.btnCancel.Click -= OnCancelClick;
	}
}
