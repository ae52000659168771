/*
 * Opens the modal managers for workstations, sites, departments, stocks, connections, tooling and
 * production groups from the workflow form, then updates local data and the sidebar. OpenList
 * checks the needed function right, asks the user to save pending edits, stores the open type and
 * the two elements in fields, then builds, configures and shows the matching manager. After it
 * closes, OpenList detaches the cancel handlers, may reload workstation parameters, refreshes
 * table state and re-sorts the sidebar panel. OpenConnection turns a connection's endpoints into
 * elements and calls OpenList. The three lookup methods scan sidebar sub-items for the item bound
 * to a given data row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Tooling;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsPathViewView;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Base;
using Jalvavel.Forms.Data;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using NormeLin.Plm.WSPARAM;

namespace Jalvavel.Forms.Plm
{
	/// <summary>
	/// Description résumée de FormWorkflowBaseManager.
	/// </summary>
	public abstract partial class FormWorkflowBaseManager<T> : FormStandardManager<T>
		where T : FormWorkflowBase
	{
		/// <summary>
		/// Only GrpFab, Tooling and Workstation return silently when their function right is null;
		/// Site, Departement and Stock also use workstationFunction, but this first switch does not
		/// check it.
		/// </summary>
		private void OpenList(OpenType pObjectType, Element pEleStart, Element pEleEnd)
		{
			ManagedForm frm = null;
			switch (pObjectType)
			{
				case OpenType.GrpFab :
					if (grpFabFunction == null)
					{
						return;
					}
					break;

				case OpenType.Tooling :
					if (toolingFunction == null)
					{
						return;
					}
					break;

				case OpenType.Workstation :
					if (workstationFunction == null)
					{
						return;
					}
					break;
			}

			if (Form.tsBtnSave.Enabled)
			{
				AskUserToSave();
			}

			// This is a second check rather than an else, so after AskUserToSave the dialog opens
			// only if Save is now disabled; edits left unsaved block the opening.
			if (!Form.tsBtnSave.Enabled)
			{
				BeginOpenDialog();

				// These values go into fields, so they remain set after this method returns.
				openType = pObjectType;
				firstElement = pEleStart;
				secondElement = pEleEnd;

				switch (pObjectType)
				{
					case OpenType.Site :
					case OpenType.Departement :
					case OpenType.Workstation :
					case OpenType.Stock :
						// Workstation keeps this default; the inner switch maps only Site,
						// Departement and Stock to their own modes.
						FormWorkstationMode workstationMode = FormWorkstationMode.Workstation;
						switch (pObjectType)
						{
							case OpenType.Site :
								workstationMode = FormWorkstationMode.Site;
								break;

							case OpenType.Departement :
								workstationMode = FormWorkstationMode.Departement;
								break;

							case OpenType.Stock :
								workstationMode = FormWorkstationMode.Stock;
								break;
						}

						Function func = new Function(workstationFunction);
						FormWorkstationManager managerWrkstn = new FormWorkstationManager(workstationMode);
						managerWrkstn.SiteRight = siteRight;
						managerWrkstn.Load();
						managerWrkstn.WorkflowMode = Form.mode;
						managerWrkstn.SetDroits(workstationFunction);
						managerWrkstn.WorkstationViewTableEnter = workstationViewTable;
						managerWrkstn.DisableBtnNextDbInput = true;
						frm = managerWrkstn;

						// These handlers are attached only while the dialog is open and are
						// detached again after OpenModalManagedForm returns.
						workstationViewTable.BeforeCancel += new System.EventHandler(workflow_BeforeCancel);
						workstationViewTable.AfterCancel += new System.EventHandler(workflow_Cancelling);
						break;

					case OpenType.Connection :
						FormWsPathManager managerWsPath = new FormWsPathManager(cpyId);
						managerWsPath.Load();
						managerWsPath.SiteRight = siteRight;
						managerWsPath.WorkflowMode = Form.mode;
						managerWsPath.SetDroits(Function);
						managerWsPath.WsPathTableEnter = wsPathViewTable;
						frm = managerWsPath;

						workstationViewTable.BeforeCancel += new System.EventHandler(workflow_BeforeCancel);
						workstationViewTable.AfterCancel += new System.EventHandler(workflow_Cancelling);
						break;

					case OpenType.Tooling :
						FormToolingManager managerTooling = new FormToolingManager();
						managerTooling.Load();
						managerTooling.SetDroits(toolingFunction);
						managerTooling.ToolingTableEnter = workstationViewTable.ToolingTable;
						frm = managerTooling;
						break;

					case OpenType.GrpFab :
						// The GrpFab filter is applied before the manager is created and bound to
						// the wsPathViewTable group tables.
						ApplyGrpFabFilter();

						FormGrpFabManager managerGrp = new FormGrpFabManager();
						managerGrp.Load();
						managerGrp.SetDroits(grpFabFunction);
						managerGrp.WsPathGrpTableEnter = wsPathViewTable.WsPathGrpTable;
						managerGrp.GrpfabTableEnter = wsPathViewTable.GrpFabTable;
						frm = managerGrp;
						break;
				}

				// The remaining steps run only after this modal form has closed.
				OpenModalManagedForm(frm, true);

				// This condition covers the same types that attached the cancel handlers above.
				if ((OpenType.Workstation == pObjectType) || (openType == OpenType.Connection) || (openType == OpenType.Site) || (openType == OpenType.Departement) || (openType == OpenType.Stock))
				{
					// Removing through a new delegate works because delegates compare equal when
					// they share a target and a method.
					workstationViewTable.AfterCancel -= new System.EventHandler(workflow_Cancelling);
					workstationViewTable.BeforeCancel -= new System.EventHandler(workflow_BeforeCancel);

					if ((OpenType.Workstation == pObjectType) || (openType == OpenType.Site) || (openType == OpenType.Departement))
					{
						// Workstation parameters are reloaded for cpyId only in the default
						// workflow mode. Constraints are turned off while the old table is removed
						// and the new one inserted, and the previous setting is then restored.
						if (Form.mode == default(WorkflowMode))
						{
							bool previous = SpDatabase.EnforceConstraints;
							SpDatabase.EnforceConstraints = false;
							SpDatabase.Remove(workstationViewTable.WsParamTable);
							workstationViewTable.WsParamTable = WSPARAM_Factory.GetByCpyId(this.cpyId);
							SpDatabase.Insert(workstationViewTable.WsParamTable, 2);
							SpDatabase.EnforceConstraints = previous;
						}
					}
				}

				// Workstation is not in this list, so it gets no RefreshTableState call.
				if ((OpenType.Site == pObjectType) || (openType == OpenType.Departement) || (openType == OpenType.Stock))
				{
					RefreshTableState();
				}

				// Each type re-sorts only its own sidebar panel; Connection, Tooling and GrpFab
				// sort nothing.
				switch (pObjectType)
				{
					case OpenType.Departement :
						FormWorkflowBaseManager<T>.SortSbItemWorkstation(Form.sbpiDepartement);
						break;

					case OpenType.Site :
						FormWorkflowBaseManager<T>.SortSbItemWorkstation(Form.sbpiSite);
						break;

					case OpenType.Workstation :
						FormWorkflowBaseManager<T>.SortSbItemWorkstation(Form.sbpiWorkstation);
						break;

					case OpenType.Stock :
						FormWorkflowBaseManager<T>.SortSbItemWorkstation(Form.sbpiStock);
						break;
				}

				// This pairs with BeginOpenDialog; the early returns and the blocked-save path
				// call neither of them.
				EndOpenDialog();
			}
		}

		/// <summary>
		/// Nothing opens unless the end connector's control is a Workstation. A start that is not a
		/// workstation becomes an element with id -1, named with the translated word for
		/// "FABRICANT".
		/// </summary>
		private void OpenConnection(Connection pCnx)
		{
			ElnoRa.Data.Alridex.LayoutGamme.Workstation wrkEnd = pCnx.EndConnector.Control as ElnoRa.Data.Alridex.LayoutGamme.Workstation;
			if (wrkEnd != null)
			{
				ElnoRa.Data.Alridex.LayoutGamme.Workstation wrkStart = pCnx.StartConnector.Control as ElnoRa.Data.Alridex.LayoutGamme.Workstation;

				Element eleStart;
				Element ele;

				if (wrkStart != null)
				{
					eleStart = new Element(wrkStart.WorkstationViewRow.WS_NAM.ToString(), ProjectGuid.Null, Convert.ToInt32(wrkStart.WorkstationViewRow.WS_ID));
				}
				else
				{
					eleStart = new Element(Traduction.TradWord("FABRICANT"), ProjectGuid.Null, -1);
				}

				ele = new Element(wrkEnd.WorkstationViewRow.WS_NAM.ToString(), ProjectGuid.Null, Convert.ToInt32(wrkEnd.WorkstationViewRow.WS_ID));
				OpenList(OpenType.Connection, eleStart, ele);
			}
		}

		/// <summary>
		/// The panels are searched in a fixed order: Departement, Site, Workstation, then Stock.
		/// The first WorkstationItem whose row equals pRow under == is returned, and the result is
		/// null when no item matches.
		/// </summary>
		private WorkstationItem GetWrkItemWithWorkstationViewRow(WorkstationViewRow pRow)
		{
			int i = 0;
			SubItemsCollection[] Subitems = new SubItemsCollection[]
			{
				Form.sbpiDepartement.SubItems,
				Form.sbpiSite.SubItems,
				Form.sbpiWorkstation.SubItems,
				Form.sbpiStock.SubItems
			};

			while (i < Subitems.Length)
			{
				foreach (BaseItem baseItem in Subitems[i])
				{
					WorkstationItem itemPrint = baseItem as WorkstationItem;
					if (itemPrint != null)
					{
						if (itemPrint.WorkstationViewRow == pRow)
						{
							return itemPrint;
						}
					}
				}
				i++;
			}
			return null;
		}

		/// <summary>
		/// Returns the first tooling sub-item whose DataRow equals pRow, or null when none does.
		/// </summary>
		private ToolingItem GetWrkItemWithToolingRow(Tooling_Row pRow)
		{
			foreach (ToolingItem item in Form.sbpiTooling.SubItems)
			{
				if (item.DataRow == pRow)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Buttons that are not GrpFabItem are skipped; the result is null when no group item holds
		/// pRow.
		/// </summary>
		private GrpFabItem GetWrkItemWithGrpFabRow(GrpFab_Row pRow)
		{
			foreach (ButtonItem button in Form.sbpiGrpProfil.SubItems)
			{
				GrpFabItem item = button as GrpFabItem;
				if (item != null)
				{
					if (item.DataRow == pRow)
					{
						return item;
					}
				}
			}
			return null;
		}
	}
}
