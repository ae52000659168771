using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Forms.Plm;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Activity;
using NormeLin.Base.Activity_Status_Evol;
using NormeLin.Base.Address;
using NormeLin.Base.Contact;
using NormeLin.Base.Contract;
using NormeLin.Base.Contract_Price_Evol;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Eri;
using NormeLin.Base.Eri_Status_Evol;
using NormeLin.Base.Eri_Status_Evol.Comparer;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Activity;
using NormeLin.Base.Project_Address;
using NormeLin.Base.Project_Budget;
using NormeLin.Base.Project_Budget_Evol;
using NormeLin.Base.Project_Contact;
using NormeLin.Base.Project_Eri;
using NormeLin.Base.Project_Eri_No_Precluded;
using NormeLin.Base.Project_Fbk_Typ;
using NormeLin.Base.Project_Status_Evol;
using NormeLin.Base.Request_Control_Type.Comparers;
using NormeLin.Base.Request_Limit;
using NormeLin.Plm.Affair_Request;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Drawing_Request;
using NormeLin.Plm.Drawing_Status_Evol;
using NormeLin.Plm.Drawing_Status_Evol.Args;
using NormeLin.Plm.Drawing_Status_Evol.Comparers;
using NormeLin.Plm.Drawing_Status_Evol.Transformation;
using NormeLin.Plm.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Parametre;
using Jalvavel.Forms.Plm.Plan;
using ZalneBex.Enums;
using Jalvavel.Processes.Base.ERI;
using Jalvavel.Processes.Base.PLM.Project;
using Jalvavel.Processes.Base.Project;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Drawing;
using Jalvavel.Processes.Plm.Project;
using Jalvavel.Processes.Plm.Project.Cartouche;
namespace Jalvavel.Forms.Plm;

