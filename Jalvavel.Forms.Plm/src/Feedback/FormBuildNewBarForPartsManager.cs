/*
 * Drives a dialog that edits a BuildBarData object. The constructor captures the data and a list
 * of its allowed cut modes, Initialize binds both to the form, and HandleEvents and UnhandleEvents
 * attach and detach the button, Escape-key and custom-validator handlers. OK closes the dialog
 * only when the button is enabled and both validation passes succeed. The custom validator asks
 * the data object itself whether length and scrap are valid.
 */
namespace Jalvavel.Forms.Plm.Feedback {
	using System;
	using ElnoRa;
	using ValvoNia.Base.TradCombos;
	using ValvoNia.UI;
	using NormeLin.Plm.Feedback;
	using Jalvavel.Forms;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Validator;
	using System.Windows.Forms;
	using ValvoNia.Base;
	using Log = ValvoNia.UI.Log;
	using Traduction = ValvoNia.Base.Traduction;

	public sealed class FormBuildNewBarForPartsManager : FormBaseDialogManager<FormBuildNewBarForParts> {
		private BuildBarData data;
		private CutGTypeCollection cutMode;

		public FormBuildNewBarForPartsManager(BuildBarData data) {
			if (data == null) {
				throw new ArgumentNullException("Data is nothing");
			}
			this.data = data;
			// The cut-mode list is built and translated once, before Initialize binds it to
			// cbGTypeCut.
			this.cutMode = CutGTypeCollection.GetFromList(data.AllowedCutModes);
			this.cutMode.DoTrad();
		}

		protected override void HandleEvents() {
			base.HandleEvents();
			this.Form.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.Form.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			this.Form.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
			this.Form.validator.CustomValidatorValidateValue += new DevComponents.DotNetBar.Validator.ValidateValueEventHandler(this.validator_CustomValidatorValidateValue);
		}

		protected override void UnhandleEvents() {
			base.UnhandleEvents();
			this.Form.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			this.Form.btnOk.Click -= new System.EventHandler(this.btnOk_Click);
			this.Form.btnCancel.Click -= new System.EventHandler(this.btnClose_Click);
			this.Form.validator.CustomValidatorValidateValue -= new DevComponents.DotNetBar.Validator.ValidateValueEventHandler(this.validator_CustomValidatorValidateValue);
		}

		protected override void Trad() {
			base.Trad();
			// Both validators share one message because each rule checks a value against the total
			// length.
			this.Form.scrapValidator.ErrorMessage = Traduction.TradWord("Scrap and/or recut must be less than total length");
			this.Form.lengthValidator.ErrorMessage = Traduction.TradWord("Scrap and/or recut must be less than total length");
			this.Form.Text = Traduction.TradWord(this.Form.Text);
		}

		protected override void Initialize() {
			base.Initialize();
			this.Form.bsBuildBarData.DataSource = this.data;
			this.Form.cbGTypeCut.DataSource = this.cutMode;
		}

		private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Escape goes through the Cancel button's click, so its enabled check and logging
			// still apply.
			if (e.KeyData == System.Windows.Forms.Keys.Escape) {
				this.Form.btnCancel.RaiseClick();
			}
		}

		private void btnOk_Click(object sender, EventArgs e) {
			Log.WriteLogClickButton(this.Form.btnOk);
			try {
				// A failed check leaves DialogResult unset, so the dialog stays open for
				// correction; the form's own validation runs before the validator component.
				if ((this.Form.btnOk.Enabled == true)) {
					if ((this.Form.Validate() == true)) {
						if ((this.Form.validator.Validate() == true)) {
							this.Form.DialogResult = DialogResult.OK;
						}
					}
				}

			} catch (Exception ex) {
				// Errors are shown to the user instead of escaping the click handler.
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void btnClose_Click(object sender, EventArgs e) {
			Log.WriteLogClickButton(this.Form.btnCancel);
			try {
				if ((this.Form.btnCancel.Enabled == true)) {
					this.Form.DialogResult = DialogResult.Cancel;
				}

			} catch (Exception ex) {
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void validator_CustomValidatorValidateValue(object sender, DevComponents.DotNetBar.Validator.ValidateValueEventArgs e) {
			// Only tbmLength and tbmScrap have custom rules; any other control counts as valid.
			if (e.ControlToValidate == this.Form.tbmLength) {
				e.IsValid = this.data.LengthValidate();
			} else if (e.ControlToValidate == this.Form.tbmScrap) {
				e.IsValid = this.data.ScrapValidate();
			} else {
				e.IsValid = true;
			}
		}
	}
}
