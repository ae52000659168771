/*
 * Event handlers for a feedback-correction screen: they track which bar is selected in the raw
 * feedback grid, color that grid's rows, and apply corrections to the selected bar. The correction
 * handlers follow one pattern: log the click, change CurrentSelectedBar, set CurrentSelectedBar to
 * null and then back to the same row so its setter runs with a changed value, refresh the grid and
 * put focus back on it. Exceptions from these handlers are shown in a message box and not
 * rethrown. The nesting handler instead reloads the detail tables and shows the bar detail viewer
 * again.
 */
#pragma warning disable CS1591

namespace Jalvavel.Forms.Plm.Feedback
{
	using NormeLin.Plm.Feedback;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using ValvoNia.Base.Extensions;
	using ValvoNia.UI;
	using Log = ValvoNia.UI.Log;
	using Traduction = ValvoNia.Base.Traduction;
	using Jalvavel.Forms.Data;
	using ElnoRa;
	using ElnoRa.Data;
	using ElnoRa.Graphics;
	using NormeLin;
	using Jalvavel.Forms.Plm;
	using Jalvavel.Forms.Plm.Ship;
	using Jalvavel.Forms.Plm.Plan;
	using Jalvavel.Processes.Plm.Nesting;
	using Jalvavel.Processes.Plm.Feedback;
	using Jalvavel.Processes;
	using NormeLin.Plm;
	using NormeLin.Plm.NestBar;
	using ValvoNia;
	using NormeLin.Plm.Nesting;
	using Jalvavel.Processes.Plm;
	using System;
	using System.Windows.Forms;
	using System.Data;
	using System.Drawing;
	using Jalvavel.Forms;
	using ValvoNia.Cad;
	using ValvoNia.Cn;
	using DevComponents.DotNetBar.Controls;

	public partial class FormFixMissmatchManager: Jalvavel.Forms.Data.FormStandardManager<FormFixMissmatch>
	{
		#region Gestion des événements
		/// <summary>
		/// Opens the nesting-correction dialog for the selected bar. On OK it hides the
		/// assign-nesting panel, rebuilds the bar detail table from the five feedback tables,
		/// rewires them into feedbackHMasterTable and reshows the viewer. On any other result it
		/// shows the panel and hides the viewer.
		/// </summary>
		private void On_ClickfeedbackDetailsButtonOpenWiewCfgManager(object a, EventArgs b)
		{
			DataTable dtbaCurrentBarDetailsFromBars;
			// The using block disposes the dialog once ShowDialog returns, on either branch.
			using (FormFixNestingManager frm = new FormFixNestingManager(this.CurrentSelectedBar))
			{
				frm.SetTitle(Traduction.TradWord("Correction de l'imbrication"));
				frm.Load();

				if (frm.ShowDialog() == DialogResult.OK)
				{
					ShowPanelAssignNesting(false);

					// On recupère des infos pour remplir le détail.
					dtbaCurrentBarDetailsFromBars = NestBar_Factory.GetDetailsBars(GetWsDependantIds(new SOLVEVAN_Table[] { fbkRawTableB, fbkCslTable, fbkRawTableA, fbkRawTableC, fbkRawTableD }), null, false);
					// The summary box shows the bar's ITM_SUM as text after the nesting dialog is
					// accepted.
					this.Form.tbRemonteSummary.Text = CurrentSelectedBar.ITM_SUM.ToString();

					// The master table is given the same five tables used to build the detail
					// data, plus the detail table itself.
					feedbackHMasterTable.GoodFFRTable = fbkRawTableB;
					feedbackHMasterTable.GoodFFCTable = fbkCslTable;
					feedbackHMasterTable.ManualFFRTable = fbkRawTableA;
					this.feedbackHMasterTable.AllErrorsTable = fbkRawTableC;
					this.feedbackHMasterTable.LonePartWarnTable = fbkRawTableD;
					feedbackHMasterTable.BarDetailDataTable = dtbaCurrentBarDetailsFromBars;

					// Clearing and then reassigning the same bar makes the viewer's setter see a
					// change, even though the bar object is the same.
					this.Form.feedbackBarDetailViewer.CurrentSelectedBar = null;
					this.Form.feedbackBarDetailViewer.CurrentSelectedBar = CurrentSelectedBar;
					this.Form.feedbackBarDetailViewer.Visible = true;
				}
				else
				{
					ShowPanelAssignNesting(true);
					this.Form.feedbackBarDetailViewer.Visible = false;
				}
			}
		}

