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
		private void Selection(NormeLin.Plm.Select_Part.Select_Part_Table table)
		{
			// Walks from the last index down so RemoveAt does not shift rows that are still to be
			// checked; an empty table skips the loop.
			for (int index = table.Count - 1; index >= 0; index--)
			{
				NormeLin.Plm.Select_Part.Select_Part_Row row = table[index];
				// Only rows in the Deleted or Detached state are dropped; added, modified and
				// unchanged rows stay.
				if (row.State == DataRowState.Deleted || row.State == DataRowState.Detached)
					table.RemoveAt(index);
			}
		}
		private void ShowFicheDebit()
		{
			ElnoRa.FicheDebit.Show(Path.Combine(ValvoNia.Base.Variables.TempDirectory, ValvoNia.Base.Variables.TempExportCamFileName));
		}

		private void DeleteSelectTable()
		{
			this.fpk.EnableWaitAnim = true;

			this.fnl = true;

			this.foa = true;

			this.fnb.Clear();

			this.SuspendLayout();

			this.fpl.SuspendBinding();

			//## Suppression des données de la table de sélection

			this.fna.Delete(false);

			// Saves the deletions before binding resumes, so the grid is rebound to the emptied
			// table.
			this.fna.FactorySave(true);

			this.fpl.ResumeBinding();

			// Passing false rebinds the list without re-reading the column schema.
			this.fpl.ResetBindings(false);

			this.ResumeLayout();

			this.fnb.Clear();

			//## Envoyer le statistique vide

			this.fnc.ReInitialise();

			this.fpj.Clear();

			this.fnm = false;

			// The flags set at the start are still true here, so handlers of the selection change
			// see the reset as in progress.
			this.OnSelectChange();

			this.foa = false;

			this.fnl = false;

			this.fpk.EnableWaitAnim = false;

			this.OnCurrentRowChanged(null);

			this.UpdateSelectInformation();

			// The set is replaced only when the parameter is off; otherwise its contents outlive
			// the clear.
			if (!ValvoNia.Base.Param.bVideSelectionAction)
				this.fnh = new HashSet<ValvoNia.Base.ContractElementDef>();
		}

		private void InitSelectTable()
		{
			// Raised for the whole rebuild and lowered just before OnSelectReinitialized, so that
			// event sees the new, empty table.
			this.fnl = true;

			this.fmy = null;

			this.fna = new NormeLin.Plm.Select_Part.Select_Part_Table();

			this.fpl.DataSource = this.fna;

			this.fnb.Clear();

			this.fnc.ReInitialise();

			this.fpj.Clear();

			this.fnm = false;

			this.SetupControlsProperties();

			this.fnl = false;

			this.OnSelectReinitialized();
		}

		private void Process_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Translates the state text before leaving the worker thread; a non-string state
			// reaches TradWord as null.
			ProgressChangedEventArgs progressChangedEventArgs = new ProgressChangedEventArgs(e.ProgressPercentage, ValvoNia.Base.Traduction.TradWord(e.UserState as string));
			// Raises OnProgressChanged through fni rather than on the calling thread.
			this.fni.InvokeMethod(new MethodInvoker(() => this.OnProgressChanged(progressChangedEventArgs)));
		}

		internal void SetupControlsProperties()
		{
			// The settings section depends on both the control name and fmx, so each combination
			// keeps its own button states.
			this.fnj.Section = this.Name + " " + this.fmx.ToString();
			this.fnj.AddPropertyControl("buttonpierceautopos", typeof(bool), this.fpb, "Defaut");
			this.fnj.AddPropertyControl("buttoncornerautopos", typeof(bool), this.fpc, "Defaut");
			this.fnj.AddPropertyControl("buttonnoautopos", typeof(bool), this.fpd, "Defaut");
			this.fnj.AddPropertyControl("buttonanglechange", typeof(bool), this.fox, "Defaut");
			this.fnj.AddPropertyControl("buttontubenullchange", typeof(bool), this.fpn, "Defaut");
			this.fnj.AddPropertyControl("buttonsetting6", typeof(bool), this.fpo, "Defaut");
			this.fnj.AddPropertyControl("buttonsetting7", typeof(bool), this.fpt, "Defaut");
			this.fnj.AddProperty("paveBmtAuto", typeof(bool), false);
		}
		#endregion

		#region Event

		protected override void Dispose(bool disposing)
		{
			// fou and fow are disposed on every call, including the finalizer path, while fot is
			// disposed only when disposing is true.
			this.fou.Dispose();
			this.fow.Dispose();

			if (disposing)
			{
				if (this.fot != null)
				{
					this.fot.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ValidViewState();
		}
		protected virtual void OnSelectChange()
		{
			if (this.foj != null)
				this.foj(this, new System.EventArgs());
		}
		protected virtual void OnSelectReinitialized()
		{
			if (this.fok != null)
				this.fok(this, new System.EventArgs());
		}
		protected virtual void OnStartBuildCam()
		{
			if (this.foh != null)
			{
				var param = new ElnoRa.ProgressBarEventArgs(fna.Count, 5, false);
				foh(this, param);
			}
		}
		protected virtual void OnEndBuildCam(bool openAsking)
		{
			if (this.foi != null)
				this.foi(this, new EndGenerateCamArgs(openAsking));
		}
		protected virtual void OnSelectStart()
		{
			if (this.fol != null)
				this.fol(this, new System.EventArgs());
		}
		protected virtual void OnSelectEnd()
		{
			if (this.fom != null)
				this.fom(this, new System.EventArgs());
		}
		protected virtual void OnCurrentRowChanged(NormeLin.Plm.Select_Part.Select_Part_Row SelectPartRow)
		{
			if (this.fog != null)
				this.fog(this, new SelectionPartCurrentRowChangedEventArgs(SelectPartRow));
		}	
		protected virtual void OnNormeLinGridViewClic(ElnoRa.NormeLinGridViewClicEventArgs e)
		{
			if (this.fon != null)
				this.fon(this, e);
		}
		protected virtual void OnProgressChanged(System.ComponentModel.ProgressChangedEventArgs e)
		{
			if (this.fos != null)
				this.fos(this, e);
		}
		protected virtual void OnStartEdition(SelectionActionEventArgs e)
		{
			// Without a handler or with an id of zero or less, the action is ended at once so the
			// caller is not left waiting.
			if (this.fop != null && e.SlcId > 0)
				this.fop(this, e);
			else
				e.NotifyActionEnded();
		}
		protected virtual void OnStartSendToProduction(MefActionEventArgs e)
		{
			// Same rule as edition: a missing handler or an id of zero or less ends the action
			// immediately.
			if (this.foq != null && e.MefId > 0)
				this.foq(this, e);
			else
				e.NotifyActionEnded();
		}
		#endregion
	}

}
