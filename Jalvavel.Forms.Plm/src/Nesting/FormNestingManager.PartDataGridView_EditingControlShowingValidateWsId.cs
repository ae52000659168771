/*
 * Event handlers for the nesting form's part grid and cutting-optimization grid. When a part's
 * workstation cell is edited, its dropdown query is limited to that part. The selected parts with
 * a workstation go to a parameter dialog; on OK, CommonPPI writes the entered settings into the
 * nestwspart rows (creating missing ones) and into matching nestdet rows. For plate nestings, rows
 * whose substitution changed are then refreshed, saved and have their offcuts reloaded. The other
 * handlers lock or unlock rows, toggle control-disable on stock parts, show the preview and open
 * the report manager.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Material;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Edition;
using Jalvavel.Hmi;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Collections;
using DevComponents.DotNetBar.Keyboard;
using System.Data;
using NormeLin.Plm.PlateNesting;
using System.Windows.Forms;
using NormeLin.Plm.OptimizeCuttingView;

namespace Jalvavel.Forms.Plm.Nesting
{
	/// <summary>
	/// Manager of the forms dedicated to the Nestings.
	/// </summary>
	public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
	{
		/// <summary>
		/// Gere la liste deroulante du poste de travail de la part courante
		/// </summary>
		private void PartDataGridView_EditingControlShowingValidateWsId(object sender, EventArgs e)
		{
			// Vérification que le data bound item soit un objet Nestdet_Row
			if (dgvPart.CurrentRow.DataBoundItem is Nestdet_Row nestdetRow)
			{
				// The query is rebuilt for each edit from the company, the nesting type and this
				// single part's PCE_ID. If the current row is not a Nestdet_Row, the previous
				// query stays.
				dgvPartWsIdColumn.Requete = Ws_Factory.RequeteWorkstationForTypeAndPart(CurrentCompany.ID, nestingType, new List<int> { nestdetRow.PCE_ID.ToInt32() });
			}
		}

		#region Events handler

		/// <summary>
		/// Prise en compte de la selection multiple
		/// </summary>
		private void NestPartWorkStation(object sender, EventArgs e)
		{
			// With no selection, nothing is logged and no dialog opens.
			if (dgvPart.SelectedRow.Count > 0)
			{
				ValvoNia.Base.Log.WriteLog(LogEventType.ActionUser, "Modification des parametres pour les parts séléctionnées", "", "");

				SortableBindingList<Nestdet_Row> bradavanNestDetRows = new SortableBindingList<Nestdet_Row>();

				bool firstIteration = true;

				int? firstMatId = null;
				int? firstPrfId = null;

				foreach (DataGridViewRow dataGridViewRow in dgvPart.SelectedRow)
				{
					// Only bound Nestdet_Row items with a workstation go to the dialog; rows whose
					// WS_ID is DBNull are skipped entirely.
					if (!(dataGridViewRow.DataBoundItem is Nestdet_Row nestdetRow))
						continue;

					if (nestdetRow.WS_ID == DBNull.Value)
						continue;

					bradavanNestDetRows.Add(nestdetRow);

					/// Si on n'a pas encore démarré le foreach et que la première ligne ne contient pas de substitution
					/// On sait qu'il n'y aura pas de substitution pour les lignes suivantes.
					if (firstIteration)
					{
						// Checking continues while each row has both substitution kinds with the
						// same material and profile IDs as the first. The first row that lacks a
						// kind or differs clears that kind's ID and stops the checks. The other
						// kind is still taken from that row.
						NestdetSubstitutionType firstRowHasSubstitution = nestdetRow.HasSubstitutions();

						// Pas de substitutions pour les parts sélectionnée.
						if (firstRowHasSubstitution != NestdetSubstitutionType.None)
						{
							if ((firstRowHasSubstitution & NestdetSubstitutionType.Material) == NestdetSubstitutionType.Material
								&& (!firstMatId.HasValue || nestdetRow.MAT_ID.ToInt32() == firstMatId.Value))
							{
								firstMatId = nestdetRow.MAT_ID.ToInt32();
							}
							else
							{
								firstIteration = false;

								firstMatId = null;
							}
							if ((firstRowHasSubstitution & NestdetSubstitutionType.Profile) == NestdetSubstitutionType.Profile
								&& (!firstPrfId.HasValue || nestdetRow.PRF_ID.ToInt32() == firstPrfId.Value))
							{
								firstPrfId = nestdetRow.PRF_ID.ToInt32();
							}
							else
							{
								firstIteration = false;

								firstPrfId = null;
							}
						}
						else
						{
							firstIteration = false;

							firstMatId = null;
							firstPrfId = null;
						}
					}
				}

				// Passage des paramètres à la classe UserControl
				using (FormPropPartImbManager frmPropPartImb = new FormPropPartImbManager(nestingType))
				{
					// The dialog gets the workstation table, the kept rows and the substitution
					// IDs. Those IDs are null unless the rows agreed as traced above.
					frmPropPartImb.WorkStationTable = workStationTable;

					frmPropPartImb.BradavanPart = bradavanNestDetRows;

					frmPropPartImb.EnumSetupWorkstation = GetEnumSetupWorkstation();

					frmPropPartImb.NestingMaterialId = firstMatId;
					frmPropPartImb.NestingProfileId = firstPrfId;

					frmPropPartImb.Load();

					// Settings are applied only on OK; cancelling leaves every row untouched.
					if (frmPropPartImb.ShowDialog() == DialogResult.OK)
					{
						CommonPPI(frmPropPartImb);

						if (frmPropPartImb.MatIdSelected)
						{
							// bradavanNewMatId is filled by CommonPPI when a material was chosen,
							// so the flag is raised only if at least one row actually received the
							// new material.
							if ((bradavanNewMatId != null) && (bradavanNewMatId.Count > 0))
							{
								propPartMgrMatIdSelected = true;
							}
						}

						// Redraws the grid so the values just written into the bound rows appear.
						dgvPart.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Applique les paramètres saisis aux parts et postes de travail concernés.
		/// </summary>
		private void CommonPPI(FormPropPartImbManager manager)
		{
			// Re-entry guard: while flag4 is true a nested call does nothing. It is reset only at
			// the end of the block.
			if (!flag4)
			{
				flag4 = true;

				{
					// Collects the IDs of nestdet rows whose substitution changed, each at most
					// once. They drive the plate refresh at the end.
					List<string> nestdetUids = new List<string>();

					bool hasMultipleSameMat = false;

					foreach (NestDetRowDistinctPartWs autoWsValues in manager.BradavanDistinctPartWs)
					{
						// Rows are looked up by the key (NES_ID, WS_ID, PCE_ID), one per distinct
						// part and workstation pair in the dialog.
						Nestwspart_Row newNestwspartRow = nestwspartTable.FindPrimaryKey((int)nestingRow.NES_ID, autoWsValues.WS_ID, autoWsValues.PCE_ID);

						// Si on a pas trouver de correspondance dans la table des paramètres machine part, et donc qu'il n'y a pas de correspondance avec la part qu'on cherche
						// On en déclare une nouvelle.
						if (newNestwspartRow is null)
						{
							newNestwspartRow = new Nestwspart_Row(nestwspartTable.GetTable())
							{
								NES_ID = (int)nestingRow.NES_ID,
								WS_ID = autoWsValues.WS_ID,
								PCE_ID = autoWsValues.PCE_ID,
							};

							nestwspartTable.NewRow(newNestwspartRow);
						}

						// Each of the six settings is computed from the row's current value, the
						// dialog's value and that pair's auto flag.
						newNestwspartRow.NWP_SX = GetNestingSettingsParameter(newNestwspartRow.NWP_SX, manager.NWP_SX, autoWsValues.AutoSymetrieX);

						newNestwspartRow.NWP_ROT = GetNestingSettingsParameter(newNestwspartRow.NWP_ROT, manager.NWP_ROT, autoWsValues.AutoRot);

						newNestwspartRow.NWP_ECA = GetNestingSettingsParameter(newNestwspartRow.NWP_ECA, manager.NWP_ECA, autoWsValues.AutoStandardGap);

						newNestwspartRow.NWP_SXY = GetNestingSettingsParameter(newNestwspartRow.NWP_SXY, manager.NWP_SXY, autoWsValues.AutoSymetrieXY);

						newNestwspartRow.NWP_R90 = GetNestingSettingsParameter(newNestwspartRow.NWP_R90, manager.NWP_R90, autoWsValues.AutoRot90);

						newNestwspartRow.NWP_SY = GetNestingSettingsParameter(newNestwspartRow.NWP_SY, manager.NWP_SY, autoWsValues.AutoSymetrieY);

						// An empty dialog value (null or DBNull) clears NWP_U_MGT rather than
						// keeping the old one.
						if (!manager.NWP_U_MGT.IsNullOrDbNull())
							newNestwspartRow.NWP_U_MGT = manager.NWP_U_MGT;
						else
							newNestwspartRow.NWP_U_MGT = DBNull.Value;

						// Edge gaps are overwritten only when the dialog supplies a value;
						// otherwise the stored gap is kept.
						if (manager.EdgeGapBottom.HasValue)
							newNestwspartRow.NWP_ECB = manager.EdgeGapBottom.Value;
						if (manager.EdgeGapTop.HasValue)
							newNestwspartRow.NWP_ECH = manager.EdgeGapTop.Value;
						if (manager.EdgeGapRight.HasValue)
							newNestwspartRow.NWP_ECD = manager.EdgeGapRight.Value;
						if (manager.EdgeGapLeft.HasValue)
							newNestwspartRow.NWP_ECG = manager.EdgeGapLeft.Value;

						// When no code was selected, MAT_COD_ID is cleared to null rather than
						// kept.
						if (manager.MatCodIdSelected)
						{
							if (!hasMultipleSameMat)
								hasMultipleSameMat = newNestwspartRow.MAT_COD_ID.ToInt32(-1) != manager.MatCodId;

							newNestwspartRow.MAT_COD_ID = manager.MatCodId;
						}
						else
						{
							newNestwspartRow.MAT_COD_ID = null;
						}

						// Every nestdet row of this part is scanned. Settings are copied only to
						// rows on the same workstation, but the material change below applies to
						// all rows of the part.
						foreach (Nestdet_Row row in nestdetTable)
						{
							if (row.PCE_ID.ToInt32() == autoWsValues.PCE_ID)
							{
								if (row.WS_ID.ToInt32() == autoWsValues.WS_ID)
								{
									// Donc il doit faire une copie dans toutes les lignes des matrices dans un premier temps.
									row.NWP_SX = newNestwspartRow.NWP_SX;
									row.NWP_ROT = newNestwspartRow.NWP_ROT;
									row.NWP_ECA = newNestwspartRow.NWP_ECA;
									row.NWP_SXY = newNestwspartRow.NWP_SXY;
									row.NWP_R90 = newNestwspartRow.NWP_R90;
									row.NWP_SY = newNestwspartRow.NWP_SY;
									row.NWP_ECB = newNestwspartRow.NWP_ECB;
									row.NWP_ECH = newNestwspartRow.NWP_ECH;
									row.NWP_ECD = newNestwspartRow.NWP_ECD;
									row.NWP_ECG = newNestwspartRow.NWP_ECG;
									row.MAT_COD_ID = newNestwspartRow.MAT_COD_ID;
									row.NWP_U_MGT = newNestwspartRow.NWP_U_MGT;

									// A null on either side reads as -1, so null against null
									// counts as unchanged. Example: MAT_ID_SBT null and
									// NestingMaterialId 12 gives -1 != 12, so the row is marked
									// changed.
									bool nestingMatOrNestingPrfChanged = row.MAT_ID_SBT.ToInt32(-1) != manager.NestingMaterialId.GetValueOrDefault(-1) ||
										row.PRF_ID_SBT.ToInt32(-1) != manager.NestingProfileId.GetValueOrDefault(-1);

									row.MAT_ID_SBT = manager.NestingMaterialId;

									// Read after MAT_ID_SBT is assigned but before PRF_ID_SBT and
									// SetNestDetRowSubstitutions. The comparison below therefore
									// catches changes made by those later steps.
									NestdetSubstitutionType rowOldSubtitution = row.HasSubstitutions();

									row.PRF_ID_SBT = manager.NestingProfileId;

									row.SetNestDetRowSubstitutions(manager.NestingMaterialId, manager.NestingProfileId, materialTable, false);

									if (nestingMatOrNestingPrfChanged || (rowOldSubtitution != row.HasSubstitutions()))
									{
										if (!nestdetUids.Contains(row.GetId()))
										{
											nestdetUids.Add(row.GetId());
										}
									}
								}

								if (manager.MatIdSelected)
								{
									if (bradavanNewMatId == null)
									{
										bradavanNewMatId = new List<Nestdet_Row>();
									}

									// Rows are recorded only once. bradavanNewMatId is created lazily
									// on first use.
									if (!bradavanNewMatId.Contains(row))
									{
										bradavanNewMatId.Add(row);
									}

									// MAT_NAM is copied from the material table so the grid shows
									// the new material's name.
									row.MAT_ID = manager.MatId;

									row.MAT_NAM = materialTable.FindPrimaryKey(manager.MatId).MAT_NAM;

									// The default material code is overwritten only when the
									// dialog provides one.
									if (manager.DefaultMatCodId.HasValue)
									{
										row.DEFAULT_MAT_COD_ID = manager.DefaultMatCodId.Value;
									}
								}
							}
						}
					}

					// Only plate nestings with at least one changed row trigger this order: update
					// those rows, raise the added event, save, then reload offcuts for the same
					// IDs.
					if (nestdetUids?.Count > 0 && nestingType == NestingType.Plate)
					{
						nestdetTable
							.Where(x => nestdetUids.Contains(x.GetId()))
							.ToList()
							.ForEach(UpdateNestdetRow);

						OnNestdetAdded(nestdetUids.ToArray(), false);

						Action_Save();

						OnPlateOffcutReload(nestdetUids);
					}
					
					// Releases the guard so the next dialog result can be applied.
					flag4 = false;
				}
			}

		}

		/// <summary>
		/// Preview display or not
		/// </summary>
		private void ShowPreview(object sender, EventArgs e)
		{
			ValvoNia.Base.Log.WriteLog(LogEventType.ActionUser, "Affiche le panel de la preview", "", "");

			// Panel visibility follows the toggle button's checked state.
			ShowPreviewPanel(this.form.btnShowPreview.Checked);
		}

		/// <summary>
		/// Valorise la NED_LOCK a 1
		/// </summary>
		private void NestLock(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(Form.btnLock);

			// Every selected row is locked, whatever its current state.
			foreach (DataGridViewRow dataGridViewRow in dgvPart.SelectedRow)
			{
				(dataGridViewRow.DataBoundItem as Nestdet_Row).NED_LOCK = 1;
			}
		}

		/// <summary>
		/// Valorise la NED_CTL_DISABLE des parts de stock sélectionnées.
		/// </summary>
		private void NestControlDisablePce(object sender, EventArgs e)
		{
			foreach (DataGridViewRow dataGridViewRow in dgvPart.SelectedRow)
			{
				Nestdet_Row databoundItem = (dataGridViewRow.DataBoundItem as Nestdet_Row);

				// Only stock parts (PCE_DORREVIK equal to 1) are affected. Other selected rows are
				// skipped.
				if (databoundItem.PCE_DORREVIK.ToInt32() == 1)
				{
					// flag8 selects the value: 1 when set, 0 otherwise.
					if (flag8)
						databoundItem.NED_CTL_DISABLE = 1;
					else
						databoundItem.NED_CTL_DISABLE = 0;
				}
			}
		}

		/// <summary>
		/// Unlock the selected parts.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NestUnlock(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(Form.btnUnLock);

			foreach (DataGridViewRow dataGridViewRow in dgvPart.SelectedRow)
			{
				(dataGridViewRow.DataBoundItem as Nestdet_Row).NED_LOCK = 0;
			}
		}

		private void NestLockNesting(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(Form.btnLockNesting);

			try
			{
				// Each selected optimization row is locked in turn. An exception stops the loop
				// and is shown, so rows handled before the failure stay locked.
				foreach (DataGridViewRow dataGridViewRow in dgvOptimizeCutting.SelectedRow)
				{
					if (dataGridViewRow.DataBoundItem is OptimizeCutting row)
					{
						row.SetLock(true);
					}
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void NestUnlockNesting(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(Form.btnUnlockNesting);

			try
			{
				// Same loop as locking, with SetLock(false). A failure is shown and leaves earlier
				// rows unlocked.
				foreach (DataGridViewRow dataGridViewRow in dgvOptimizeCutting.SelectedRow)
				{
					if (dataGridViewRow.DataBoundItem is OptimizeCutting row)
					{
						row.SetLock(false);
					}
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}

		}

		/// <summary>
		/// Ouvre le gestionnaire d'éditions du nesting.
		/// </summary>
		private void NestEditionWithReports(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(Form.btnEdition);

			// The report manager opens only if ForceUserToSave returns true. Nesting type None
			// opens nothing.
			if (base.ForceUserToSave())
			{
				if (nestingType != NestingType.None)
				{
					Function reportManagerWithFilter = new Function();
					{
						reportManagerWithFilter.TypeFunction = typeof(FormReportManager);
						ReportContext reportContext = new ReportContext();
						// Plate maps to PlateNesting and Cutting to LinearNesting. Any other type
						// leaves the context's default module.
						if (nestingType == NestingType.Plate)
						{
							reportContext.ReportModule = ReportModule.PlateNesting;
						}
						else if (nestingType == NestingType.Cutting)
						{
							reportContext.ReportModule = ReportModule.LinearNesting;
						}
						reportContext.AddParam("@NES_ID", "NES_ID", ReportParamType.Integer).Value = nestingRow.NES_ID.ToInt32();
						reportContext.UserId = CurrentUser.ID;
						// Example: type Plate with NES_BON 1234 gives the pattern "Nesting\Plate -
						// NST_1234".
						reportContext.FilePattern = string.Format(@"Nesting\{0} - NST_{1}", nestingType, nestingRow.NES_BON);
						reportContext.AddParam("@MEF_ID", "Technique", ReportParamType.Integer).Value = nestingRow.MEF_ID.ToInt32();
						// The report context is passed as the function's only parameter;
						// bModification is also set to true.
						reportManagerWithFilter.Parameter = new object[] { reportContext };
						reportManagerWithFilter.bModification = true;
					}
					/// Le reportManager like gere l'ouverture de la modale (formReport)
					SendRibbonDroitManager(reportManagerWithFilter);
				}
			}
		}
		#endregion
	}
}