		/// <summary>
		/// Colors rows by source and FFX_PRC_CNT. Detail rows are checked first. Then a count of 2
		/// gets one green, while 3 and any value at or below -2048 share one blue. A count that
		/// cannot be converted becomes -1, matches no rule and keeps the default color.
		/// </summary>
		private void On_HighLighterNestingAnalyseDataGridViewCellFormatting(object a, NormeLinGridViewCellFormattingEventArgs b)
		{
			NormeLin.Plm.Feedback.FeedbackHBaseRow myRow = this.Form.dgvRawFeedback.Rows[b.RowIndex].DataBoundItem as NormeLin.Plm.Feedback.FeedbackHBaseRow;
			if (myRow != null)
			{
				if (myRow.Source == FbkRowSource.FbkSrcDetail)
				{
					b.CellStyle.BackColor = Color.FromArgb(255, 53, 208, 131);
				}
				else if (myRow.FFX_PRC_CNT.ToInt32(-1) == 2)
				{
					b.CellStyle.BackColor = Color.FromArgb(255, 105, 220, 134);
				}
				else if (myRow.FFX_PRC_CNT.ToInt32(-1) == 3)
				{
					b.CellStyle.BackColor = Color.FromArgb(255, 128, 128, 255);
				}
				else if (myRow.FFX_PRC_CNT.ToInt32(-1) <= -2048)
				{
					b.CellStyle.BackColor = Color.FromArgb(255, 128, 128, 255);
				}

				// Runs after the base color is chosen, so a non-fixable row is darkened by 30
				// luminosity whether or not a rule above matched.
				if (!myRow.Fixable)
				{
					var hsl = new ValvoNia.Base.Tools.HSLColor(b.CellStyle.BackColor);
					hsl.Luminosity = hsl.Luminosity - 30;
					b.CellStyle.BackColor = (Color)hsl;
				}
			}

			// Checked for every cell, bound row or not, and applied last, so a cell with error
			// text is always red over any earlier coloring.
			if (!string.IsNullOrWhiteSpace(this.Form.dgvRawFeedback.Rows[b.RowIndex].Cells[b.ColumnIndex].ErrorText))
			{
				b.CellStyle.BackColor = Color.Red;
				b.CellStyle.ForeColor = Color.White;
				b.CellStyle.SelectionBackColor = Color.DarkRed;
				b.CellStyle.SelectionForeColor = Color.White;
			}
		}

		/// <summary>
		/// Skipped while _isLoading is set, so selection changes raised during loading do not
		/// change the current bar.
		/// </summary>
		private void On_ClickSelect(object a, EventArgs b)
		{
			if (!_isLoading)
			{
				this.RefreshCurrentBar();
			}
		}

		/// <summary>
		/// Resolves the selection to a master row: a detail row maps to its Parent, and a master
		/// row is used as is. If the selected item is neither type, or its parent is null, the
		/// previous bar stays selected. Only an empty selection clears it.
		/// </summary>
		private void RefreshCurrentBar()
		{
			if (this.Form.dgvRawFeedback.SelectedRow.Count > 0)
			{
				FeedbackHBaseRow item = this.Form.dgvRawFeedback.SelectedRow[0].DataBoundItem as FeedbackHBaseRow;
				if (item != null)
				{
					FeedbackHMasterRow currentBar = null;
					if (item is FeedbackHDetailRow)
					{
						currentBar = (item as FeedbackHDetailRow).Parent;
					}
					else
					{
						currentBar = (item as FeedbackHMasterRow);
					}

					if (currentBar != null)
					{
						this.CurrentSelectedBar = currentBar;
					}
				}
			}
			else
			{
				this.CurrentSelectedBar = null;
			}
		}

