/*
 * Keeps the project row's cached contact name and address string in step with the first project
 * address, pushes the project category onto its drawings once the project row is added, and guards
 * deleting and saving. The two list handlers react only to changes at index 0, so the first
 * address row is the one the project row shows. Delete and BeforeSave share projectRow, the lock
 * fields and the related tables with the rest of the partial class. In BeforeSave the checks run
 * in a fixed order, and once one sets e.Cancel the later steps are skipped.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Address;
using NormeLin.Base.Contact;
using NormeLin.Base.Contract;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Address;
using NormeLin.Base.Project_Contact;
using NormeLin.Base.Project_Fbk_Typ;
using NormeLin.Base.Project_Status_Evol;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Drawing_Status_Evol;
using NormeLin.Plm.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm;
namespace Jalvavel.Forms.Plm;

public partial class FormProjectManager : FormStandardManager<FormProject>, ILockField
{
	private void OnProjectAddressListChanged(object sender, ListChangedEventArgs e)
	{
		// Only the first address row is copied into projectRow, so edits to any other row are
		// ignored here.
		if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == 0)
		{
			Project_Address_Row project_Address_Row = projectAddressTable[e.NewIndex];
			if (e.PropertyDescriptor.Name == "CAD_NAM")
			{
				projectRow.CAD_NAM = project_Address_Row.CAD_NAM;
			}
		}
		else if (e.ListChangedType == ListChangedType.ItemDeleted && e.NewIndex == 0)
		{
			// When the first row is deleted, the row that moved up to index 0 becomes the source.
			// With three addresses, deleting index 0 makes the former index 1 the one shown.
			if (projectAddressTable.Count > 0)
			{
				Project_Address_Row project_Address_Row2 = projectAddressTable[0];
				projectRow.CAD_NAM = project_Address_Row2.CAD_NAM;
				projectRow.ADR_STR = project_Address_Row2.GetAddressRow().ToViewAddressString();
			}
			else
			{
				// With no addresses left, both cached fields are cleared so they don't keep the
				// deleted row's values.
				projectRow.CAD_NAM = string.Empty;
				projectRow.ADR_STR = string.Empty;
			}
		}
	}

	private void OnAddressListChanged(object sender, ListChangedEventArgs e)
	{
		if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == 0)
		{
			// Reads the first row of the linked address table, which mirrors the index-0 check on
			// the project address list.
			Address_Row address_Row = projectAddressTable.AddressTable[e.NewIndex];
			// Only these address fields feed the display string. Changes to any other column don't
			// rebuild ADR_STR.
			if (e.PropertyDescriptor.Name == "ADR_NAM" || e.PropertyDescriptor.Name == "ADR_VIL" || e.PropertyDescriptor.Name == "ADR_STR" || e.PropertyDescriptor.Name == "ADR_BP" || e.PropertyDescriptor.Name == "ADR_CP" || e.PropertyDescriptor.Name == "AdO_AdO_LibVil")
			{
				projectRow.ADR_STR = address_Row.GetAddressRow().ToViewAddressString();
			}
		}
	}

	private void OnProjectRowAdded(object sender, RowAddedEventArgs e)
	{
		sortApplied = true;
		// ToInt32(0) turns a missing id into 0, so a project without a positive id skips the
		// drawing update.
		if (projectRow.COM_ID.ToInt32(0) > 0)
		{
			Drawing_Table drawingTable = Drawing_Factory.GetByProjectId(Convert.ToInt32(projectRow.COM_ID));
			if (drawingTable != null)
			{
				drawingTable.DrawingStatusEvolTable = Drawing_Status_Evol_Factory.GetByDwgIdWithNam(-1);
				((Table<Drawing_Status_Evol_Row>)drawingTable.DrawingStatusEvolTable).GetTable().Columns["DSE_NXT_DWG_STS"].AllowDBNull = true;
				// Each drawing returned for the project's status gets the project's category.
				foreach (Drawing_Row item in FormGestionAffaireManager.GetDrawingsStatusToChangeFromProjectStatus(projectRow, drawingTable))
				{
					item.DWG_CAT = projectRow.COM_CATint;
				}
				((Table<Drawing_Row>)drawingTable).FactorySave();
				((Table<Drawing_Status_Evol_Row>)drawingTable.DrawingStatusEvolTable).FactorySave();
			}
		}
	}

	protected override void Delete(CancelEventArgs e)
	{
		// An unsaved project yields 0 here, so HasFeedback is not queried for it.
		int num = projectRow.COM_ID.ToInt32(0);
		if (num > 0 && Project_Factory.HasFeedback(num))
		{
			// OK lets the deletion go ahead despite the warning. Any other answer cancels it.
			if (ElnoRa.MessageBox.Show(Traduction.TradWord("vous ne pouvez pas supprimer cette affaire ") + Traduction.TradWord("puisqu'elle contient des travaux ") + Traduction.TradWord("ou des fiches d'avancement d'activités") + " ...", Traduction.TradWord("Etes vous sûr ") + "?", SP_Message_Image.Warning, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				e.Cancel = true;
				return;
			}
		}
		// Only when the lock allows it are the status history tables removed, then the project
		// row, then its addresses. Otherwise the deletion is cancelled.
		if (NormeLin.Base.Lock.LockFonction.CanDeleteContractElement(m_Lock))
		{
			if (projectStatusEvolTable != null)
			{
				base.SpDatabase.Remove(projectStatusEvolTable);
			}
			if (projectTable.ProjectStatusEvolTable != null)
			{
				((Table<Project_Row>)projectTable).Database.Remove(projectTable.ProjectStatusEvolTable);
			}
			if (projectRow != null)
			{
				((Collection<Project_Row>)projectTable).Remove(projectRow);
			}
			((Table<Project_Address_Row>)projectAddressTable).Delete(false);
		}
		else
		{
			e.Cancel = true;
		}
	}

	protected override void BeforeSave(CancelEventArgs e)
	{
		Action action = eme;
		// Cleared on every save so that commands queued by an earlier save don't run again.
		base.SpDatabase.dbcExecAfterLastTable.Clear();
		// The project type checks run only when COM_STD was edited.
		if (((Table<Project_Row>)Projecttable).IsFieldUpdate(((Row)projectRow).DataRow, "COM_STD"))
		{
			if (projectRow.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standard)
			{
				// Turning an existing Standard project into Default or SubContracting needs the
				// factory's approval first.
				if (!base.bEnCreation && ((Row)projectRow).DataRow["COM_STD", DataRowVersion.Original].ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Standard && (projectRow.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Default || projectRow.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.SubContracting) && projectRow.COM_ID.ToInt32(-1) > 0)
				{
					e.Cancel = !Project_Factory.CanConvertStdProjectToAnyOtherProjectType(projectRow.COM_ID.ToInt32(0));
					if (e.Cancel)
					{
						ElnoRa.MessageBox.Show(Traduction.TradWord("le type de cette affaire ne peut pas être modifié car des activités ou des") + Traduction.TradWord(" références sont verrouillées") + " ...", Traduction.TradWord("type de l'affaire") + " :", SP_Message_Image.Error);
					}
				}
				if (!e.Cancel && projectRow.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.SubContracting)
				{
					// SubContracting needs an explicit OK. After that the equivalence values are
					// zeroed and both equivalence tables are deleted.
					e.Cancel = ElnoRa.MessageBox.Show(Traduction.TradWord("le type de cette affaire va être modifié.") + Environment.NewLine + Traduction.TradWord("voulez vous poursuivre ") + Traduction.TradWord(" ces modifications") + " ...", Traduction.TradWord("type de l'affaire") + ":", SP_Message_Image.Warning, MessageBoxButtons.OKCancel, false) != DialogResult.OK;
					if (!e.Cancel)
					{
						projectRow.COM_MAT_EQUIV = 0;
						projectRow.COM_PRF_EQUIV = 0;
						if (equivalenceTable != null)
						{
							equivalenceTable.Delete(false);
						}
						if (secondEquivalenceTable != null)
						{
							secondEquivalenceTable.Delete(false);
						}
						action();
					}
				}
			}
			else
			{
				// Switching a saved project to Standard is checked by the factory. A new project
				// skips the check and runs the stored action directly.
				if (projectRow.COM_ID.ToInt32(-1) > 0)
				{
					e.Cancel = !Project_Factory.CanUsedAsStdProject(projectRow.COM_ID.ToInt32(-1));
					if (e.Cancel)
					{
						ElnoRa.MessageBox.Show(Traduction.TradWord("pour ce type d'affaire vous ne pouvez pas modifier son type"), Traduction.TradWord("type de l'affaire") + " :");
					}
				}
				if (!e.Cancel)
				{
					action();
				}
			}
		}
		if (!e.Cancel && projectRow.COM_ID.ToInt32(0) > 0)
		{
			// Compares the category as loaded with the current one. The detail lines returned go
			// into the message body.
			int intCatOrigine = projectRow.DataRow["COM_CAT", DataRowVersion.Original].ToInt32(0);
			(bool Item1, string[] Item2) tuple = CanChangeProjectStatusWithDetail(projectRow.COM_ID.ToInt32(0), intCatOrigine, projectRow.COM_CATint);
			var (flag, pItems) = tuple;
			if (!flag)
			{
				string sMessage = Traduction.TradWord("Cette affaire ne peut pas changer de statut ... (important consulter le log) ") + Environment.NewLine + Traduction.TradWord("Continuer quand même") + " ?";
				ElnoRa.MessageBox.Show(sMessage, Traduction.TradWord("modification impossible"), SP_Message_Image.Error, string.Join(Environment.NewLine, pItems), (string)null);
			}
			e.Cancel = !flag;
		}
		if (!e.Cancel)
		{
			// The category is read as a drawing status. Only these three values ask for
			// confirmation, and pressing Cancel stops the save.
			switch ((DrawingStatus)Convert.ToInt32(projectRow.COM_CAT))
			{
			case DrawingStatus.Termine:
				e.Cancel = ElnoRa.MessageBox.Show(Traduction.TradWord("cette affaire sera cloturée et elle ne pourra plus évoluée, utiliser le status annullée si vous voulez revenir en arrière"), Traduction.TradWord("Etes vous sûr ") + "?", SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
				break;
			case DrawingStatus.Abandonne:
				e.Cancel = ElnoRa.MessageBox.Show(Traduction.TradWord("le poursuit de cette affaire va s'arrêter et elle ne sera plus visible"), Traduction.TradWord("Etes vous sûr ") + "?", SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
				break;
			case DrawingStatus.Archive:
				e.Cancel = ElnoRa.MessageBox.Show(Traduction.TradWord("le status annullé va rendre cette affaire inactive"), Traduction.TradWord("Etes vous sûr ") + "?", SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
				break;
			}
		}
		if (!e.Cancel)
		{
			// Without an external project table, the save takes a lock on the contract id. On
			// success the old project lock is released and replaced by the new one. On failure an
			// error is shown on the contract field.
			if (externalProjectTable == null)
			{
				LockKey key = LockKey.Key(((Project_Base_Row)projectRow).CNT_ID.ToString());
				Lock newLock = null;
				if (NormeLin.Base.Lock.LockFonction.AddVerrou(LockType.Standard, base.Name, "CNT_ID", key, out newLock) != Verrou.LockOk)
				{
					SetError(base.Form.dbstbContract, NormeLin.Base.Lock.LockFonction.GetLockTradText(LockMessageBoxText.EnregistrementVerrouille), true);
				}
				else
				{
					NormeLin.Base.Lock.LockFonction.DelVerrou(projectLock);
					projectLock = newLock;
				}
			}
			// Renaming an existing project also renames its contract, unless afficheContract is
			// set. For example, a project named "Alpha " in company 3 gives the contract name
			// "Alpha Devis 3".
			if (!afficheContract && !base.bEnCreation && ((Row)projectRow).DataRow["COM_NAM", DataRowVersion.Original].ToString().Trim() != ((Project_Base_Row)projectRow).COM_NAM.ToString().Trim())
			{
				contractRow.CNT_NAM = ((Project_Base_Row)projectRow).COM_NAM.ToString().Trim() + " Devis " + ValvoNia.Base.CurrentCompany.ID;
			}
			// An equivalence table whose first row has no COM_ID is taken out of the database so
			// it isn't saved.
			if (equivalenceTable != null && SpDatabase.Contains(equivalenceTable) && equivalenceTable.Count > 0 && equivalenceTable[0].COM_ID == DBNull.Value)
			{
				SpDatabase.Remove(equivalenceTable);
			}
			if (secondEquivalenceTable != null && SpDatabase.Contains(secondEquivalenceTable) && secondEquivalenceTable.Count > 0 && secondEquivalenceTable[0].COM_ID == DBNull.Value)
			{
				SpDatabase.Remove(secondEquivalenceTable);
			}
		}
		// When project contacts changed, contact rows with PC_PRM_STT = 1 are removed from
		// contactTable.
		if (!e.Cancel && contactTable != null && projectContactTable != null && projectContactTable.IsUpdate(false) && ((Table<Contact_Row>)contactTable).SelectDataRows("PC_PRM_STT = 1") is DataRow[] array)
		{
			DataRow[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				DataRow dataRow = array2[i];
				((Collection<Contact_Row>)contactTable).Remove(dataRow.ToSpRow<Contact_Row>());
			}
		}
		// Pending feedback-type changes on an existing project set the flag and return early,
		// which skips the end-date check below.
		if (!base.bEnCreation && !e.Cancel && projectFeedbackTypeTable != null && ((Table<Project_Fbk_Typ_Row>)projectFeedbackTypeTable).GetDataTable().GetChanges()?.Rows?.Count > 0)
		{
			FlagProjectFeedbackTypeChanged = true;
			return;
		}
		// A changed, non-null production end date on an existing project also sets the flag.
		if (!base.bEnCreation && !e.Cancel && projectRow?.COM_FIN_PROD.IsNullOrDbNull() == false && !object.Equals(((Row)projectRow).DataRow["COM_FIN_PROD", DataRowVersion.Original], ((Row)projectRow).DataRow["COM_FIN_PROD", DataRowVersion.Current]))
		{
			FlagProjectFeedbackTypeChanged = true;
		}
	}
}
