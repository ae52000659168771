/*
 * Clears, rebuilds and cleans the selection table bound to the part grid, registers button
 * settings, forwards progress reports and raises the control's events. DeleteSelectTable and
 * InitSelectTable set isRefreshing, and DeleteSelectTable also isDeleting, while they reset the
 * bound table, results, filter text and statistics. The flags are cleared only after the reset, so
 * code that checks them during the work can tell a reset is under way. Most event raisers do
 * nothing without a subscriber, while the edition and production raisers call NotifyActionEnded
 * when there is no subscriber or the id is not positive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa;
using NormeLin.Plm.Select_Part;

namespace Jalvavel.Forms.Plm
{

	public partial class SelectionPart
    : SpUserControl
	{

		#region Init
		/// <summary>
		/// Walks the table from the last index down so that RemoveAt does not shift rows not yet
		/// visited: with three rows where indexes 2 and 1 are Deleted or Detached, index 2 goes
		/// first, then 1, and row 0 is kept.
		/// </summary>
		private void Selection(NormeLin.Plm.Select_Part.Select_Part_Table table)
		{
			for (int index = table.Count - 1; index >= 0; index--)
			{
				NormeLin.Plm.Select_Part.Select_Part_Row row = table[index];
				if (row.State == DataRowState.Deleted || row.State == DataRowState.Detached)
					table.RemoveAt(index);
			}
		}
		private void ShowFicheDebit()
		{
			FicheDebit.Show(Path.Combine(ValvoNia.Base.Variables.TempDirectory, ValvoNia.Base.Variables.TempExportCamFileName));
		}

		/// <summary>
		/// Binding is suspended around Delete and FactorySave so the grid is not refreshed for each
		/// removed row, and ResetBindings(false) after resuming redraws it once from the emptied
		/// table.
		/// </summary>
		private void DeleteSelectTable()
		{
			this.gcPart.EnableWaitAnim = true;

			this.isRefreshing = true;

			this.isDeleting = true;

			this.tableResult.Clear();

			this.SuspendLayout();

			this.bindingSource.SuspendBinding();

			//## Suppression des données de la table de sélection

			this.lastTableResult.Delete(false);

			this.lastTableResult.FactorySave(true);

			this.bindingSource.ResumeBinding();

			this.bindingSource.ResetBindings(false);

			this.ResumeLayout();

			// tableResult is cleared again after the save, as well as before it.
			this.tableResult.Clear();

			//## Envoyer le statistique vide

			this.selctInfo.ReInitialise();

			this.txtFilter.Clear();

			this.isFiltering = false;

			// SelectChange is raised while isDeleting and isRefreshing are still true, so its
			// handlers run inside the reset.
			this.OnSelectChange();

			this.isDeleting = false;

			this.isRefreshing = false;

			this.gcPart.EnableWaitAnim = false;

			// Passing null to OnCurrentRowChanged tells subscribers that no row is current any
			// more.
			this.OnCurrentRowChanged(null);

			this.RefreshSummaryText();

			// The contract element set is replaced by an empty one only when bVideSelectionAction
			// is false; otherwise it is kept across the clear.
			if (!ValvoNia.Base.Param.bVideSelectionAction)
				this.contractElementDefs = new HashSet<ValvoNia.Base.ContractElementDef>();
		}

		/// <summary>
		/// Unlike DeleteSelectTable, nothing is deleted or saved: a new empty table replaces
		/// lastTableResult as the binding source, and selectionTable is set to null.
		/// </summary>
		private void InitSelectTable()
		{
			this.isRefreshing = true;

			this.selectionTable = null;

			this.lastTableResult = new NormeLin.Plm.Select_Part.Select_Part_Table();

			this.bindingSource.DataSource = this.lastTableResult;

			this.tableResult.Clear();

			this.selctInfo.ReInitialise();

			this.txtFilter.Clear();

			this.isFiltering = false;

			// SetupControlsProperties runs while isRefreshing is still true, and
			// OnSelectReinitialized is raised only after the flag is cleared.
			this.SetupControlsProperties();

			this.isRefreshing = false;

			this.OnSelectReinitialized();
		}

		private void Process_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// The message is translated with TradWord before forwarding; a UserState that is not a
			// string reaches TradWord as null through the as cast.
			ProgressChangedEventArgs progressChangedEventArgs = new ProgressChangedEventArgs(e.ProgressPercentage, ValvoNia.Base.Traduction.TradWord(e.UserState as string));
			// Raises OnProgressChanged through multiThreading rather than on the calling thread.
			this.multiThreading.InvokeMethod(new MethodInvoker(() => this.OnProgressChanged(progressChangedEventArgs)));
		}

		internal void SetupControlsProperties()
		{
			// The settings section depends on both the control name and mode, so each combination
			// keeps its own button states.
			this.configForm.Section = this.Name + " " + this.mode.ToString();
			this.configForm.AddPropertyControl("buttonpierceautopos", typeof(bool), this.btnAdd, "Defaut");
			this.configForm.AddPropertyControl("buttoncornerautopos", typeof(bool), this.btnRemove, "Defaut");
			this.configForm.AddPropertyControl("buttonnoautopos", typeof(bool), this.btnClear, "Defaut");
			this.configForm.AddPropertyControl("buttonanglechange", typeof(bool), this.btnTools, "Defaut");
			this.configForm.AddPropertyControl("buttontubenullchange", typeof(bool), this.btnBuildCam, "Defaut");
			this.configForm.AddPropertyControl("buttonsetting6", typeof(bool), this.btnCancelCam, "Defaut");
			this.configForm.AddPropertyControl("buttonsetting7", typeof(bool), this.btnOptions, "Defaut");
			this.configForm.AddProperty("paveBmtAuto", typeof(bool), false);
		}
		#endregion

		#region Event

		protected override void Dispose(bool disposing)
		{
			// barMain and barTools are disposed on every call, including the finalizer path, while components is
			// disposed only when disposing is true.
			this.barMain.Dispose();
			this.barTools.Dispose();

			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// ValidViewState runs after base.OnLoad, so Load subscribers have already run when it
			// is called.
			ValidViewState();
		}
		protected virtual void OnSelectChange()
		{
			if (this.SelectChange != null)
				this.SelectChange(this, new System.EventArgs());
		}
		protected virtual void OnSelectReinitialized()
		{
			if (this.selectReinitialized != null)
				this.selectReinitialized(this, new System.EventArgs());
		}
		protected virtual void OnStartBuildCam()
		{
			if (this.StartBuildCam != null)
			{
				// The progress arguments are built from the current row count of lastTableResult.
				var param = new ElnoRa.ProgressBarEventArgs(lastTableResult.Count, 5, false);
				StartBuildCam(this, param);
			}
		}
		protected virtual void OnEndBuildCam(bool openAsking)
		{
			if (this.EndBuildCam != null)
				this.EndBuildCam(this, new EndGenerateCamArgs(openAsking));
		}
		protected virtual void OnSelectStart()
		{
			if (this.selectStart != null)
				this.selectStart(this, new System.EventArgs());
		}
		protected virtual void OnSelectEnd()
		{
			if (this.selectEnd != null)
				this.selectEnd(this, new System.EventArgs());
		}
		protected virtual void OnCurrentRowChanged(NormeLin.Plm.Select_Part.Select_Part_Row SelectPartRow)
		{
			if (this.CurrentRowChanged != null)
				this.CurrentRowChanged(this, new SelectionPartCurrentRowChangedEventArgs(SelectPartRow));
		}	
		protected virtual void OnNormeLinGridViewClic(ElnoRa.NormeLinGridViewClicEventArgs e)
		{
			if (this.dataGridViewClic != null)
				this.dataGridViewClic(this, e);
		}
		protected virtual void OnProgressChanged(System.ComponentModel.ProgressChangedEventArgs e)
		{
			if (this.progressChanged != null)
				this.progressChanged(this, e);
		}
		protected virtual void OnStartEdition(SelectionActionEventArgs e)
		{
			// When no handler is attached or SlcId is zero or negative, the action is still
			// reported as ended through NotifyActionEnded.
			if (this.startEdition != null && e.SlcId > 0)
				this.startEdition(this, e);
			else
				e.NotifyActionEnded();
		}
		protected virtual void OnStartSendToProduction(MefActionEventArgs e)
		{
			// Same rule as OnStartEdition, keyed on MefId instead of SlcId.
			if (this.startSendToProduction != null && e.MefId > 0)
				this.startSendToProduction(this, e);
			else
				e.NotifyActionEnded();
		}
		#endregion
	}

}