public partial class FormProjectManager : FormStandardManager<FormProject>, ILockField
{
	private void OnProjectAddressListChanged(object sender, ListChangedEventArgs e)
	{
		// Only the first project address row feeds the summary on the project row, so edits to any
		// later row are ignored here.
		if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == 0)
		{
			Project_Address_Row project_Address_Row = ehr[e.NewIndex];
			if (e.PropertyDescriptor.Name == "CAD_NAM")
			{
				ehn.CAD_NAM = project_Address_Row.CAD_NAM;
			}
		}
		else if (e.ListChangedType == ListChangedType.ItemDeleted && e.NewIndex == 0)
		{
			// When the first address is removed, the next row moves into index 0 and becomes the
			// summary source; with no rows left, the summary fields are emptied rather than left
			// stale.
			if (ehr.Count > 0)
			{
				Project_Address_Row project_Address_Row2 = ehr[0];
				ehn.CAD_NAM = project_Address_Row2.CAD_NAM;
				ehn.ADR_STR = project_Address_Row2.GetAddressRow().ToViewAddressString();
			}
			else
			{
				ehn.CAD_NAM = string.Empty;
				ehn.ADR_STR = string.Empty;
			}
		}
	}

	private void OnAddressListChanged(object sender, ListChangedEventArgs e)
	{
		// Address rows sit in a table separate from the project address rows, so this keeps the
		// summary text in step when the street, town or postal fields of the first address change.
		if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == 0)
		{
			Address_Row address_Row = ehr.AddressTable[e.NewIndex];
			if (e.PropertyDescriptor.Name == "ADR_NAM" || e.PropertyDescriptor.Name == "ADR_VIL" || e.PropertyDescriptor.Name == "ADR_STR" || e.PropertyDescriptor.Name == "ADR_BP" || e.PropertyDescriptor.Name == "ADR_CP" || e.PropertyDescriptor.Name == "AdO_AdO_LibVil")
			{
				ehn.ADR_STR = address_Row.GetAddressRow().ToViewAddressString();
			}
		}
	}

	private void OnProjectRowAdded(object sender, RowAddedEventArgs e)
	{
		// Set before the drawing lookup, so it holds even when the project has no saved id yet.
		ejg = true;
		if (ehn.COM_ID.ToInt32(0) > 0)
		{
			Drawing_Table drawingTable = Drawing_Factory.GetByProjectId(Convert.ToInt32(ehn.COM_ID));
			if (drawingTable != null)
			{
				// Status history for id -1 serves as an empty table with the right schema, so only
				// the status changes made below get saved.
				drawingTable.DrawingStatusEvolTable = Drawing_Status_Evol_Factory.GetByDwgIdWithNam(-1);
				((Table<Drawing_Status_Evol_Row>)drawingTable.DrawingStatusEvolTable).GetTable().Columns["DSE_NXT_DWG_STS"].AllowDBNull = true;
				// Drawings selected from the project's status are moved to the project's category,
				// then drawings are saved before their status history rows.
				foreach (Drawing_Row item in FormGestionAffaireManager.GetDrawingsStatusToChangeFromProjectStatus(ehn, drawingTable))
				{
					item.DWG_CAT = ehn.COM_CATint;
				}
				((Table<Drawing_Row>)drawingTable).FactorySave();
				((Table<Drawing_Status_Evol_Row>)drawingTable.DrawingStatusEvolTable).FactorySave();
			}
		}
	}

	protected override void Delete(CancelEventArgs e)
	{
		// A project without a saved id has no recorded work, so the feedback check and its warning
		// are skipped.
		int num = ehn.COM_ID.ToInt32(0);
		if (num > 0 && Project_Factory.HasFeedback(num))
		{
			// Anything other than OK keeps the project; OK goes on to the contract lock check,
			// which can still block the delete.
			if (ElnoRa.MessageBox.Show(Traduction.TradWord("vous ne pouvez pas supprimer cette affaire ") + Traduction.TradWord("puisqu'elle contient des travaux ") + Traduction.TradWord("ou des fiches d'avancement d'activités") + " ...", Traduction.TradWord("Etes vous sûr ") + "?", SP_Message_Image.Warning, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				e.Cancel = true;
				return;
			}
		}
		if (NormeLin.Base.Lock.LockFonction.CanDeleteContractElement(m_Lock))
		{
			if (ejf != null)
			{
				// Related tables are detached from the database first, so the save does not write
				// rows that belong to the removed project.
				base.SpDatabase.Remove(ejf);
			}
			if (ehm.ProjectStatusEvolTable != null)
			{
				((Table<Project_Row>)ehm).Database.Remove(ehm.ProjectStatusEvolTable);
			}
			if (ehn != null)
			{
				((Collection<Project_Row>)ehm).Remove(ehn);
			}
			((Table<Project_Address_Row>)ehr).Delete(active_row: false);
		}
		else
		{
			e.Cancel = true;
		}
	}

	protected override void BeforeSave(CancelEventArgs e)
	{
		Action action = eme;
		// Cleared at the start of every save so actions queued by an earlier attempt cannot run
		// twice.
		base.SpDatabase.dbcExecAfterLastTable.Clear();
		if (((Table<Project_Row>)Projecttable).IsFieldUpdate(((Row)ehn).DataRow, "COM_STD"))
		{
			if (ehn.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.STD)
			{
				// Turning a standard project into a normal or BR_ST one needs a saved id and is
				// refused when activities or references are locked.
				if (!base.bEnCreation && ((Row)ehn).DataRow["COM_STD", DataRowVersion.Original].ToEnumType<ProjectTypeStd>() == ProjectTypeStd.STD && (ehn.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.NORMAL || ehn.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.BR_ST) && ehn.COM_ID.ToInt32(-1) > 0)
				{
					e.Cancel = !Project_Factory.CanConvertStdProjectToAnyOtherProjectType(ehn.COM_ID.ToInt32(0));
					if (e.Cancel)
					{
						ElnoRa.MessageBox.Show(Traduction.TradWord("le type de cette affaire ne peut pas être modifié car des activités ou des") + Traduction.TradWord(" références sont verrouillées") + " ...", Traduction.TradWord("type de l'affaire") + " :", SP_Message_Image.Error);
					}
				}
				if (!e.Cancel && ehn.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.BR_ST)
				{
					// The switch to BR_ST resets both equivalence values and deletes their tables,
					// so the user must confirm it first.
					e.Cancel = ElnoRa.MessageBox.Show(Traduction.TradWord("le type de cette affaire va être modifié.") + Environment.NewLine + Traduction.TradWord("voulez vous poursuivre ") + Traduction.TradWord(" ces modifications") + " ...", Traduction.TradWord("type de l'affaire") + ":", SP_Message_Image.Warning, MessageBoxButtons.OKCancel, false) != DialogResult.OK;
					if (!e.Cancel)
					{
						ehn.COM_MAT_EQUIV = 0;
						ehn.COM_PRF_EQUIV = 0;
						if (eir != null)
						{
							eir.Delete(active_row: false);
						}
						if (eis != null)
						{
							eis.Delete(active_row: false);
						}
						action();
					}
				}
			}
			else
			{
				// A new project with no id can become standard without the server check.
				if (ehn.COM_ID.ToInt32(-1) > 0)
				{
					e.Cancel = !Project_Factory.CanUsedAsStdProject(ehn.COM_ID.ToInt32(-1));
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
		if (!e.Cancel && ehn.COM_ID.ToInt32(0) > 0)
		{
			// The original category is compared with the current one, so this check runs on every
			// save of an existing project, including saves where the status did not change.
			int intCatOrigine = ehn.DataRow["COM_CAT", DataRowVersion.Original].ToInt32(0);
			(bool Item1, string[] Item2) tuple = CanChangeProjectStatusWithDetail(ehn.COM_ID.ToInt32(0), intCatOrigine, ehn.COM_CATint);
			var (flag, pItems) = tuple;
			if (!flag)
			{
				string sMessage = Traduction.TradWord("Cette affaire ne peut pas changer de statut ... (important consulter le log) ") + Environment.NewLine + Traduction.TradWord("Continuer quand même") + " ?";
				ElnoRa.MessageBox.Show(sMessage, Traduction.TradWord("modification impossible"), SP_Message_Image.Error, string.Join(Environment.NewLine, pItems), (string)null);
			}
			// The message offers to continue, but the save is cancelled whatever button is
			// pressed, because only the flag decides.
			e.Cancel = !flag;
		}
		if (!e.Cancel)
		{
			switch ((DrawingStatus)Convert.ToInt32(ehn.COM_CAT))
			{
			case DrawingStatus.CLOSED:
				// Final statuses ask for confirmation; only an explicit Cancel stops the save.
				e.Cancel = ElnoRa.MessageBox.Show(Traduction.TradWord("cette affaire sera cloturée et elle ne pourra plus évoluée, utiliser le status annullée si vous voulez revenir en arrière"), Traduction.TradWord("Etes vous sûr ") + "?", SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
				break;
			case DrawingStatus.CANCELED:
				e.Cancel = ElnoRa.MessageBox.Show(Traduction.TradWord("le poursuit de cette affaire va s'arrêter et elle ne sera plus visible"), Traduction.TradWord("Etes vous sûr ") + "?", SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
				break;
			case DrawingStatus.ANNULE:
				e.Cancel = ElnoRa.MessageBox.Show(Traduction.TradWord("le status annullé va rendre cette affaire inactive"), Traduction.TradWord("Etes vous sûr ") + "?", SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
				break;
			}
		}
		if (!e.Cancel)
		{
			// The contract lock is taken only when none is held. On success the old lock is
			// released and replaced; on failure the contract field is only marked in error and the
			// save goes on.
			if (ehq == null)
			{
				LockKey key = LockKey.Key(((Project_Base_Row)ehn).CNT_ID.ToString());
				Lock newLock = null;
				if (NormeLin.Base.Lock.LockFonction.AddVerrou(LockType.CONTRACT, base.Name, "CNT_ID", key, ref newLock) != Verrou.OK)
				{
					SetError(base.Form.dbstbContract, NormeLin.Base.Lock.LockFonction.GetLockTradText(LockMessageBoxText.DELETE2), true);
				}
				else
				{
					NormeLin.Base.Lock.LockFonction.DelVerrou(eip);
					eip = newLock;
				}
			}
			// A rename of an existing project also renames the quote contract to "<name> Devis
			// <company id>".
			if (!eif && !base.bEnCreation && ((Row)ehn).DataRow["COM_NAM", DataRowVersion.Original].ToString().Trim() != ((Project_Base_Row)ehn).COM_NAM.ToString().Trim())
			{
				ehp.CNT_NAM = ((Project_Base_Row)ehn).COM_NAM.ToString().Trim() + " Devis " + ValvoNia.Base.CurrentCompany.ID;
			}
			// Equivalence tables whose first row has no project id are kept out of the save.
			if (eir != null && SpDatabase.Contains(eir) && eir.Count > 0 && eir[0].COM_ID == DBNull.Value)
			{
				SpDatabase.Remove(eir);
			}
			if (eis != null && SpDatabase.Contains(eis) && eis.Count > 0 && eis[0].COM_ID == DBNull.Value)
			{
				SpDatabase.Remove(eis);
			}
		}
		// Contacts flagged PC_PRM_STT = 1 are removed from the list before saving whenever the
		// contact link table has changes.
		if (!e.Cancel && ejd != null && ejc != null && ejc.IsUpdate(false) && ((Table<Contact_Row>)ejd).SelectDataRows("PC_PRM_STT = 1") is DataRow[] array)
		{
			DataRow[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				DataRow dataRow = array2[i];
				((Collection<Contact_Row>)ejd).Remove(dataRow.ToSpRow<Contact_Row>());
			}
		}
		// A change to the feedback types returns early, so the production end date check below is
		// skipped in that case.
		if (!base.bEnCreation && !e.Cancel && ehs != null && ((Table<Project_Fbk_Typ_Row>)ehs).GetDataTable().GetChanges()?.Rows?.Count > 0)
		{
			FlagProjectFeedbackTypeChanged = true;
			return;
		}
		// The flag is raised only when the production end date is set and differs from the value
		// it had when it was loaded.
		if (!base.bEnCreation && !e.Cancel && ehn?.COM_FIN_PROD.IsNullOrDbNull() == false && !object.Equals(((Row)ehn).DataRow["COM_FIN_PROD", DataRowVersion.Original], ((Row)ehn).DataRow["COM_FIN_PROD", DataRowVersion.Current]))
		{
			FlagProjectFeedbackTypeChanged = true;
		}
	}
}
