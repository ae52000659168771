/*
 * Drives the dialog that edits the flat standard conversion settings. Load builds a
 * FlatStdConverterParams from the stored Param values and binds it through
 * bsFlatStdConverterParams. It also fills the width combo with the translated values of
 * FlatStdWidthPreference. The constructor gives the three length boxes the unit held in
 * Param.Unite. OK and Cancel only set DialogResult, so the edited values stay in
 * FlatStdConverterParams, and Escape is routed to the Cancel button.
 */
#region Using

using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.UI;
using Jalvavel.Forms.Base;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

#endregion

namespace Jalvavel.Forms.Plm.ProjectManager
{
	/// <summary>
	/// Class responsible for managing the convert to flat standard form.
	/// </summary>
	public sealed class FormConvertToFlatStdManager : FormBaseDialogManager<FormConvertToFlatStd>
	{
		/// <summary>
		/// Built fresh by each Load from the stored params; it stays null until Load has run.
		/// </summary>
		public FlatStdConverterParams FlatStdConverterParams { get; internal set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		public FormConvertToFlatStdManager()
		{
			Form.tbmMaxWidth.SP_Unite = Param.Unite;
			Form.tbmMaxThickness.SP_Unite = Param.Unite;
			Form.tbmTolerence.SP_Unite = Param.Unite;
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();

			Form.btnOk.Click += OnClickOk;
			Form.btnCancel.Click += OnClickCancel;
			Form.KeyDown += OnFormKeyDown;

		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			// Detaches exactly the three handlers attached in HandleEvents, so hooking the events
			// again does not fire them twice.
			Form.btnOk.Click -= OnClickOk;
			Form.btnCancel.Click -= OnClickCancel;
			Form.KeyDown -= OnFormKeyDown;
		}

		protected override void Trad()
		{
			base.Trad();

			// FormConvertToFlatStd
			this.Form.Text = Traduction.TradWord(this.Form.Text);			
		}

		private void OnClickOk(object sender, System.EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnOk);

			try
			{				
				Form.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void OnClickCancel(object sender, EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnCancel);

			try
			{
				Form.DialogResult = DialogResult.Cancel;
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void OnFormKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// Going through the Cancel button reuses its click logging and DialogResult
				// handling instead of duplicating them here.
				Form.btnCancel.RaiseClick();
			}
		}

		#region Overrides of FormBaseDialogManager<FormConvertToFlatStd>

		public override void Load()
		{
			base.Load();

			// Params
			this.FlatStdConverterParams = FlatStdConverterParams.FromParams();

			// cboWidth
			TradComboList<TradComboListItem> cboWidthDatasource = TradComboListHelper.GetAllWithTrad(typeof(FlatStdWidthPreference));
			// The combo is filled before the params binding source is set, so it already holds its
			// items when the bound values arrive.
			Form.cbWidth.DataSource = cboWidthDatasource;

			// Params
			this.Form.bsFlatStdConverterParams.DataSource = FlatStdConverterParams;			
		}

		#endregion
	}
}
