/*
 * Edits one painting record: it loads or creates a Painting row, binds it to the form and, when
 * the tooling query returns rows, links toolings to the painting through a Painting_Tooling table
 * driven by a source/destination list. New and Open read hasTooling, which BeforeOpenAndNew sets,
 * so BeforeOpenAndNew must run before them, and AfterOpenAndNew then binds what they loaded.
 * Saving may queue a stock-article name update. A Replace button passes the current painting id
 * and a chosen replacement id to an injected replace process.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using ValvoNia.Base;

using ElnoRa;
using ElnoRa.Data;
using ValvoNia.UI;
using NormeLin;
using Jalvavel.Forms.Data;
using NormeLin.Base.Painting_Tooling;
using NormeLin.Base.Painting;
using NormeLin.Base.Tooling;
using NormeLin.Base.StockArticle;

using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Lock;
using Jalvavel.Processes.Base.ReplaceProcess;
using NormeLin.Plm.Enums;
using ValvoNia.Base.Module;

namespace Jalvavel.Forms.Base
{
	public class FormPaintingManager : FormStandardManager<FormPainting>
	{
		#region Declaration
		Painting_Table paintingTable;
		Painting_Row paintingRow;
		Painting_Tooling_Table paintingToolingTable;
		Tooling_Table toolingTable;
		/// <summary>
		/// True only when the tooling query returned at least one row; every use of
		/// paintingToolingTable is guarded by it, because that table is never loaded otherwise.
		/// </summary>
		bool hasTooling;
		readonly IReplacePaintingProcess replaceProcess;
		#endregion

		#region Constructor
		public FormPaintingManager() : this(null)
		{
		}

		/// <summary>
		/// Name as loaded or last saved, compared in BeforeSave to detect a rename; it is empty for
		/// a new record, so any name on a new record counts as changed.
		/// </summary>
		string originalName = string.Empty;
		public FormPaintingManager(IReplacePaintingProcess replaceProcess)
		{
			this.replaceProcess = replaceProcess;
			// The parameterless constructor passes null, which hides the Replace button.
			Form.btnReplace.Visible = this.replaceProcess != null;
			ChampObligatoire(form.pNT_NOMTextBoxX, form.pNT_THKSP_TexteBox_Mesure);

			LockStandard = new LockStandard(Name, "Moulage");
			// Skipped at design time so the designer does not query the module manager.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				form.tiImbrication.Visible = ModuleManager.Manager.HaveModule(Features.AllSectionNesting);
			}
		}
		#endregion

		#region Méthodes personnalisées

		private void SourceDestTooling_DestRemove(object sender, SPRowMoveEventArgs e)
		{
			// e.Key is a tooling id, and the link table's primary key is TOL_ID (set in
			// AfterOpenAndNew), so this finds the link for that tooling.
			Painting_Tooling_Row row = paintingToolingTable.FindPrimaryKey(System.Convert.ToInt32(e.Key));
			if (row != null)
				paintingToolingTable.Remove(row);
		}
		private void SourceDestTooling_DestAdd(object sender, SPRowMoveEventArgs e)
		{
			Painting_Tooling_Row row = new Painting_Tooling_Row(paintingToolingTable.GetTable());
			// For a painting not yet inserted, this id is overwritten after insertion by
			// paintingTable_OnAfterInsertRowInDatabase.
			row.PNT_ID = paintingRow.PNT_ID;
			row.TOL_ID = System.Convert.ToInt32(e.Key);
			paintingToolingTable.NewRow(row);
		}
		/// <summary>
		/// Subscribed only in New: once the painting row is inserted, every pending link row is
		/// given the id the row then holds, so the links point at the new painting.
		/// </summary>
		private void paintingTable_OnAfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
		{
			if (paintingToolingTable.Count > 0)
			{
				Painting_Tooling_Row row = paintingToolingTable.GetFirst();
				while (row != null)
				{
					row.PNT_ID = paintingRow.PNT_ID;
					row = paintingToolingTable.GetNext();
				}
			}
		}

		void FillToolingList()
		{
			form.SourceDestTooling.Clear();
			Tooling_Row tooling = toolingTable.GetFirst();
			while (tooling != null)
			{
				// The last argument marks a tooling as already selected when a link row exists for
				// its id.
				form.SourceDestTooling.AddToListView(tooling.TOL_ID.ToString(), tooling.TOL_NAM.ToString(), paintingToolingTable.FindPrimaryKey((int)tooling.TOL_ID) != null);
				tooling = toolingTable.GetNext();
			}
		}
		private void paintingToolingTable_DataRowChange(object sender, DataRowChangeEventArgs e)
		{
			ModificationRow();
		}

		private void paintingRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "PNT_BUN_UNIT")
			{
				// A value of 0 forces all three symmetry flags to 1. Any value other than 1
				// disables the checkboxes, but only 0 resets the flags.
				if (System.Convert.ToInt32(paintingRow.PNT_BUN_UNIT) == 0)
				{
					paintingRow.PNT_SYMX = 1;
					paintingRow.PNT_SYMY = 1;
					paintingRow.PNT_SYMXY = 1;
				}
				UpdateSymmetryState();
			}
		}

		private void UpdateSymmetryState()
		{
			form.chbSymX.Enabled = System.Convert.ToInt32(paintingRow.PNT_BUN_UNIT) == 1;
			form.chbSymY.Enabled = System.Convert.ToInt32(paintingRow.PNT_BUN_UNIT) == 1;
			form.chbSymXY.Enabled = System.Convert.ToInt32(paintingRow.PNT_BUN_UNIT) == 1;
		}
		void btnReplace_Click(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(Form.btnReplace);

			try
			{
				// The record must be saved first; if ForceUserToSave returns false, nothing
				// happens and no error is shown.
				if (ForceUserToSave())
				{
					if (replaceProcess != null)
					{
						if (paintingRow != null)
						{
							using (FormDbSelectManager formGg = new FormDbSelectManager(false))
							{
								formGg.ModeRequete = true;
								formGg.Requete = Painting_Factory.GetQueryForOnlyIdAndName(paintingRow.PNT_ID.ToInt32());
								formGg.Champ = "PNT_NOM";
								formGg.ChampCle = "PNT_ID";
								formGg.Table = "Painting";
								formGg.Title = ValvoNia.Base.Traduction.TradWord("Moulage");
								formGg.Load();
								if (formGg.ShowDialog() == DialogResult.OK)
								{
									using (FormProcess formProcess = new FormProcess(replaceProcess, false, false, false, false))
									{
										ReplaceArgs args = new ReplaceArgs();
										args.OldId = paintingRow.PNT_ID.ToInt32();
										// ValeurCle is the PNT_ID key of the entry chosen in the
										// dialog.
										args.NewId = formGg.ValeurCle;
										formProcess.RunWorkerAsync(args);
									}

								}
							}
							// Reached whether or not the dialog was confirmed, so the throws below
							// run only when the row or the process is missing; the catch shows
							// them to the user.
							return;
						}
						throw new InvalidOperationException("[48]Vous n'avez pas créé/ouvert d'enregistrement");
					}
					throw new InvalidOperationException("[47]IReplacePaintingProcess initialization");
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}
		#endregion

		#region Traitement manager
		protected override void BeforeOpenAndNew()
		{
			base.BeforeOpenAndNew();

			toolingTable = Tooling_Factory.GetToolingForCorrespondanceForCompanyCourante(12);
			// Evaluated on every open or new, so the tooling UI follows the current query result.
			hasTooling = toolingTable.Count > 0;
			if (hasTooling)
			{
				form.SourceDestTooling.EnTeteSource = ValvoNia.Base.Traduction.TradWord("Outillages");
				// These subscriptions are removed in BeforeClose, keeping one handler per open.
				form.SourceDestTooling.DestAdd += SourceDestTooling_DestAdd;
				form.SourceDestTooling.DestRemove += SourceDestTooling_DestRemove;
			}
			originalName = string.Empty;

			if (hasTooling)
			{
				form.cbPntUsi.DisplayMember = "Text";
				form.cbPntUsi.ValueMember = "Value";

				TradComboList<TradComboListItem> items = null;
				items = TradComboListHelper.GetAll<NormeLin.Plm.Enums.PartToolings>(PartToolings.SubContract);

				// With subcontracting all usage types are offered; otherwise the list is built
				// with PartToolings.SubContract left out.
				if (ValvoNia.Base.Param.SubContracting)
					items = TradComboListHelper.GetAll<NormeLin.Plm.Enums.PartToolings>();

				items.DoTrad();
				form.cbPntUsi.DataSource = items;
			}
		}
		protected override void New(string Nom)
		{
			// Id -1 yields a table with the painting schema for a fresh row; the given name is cut
			// to the column length before it is stored.
			paintingTable = Painting_Factory.GetById(-1, null);
			paintingRow = new Painting_Row(paintingTable.GetTable());
			paintingRow.PNT_NOM = StringFunctions.SP_Substring(Nom, 0, paintingTable.PNT_NOM_LENGTH);
			paintingTable.NewRow(paintingRow);
			if (hasTooling)
			{
				paintingTable.OnAfterInsertRowInDatabase += paintingTable_OnAfterInsertRowInDatabase;
				paintingToolingTable = Painting_Tooling_Factory.GetByPntId(-1);
			}
		}
		protected override void Open(string Key)
		{
			paintingTable = Painting_Factory.GetById(System.Convert.ToInt32(Key), null);
			paintingRow = paintingTable.GetFirst();
			if (hasTooling)
				paintingToolingTable = Painting_Tooling_Factory.GetByPntId(System.Convert.ToInt32(paintingRow.PNT_ID));

			// Only existing records get a lock key here; a new record receives one in AfterSave
			// once it has an id.
			LockStandard.Key = LockKey.Key(paintingRow.PNT_ID.ToString());

			originalName = paintingRow.PNT_NOM.ToString();

		}
		protected override void AfterOpenAndNew()
		{
			// Replace needs a writable form and both the creation and the modification right.
			Form.btnReplace.Enabled = (!isReadOnly) && (Function.bCreation && Function.bModification);

			form.painting_RowBindingSource.DataSource = paintingRow;
			SpDatabase.Add(paintingTable);
			form.pNT_NOMTextBoxX.MaxLength = paintingTable.PNT_NOM_LENGTH;
			form.pNT_THKSP_TexteBox_Mesure.SP_Unite = Param.Unite;
			form.tiTooling.Visible = hasTooling;
			form.rbpTOS_TYP.Visible = hasTooling;
			form.gpPntUsi.Visible = hasTooling;

			paintingRow.PropertyChanged += paintingRow_PropertyChanged;

			UpdateSymmetryState();

			if (hasTooling)
			{
				SpDatabase.Add(paintingToolingTable);
				paintingToolingTable.DataRowChange += paintingToolingTable_DataRowChange;
				// Must be set before FillToolingList, whose FindPrimaryKey lookups search by
				// tooling id.
				paintingToolingTable.SetPrimaryKey(new string[] { "TOL_ID" });
				FillToolingList();
			}
		}
		protected override void FormVisible()
		{
			form.tsGeneral.SelectedTab = form.tiGeneral;
			form.pNT_NOMTextBoxX.Focus();
		}
		protected override void Delete(CancelEventArgs e)
		{
			// Tooling links are deleted before the painting row they reference.
			if (hasTooling)
				paintingToolingTable.Delete(false);
			paintingTable.DeleteRowCourant();
		}
		protected override void BeforeSave(CancelEventArgs e)
		{
			base.BeforeSave(e);
			// Cleared first, so commands queued by an earlier save are not run again.
			SpDatabase.dbcExecAfterLastTable.Clear();

			// Creation de la requete de mise a jour pour les stocks modeles de bases
			if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement))
				if (originalName != paintingRow.PNT_NOM.ToString())
					SpDatabase.dbcExecAfterLastTable.Add(StockArticle_Factory.GetCommandUpdatePaintingName(paintingRow.PNT_ID.ToInt32(), paintingRow.PNT_NOM.ToString()));
		}
		protected override void AfterSave()
		{
			// After the first save of a new record, the lock key is built from its new id.
			if (bEnCreation)
				LockStandard.Key = LockKey.Key(paintingRow.PNT_ID.ToString());
			originalName = paintingRow.PNT_NOM.ToString();
		}
		protected override void BeforeClose()
		{
			if ((paintingRow != null))
			{
				paintingRow.PropertyChanged -= paintingRow_PropertyChanged;

				// A return value is produced only for a row that exists in the database, not for
				// one still Added or Detached.
				if (paintingRow.State != DataRowState.Added && paintingRow.State != DataRowState.Detached)
					Retour = new FormRetour(paintingRow.PNT_ID.ToString(), paintingRow.PNT_NOM.ToString());
			}
			if (hasTooling)
			{
				form.SourceDestTooling.DestAdd -= SourceDestTooling_DestAdd;
				form.SourceDestTooling.DestRemove -= SourceDestTooling_DestRemove;
				paintingToolingTable.DataRowChange -= paintingToolingTable_DataRowChange;
			}

			base.BeforeClose();
		}
		protected override void HandleEvents()
		{
			base.HandleEvents();
			Form.btnReplace.Click += btnReplace_Click;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			Form.btnReplace.Click -= btnReplace_Click;
		}
		#endregion

		protected override void Cancel()
		{
			// A detached row means the new row was discarded, so the form is rebound to the
			// table's first row; the tooling list is rebuilt either way to drop unsaved
			// selections.
			if (paintingRow.State == DataRowState.Detached)
			{
				paintingRow = paintingTable.GetFirst();
				form.painting_RowBindingSource.DataSource = paintingRow;
			}
			FillToolingList();
		}
	}
}
