/*
 * Fills the dialog's language list from the status of the machine at the address given to the
 * constructor, and turns the user's choice into culture identifiers. LoadData runs inside the
 * constructor, so the machine is queried before the dialog is shown. If the query returns no
 * status or no cultures, the summary shows a message and both OK and the list are disabled. The OK
 * and Cancel handlers only set DialogResult; callers then read SelectedMachineCulture.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using Jalvavel.Hmi;
using Jalvavel.Hmi.Models;

namespace Jalvavel.Forms.Plm.Analysis
{
	public class FormTradAlrImportRensarenManager : FormBaseDialogManager<FormTradAlrImportRensaren>
	{
		private string cncIpAddress;

		private const string ALL = "all";

		public List<string> SelectedMachineCulture
		{
			get
			{
				List<string> list = new List<string>();
				// When the selected item carries the value from aps.aicm(548691), every other
				// item's value is returned (three cultures plus that entry give three ids);
				// otherwise the result holds only the selected value. A null selection throws
				// here.
				if ((base.Form.cbLang.SelectedItem as DevComponents.Editors.ComboItem).Value as string == global::aps.aicm(548691))
				{
					foreach (DevComponents.Editors.ComboItem item in base.Form.cbLang.Items)
					{
						if (item.Value as string != global::aps.aicm(548691))
						{
							list.Add(item.Value as string);
						}
					}
				}
				else
				{
					list.Add((base.Form.cbLang.SelectedItem as DevComponents.Editors.ComboItem).Value as string);
				}
				return list;
			}
		}

		public FormTradAlrImportRensarenManager(string cncIpAddress)
		{
			// A blank or whitespace address is rejected before LoadData tries to reach the
			// machine.
			if (string.IsNullOrWhiteSpace(cncIpAddress))
			{
				throw new ArgumentNullException(global::aps.aicm(548768));
			}
			this.cncIpAddress = cncIpAddress;
			LoadData();
		}

		protected override void HandleEvents()
		{
			base.Form.btnOK.Click += btnOK_Click;
			base.Form.btnCancel.Click += btnCancel_Click;
			base.HandleEvents();
		}

		protected override void UnhandleEvents()
		{
			base.Form.btnOK.Click -= btnOK_Click;
			base.Form.btnCancel.Click -= btnCancel_Click;
			base.UnhandleEvents();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			((Form)base.Form).DialogResult = DialogResult.Cancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			((Form)base.Form).DialogResult = DialogResult.OK;
		}

		private void LoadData()
		{
			// Removes the placeholder items set up by InitializeComponent.
			base.form.cbLang.Items.Clear();
			LanguageCollection allVisible = LanguageCollection.GetAllVisible();
			// The helper is disposed once the status has been read and the controls are filled.
			using (HmiHelper hmiHelper = new HmiHelper(cncIpAddress))
			{
				MachineStatus machineStatus = hmiHelper.GetMachineStatus();
				if (machineStatus != null)
				{
					if (machineStatus != null && machineStatus.CulturesAvailable.Count > 0)
					{
						base.Form.lblMachineSummary.Text = global::aps.aicm(548789) + machineStatus.MachineName + global::aps.aicm(548764) + Traduction.TradWord(global::aps.aicm(548809)) + " : " + Traduction.TradWord(global::aps.aicm(548828)) + " : " + Traduction.TradWord(global::aps.aicm(548388)) + " : " + Traduction.TradWord(global::aps.aicm(548362)) + ":" + cncIpAddress + " - " + machineStatus.PlantName + " - " + machineStatus.AlarmMessage + " - " + machineStatus.RensarenVersion + "";
						SetTradControlException(base.Form.lblMachineSummary);
						foreach (MachineCulture item in machineStatus?.CulturesAvailable)
						{
							Langue language = item.Langue;
							DevComponents.Editors.ComboItem comboItem = new DevComponents.Editors.ComboItem(Traduction.TradWord(language.ToString()));
							comboItem.Value = item.CultureId;
							// The icon comes from the visible-language collection, indexed by the
							// culture's language and taken at 16x16.
							comboItem.Image = (System.Drawing.Image)allVisible[item.Langue].Icons[IconSize.Size_16x16].ToBitmap();
							base.form.cbLang.Items.Add(comboItem);
							// Preselects the culture matching the current interface language; if
							// none matches, the first culture is selected below.
							if (item.Langue == Variables.Langue)
							{
								base.form.cbLang.SelectedItem = comboItem;
							}
						}
						// The extra entry is only offered when there are at least two cultures. It
						// is added after them, so index 0 is always a real culture.
						if (machineStatus != null && machineStatus.CulturesAvailable.Count > 1)
						{
							DevComponents.Editors.ComboItem comboItem2 = new DevComponents.Editors.ComboItem(Traduction.TradWord(global::aps.aicm(548439)));
							comboItem2.Value = global::aps.aicm(548444);
							base.form.cbLang.Items.Add(comboItem2);
						}
						if (base.form.cbLang.SelectedItem == null)
						{
							// Falls back to the first culture when none matches the interface
							// language.
							base.form.cbLang.SelectedIndex = 0;
						}
					}
					else
					{
						base.Form.lblMachineSummary.Text = Traduction.TradWord(global::aps.aicm(548512));
						// Disabling OK stops the dialog from returning OK when there is no culture
						// to choose.
						base.Form.btnOK.Enabled = false;
						base.Form.cbLang.Enabled = false;
					}
				}
				else
				{
					base.Form.lblMachineSummary.Text = Traduction.TradWord(global::aps.aicm(548527));
					base.Form.btnOK.Enabled = false;
					base.Form.cbLang.Enabled = false;
				}
			}
			// Set in every branch, after the items have been loaded.
			base.Form.cbLang.ValueMember = global::aps.aicm(548483);
		}
	}
}
