/*
 * Opens the modal editor that matches a selection level (contract, project, drawing, assembly or
 * part), seeds it with the IDs currently selected at every level, and reads back what the editor
 * selected. Each case follows the same pattern. It chooses rights for the editor, hooks change
 * handlers on the current row or table, opens the form modally and unhooks the handlers. It then
 * calls the matching Change* method when the selection moved and may advance to the next tab.
 * After that, templated drawings, assemblies or parts that were added, renamed or changed go to
 * the template update routines, and the toolbar is refreshed whatever happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contract;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Enums;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Properties;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.TemplatedEntities;
using Dw = NormeLin.Plm.Drawing.Drawing_Factory;
using Exts = ValvoNia.Base.Extensions.ObjectExtensions;

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
	{
		/// <summary>
		/// openProductPart is only read in the part case, where it lets a clicked product row open
		/// the product part editor.
		/// </summary>
		private void EditLevel(Level level, Element element, bool openProductPart = false)
		{
			// The whole edit runs only while the save button is disabled; otherwise only
			// RefreshToolbar at the end runs.
			if (base.Form.tsBtnSave.Enabled == false)
			{
				// Grid edit mode is remembered so it can be switched back on after the switch;
				// every break inside the switch leads to that restore.
				bool editGrid = activeGrid.EditGrid;
				if (editGrid)
				{
					activeGrid.EditGrid = false;
				}
				activeGrid.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// Binding stays suspended for the whole modal edit and is reset to false right
				// after the switch.
				base.SuspendBindingNormeLinBase = true;
				// openedFormElement keeps the clicked element's name and ID; an ID of -1 means no
				// element was clicked, which drives the creation checks and the NextTab behaviour
				// below.
				openedFormElement = new Element(element.Name, ProjectGuid.Null, element.ID);
				switch (level)
				{
					case Level.Contract:
						{
							// The ID is taken before the editor opens, so the tab check below
							// compares against the original contract even after ChangeContract has
							// run.
							int num = contractElement.ID;
							FormContractManager formContractManager = new FormContractManager();
							formContractManager.SetDroits(ValideFonction(activeGrid.Function));
							formContractManager.FermetureSurAutreSaisie = true;
							formContractManager.SelectedContract = contractElement.ID;
							formContractManager.SelectedProject = projectElement.ID;
							formContractManager.SelectedDrawing = drawingElement.ID;
							formContractManager.SelectedAssembly = assemblyElement.ID;
							formContractManager.SelectedPart = partElement.ID;
							formContractManager.ContractTable = contractTable;
							formContractManager.CpyId = CurrentCompany.ID;
							if (currentContract != null)
							{
								// The handler is attached only for the modal call so row edits
								// made in the editor reach OnContractRowPropertyChanged; removing
								// it afterwards with an equal delegate stops subscriptions piling
								// up on later edits.
								currentContract.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnContractRowPropertyChanged);
							}
							base.OpenModalManagedForm(formContractManager, true, GetSelectionLevelText(level));
							if (currentContract != null)
							{
								currentContract.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnContractRowPropertyChanged);
							}
							// A different contract chosen in the editor triggers a full contract
							// switch.
							if (formContractManager.SelectedContract != contractElement.ID)
							{
								ChangeContract(formContractManager.SelectedContract);
							}
							if (formContractManager.SelectedContract != num)
							{
								// Auto-advance needs the NextTab option and no clicked element (ID
								// -1).
								if (Param.NextTab && openedFormElement.ID == -1)
								{
									NextTabFromContract(this, new EventArgs());
								}
							}
							break;
						}
					case Level.Project:
						{
							int num = projectElement.ID;
							FormProjectManager formProjectManager = new FormProjectManager();
							// With no clicked element the editor opens for creation: the customer
							// is preset from the contract, and rights come from projectFunction
							// when it allows creation, else from modelProjectFunction. When
							// neither allows creation the case breaks without opening the editor.
							if (openedFormElement.ID == -1)
							{
								if (contractElement?.ID != -1)
								{
									currentContract = Contract_Factory.GetById(contractElement.ID).GetFirst();
									// -1 is passed as the conversion fallback for CLI_ID, matching
									// the value used when no contract row is found.
									formProjectManager.SelectedCustomer = (currentContract == null) ? (-1) : currentContract.CLI_ID.ToInt32(-1);
								}
								if (projectFunction != null && projectFunction.bCreation)
								{
									formProjectManager.BuildStdProjectOnly = false;
									formProjectManager.SetDroits(projectFunction);
								}
								else if (modelProjectFunction != null && modelProjectFunction.bCreation)
								{
									formProjectManager.BuildStdProjectOnly = false;
									formProjectManager.SetDroits(modelProjectFunction);
								}
								else if (projectFunction != null && projectFunction.bCreation)
								{
									formProjectManager.BuildStdProjectOnly = true;
									formProjectManager.SetDroits(projectFunction);
								}
								else
								{
									break;
								}
							}
							else if (currentProject != null && currentProject.ArcLocked)
							{
								// An empty Function is passed, so none of projectFunction's rights
								// apply to an archive-locked project.
								formProjectManager.SetDroits(new Function());
							}
							else if (currentProject != null && Exts.ToEnumType<ProjectTypeStd>(currentProject.COM_STD) != ProjectTypeStd.Default)
							{
								formProjectManager.SetDroits((projectFunction == null) ? new Function() : projectFunction);
							}
							else
							{
								formProjectManager.SetDroits((projectFunction == null) ? new Function() : projectFunction);
							}
							formProjectManager.FermetureSurAutreSaisie = true;
							formProjectManager.SelectedContract = contractElement.ID;
							formProjectManager.SelectedProject = projectElement.ID;
							formProjectManager.SelectedDrawing = drawingElement.ID;
							formProjectManager.SelectedAssembly = assemblyElement.ID;
							formProjectManager.SelectedPart = partElement.ID;
							// The selection-update handler is hooked only when the part selection
							// holds parts; refreshing records that it was hooked so the same flag
							// unhooks it once the editor closes.
							if (partSelection != null && partSelection.NbPartInSelectPart > 0)
							{
								projectTable.NeedUpdateSelection += new NormeLin.Base.EventClass.NeedSelectionUpdateHandler(OnNeedUpdateSelection);
								refreshing = true;
							}
							formProjectManager.Projecttable = projectTable;
							if (currentProject != null)
							{
								formProjectManager.FromArchive = currentProject.ArcMoved;
							}
							// Lets the project editor report a contract change back through
							// OnProjectContractChanged.
							formProjectManager.ContractChanged += new ContractChangedEventHandler(OnProjectContractChanged);
							if (currentProject != null)
							{
								currentProject.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnProjectRowPropertyChanged);
							}
							base.OpenModalManagedForm(formProjectManager, true, GetSelectionLevelText(level));
							if (currentProject != null)
							{
								currentProject.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnProjectRowPropertyChanged);
							}
							if (refreshing)
							{
								projectTable.NeedUpdateSelection -= new NormeLin.Base.EventClass.NeedSelectionUpdateHandler(OnNeedUpdateSelection);
								refreshing = false;
							}
							if (formProjectManager.SelectedProject != projectElement.ID)
							{
								ChangeProject(formProjectManager.SelectedProject);
								// After switching to a project just created, with
								// CreateDefaultPlan on, the code looks for a drawing named "_" and
								// inside it an assembly named "_". If both exist, it selects down
								// to part level with an empty part so the grids land on that
								// default plan. A lookup exception leaves the selection as
								// ChangeProject set it.
								if (openedFormElement.ID == -1 && projectFunction != null && projectFunction.bCreation && Param.CreateDefaultPlan)
								{
									try
									{
										var bdl = Dw.GetByProjectId(projectElement.ID).FirstOrDefault((NormeLin.Plm.Drawing.Drawing_Row d) => d.DWG_NAM.ToString().Trim() == "_");
										if (bdl != null)
										{
											var asm = NormeLin.Plm.Assembly.Assembly_Factory.GetByDrawingId(bdl.DWG_ID.ToInt32(0)).FirstOrDefault((NormeLin.Plm.Assembly.Assembly_Row rw) => rw.ASS_NAM.ToString().Trim() == "_");
											if (asm != null)
											{
												Select(Level.Part, contractElement, projectElement, new Element(bdl.DWG_NAM.ToString(), bdl.DWG_ID.ToInt32(0)), new Element(asm.ASS_NAM.ToString(), asm.ASS_ID.ToInt32(0)), new Element(), false);
											}
										}
									}
									catch (Exception)
									{
									}
								}
							}
							if (formProjectManager.SelectedProject != num)
							{
								if (Param.NextTab && openedFormElement.ID == -1)
								{
									NextTabFromProject(this, new EventArgs());
								}
							}
							if (currentProject != null)
							{
								// The archive icon takes precedence; the locked icon is used only
								// when Param.DrawingStatus is on.
								if (currentProject.ArcLocked)
								{
									base.Form.btnProject.Icon = new System.Drawing.Icon(Properties.Resource.Archivage_archive, 22, 22);
								}
								else if (Param.DrawingStatus && currentProject.Locked)
								{
									base.Form.btnProject.Icon = new System.Drawing.Icon(Properties.Resource.Project_Locked, 22, 22);
								}
							}
							break;
						}
					case Level.Drawing:
						{
							// Drawings need a selected project; with none the editor does not
							// open.
							if (projectElement.ID == -1)
							{
								break;
							}
							// A clicked drawing with an ID but an empty name is skipped unless
							// drawing status is enabled.
							if (element.ID != -1 && element.Name == "" && Param.DrawingStatus == false)
							{
								break;
							}
							int num = drawingElement.ID;
							FormDrawingManager formDrawingManager = new FormDrawingManager();
							formDrawingManager.SetDroits(ValideFonction(activeGrid.Function));
							formDrawingManager.FermetureSurAutreSaisie = true;
							formDrawingManager.SelectedContract = contractElement.ID;
							formDrawingManager.SelectedProject = projectElement.ID;
							formDrawingManager.SelectedDrawing = drawingElement.ID;
							formDrawingManager.SelectedAssembly = assemblyElement.ID;
							formDrawingManager.SelectedPart = partElement.ID;
							formDrawingManager.DrawingRow = currentDrawing;
							// The feedback table is shown only when the plan management level
							// converts to Feedback; a value that cannot be converted falls back to
							// None.
							formDrawingManager.ShowFeedbackTypTable = Exts.ToEnumType<PlanProjectType>(currentProject.COM_PLAN_MGT_LVL, PlanProjectType.None) == PlanProjectType.Feedback;
							if (partSelection != null && partSelection.NbPartInSelectPart > 0)
							{
								drawingTable.NeedUpdateSelection += new NormeLin.Base.EventClass.NeedSelectionUpdateHandler(OnNeedUpdateSelection);
								refreshing = true;
							}
							formDrawingManager.Drawingtable = drawingTable;
							formDrawingManager.FromArchive = currentProject.ArcMoved;
							if (currentDrawing != null)
							{
								currentDrawing.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnDrawingRowPropertyChanged);
							}
							base.OpenModalManagedForm(formDrawingManager, true, GetSelectionLevelText(level));
							if (currentDrawing != null)
							{
								currentDrawing.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnDrawingRowPropertyChanged);
							}
							if (refreshing)
							{
								drawingTable.NeedUpdateSelection -= new NormeLin.Base.EventClass.NeedSelectionUpdateHandler(OnNeedUpdateSelection);
								refreshing = false;
							}
							if (formDrawingManager.SelectedDrawing != drawingElement.ID)
							{
								ChangeDrawing(formDrawingManager.SelectedDrawing);
							}
							// Drawing buttons are refreshed whether or not the selection changed.
							UpdateDrawingButtons();
							if (formDrawingManager.SelectedDrawing != num)
							{
								if (Param.NextTab && openedFormElement.ID == -1)
								{
									NextTabFromDrawing(this, new EventArgs());
								}
							}
							if (Param.DrawingStatus)
							{
								if (currentDrawing != null)
								{
									if (currentDrawing.Locked)
									{
										base.Form.btnDrawing.Icon = new System.Drawing.Icon(Properties.Resource.Project_Locked, 22, 22);
									}
								}
							}
							// Template handling picks one action in order: pending drawings get a
							// full update, else a new drawing in a Standard project is added, else
							// a changed templated drawing is updated.
							if (pendingDrawings != null && pendingDrawings.Count > 0)
							{
								UpdateTemplatedDrawings(pendingDrawings, TemplatedUpdateMode.UpdateAll);
								break;
							}
							if (formDrawingManager.IsNew && Exts.ToEnumType<ProjectTypeStd>(currentProject.COM_STD) == ProjectTypeStd.Standard)
							{
								UpdateTemplatedDrawings(new HashSet<ProjectEntity>
								{
									formDrawingManager.DrawingRow.ToProjectEntity()
								}, TemplatedUpdateMode.Add);
								break;
							}
							if (formDrawingManager.TemplatedDrawingChanged)
							{
								// renamedDrawings holds the renamed entity, or null when the
								// editor reports no rename, before the update runs.
								renamedDrawings = ((formDrawingManager.IsRenamed != null) ? new HashSet<ProjectEntity>
								{
									formDrawingManager.IsRenamed
								} : null);
								UpdateTemplatedDrawings(new HashSet<ProjectEntity>
								{
									formDrawingManager.DrawingRow.ToProjectEntity()
								}, TemplatedUpdateMode.Update);
								break;
							}
							break;
						}
					case Level.Assembly:
						{
							// Assembly editing needs a selected drawing with a name unless an
							// element was clicked.
							if ((drawingElement.ID == -1 || string.IsNullOrEmpty(drawingElement.Name)) && openedFormElement.ID == -1)
							{
								break;
							}
							// A clicked row with an ID but an empty name does not open the editor.
							if (element.ID != -1 && element.Name == "")
							{
								break;
							}
							// Several selected rows together with a clicked element open the
							// multi-edit form instead, over the rows that are not product
							// assemblies.
							if (base.Form.dgvAssembly.SelectedRow.Count > 1 && openedFormElement.ID != -1)
							{
								var kvpList = new SortableBindingList<AssemblyView_Row>();
								for (int i = 0; i < base.Form.dgvAssembly.SelectedRow.Count; i++)
								{
									if (base.Form.dgvAssembly.SelectedRow[i].DataBoundItem != null)
										if (base.Form.dgvAssembly.SelectedRow[i].DataBoundItem is AssemblyView_Row kvp)
											if ((kvp.RowIsProductAssembly == false) && (kvp.RowIsProductAssembly == false))
												kvpList.Add(kvp);
								}
								if (kvpList.Count > 0)
								{
									var wcm = new FormAssemblyMultiModifManager();
									// Rights are granted only when the project is not
									// archive-locked and is not locked while drawing status is on.
									// Example: DrawingStatus true and Locked true give an empty
									// Function even though ArcLocked is false.
									if ((Param.DrawingStatus == false || currentProject.Locked == false) && currentProject.ArcLocked == false)
									{
										var fnc = new Function(ValideFonction(activeGrid.Function));
										wcm.SetDroits(fnc);
									}
									else
										wcm.SetDroits(new Function());
									wcm.FermetureSurAutreSaisie = true;
									wcm.AssemblyViewRowList = kvpList;
									wcm.AssemblyViewTable = assemblyViewTable;
									// The view table is detached from SpDatabase while the modal
									// form runs and attached again afterwards; the same pairing
									// wraps the single-assembly editor below.
									assemblyViewTable.RemoveFromDataBase(SpDatabase);
									base.OpenModalManagedForm(wcm, true, GetSelectionLevelText(level));
									assemblyViewTable.AddToDatabase(SpDatabase);
									if (wcm.TemplatedAssemblyChanged)
									{
										// Only templated rows among the edited ones become project
										// entities. The set drops duplicates before the group
										// update, which is scoped to the current drawing ID, or -1
										// when there is no drawing element.
										var kvp = (from itm in wcm.AssemblyViewRowList where itm.IsTemplateAssembly() select itm).Select(pvr => pvr.GetAssemblyRow().ToProjectEntity() );
										var bradavan = kvp.ToHashSet();
										if (bradavan != null && bradavan.Count > 0)
										{
											var drw = drawingElement;
											var drwid = ((drw == null) ? -1 : drw.ID);
											UpdateFabEnvGroups(bradavan, TemplatedUpdateMode.Update, drwid );
										}
									}
								}
							}
							else
							{
								// Assembly ID before editing, used by the tab check after
								// ChangeAssembly may have run.
								var iadNbr = assemblyElement.ID;
								var f1 = new FormAssemblyManager();
								if ((Param.DrawingStatus == false || currentProject.Locked == false) && currentProject.ArcLocked == false)
									f1.SetDroits(ValideFonction(activeGrid.Function));
								else
									f1.SetDroits(new Function());
								f1.FermetureSurAutreSaisie = true;
								f1.SelectedContract = contractElement.ID;
								f1.SelectedProject = projectElement.ID;
								f1.SelectedDrawing = drawingElement.ID;
								f1.SelectedAssembly = assemblyElement.ID;
								f1.SelectedPart = partElement.ID;
								if (partSelection != null && partSelection.NbPartInSelectPart > 0)
								{
									// AddNeedUpdate is paired with DeleteNeedUpdate below under
									// the same refreshing flag.
									assemblyViewTable.AddNeedUpdate();
									assemblyViewTable.NeedUpdateSelection += new NormeLin.Base.EventClass.NeedSelectionUpdateHandler(OnNeedUpdateSelection);
									refreshing = true;
								}
								f1.AssemblyViewTable = assemblyViewTable;
								f1.AssemblyViewRow = currentAssemblyView;
								f1.FromArchive = currentProject.ArcMoved;
								assemblyViewTable.RemoveFromDataBase(SpDatabase);
								// The quantity before editing, or -1 when no assembly row is
								// current, is compared after the editor closes to decide whether
								// the drawing is passed to the update.
								var nbrFromChild = (currentAssemblyView == null) ? (-1) : currentAssemblyView.KEYD_QTY.ToInt32(0);
								base.OpenModalManagedForm(f1, true, GetSelectionLevelText(level));
								assemblyViewTable.AddToDatabase(SpDatabase);
								if (refreshing)
								{
									assemblyViewTable.DeleteNeedUpdate();
									assemblyViewTable.NeedUpdateSelection -= new NormeLin.Base.EventClass.NeedSelectionUpdateHandler(OnNeedUpdateSelection);
									refreshing = false;
								}
								if (f1.SelectedAssembly != assemblyElement.ID)
								{
									ChangeAssembly(f1.SelectedAssembly);
								}
								UpdateAssemblyButtons();
								// When both IDs are -1, no assembly is selected after editing, so
								// the assembly level is cleared.
								if (f1.SelectedAssembly == assemblyElement.ID &&
									f1.SelectedAssembly == -1)
								{
									ClearLevel(Level.Assembly, null);
								}
								if (f1.SelectedAssembly != iadNbr)
								{
									if (Param.NextTab && openedFormElement.ID == -1)
									{
										NextTabFromAssembly(this, new EventArgs());
									}
								}
								// Same priority as for drawings: pending assemblies get a full
								// update, else a new assembly in a Standard project is added, else
								// a changed templated assembly is updated.
								if (pendingAssemblies != null && pendingAssemblies.Count > 0)
								{
									UpdateFabEnvGroups(pendingAssemblies, TemplatedUpdateMode.UpdateAll, -1);
								}
								else if (f1.IsNew && Exts.ToEnumType<ProjectTypeStd>(currentProject.COM_STD) == ProjectTypeStd.Standard )
								{
									// The new entity gets the current project's name and the row's
									// KEYD_QTY, with 0 when it does not convert.
									var prj = f1.GetAssemblyViewRow().GetAssemblyRow().ToProjectEntity();
									prj.ProjectName = projectElement.Name;
									prj.Quantity = f1.GetAssemblyViewRow().KEYD_QTY.ToInt32(0);
									UpdateFabEnvGroups(new HashSet<ProjectEntity>
									{
										prj
									}, TemplatedUpdateMode.Add, -1);
								}
								else if (f1.TemplatedAssemblyChanged)
								{
									renamedAssemblies = ((f1.IsRenamed != null) ? new HashSet<ProjectEntity>
									{
										f1.IsRenamed
									} : null);
									// The drawing ID is passed only when the assembly quantity
									// changed and a real drawing (ID > 0) is selected. Example:
									// KEYD_QTY 2 before and 3 after, with drawing 15, passes 15;
									// an unchanged quantity passes -1.
									var drwNbrToUpdate = -1;
									if (nbrFromChild != f1.AssemblyViewRow.KEYD_QTY.ToInt32(0) &&
										drawingElement.ID > 0 )
									{
										drwNbrToUpdate = drawingElement.ID;
									}
									UpdateFabEnvGroups(new HashSet<ProjectEntity>
									{
										f1.AssemblyViewRow.GetAssemblyRow().ToProjectEntity()
									}, TemplatedUpdateMode.Update, drwNbrToUpdate );
									pendingAssemblyEntities = null;
								}
							}
							break;
						}
					case Level.Part:
						{
							// Parts need a selected assembly unless an element was clicked.
							if (assemblyElement.ID == -1 && openedFormElement.ID == -1)
							{
								break;
							}
							// The part table is detached here and attached again at the end of the
							// case, after either branch.
							partViewTable.RemoveFromDataBase();
							if (base.Form.dgvPart.SelectedRow.Count > 1 && openedFormElement.ID != -1)
							{
								if (openedFormElement.ID != -1)
								{
									// The clicked row is refreshed before multi-editing:
									// sub-assembly rows reload their part row, and other rows go
									// through IsOutOfDate(true).
									if (currentPartView.RowIsSubAssembly)
									{
										currentPartView.ReloadPartRow(true);
									}
									else
									{
										currentPartView.IsOutOfDate(true);
									}
								}
								// Products and sub-assembly rows are left out of multi-editing.
								var kvpList = new SortableBindingList<PartView_Row>();
								for (int i = 0; i < base.Form.dgvPart.SelectedRow.Count; i++)
								{
									if (base.Form.dgvPart.SelectedRow[i].DataBoundItem != null)
										if (base.Form.dgvPart.SelectedRow[i].DataBoundItem is PartView_Row kvp)
											if ((kvp.RowIsProduct == false) && (kvp.RowIsSubAssembly == false))
												kvpList.Add(kvp);
								}
								if (kvpList.Count > 0)
								{
									var wcm = new FormPartMultiModifManager();
									if ((Param.DrawingStatus == false || currentProject.Locked == false) && currentProject.ArcLocked == false)
									{
										var fnc = new Function(ValideFonction(activeGrid.Function));
										wcm.SetDroits(fnc);
									}
									else
										wcm.SetDroits(new Function());
									wcm.FermetureSurAutreSaisie = true;
									wcm.PartViewRowList = kvpList;
									if (partSelection != null && partSelection.NbPartInSelectPart > 0)
									{
										partViewTable.AddNeedUpdate();
										partViewTable.NeedUpdateSelection += new NormeLin.Base.EventClass.NeedSelectionUpdateHandler(OnNeedUpdateSelection);
										refreshing = true;
									}
									wcm.PartViewTable = partViewTable;
									wcm.FromArchive = currentProject.ArcMoved;
									base.OpenModalManagedForm(wcm, true, GetSelectionLevelText(level));
									activeGrid.Cursor = System.Windows.Forms.Cursors.Arrow;
									if (refreshing)
									{
										partViewTable.DeleteNeedUpdate();
										partViewTable.NeedUpdateSelection -= new NormeLin.Base.EventClass.NeedSelectionUpdateHandler(OnNeedUpdateSelection);
										refreshing = false;
									}
									if (wcm.TemplatedPartChanged)
									{
										// Only templated parts among the edited rows are passed
										// on, as a duplicate-free set, with -1 as the assembly
										// argument.
										var kvp = (from itm in wcm.PartViewRowList where itm.IsTemplatePart() select itm).Select(pvr => pvr.GetPartRow().ToProjectEntity() );
										var bradavan = kvp.ToHashSet();
										if (bradavan != null && bradavan.Count > 0)
										{
											UpdateGrpsPrtls(bradavan, -1, TemplatedUpdateMode.Update );
										}
									}
								}
							}
							else
							{
								// Because && binds tighter than ||, the product part editor opens
								// when a clicked product row was requested with openProductPart,
								// or whenever the current assembly view is a product assembly,
								// whatever was clicked.
								bool canOpenSpecialPartsAssociatedToParentAssemblyAndNotDuplicatedInDrawing = openedFormElement.ID >= 0;
								bool isAssemblyAndCanBeOpenAsSpecialPart = currentAssemblyView != null && currentAssemblyView.RowIsProductAssembly;
								bool isProductAndCanBeOpenAsSpecialPart = openProductPart && clickedPartViewRow != null && clickedPartViewRow.RowIsProduct;
								if (canOpenSpecialPartsAssociatedToParentAssemblyAndNotDuplicatedInDrawing && isProductAndCanBeOpenAsSpecialPart || isAssemblyAndCanBeOpenAsSpecialPart)
								{
									OpenProductPartEditor();
								}
								else
								{
									var f1 = new FormPartManager();
									// Same rights rule as for assemblies; blocked projects get an
									// empty Function.
									if ((Param.DrawingStatus == false || currentProject.Locked == false) && currentProject.ArcLocked == false)
										f1.SetDroits(new Function(ValideFonction(activeGrid.Function)));
									else
										f1.SetDroits(new Function());
									f1.FermetureSurAutreSaisie = true;
									f1.SelectedContract = contractElement.ID;
									f1.SelectedProject = projectElement.ID;
									f1.SelectedDrawing = drawingElement.ID;
									f1.SelectedAssembly = assemblyElement.ID;
									f1.SelectedPart = partElement.ID;
									if (partSelection != null && partSelection.NbPartInSelectPart > 0)
									{
										partViewTable.AddNeedUpdate();
										partViewTable.NeedUpdateSelection += new NormeLin.Base.EventClass.NeedSelectionUpdateHandler(OnNeedUpdateSelection);
										refreshing = true;
									}
									f1.PartViewTable = partViewTable;
									f1.PartViewRow = currentPartView;
									f1.FromArchive = currentProject.ArcMoved;
									// The part quantity before editing, or -1 when no part row is
									// current, decides later whether the assembly is passed to the
									// template update.
									var qtyFromParent = (currentPartView == null) ? (-1) : currentPartView.KEYR_QTY.ToInt32(0);
									base.OpenModalManagedForm(f1, true, GetSelectionLevelText(level));
									if (refreshing)
									{
										partViewTable.DeleteNeedUpdate();
										partViewTable.NeedUpdateSelection -= new NormeLin.Base.EventClass.NeedSelectionUpdateHandler(OnNeedUpdateSelection);
										refreshing = false;
									}
									// A new real part ID switches part, and -1 clears the current
									// part view and selection; the same ID leaves things as they
									// are.
									if (f1.SelectedPart != -1 &&
										f1.SelectedPart != partElement.ID)
										ChangePart(f1.SelectedPart);
									else if (f1.SelectedPart == -1)
									{
										currentPartView = null;
										SetSelectedPart(-1, ProjectGuid.Null, "", -1, PartsOfPRS.Undefined );
									}
									// The part's drawing opens after the editor closes, when the
									// editor asked for it.
									if (f1.OpenDrawing())
										OpenPartDrawing();
									// Pending parts get a full update first; otherwise a new
									// templated part is added with the project name and its
									// quantity (0 when it does not convert).
									if (pendingParts != null && pendingParts.Count > 0)
										UpdateGrpsPrtls(pendingParts, -1, TemplatedUpdateMode.UpdateAll );
									else if (f1.IsNew && f1.PartViewRow.IsTemplatePart())
									{
										var prj = f1.PartViewRow.GetPartRow().ToProjectEntity();
										prj.ProjectName = projectElement.Name;
										prj.Quantity = f1.PartViewRow.GetPartQuantity().ToInt32(0);
										UpdateGrpsPrtls(new HashSet<ProjectEntity>
										{
											prj
										}, -1, TemplatedUpdateMode.Add );
									}
									else if (f1.TemplatedPartChanged ||
										(updatedTemplatedParts != null && updatedTemplatedParts.Count > 0 &&
										updatedTemplatedParts.Contains(f1.PartViewRow.GetPartRow().ToProjectEntity())))
									{
										renamedParts = ((f1.IsRenamed != null) ? new HashSet<ProjectEntity>
										{
											f1.IsRenamed
										} : null);
										// The assembly ID is passed only when KEYR_QTY changed and
										// a real assembly (ID > 0) is selected. Example: quantity
										// 4 becoming 6 under assembly 8 passes 8.
										var drwNbrToUpdate = -1;
										if (qtyFromParent != f1.PartViewRow.KEYR_QTY.ToInt32(0) &&
											assemblyElement.ID > 0 )
										{
											drwNbrToUpdate = assemblyElement.ID;
										}
										UpdateGrpsPrtls(new HashSet<ProjectEntity>
										{
											f1.PartViewRow.GetPartRow().ToProjectEntity()
										}, drwNbrToUpdate , TemplatedUpdateMode.Update );
									}
								}
							}
							// After reattaching the table and refreshing the grid and buttons,
							// partElement is synced to the current part view whenever its PCE_ID
							// is not -1.
							partViewTable.AddToDatabase(SpDatabase);
							RefreshParts();
							UpdatePartButtons();
							if (currentPartView != null && Convert.ToInt32(currentPartView.PCE_ID.ToString()) != -1)
							{
								partElement.Set(currentPartView.PCE_NAM.ToString(), ProjectGuid.Null, Convert.ToInt32(currentPartView.PCE_ID.ToString()));
							}
							break;
						}
				}
				// Binding, cursor and grid edit mode are restored for every case, including those
				// that broke early.
				base.SuspendBindingNormeLinBase = false;
				activeGrid.Cursor = System.Windows.Forms.Cursors.Arrow;
				if (editGrid)
				{
					activeGrid.EditGrid = true;
				}
			}
			// Runs whether or not any editor was opened.
			RefreshToolbar();
		}
	}
}