		private void On_ClickfeedbackBarDetailViewer(object a, EventArgs b)
		{
			Log.WriteLogClickButton(this.Form.btnFixPrfMat);
			try
			{
				// State is read as QuarantineError flags. A bar flagged CheckManual only gets its
				// end date set from the date picker, and the profile and material checks are
				// skipped.
				if (((QuarantineError)this.CurrentSelectedBar.State).HasFlag(QuarantineError.CheckManual))
				{
					var rowCurrentBar = this.CurrentSelectedBar;
					this.CurrentSelectedBar.SetDateEnd(this.Form.dtiFixEndDate.Value);
					this.CurrentSelectedBar = null;
					this.CurrentSelectedBar = rowCurrentBar;
					this.Form.dgvRawFeedback.Refresh();
					FocusOnDataGrid();
				}
				else
				{
					string trackId = this.Form.tbTrackId.Text;
					int profilId = this.Form.dbstbFixProfile.ValeurCleInt.ToInt32(-1);
					string profilNom = this.Form.dbstbFixProfile.Text;
					int matiereId = this.Form.dbstbFixMaterial.ValeurCleInt.ToInt32(-1);
					string matiereCode = this.Form.dbstbFixMaterial.Text;
					int traitementId = this.Form.dbstbFixTreatment.ValeurCleInt.ToInt32(-1);
					string traitementCode = this.Form.dbstbFixTreatment.Text;

					// isOk becomes true when the track id is empty or shorter than 32 characters.
					// For example, a 40-character id leaves it false, and the track id box is
					// highlighted red.
					bool isOk = false;
					if (trackId == string.Empty)
					{
						isOk = true;
					}

					if (trackId.Length < 32)
					{
						isOk = true;
					}

					// Unparsable ids fall back to -1, so they fail the > 0 tests and are
					// highlighted. Treatment is not validated, so a treatment id of -1 still lets
					// the save go through.
					if (profilId <= 0)
					{
						this.Form.highlighter.SetHighlightColor(this.Form.dbstbFixProfile, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
					}
					if (matiereId <= 0)
					{
						this.Form.highlighter.SetHighlightColor(this.Form.dbstbFixMaterial, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
					}
					if (!isOk)
					{
						this.Form.highlighter.SetHighlightColor(this.Form.tbTrackId, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
					}

					// Highlights are cleared and values written only when all three checks pass.
					// Otherwise the red highlights set above stay, and the bar is left unchanged.
					if (profilId > 0 && matiereId > 0 && isOk)
					{
						var rowCurrentBar = this.CurrentSelectedBar;
						this.Form.highlighter.SetHighlightColor(this.Form.dbstbFixProfile, DevComponents.DotNetBar.Validator.eHighlightColor.None);
						this.Form.highlighter.SetHighlightColor(this.Form.dbstbFixMaterial, DevComponents.DotNetBar.Validator.eHighlightColor.None);
						this.Form.highlighter.SetHighlightColor(this.Form.dbstbFixTreatment, DevComponents.DotNetBar.Validator.eHighlightColor.None);
						this.Form.highlighter.SetHighlightColor(this.Form.tbTrackId, DevComponents.DotNetBar.Validator.eHighlightColor.None);
						this.CurrentSelectedBar.SetPrfMatTrt(profilId, profilNom, matiereId, matiereCode, traitementId, traitementCode);
						this.CurrentSelectedBar.SetTrackId(trackId);
						this.CurrentSelectedBar = null;
						this.CurrentSelectedBar = rowCurrentBar;
						this.Form.dgvRawFeedback.Refresh();
						FocusOnDataGrid();
					}
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		/// <summary>
		/// Validates the bar manually through ValManBar, then reselects the bar and refreshes the
		/// grid as the other correction handlers do.
		/// </summary>
		private void On_ClickBtnManualFix(object a, EventArgs b)
		{
			Log.WriteLogClickButton(this.Form.btnValManBar);
			try
			{
				var rowCurrentBar = this.CurrentSelectedBar;
				this.CurrentSelectedBar.ValManBar();
				
				this.CurrentSelectedBar = null;
				this.CurrentSelectedBar = rowCurrentBar;
				this.Form.dgvRawFeedback.Refresh();
				FocusOnDataGrid();
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void On_ClickBtnManualMake(object a, EventArgs b)
		{
			Log.WriteLogClickButton(this.Form.btnMakeManual);
			try
			{
				var rowCurrentBar = this.CurrentSelectedBar;
				this.CurrentSelectedBar.MakeManualBar(false);

				this.CurrentSelectedBar = null;
				this.CurrentSelectedBar = rowCurrentBar;
				this.Form.dgvRawFeedback.Refresh();
				FocusOnDataGrid();
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void On_ClickBtnBuildBar(object a, EventArgs b)
		{
			Log.WriteLogClickButton(this.Form.btnBuildBar);
			try
			{
				// If the bar has no provisional build data, defaults are built: the length comes
				// from ITM_LEN (0 if it cannot be converted), PLM bar building is disabled, and
				// the mirror cut is offered only when there is exactly one child row.
				BuildBarData barData = this.CurrentSelectedBar.GetProvisionalBarData();

				if (barData == null)
				{
					barData = new BuildBarData();
					barData.IndicativLength = this.CurrentSelectedBar.ITM_LEN.ToDouble(0);
					barData.CanBuildPlmBar = false;

					if (this.CurrentSelectedBar.ChildRows.Count == 1)
					{
						//Si un seul enfant, on propose image miroir
						barData.AllowedCutModes.Add(FbkWsExecCode.FbkCutMirror);
					}

					barData.SelectedCutMode = 95;
				}

				// The same barData instance given to the dialog is the one passed to MakeNewBar
				// when the dialog returns OK. On cancel the bar is left untouched.
				using (var frm = new FormBuildNewBarForPartsManager(barData))
				{
					frm.Load();

					if (frm.ShowDialog() == DialogResult.OK)
					{
						var rowCurrentBar = this.CurrentSelectedBar;
						this.CurrentSelectedBar.MakeNewBar(barData);
						this.CurrentSelectedBar = null;
						this.CurrentSelectedBar = rowCurrentBar;
						this.Form.dgvRawFeedback.Refresh();
						FocusOnDataGrid();
					}
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		/// <summary>
		/// Marks the selected bar as ignored, then reselects it and refreshes the grid.
		/// </summary>
		private void On_ClickBtnIgnoreBar(object a, EventArgs b)
		{
			Log.WriteLogClickButton(this.Form.btnIgnoreBar);
			try
			{
				var rowCurrentBar = this.CurrentSelectedBar;
				this.CurrentSelectedBar.IgnoreBar();

				this.CurrentSelectedBar = null;
				this.CurrentSelectedBar = rowCurrentBar;
				this.Form.dgvRawFeedback.Refresh();
				FocusOnDataGrid();
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		#endregion
	}
}
