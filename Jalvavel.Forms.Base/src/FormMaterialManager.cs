/*
 * Drives the material edit form. New or Open loads a material table and its current row, and
 * AfterOpenAndNew binds that row to the form, adds the loaded tables to SpDatabase, and sets up
 * the equivalence editor and the material code list. The code-list and insert handlers keep the
 * link rows in step with the material row. BeforeSave and AfterSave track the material name, so
 * that a rename can queue a stock article name update. The Replace button lets the user pick
 * another material and runs the injected replace process on it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Lock;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Material_Cod_Mat;
using NormeLin.Base.Matprofupd;
using NormeLin.Base.StockArticle;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Base.ReplaceProcess;
namespace Jalvavel.Forms.Base
{
	public class FormMaterialManager : FormStandardManager<FormMaterial>
	{
		/// <summary>
		/// Holds the material loaded by New or Open; every other table in this class is tied to its
		/// current row.
		/// </summary>
		private Material_Table materialTable = default;

		/// <summary>
		/// The row bound to bsMaterialRow; all handlers read MAT_ID and MAT_NAM from it.
		/// </summary>
		private Material_Row materialRow = default;

		private Equivalence_Table equivalenceTable = default;

		private Material_Cod_Table materialCodTable = default;

		private Material_Cod_Mat_Table materialCodMatTable = default;

		/// <summary>
		/// When null, btnReplace is hidden and OnReplaceClick throws instead of running a replace.
		/// </summary>
		private IReplaceMaterialProcess replaceMaterialProcess = default;

		/// <summary>
		/// Chains with a null process, so forms built this way never show the Replace button.
		/// </summary>
		public FormMaterialManager() : this((IReplaceMaterialProcess)null)
		{
		}

		/// <summary>
		/// Name as last opened or saved. BeforeSave compares against it to detect a rename; it is
		/// empty for a new material, so any non-empty name counts as changed.
		/// </summary>
		private string originalName = string.Empty;

		public FormMaterialManager(IReplaceMaterialProcess replaceProcess)
		{
			replaceMaterialProcess = replaceProcess;
			((BaseItem)base.Form.btnReplace).Visible = (object)replaceMaterialProcess != null;
			// The name and density boxes are passed to ChampObligatoire together.
			ChampObligatoire(new Control[2]
			{
				base.Form.tbMatNam,
				base.Form.tbmDensity
			});
			// The lock key is not known yet; Open sets it, and AfterSave sets it for a newly
			// created material.
			LockStandard = new LockStandard(((Control)base.Form).Name, global::bl.bfi(14577));
		}

		protected override void New(string Nom)
		{
			// Uses the same id -1 that Open falls back to for a non-numeric key; the new row is
			// built from the returned table's schema.
			materialTable = NormeLin.Base.Material.Material_Factory.GetById(-1, null);
			materialRow = new Material_Row((System.Data.DataTable)((Table<Material_Row>)materialTable).GetTable());
			// Truncates an over-long name: with a limit of 50, a 60-character name keeps its first
			// 50 characters. A null name is stored as is.
			if (Nom != null && Nom.Length > materialTable.MAT_NAM_LENGTH)
			{
				Nom = Nom.Substring(0, materialTable.MAT_NAM_LENGTH);
			}
			materialRow.MAT_NAM = Nom;
			((Table<Material_Row>)materialTable).NewRow(materialRow);
		}

		protected override void Open(string Key)
		{
			// A Key that does not parse as a number becomes -1, and the form works on the first
			// row of whatever table that returns.
			materialTable = NormeLin.Base.Material.Material_Factory.GetById(Key.ToInt32(-1), null);
			materialRow = ((Table<Material_Row>)materialTable).GetFirst();
			LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(((object)materialRow.MAT_ID).ToString());
			originalName = ((object)materialRow.MAT_NAM).ToString();
			// Loads the Matprofupd rows for this material and gives that table a primary key
			// before it is added to SpDatabase.
			materialTable.MatprofUpdTable = Matprofupd_Factory.GetByMatId(((object)materialRow.MAT_ID).ToInt32(-1), null);
			((Table<Matprofupd_Row>)materialTable.MatprofUpdTable).SetPrimaryKey(new string[] { global::bl.bfi(14547) });
		}

		protected override void BeforeOpenAndNew()
		{
			base.BeforeOpenAndNew();
			// Clears the name from the previous material so it does not carry over to the next
			// one.
			originalName = string.Empty;
		}

		/// <summary>
		/// Runs after every New and Open. Each call subscribes OnMaterialInsertedInDatabase on the
		/// current material table again.
		/// </summary>
		protected override void AfterOpenAndNew()
		{
			Company_Table compWithEquiv = null;
			bool havecompWithEquiv = false;
			// Replace is enabled only for an existing material in a writable form where
			// modification is allowed.
			base.Form.btnReplace.Enabled = isReadOnly == false && base.Function.bCreation == false && base.Function.bModification;
			base.Form.tabStrip.SelectedTab = base.Form.tiGeneral;
			base.Form.bsMaterialRow.DataSource = (object)materialRow;
			SpDatabase.Add((SOLVEVAN_Table)(object)materialTable);
			if (materialTable.MatprofUpdTable != null)
			{
				SpDatabase.Add((SOLVEVAN_Table)(object)materialTable.MatprofUpdTable);
			}
			base.Form.tbMatNam.MaxLength = materialTable.MAT_NAM_LENGTH;
			base.Form.tbMatDes.MaxLength = materialTable.MAT_DES_LENGTH;
			base.Form.tbShortCode.MaxLength = 15;
			// With one company the Param.EquivNuance setting decides; with several, it is true
			// only if at least one company uses equivalence nuances.
			havecompWithEquiv = Param.EquivNuance;
			if (CurrentCompany.Multi)
			{
				compWithEquiv = Company_Factory.GetCompanyWithEquivalenceNuance();
				havecompWithEquiv = compWithEquiv.Count > 0;
			}
			if (havecompWithEquiv)
			{
				// There are three loads: id -1 while creating, all companies' equivalences in
				// multi-company mode, or only the current company's otherwise.
				if (base.bEnCreation)
				{
					equivalenceTable = NormeLin.Base.Equivalence.Equivalence_Factory.GetEquivMaterialForMaterial(-1);
				}
				else if (CurrentCompany.Multi)
				{
					equivalenceTable = NormeLin.Base.Equivalence.Equivalence_Factory.GetEquivMaterialForMaterial(Convert.ToInt32(((object)materialRow.MAT_ID)));
				}
				else
				{
					equivalenceTable = NormeLin.Base.Equivalence.Equivalence_Factory.GetEquivMaterialForMaterialCpy(Convert.ToInt32(((object)materialRow.MAT_ID)), CurrentCompany.ID);
				}
				if (equivalenceTable != null)
				{
					SpDatabase.Add((SOLVEVAN_Table)(object)equivalenceTable);
					base.Form.NuanceequivalenceEditor.Type = EquivalenceType.Material;
					base.Form.NuanceequivalenceEditor.Mode = ExplorerModeEquivalence.Element;
					// In multi-company mode the editor gets the company list and materials for all
					// companies (-1); otherwise only the current company's materials.
					if (CurrentCompany.Multi)
					{
						base.Form.NuanceequivalenceEditor.CompanyTable = compWithEquiv;
						base.Form.NuanceequivalenceEditor.MaterialTable = NormeLin.Base.Material.Material_Factory.GetMaterialWithEquivalenceUse(-1, (NormeLin.ConnectionFlavorBase)null);
					}
					else
					{
						base.Form.NuanceequivalenceEditor.MaterialTable = NormeLin.Base.Material.Material_Factory.GetMaterialWithEquivalenceUse(CurrentCompany.ID, (NormeLin.ConnectionFlavorBase)null);
					}
					base.Form.NuanceequivalenceEditor.ID = Convert.ToInt32(((object)materialRow.MAT_ID));
					base.Form.NuanceequivalenceEditor.EquivalenceTable = equivalenceTable;
					// Loads the editor last, once Type, Mode, tables and ID have been set.
					base.Form.NuanceequivalenceEditor.LoadEditor();
				}
			}
			base.Form.tiUpgrade.Visible = havecompWithEquiv;
			materialCodTable = NormeLin.Base.Material_Cod.Material_Cod_Factory.GetByCpyId(CurrentCompany.ID, null);
			// A MAT_ID that does not convert (as may happen for a new row) falls back to 0.
			materialCodMatTable = NormeLin.Base.Material_Cod_Mat.Material_Cod_Mat_Factory.GetByMatId(((object)materialRow.MAT_ID).ToInt32(0));
			if (materialCodTable != null)
			{
				SpDatabase.Add((SOLVEVAN_Table)materialCodTable);
			}
			if (materialCodMatTable != null)
			{
				SpDatabase.Add((SOLVEVAN_Table)materialCodMatTable);
			}
			// The material code tab is shown, and its list filled, only when the PlateNesting
			// module is present.
			if (ModuleManager.Manager.HaveModule(Features.PlateNesting))
			{
				base.Form.tiMatCod.Visible = true;
				LoadMaterialCodes();
			}
			else
			{
				base.Form.tiMatCod.Visible = false;
			}
			((Table<Material_Row>)materialTable).OnAfterInsertRowInDatabase += OnMaterialInsertedInDatabase;
		}

		/// <summary>
		/// Deletes the equivalence, Matprofupd and code-link rows first, then the current material
		/// row.
		/// </summary>
		protected override void Delete(CancelEventArgs e)
		{
			if (equivalenceTable != null)
			{
				((Table<Equivalence_Row>)equivalenceTable).Delete(false);
			}
			if (materialTable.MatprofUpdTable != null)
			{
				((Table<Matprofupd_Row>)materialTable.MatprofUpdTable).Delete(false);
			}
			if (materialCodMatTable != null)
			{
				((Table<Material_Cod_Mat_Row>)materialCodMatTable).Delete(false);
			}
			((Table<Material_Row>)materialTable).DeleteRowCourant();
		}

		protected override void Cancel()
		{
			// A detached row was never added to the table, so the form falls back to the table's
			// first row and rebinds it.
			if (((Row)materialRow).State == System.Data.DataRowState.Detached)
			{
				materialRow = ((Table<Material_Row>)materialTable).GetFirst();
				base.Form.bsMaterialRow.DataSource = (object)materialRow;
			}
			// Rebuilds the code list so its checked state matches materialCodMatTable after the
			// cancel.
			LoadMaterialCodes();
		}

		protected override void FormVisible()
		{
			((Control)base.Form.tbMatNam).Focus();
		}

		protected override void BeforeSave(CancelEventArgs e)
		{
			base.BeforeSave(e);
			// Cleared on every save, so a command queued by an earlier save is not added again.
			SpDatabase.dbcExecAfterLastTable.Clear();
			if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement))
			{
				// Queues the stock article name update only with SuppliesManagement and only when
				// the name differs from originalName.
				if (originalName != ((object)materialRow.MAT_NAM).ToString())
				{
					SpDatabase.dbcExecAfterLastTable.Add(StockArticle_Factory.GetCommandUpdateMaterialName(((object)materialRow.MAT_ID).ToInt32(0), ((object)materialRow.MAT_NAM).ToString()));
				}
			}
		}

		protected override void AfterSave()
		{
			if (base.bEnCreation)
			{
				// A new material's lock key is set only now, because New never set it.
				LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(((object)materialRow.MAT_ID).ToString());
			}
			// Later saves compare against the name just saved.
			originalName = ((object)materialRow.MAT_NAM).ToString();
		}

		protected override void BeforeClose()
		{
			if (materialRow != null)
			{
				// A return value is built only for a row that is neither Added nor Detached.
				if (((Row)materialRow).State != System.Data.DataRowState.Added && ((Row)materialRow).State != System.Data.DataRowState.Detached)
				{
					Retour = new FormRetour(((object)materialRow.MAT_ID).ToString(), ((object)materialRow.MAT_NAM).ToString());
				}
			}
			if (equivalenceTable != null)
			{
				((Table<NormeLin.Base.Material.Material_Row>)materialTable).OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(OnMaterialInsertedInDatabase);
			}
			base.BeforeClose();
		}

		public override void Load()
		{
			base.Load();
			// Sets the material type box's UserControlCreationType to FormMaterialTypeManager.
			base.Form.dbstbMatTypId.UserControlCreationType = typeof(FormMaterialTypeManager);
		}

		protected override void HandleEvents()
		{
			// Attaches the Replace and code-list handlers; UnhandleEvents detaches the same three.
			base.HandleEvents();
			((BaseItem)base.Form.btnReplace).Click += OnReplaceClick;
			base.Form.sdMatCod.DestAdd += OnMaterialCodAdded;
			base.Form.sdMatCod.DestRemove += OnMaterialCodRemoved;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			((BaseItem)base.Form.btnReplace).Click -= OnReplaceClick;
			base.Form.sdMatCod.DestAdd -= OnMaterialCodAdded;
			base.Form.sdMatCod.DestRemove -= OnMaterialCodRemoved;
		}

		protected override void Trad()
		{
			base.Trad();
			// Translates the header text of the code list's source side.
			base.Form.sdMatCod.EnTeteSource = ValvoNia.Base.Traduction.TradWord(global::bl.bfi(16172));
		}

		/// <summary>
		/// Once the material row has been inserted, copies its MAT_ID onto every equivalence and
		/// code-link row. Link rows made while the material was new then point at the stored
		/// material.
		/// </summary>
		private void OnMaterialInsertedInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
		{
			if (equivalenceTable != null)
			{
				for (int i = 0; i < equivalenceTable.Count; i++)
				{
					((NormeLin.Table<NormeLin.Base.Equivalence.Equivalence_Row>)equivalenceTable)[i].MAT_ID = materialRow.MAT_ID;
				}
			}
			if (materialCodMatTable != null)
			{
				for (int j = 0; j < materialCodMatTable.Count; j++)
				{
					((NormeLin.Table<NormeLin.Base.Material_Cod_Mat.Material_Cod_Mat_Row>)materialCodMatTable)[j].MAT_ID = materialRow.MAT_ID;
				}
			}
		}

		private void LoadMaterialCodes()
		{
			// Fills the list with every code of the current company and flags a code when a link
			// row exists for that code and this material. For example, with codes 3 and 7 and a
			// single link row (7, material), only 7 is flagged.
			base.Form.sdMatCod.Clear();
			if (materialCodTable != null && materialCodMatTable != null)
			{
				foreach (Material_Cod_Row item in (ValvoNia.Base.Collections.SortableBindingList<Material_Cod_Row>)materialCodTable)
				{
					base.Form.sdMatCod.AddToListView(((object)item.MAT_COD_ID).ToString(), ((object)item.MAT_COD_NAM).ToString(), ((Table<Material_Cod_Mat_Row>)materialCodMatTable).FindPrimaryKey(item.MAT_COD_ID, materialRow.MAT_ID) != null);
				}
			}
			else
			{
				((Control)base.Form.pnlMatCod).Enabled = false;
			}
		}

		/// <summary>
		/// Removes the link row for the moved code and this material; if no such row exists,
		/// nothing changes.
		/// </summary>
		private void OnMaterialCodRemoved(object sender, SPRowMoveEventArgs e)
		{
			Material_Cod_Mat_Row mcm = ((Table<Material_Cod_Mat_Row>)materialCodMatTable).FindPrimaryKey(((object)e.Key).ToInt32(0), materialRow.MAT_ID);
			if (mcm != null)
			{
				((Collection<Material_Cod_Mat_Row>)materialCodMatTable).Remove(mcm);
			}
		}

		/// <summary>
		/// Adds a new link row pairing the moved code's key (0 if it does not parse) with the
		/// current material.
		/// </summary>
		private void OnMaterialCodAdded(object sender, SPRowMoveEventArgs e)
		{
			Material_Cod_Mat_Row mcm = new Material_Cod_Mat_Row((System.Data.DataTable)((Table<Material_Cod_Mat_Row>)materialCodMatTable).GetTable());
			mcm.MAT_COD_ID = ((object)e.Key).ToInt32(0);
			mcm.MAT_ID = materialRow.MAT_ID;
			((Table<Material_Cod_Mat_Row>)materialCodMatTable).NewRow(mcm);
		}

		/// <summary>
		/// Logs the click, then continues only when ForceUserToSave returns true. The user picks
		/// the replacement material in a select dialog, and the process then runs with the old and
		/// new ids. Any exception, including the null-process and null-row cases below, is shown in
		/// a message box.
		/// </summary>
		private void OnReplaceClick(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(base.Form.btnReplace);
			try
			{
				if (ForceUserToSave())
				{
					if (replaceMaterialProcess != null)
					{
						if (materialRow != null)
						{
							using (FormDbSelectManager frmRepl = new FormDbSelectManager(false))
							{
								frmRepl.ModeRequete = true;
								frmRepl.Requete = NormeLin.Base.Material.Material_Factory.GetQueryForOnlyNameAndDescription(((object)materialRow.MAT_ID).ToInt32(0));
								frmRepl.Champ = global::bl.bfi(15491);
								frmRepl.ChampCle = global::bl.bfi(16368);
								frmRepl.Table = global::bl.bfi(16343);
								frmRepl.Title = ValvoNia.Base.Traduction.TradWord(global::bl.bfi(16377));
								frmRepl.Load();
								if (frmRepl.ShowDialog() == System.Windows.Forms.DialogResult.OK)
								{
									ReplaceArgs agrs = new ReplaceArgs();
									// The stock question is asked only with SuppliesManagement, a
									// StockLinkId of 0 or less, and stock articles that use this
									// material. Cancel aborts, Yes sets ReplaceInStock, and No
									// continues with stock left as it is.
									if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && Param.StockLinkId <= 0 && StockArticle_Factory.GetByMaterialId(((object)materialRow.MAT_ID).ToInt32(0), (NormeLin.ConnectionFlavorBase)null).Count > 0)
									{
										System.Windows.Forms.DialogResult answer = ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(global::bl.bfi(15591)), ValvoNia.Base.Traduction.TradWord(base.Form.Titre), SP_Message_Image.Question, MessageBoxButtons.YesNoCancel);
										if (answer == System.Windows.Forms.DialogResult.Cancel)
										{
											return;
										}
										if (answer == System.Windows.Forms.DialogResult.Yes)
										{
											agrs.ReplaceInStock = true;
										}
									}
									using (FormProcess process = new FormProcess((Jalvavel.Processes.IApplicationProcess)(object)replaceMaterialProcess, false, false, false, false))
									{
										agrs.OldId = ((object)materialRow.MAT_ID).ToInt32(0);
										// ValeurCle is the key the user picked in the select
										// dialog.
										agrs.NewId = frmRepl.ValeurCle;
										process.RunWorkerAsync((object)agrs);
									}
								}
							}
							return;
						}
						throw new InvalidOperationException(global::bl.bfi(15566));
					}
					throw new InvalidOperationException(global::bl.bfi(804));
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}
	}
}
