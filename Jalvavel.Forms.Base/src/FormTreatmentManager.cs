/*
 * Drives a treatment form: it loads or creates one treatment row, binds it to the form and keeps a
 * list of toolings linked to that treatment when the current company has any toolings. The base
 * manager's lifecycle calls BeforeOpenAndNew, then New or Open, then AfterOpenAndNew, and the save
 * and close hooks after that; toolingEnabled is set in the first of these and gates every tooling
 * step in the later ones. Ticking or unticking a tool in the source/destination list adds or
 * removes a treatment-tooling row keyed by TOL_ID. When the treatment is first inserted, its
 * stored TRT_ID is copied onto those rows. The replace button picks another treatment and runs the
 * injected replace process with the old and new ids.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Treatment;
using NormeLin.Base.Treatment_Tooling;
using NormeLin.Base.Tooling;
using NormeLin.Base.StockArticle;
using NormeLin.Plm.Enums;
using Jalvavel.Forms.Base.Properties;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Base.ReplaceProcess;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
	// 169 declares a namespace Jalvavel.Resources, which hides the using of this part's Properties for the name Resources.
	using Resources = Jalvavel.Forms.Base.Properties.Resources;
	using Traduction = ValvoNia.Base.Traduction;

	/// <summary>
	/// Classe de gestion d'un formulaire <see cref="FormTreatment"/>.
	/// </summary>
	public sealed class FormTreatmentManager : FormStandardManager<FormTreatment>
	{
		/// <summary>
		/// Table des traitements.
		/// </summary>
		private Treatment_Table treatmentTable;

		/// <summary>
		/// Ligne en cour.
		/// </summary>
		private Treatment_Row treatmentRow;

		/// <summary>
		/// Table des outillages affectés au traitement.
		/// </summary>
		private Treatment_Tooling_Table treatmentToolingTable;

		/// <summary>
		/// Table des outillage.
		/// </summary>
		private Tooling_Table toolingTable;

		/// <summary>
		/// Vrai si des outillages sont disponibles pour la société courante.
		/// </summary>
		private bool toolingEnabled;

		/// <summary>
		/// Process de remplacement.
		/// </summary>
		private IReplaceTreatmentProcess treatmentReplaceProcess;

		/// <summary>
		/// Construit une nouvelle instance de la classe <see cref="FormTreatmentManager"/>.
		/// </summary>
		public FormTreatmentManager()
			: this(null)
		{
		}

		/// <summary>
		/// Name as last opened or saved. BeforeSave compares it with the current name to decide
		/// whether stock articles need the new name.
		/// </summary>
		private string savedTreatmentName = string.Empty;

		/// <summary>
		/// Construit une nouvelle instance de la classe <see cref="FormTreatmentManager"/>.
		/// </summary>
		/// <param name="replaceProcess">Process de remplacement.</param>
		public FormTreatmentManager(IReplaceTreatmentProcess replaceProcess)
		{
			treatmentReplaceProcess = replaceProcess;

			// The replace button is shown only when a replace process was supplied; the
			// parameterless constructor passes null, so the button is hidden.
			form.btnReplace.Visible = (treatmentReplaceProcess != null);
			ChampObligatoire(form.tbName);

			LockStandard = new LockStandard(base.Name, Resources.A2735);
		}

		protected override void BeforeOpenAndNew()
		{
			TradComboList<TradComboListItem> _tradComboListTrtUsi = null;
			base.BeforeOpenAndNew();

			toolingTable = Tooling_Factory.GetToolingForCorrespondanceForCompanyCourante(11);
			savedTreatmentName = string.Empty;

			form.SourceDestTooling.EnTeteSource = Traduction.TradWord(Resources.A2727);
			// An empty tooling list disables the tooling tab, group and option controls and every
			// tooling handler path below.
			toolingEnabled = toolingTable.Count > 0;

			if (toolingEnabled)
			{
				form.cbTrtUsi.DisplayMember = Resources.A1206;
				form.cbTrtUsi.ValueMember = Resources.A2537;
				_tradComboListTrtUsi = TradComboListHelper.GetAll<PartToolings>(PartToolings.Ghost);

				// With subcontracting on, the list built with the PartToolings.Ghost argument is
				// replaced by the one built without it.
				if (ValvoNia.Base.Param.SubContracting)
				{
					_tradComboListTrtUsi = TradComboListHelper.GetAll<PartToolings>();
				}

				_tradComboListTrtUsi.DoTrad();
				form.cbTrtUsi.DataSource = _tradComboListTrtUsi;
			}
		}

		protected override void New(string nom)
		{
			// Id -1 is used to get a table to add the new row into; the same id is used for the
			// tooling table below.
			treatmentTable = Treatment_Factory.GetById(-1);
			treatmentRow = new Treatment_Row(treatmentTable.GetTable());
			// The typed name is passed with start 0 and the column length, so it fits TRT_NOM.
			treatmentRow.TRT_NOM = StringFunctions.SP_Substring(nom, 0, treatmentTable.TRT_NOM_LENGTH);
			treatmentTable.NewRow(treatmentRow);

			if (toolingEnabled)
			{
				// A new treatment has no stored TRT_ID yet, so tooling rows added before saving
				// get it from this handler after the insert.
				treatmentTable.OnAfterInsertRowInDatabase += OnAfterInsertTreatmentInDatabase;
				treatmentToolingTable = Treatment_Tooling_Factory.GetByTrtId(-1);
			}
		}

		protected override void Open(string key)
		{
			// The key must be numeric, because Convert.ToInt32 throws on any other text.
			treatmentTable = Treatment_Factory.GetById(Convert.ToInt32(key));
			treatmentRow = treatmentTable.GetFirst();

			if (toolingEnabled)
			{
				treatmentToolingTable = Treatment_Tooling_Factory.GetByTrtId(Convert.ToInt32(treatmentRow.TRT_ID));
			}

			LockStandard.Key = LockKey.Key(treatmentRow.TRT_ID.ToString());
			savedTreatmentName = this.treatmentRow.TRT_NOM.ToString();
		}

		protected override void AfterOpenAndNew()
		{
			// Replacing needs an existing treatment, so the button stays disabled in creation
			// mode, in read-only mode and without modification rights.
			form.btnReplace.Enabled = (!isReadOnly && Function.bCreation == false && Function.bModification);

			form.tiTooling.Visible = toolingEnabled;

			form.tbDescription.MaxLength = treatmentTable.TRT_DES_LENGTH;
			form.tbName.MaxLength = treatmentTable.TRT_NOM_LENGTH;
			form.gpPtoUsi.Visible = toolingEnabled;
			form.rbpTOS_TYP.Visible = toolingEnabled;

			SpDatabase.Add(treatmentTable);

			form.treatment_RowBindingSource.DataSource = treatmentRow;

			if (toolingEnabled)
			{
				SpDatabase.Add(treatmentToolingTable);

				treatmentToolingTable.DataRowChange += OnTreatmentToolingRowChange;
				// Keying on TOL_ID lets LoadTooling and OnToolingRemoved find a tool's row with
				// FindPrimaryKey, so the table holds one row per tool.
				treatmentToolingTable.SetPrimaryKey(new string[] { "TOL_ID" });
				LoadTooling();
			}
		}

		protected override void Cancel()
		{
			// A detached row is a new record that was cancelled, so the binding goes back to the
			// table's first row.
			if (treatmentRow.State == System.Data.DataRowState.Detached)
			{
				treatmentRow = treatmentTable.GetFirst();
				form.treatment_RowBindingSource.DataSource = treatmentRow;
			}

			// Rebuilds the tick marks from the treatment-tooling table so the list matches the
			// rows after cancelling.
			LoadTooling();
		}

		protected override void FormVisible()
		{
			form.tsGeneral.SelectedTab = form.tiGeneral;
			form.tbName.Focus();
		}

		protected override void Delete(CancelEventArgs e)
		{
			if (toolingEnabled)
			{
				// Tooling rows are deleted before the treatment row they point to.
				treatmentToolingTable.Delete(false);
			}

			treatmentTable.DeleteRowCourant();
		}

		protected override void BeforeSave(CancelEventArgs e)
		{
			base.BeforeSave(e);
			// Clears commands queued by an earlier save so they do not run again.
			SpDatabase.dbcExecAfterLastTable.Clear();

			if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement))
			{
				// Example: opened as "A" and renamed "B", this queues one command that updates
				// stock articles with TRT_ID and "B". An unchanged name queues nothing.
				if (savedTreatmentName != treatmentRow.TRT_NOM.ToString())
				{
                    SpDatabase.dbcExecAfterLastTable.Add(StockArticle_Factory.GetCommandUpdateTreatmentName(treatmentRow.TRT_ID.ToInt32(), treatmentRow.TRT_NOM.ToString()));
                }
			}
		}

		protected override void AfterSave()
		{
			if (bEnCreation)
			{
				// A created treatment gets its TRT_ID only on save, so the lock key can be set
				// only now.
				LockStandard.Key = LockKey.Key(treatmentRow.TRT_ID.ToString());
			}
			// Storing the saved name stops the next save from queuing the same rename again.
			savedTreatmentName = this.treatmentRow.TRT_NOM.ToString();
		}

		protected override void BeforeClose()
		{
			if (treatmentRow != null)
			{
				// A return value is built only for a row that exists in the database; added or
				// detached rows leave Retour as it was.
				switch (treatmentRow.State)
				{
					case System.Data.DataRowState.Added:
					case System.Data.DataRowState.Detached:
						break;
					default:
						Retour = new FormRetour(treatmentRow.TRT_ID.ToString(), treatmentRow.TRT_NOM.ToString());
						break;
				}
			}

			if (toolingEnabled)
			{
				// Removes the handler attached in AfterOpenAndNew.
				treatmentToolingTable.DataRowChange -= OnTreatmentToolingRowChange;
			}

			base.BeforeClose();
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
			form.btnReplace.Click += OnReplaceClick;
			form.SourceDestTooling.DestAdd += OnToolingAdded;
			form.SourceDestTooling.DestRemove += OnToolingRemoved;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			// Removes the same three handlers that HandleEvents attaches.
			form.SourceDestTooling.DestAdd -= OnToolingAdded;
			form.SourceDestTooling.DestRemove -= OnToolingRemoved;
			form.btnReplace.Click -= OnReplaceClick;
		}

		/// <summary>
		/// Chargement de la partie outil pour le formulaire.
		/// </summary>
		private void LoadTooling()
		{
			Tooling_Row _toolinRow = null;
			// Layout is suspended while the whole list is rebuilt.
			form.SuspendLayout();

			_toolinRow = toolingTable.GetFirst();
			form.SourceDestTooling.Clear();

			// Walks every tool of the company with GetFirst/GetNext and marks it as selected when
			// the treatment has a row with the same TOL_ID.
			while (_toolinRow != null)
			{
				form.SourceDestTooling.AddToListView(_toolinRow.TOL_ID.ToString(),
				    											 _toolinRow.TOL_NAM.ToString(),
																		treatmentToolingTable.FindPrimaryKey(_toolinRow.TOL_ID.ToInt32()) != null);
				_toolinRow = toolingTable.GetNext();
			}
			form.ResumeLayout();
		}

		/// <summary>
		/// Evénement associé à la modification d'une colonne de la la ligne courante.
		/// </summary>
		/// <param name="sender">Source de l'événement.</param>
		/// <param name="e">Arguments de l'événement.</param>
		private void OnTreatmentToolingRowChange(object sender, System.Data.DataRowChangeEventArgs e)
		{
			// Any change to the tooling rows is passed to ModificationRow.
			ModificationRow();
		}

		/// <summary>
		/// Evénement associé à l'insertion d'une ligne dans la base de données.
		/// </summary>
		/// <param name="sender">Source de l'événement.</param>
		/// <param name="e">Arguments de l'événement.</param>
		private void OnAfterInsertTreatmentInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
		{
			// Rows added during creation carry the TRT_ID the row had before insertion (see
			// OnToolingAdded), so each is overwritten with the stored id.
			if (treatmentToolingTable.Count > 0)
			{
				Treatment_Tooling_Row _row = treatmentToolingTable.GetFirst();
				while (_row != null)
				{
					_row.TRT_ID = treatmentRow.TRT_ID;
					_row = treatmentToolingTable.GetNext();
				}
			}
		}

		/// <summary>
		/// Evénement associé à la suppresion d'un outillage du traitement.
		/// </summary>
		/// <param name="sender">Source de l'événement.</param>
		/// <param name="e">Arguments de l'événement.</param>
		private void OnToolingRemoved(object sender, SPRowMoveEventArgs e)
		{
			Treatment_Tooling_Row _row = null;
			_row = treatmentToolingTable.FindPrimaryKey(Convert.ToInt32(e.Key));
			// A key with no matching row is ignored.
			if (_row != null)
			{
				treatmentToolingTable.Remove(_row);
			}
		}

		/// <summary>
		/// Evénement associé à l'ajout d'un outillage au traitement.
		/// </summary>
		/// <param name="sender">Source de l'événement.</param>
		/// <param name="e">Arguments de l'événement.</param>
		private void OnToolingAdded(object sender, SPRowMoveEventArgs e)
		{
			Treatment_Tooling_Row _row = new Treatment_Tooling_Row(treatmentToolingTable.GetTable());
			_row.TOL_ID = Convert.ToInt32(e.Key);

			// On an unsaved treatment this is the TRT_ID before insertion, which
			// OnAfterInsertTreatmentInDatabase replaces after the insert.
			_row.TRT_ID = treatmentRow.TRT_ID;
			treatmentToolingTable.NewRow(_row);
		}

		/// <summary>
		/// Evénement associé au clic sur le boutton de remplacement.
		/// </summary>
		/// <param name="sender">Source de l'événement.</param>
		/// <param name="e">Arguments de l'événement.</param>
		private void OnReplaceClick(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(form.btnReplace);
			try
			{
				// The replace runs only after ForceUserToSave returns true, so the old id refers
				// to a stored treatment.
				if (ForceUserToSave())
				{
					if (treatmentReplaceProcess != null)
					{
						if (treatmentRow != null)
						{
							FormDbSelectManager _formDbSelectManager = new FormDbSelectManager(false);
							try
							{
								_formDbSelectManager.ModeRequete = true;
								_formDbSelectManager.Title = Traduction.TradWord(Resources.A2407);
								// The selection query is built from the current TRT_ID, with 0
								// passed as the default to ToInt32.
								_formDbSelectManager.Requete = Treatment_Factory.QueryGetForOnlyNameAndDescription(this.treatmentRow.TRT_ID.ToInt32(0));
								_formDbSelectManager.ChampCle = Resources.A541;
								_formDbSelectManager.Champ = Resources.A2406;
								_formDbSelectManager.Table = Resources.A1563;
								_formDbSelectManager.Load();

								if (_formDbSelectManager.ShowDialog() == DialogResult.OK)
								{
									using (FormProcess _formProcess = new FormProcess(treatmentReplaceProcess, false, false, false, false))
									{
										ReplaceArgs _replaceArgs = new ReplaceArgs();
										// The key chosen in the dialog becomes the new id, and the
										// current treatment's id the old one.
										_replaceArgs.NewId = _formDbSelectManager.ValeurCle;
										_replaceArgs.OldId = treatmentRow.TRT_ID.ToInt32(0);

										_formProcess.RunWorkerAsync(_replaceArgs);
									}
								}
							}
							finally
							{
								_formDbSelectManager?.Dispose();
							}
						}
						else
						{
							// This and the exception below are caught by the outer handler and
							// shown in a message box, like any other failure in this method.
							throw new System.InvalidOperationException("Failed to get saved treatement with saved treatment factory.");
						}
					}
					else
					{
						throw new System.InvalidOperationException("Failed to get process no load the remplacement process.");
					}
				}
			}
			catch (System.Exception excp)
			{
				ElnoRa.MessageBox.Show(excp);
			}
		}
	}
}
