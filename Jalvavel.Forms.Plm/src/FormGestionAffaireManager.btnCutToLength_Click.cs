/*
 * Button handlers that change part data from the project manager form. The cut-to-length and
 * bar-in-two handlers edit PCE_DORREVIK directly on the bound part rows and then refresh with
 * LoadPartAdditionals. The other handlers share one flow: force a save, stop if changes remain
 * unsaved, set SuspendBindingNormeLinBase, and open a dialog seeded with a length and unit where
 * one applies. On OK they run the matching action in a FormProcess, with this form manager passed
 * in as its context, and then clear the flag.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes.Plm.PartAction.Actions.ShortenPartAction;
using Jalvavel.Processes.Plm.PartAction.Actions.SplitPartAction;
using Jalvavel.Processes.Plm.PartAction.Actions.StretchPartAction;
using MessageBox = ElnoRa.Data.MessageBox;

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
	{
		/// <summary>
		/// Runs only when the button is enabled and the Part level is active, and it toggles every
		/// selected row rather than just the current one.
		/// </summary>
		private void btnCutToLength_Click(object sender, EventArgs e)
		{
			if (!IsItemEnabled(base.Form.btnCutToLength) || currentLevel != ValvoNia.Base.Enums.Level.Part)
			{
				return;
			}
			// When partElement has ID -1, nothing is toggled and LoadPartAdditionals is not
			// called.
			if (partElement.ID != -1)
			{
				for (int i = 0; i < base.Form.dgvPart.SelectedRow.Count; i++)
				{
					PartView_Row partView_Row = base.Form.dgvPart.SelectedRow[i].DataBoundItem as PartView_Row;
					if (partView_Row != null)
					{
						// The old value is read from GetPartRow() rather than the view row, and a
						// missing or unreadable value counts as false.
						bool @boolean = partView_Row.GetPartRow().PCE_DORREVIK.ToBoolean(false);
						// Writes the negated flag as text: true gives "0" and false gives "1".
						partView_Row.PCE_DORREVIK = Convert.ToInt32(!@boolean).ToString();
					}
				}
				// Refreshes once after the loop rather than once per row.
				LoadPartAdditionals();
			}
		}

		private void btnBarInTwo_Click(object sender, EventArgs e)
		{
			if (!IsItemEnabled(base.Form.btnBarInTwo) || currentLevel != ValvoNia.Base.Enums.Level.Part)
			{
				return;
			}
			// Acts only on the single part held in currentPartView, not on the whole selection.
			if (currentPartView != null)
			{
				// An unreadable value is treated as the default enum member. The default value
				// becomes 3 and any other value becomes 0, so repeated clicks alternate between 0
				// and 3.
				if (currentPartView.PCE_DORREVIK.ToEnumType<ValvoNia.Base.Enums.PartDorrevik>(default(ValvoNia.Base.Enums.PartDorrevik)) == default(ValvoNia.Base.Enums.PartDorrevik))
				{
					currentPartView.PCE_DORREVIK = 3;
				}
				else
				{
					currentPartView.PCE_DORREVIK = 0;
				}
				LoadPartAdditionals();
			}
		}

		private void btnRemoveAutoMark_Click(object sender, EventArgs e)
		{
			try
			{
				// ForceUserToSave may leave changes unsaved. The second check on tsBtnSave.Enabled
				// then abandons the action, so it never runs against unsaved edits.
				if (base.Form.tsBtnSave.Enabled)
				{
					base.ForceUserToSave();
				}
				if (base.Form.tsBtnSave.Enabled)
				{
					return;
				}
				else
				{
					// The flag is raised only around the action and lowered once FormProcess has
					// been disposed.
					base.SuspendBindingNormeLinBase = true;
					using (FormProcess formProcess = new FormProcess(new RemoveAutoMarkPartAction(this), false, true, false, false))
					{
						formProcess.RunWorkerAsync();
					}
					base.SuspendBindingNormeLinBase = false;
				}
				// Runs after the action, and also when the save check returned early is not the
				// case; an early return skips this refresh.
				LoadAdditionals();
			}
			catch (Exception ex)
			{
				// Any exception, including one from the action itself, ends here as a message box
				// instead of propagating to the click event.
				MessageBox.Show(ex);
			}
		}

		private void btnStretchPart_Click(object sender, EventArgs e)
		{
			PartView_Row partView_Row;
			try
			{
				if (base.Form.tsBtnSave.Enabled)
				{
					base.ForceUserToSave();
				}
				if (base.Form.tsBtnSave.Enabled)
				{
					return;
				}
				// Requires the Part level and a current row bound to a PartView_Row. It reads
				// CurrentRow, not the selection.
				if (currentLevel != ValvoNia.Base.Enums.Level.Part || (partView_Row = base.Form.dgvPart.CurrentRow.DataBoundItem as PartView_Row) == null)
				{
					return;
				}
				else
				{
					base.SuspendBindingNormeLinBase = true;
					// The dialog is seeded with the current part's length, which falls back to 0.0
					// if PCE_LEN cannot be read; for example "12.5" gives 12.5. PCE_UNI is parsed
					// into the unit.
					using (FormStretchPartManager formStretchPartManager = new FormStretchPartManager(partView_Row.PCE_LEN.ToDouble(0.0), partView_Row.PCE_UNI.ToEnumType<ValvoNia.Base.Enums.Unite>()))
					{
						formStretchPartManager.Load();
						if (formStretchPartManager.ShowDialog() == DialogResult.OK)
						{
							using FormProcess formProcess = new FormProcess(new StretchPartAction(this, formStretchPartManager.StretchOption), false, true, false, false);
							formProcess.RunWorkerAsync();
						}
					}
					base.SuspendBindingNormeLinBase = false;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex);
			}
		}

		/// <summary>
		/// This button and the next two all route to AssemblyEditShorten, so they behave
		/// identically.
		/// </summary>
		private void btnModeShorten_Click(object sender, EventArgs e)
		{
			AssemblyEditShorten();
		}

		private void btnModeShortenLength_Click(object sender, EventArgs e)
		{
			AssemblyEditShorten();
		}

        private void btnShortenAssembly_Click(object sender, EventArgs e)
        {
            AssemblyEditShorten();
        }

        /// <summary>
        /// Shared by the three shorten buttons. It works on currentProject alone, so it needs no part row and
        /// no Piece level.
        /// </summary>
        private void AssemblyEditShorten()
		{
			try
			{
				if (base.Form.tsBtnSave.Enabled)
				{
					base.ForceUserToSave();
				}
				if (base.Form.tsBtnSave.Enabled)
				{
					return;
				}
				if (currentProject == null)
				{
					return;
				}
				else
				{
					base.SuspendBindingNormeLinBase = true;
					// This overload takes only the project's COM_UNI unit, so the dialog gets no
					// starting length.
					using (FormShortenPartManager formShortenPartManager = new FormShortenPartManager(currentProject.COM_UNI.ToEnumType<ValvoNia.Base.Enums.Unite>()))
					{
						formShortenPartManager.Load();
						if (formShortenPartManager.ShowDialog() == DialogResult.OK)
						{
							using FormProcess formProcess = new FormProcess(new ShortenPartAction(this, formShortenPartManager.ShortenOptions), false, true, false, false);
							formProcess.RunWorkerAsync();
						}
					}
					base.SuspendBindingNormeLinBase = false;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex);
			}
		}

		private void btnShortenPart_Click(object sender, EventArgs e)
		{
			PartView_Row partView_Row;
			try
			{
				if (base.Form.tsBtnSave.Enabled)
				{
					base.ForceUserToSave();
				}
				if (base.Form.tsBtnSave.Enabled)
				{
					return;
				}
				// currentProject is checked even for a single selection, since the multi-row branch reads its
				// unit.
				if ((currentLevel != ValvoNia.Base.Enums.Level.Part) || ((partView_Row = base.Form.dgvPart.CurrentRow.DataBoundItem as PartView_Row) == null) || (currentProject == null))
				{
					return;
				}
				base.SuspendBindingNormeLinBase = true;
				// With exactly one selected row, the dialog gets that part's length and unit. With
				// several, it gets only the unit from currentProject, because no single length applies.
				if (base.Form.dgvPart.SelectedRow.Count == 1)
				{
					// The single-row overload passes the part's length, which falls back to 0.0,
					// together with the part's own unit instead of the project unit.
					using (FormShortenPartManager formShortenPartManager = new FormShortenPartManager(partView_Row.PCE_LEN.ToDouble(0.0), partView_Row.PCE_UNI.ToEnumType<ValvoNia.Base.Enums.Unite>()))
					{
						formShortenPartManager.Load();
						if (formShortenPartManager.ShowDialog() == DialogResult.OK)
						{
							using FormProcess formProcess = new FormProcess(new ShortenPartAction(this, formShortenPartManager.ShortenOptions), false, true, false, false);
							formProcess.RunWorkerAsync();
						}
					}
				}
				else
				{
					// Even with several rows selected, CurrentRow must still be a PartView_Row or
					// the earlier guard returns before reaching this branch.
					using (FormShortenPartManager formShortenPartManager2 = new FormShortenPartManager(currentProject.COM_UNI.ToEnumType<ValvoNia.Base.Enums.Unite>()))
					{
						formShortenPartManager2.Load();
						if (formShortenPartManager2.ShowDialog() == DialogResult.OK)
						{
							using FormProcess formProcess2 = new FormProcess(new ShortenPartAction(this, formShortenPartManager2.ShortenOptions), false, true, false, false);
							formProcess2.RunWorkerAsync();
						}
					}
				}
				base.SuspendBindingNormeLinBase = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex);
			}
		}

		private void btnSplitPart_Click(object sender, EventArgs e)
		{
			PartView_Row partView_Row;
			try
			{
				if (base.Form.tsBtnSave.Enabled)
				{
					base.ForceUserToSave();
				}
				if (base.Form.tsBtnSave.Enabled)
                {
                    return;
                }
                // Like stretch, this works on CurrentRow only.
                if (currentLevel != ValvoNia.Base.Enums.Level.Part || (partView_Row = base.Form.dgvPart.CurrentRow.DataBoundItem as PartView_Row) == null)
                {
                    return;
                }
				base.SuspendBindingNormeLinBase = true;
                // Defaults to 0.0 when no profile row is found for PRF_ID or when its PRF_H cannot
                // be read.
                double num = 0.0;
                // PRF_ID falls back to 0 when unreadable, and only the first row returned by
                // GetById is used.
                Profile_Row first = ((Table<Profile_Row>)Profile_Factory.GetById(partView_Row.PRF_ID.ToInt32(0))).GetFirst();
                if (first != null)
                {
                    num = first.PRF_H.ToDouble(0.0);
                }
                // The dialog receives the part ID, the part length (0.0 if unreadable), the PRF_H
                // value above, the part unit and the profile category converted from PRF_CAT.
                using (FormSplitPartManager formSplitPartManager = new FormSplitPartManager(partView_Row.PCE_ID.ToInt32(0), partView_Row.PCE_LEN.ToDouble(0.0), num, partView_Row.PCE_UNI.ToEnumType<ValvoNia.Base.Enums.Unite>(), partView_Row.PRF_CAT.ToProfileCategory()))
                {
                    formSplitPartManager.Load();
                    if (formSplitPartManager.ShowDialog() == DialogResult.OK)
                    {
                        using (FormProcess formProcess = new FormProcess(new SplitPartAction(this, formSplitPartManager.SplitOption), false, true, false, false))
                        {
                            formProcess.RunWorkerAsync();
                        }
                        // Unlike stretch and shorten, the part details are refreshed here, but
                        // only after a confirmed split.
                        LoadPartAdditionals();
                    }
                }
                base.SuspendBindingNormeLinBase = false;
            }
			catch (Exception ex)
			{
				MessageBox.Show(ex);
			}
		}
	}
}
