/*
 * Decides, for each grid of the form, which rights object it carries and whether its cells can be
 * edited. It also maps the selected tab and level to a grid and its selected IDs for barcode
 * report contexts. InitDgvForms matches the grid by reference, reads shared fields such as
 * currentProject, openedProject, currentDrawing and Param, and writes the lock flags the class
 * keeps, such as drawingGridLocked. InitReportContextForBarcode calls GetSelectedLevelAndGrid to
 * find the level and IDs, then GetSelectedLabelFilterDataType to turn that level into a filter
 * type and label. It then fills the given context with criteria, an ids parameter and saved
 * barcode entries.
 */
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Services.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Filter;
using NormeLin.Plm;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Plan;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Hmi;
using Jalvavel.Logic;
using Jalvavel.Pni;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
	{
		/// <summary>
		/// Only the branch whose grid is the same instance as dgv runs, and a grid matching none is
		/// left unchanged. Each branch sets dgv.Function before CanEditGrid, because several
		/// branches read the editable flag from that Function.
		/// </summary>
		private void InitDgvForms(SP_DataGridView dgv)
		{
			if (object.ReferenceEquals(dgv, base.Form.dgvContract))
			{
				// The contract list takes the current user's rights on FormContractManager but is
				// never editable in place.
				Function functionByType = CurrentUser.GetFunctionByType(typeof(FormContractManager));
				dgv.Function = functionByType;
				dgv.CanEditGrid = false;
			}
			else if (object.ReferenceEquals(dgv, base.Form.dgvProject))
			{
				Function projectFunction = GetFunctionStatus();
				dgv.Function = projectFunction;
				dgv.CanEditGrid = false;
			}
			else if (object.ReferenceEquals(dgv, base.Form.dgvDrawing))
			{
				// Reset before the checks so drawingGridLocked ends up true only when one of the lock branches
				// below is taken.
				drawingGridLocked = false;
				// For project types other than BookOfArc, locks are ignored. The grid gets full
				// create, modify and delete rights only when projectComposerFunction allows modification, and no
				// rights otherwise.
				if (currentProject != null && currentProject.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.BookOfArc)
				{
					// Rights are built fresh instead of reusing projectComposerFunction, so only
					// its modification right carries over, as the three flags. When bModification
					// is false, the new Function is used as constructed.
					Function function = new Function();
					if (projectComposerFunction != null && projectComposerFunction.bModification)
					{
						function.bModification = true;
						function.bDelete = true;
						function.bCreation = true;
					}
					dgv.Function = function;
				}
				else if (currentProject != null && currentProject.ArcLocked)
				{
					drawingGridLocked = true;
					dgv.Function = new Function();
				}
				else if (Param.DrawingStatus && currentProject != null && currentProject.Locked)
				{
					drawingGridLocked = true;
					dgv.Function = new Function();
				}
				else
				{
					// Also reached when no project is set: with currentProject null every earlier
					// test is false, so drawingFunction applies.
					dgv.Function = drawingFunction;
				}
				// drawingFunction, assemblyFunction and cymerel may be null. An empty Function means no rights and keeps the
				// CanEditGrid read below from failing.
				if (dgv.Function == null)
				{
					dgv.Function = new Function();
				}
				// Unlike the assembly and part grids, editability here follows Param.bQuantitePlan
				// and not the rights. A locked drawing grid with an empty Function is still
				// editable when that parameter is true.
				dgv.CanEditGrid = Param.bQuantitePlan;
			}
			else if (object.ReferenceEquals(dgv, base.Form.dgvAssembly))
			{
				// Same rule order as the drawing grid, but the lock test below also looks at
				// currentDrawing.
				assemblyGridLocked = false;
				if (currentProject != null && currentProject.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.BookOfArc)
				{
					Function function2 = new Function();
					if (projectComposerFunction != null && projectComposerFunction.bModification)
					{
						function2.bModification = true;
						function2.bDelete = true;
						function2.bCreation = true;
					}
					dgv.Function = function2;
				}
				else if (currentProject != null && currentProject.ArcLocked)
				{
					assemblyGridLocked = true;
					dgv.Function = new Function();
				}
				else if (Param.DrawingStatus && ((currentProject != null && currentProject.Locked) || (currentDrawing != null && currentDrawing.Locked)))
				{
					// With Param.DrawingStatus on, either a locked project or a locked current
					// drawing locks the assembly list. With it off, Locked on either is ignored
					// and assemblyFunction is used.
					assemblyGridLocked = true;
					dgv.Function = new Function();
				}
				else
				{
					dgv.Function = assemblyFunction;
				}
				if (dgv.Function == null)
				{
					dgv.Function = new Function();
				}
				// The grid is editable in place exactly when the resolved rights allow
				// modification.
				dgv.CanEditGrid = dgv.Function.bModification;
			}
			else if (object.ReferenceEquals(dgv, base.Form.dgvPart))
			{
				// Mirrors the assembly branch, with partFunction as the fallback rights and
				// partGridLocked as the flag.
				partGridLocked = false;
				if (currentProject != null && currentProject.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.BookOfArc)
				{
					Function function3 = new Function();
					if (projectComposerFunction != null && projectComposerFunction.bModification)
					{
						function3.bModification = true;
						function3.bDelete = true;
						function3.bCreation = true;
					}
					dgv.Function = function3;
				}
				else if (currentProject != null && currentProject.ArcLocked)
				{
					partGridLocked = true;
					dgv.Function = new Function();
				}
				else if (Param.DrawingStatus && ((currentProject != null && currentProject.Locked) || (currentDrawing != null && currentDrawing.Locked)))
				{
					partGridLocked = true;
					dgv.Function = new Function();
				}
				else
				{
					dgv.Function = partFunction;
				}
				if (dgv.Function == null)
				{
					dgv.Function = new Function();
				}
				dgv.CanEditGrid = dgv.Function.bModification;
			}
			else if (object.ReferenceEquals(dgv, base.Form.dgvPhaseContract))
			{
				// The phase-tab contract list gets an explicit rights object with creation,
				// modification and deletion off and TypeFunction set to FormContractManager,
				// instead of the user's rights.
				Function function4 = new Function();
				function4.TypeFunction = typeof(FormContractManager);
				function4.bCreation = false;
				function4.bModification = false;
				function4.bDelete = false;
				dgv.Function = function4;
				dgv.CanEditGrid = false;
			}
			else if (object.ReferenceEquals(dgv, base.Form.dgvPhaseProject))
			{
				// Same fixed no-rights object as the phase contract list, typed to
				// FormProjectManager.
				Function function5 = new Function();
				function5.TypeFunction = typeof(FormProjectManager);
				function5.bModification = false;
				function5.bDelete = false;
				function5.bCreation = false;
				dgv.Function = function5;
				dgv.CanEditGrid = false;
			}
			else if (object.ReferenceEquals(dgv, base.Form.dgvPhasePhase))
			{
				// Phase-tab lists lock on openedProject, not on currentProject or currentDrawing.
				if (openedProject != null && openedProject.ArcLocked)
				{
					phaseGridLocked = true;
					dgv.Function = new Function();
				}
				else if (Param.DrawingStatus && openedProject != null && openedProject.Locked)
				{
					phaseGridLocked = true;
					dgv.Function = new Function();
				}
				else
				{
					// phaseGridLocked is cleared only in this branch, unlike the contract-tab
					// grids, which reset their flag before testing.
					phaseGridLocked = false;
					// No null fallback follows for this grid, and CanEditGrid is forced false
					// whatever the rights say.
					dgv.Function = CurrentUser.GetFunctionByType(typeof(FormPhaseManager));
				}
				dgv.CanEditGrid = false;
			}
			else if (object.ReferenceEquals(dgv, base.Form.dgvPhaseJob))
			{
				if (openedProject != null && openedProject.ArcLocked)
				{
					jobGridLocked = true;
					dgv.Function = new Function();
				}
				else if (Param.DrawingStatus && openedProject != null && openedProject.Locked)
				{
					jobGridLocked = true;
					dgv.Function = new Function();
				}
				else
				{
					jobGridLocked = false;
					// The job and job detail grids both take the user's FormJobManager rights.
					dgv.Function = CurrentUser.GetFunctionByType(typeof(FormJobManager));
				}
				dgv.CanEditGrid = false;
			}
			else if (object.ReferenceEquals(dgv, base.Form.dgvPhaseJobDet))
			{
				if (openedProject != null && openedProject.ArcLocked)
				{
					jobDetGridLocked = true;
					dgv.Function = new Function();
				}
				else if (Param.DrawingStatus && openedProject != null && openedProject.Locked)
				{
					jobDetGridLocked = true;
					dgv.Function = new Function();
				}
				else
				{
					jobDetGridLocked = false;
					dgv.Function = CurrentUser.GetFunctionByType(typeof(FormJobManager));
				}
				if (dgv.Function == null)
				{
					dgv.Function = new Function();
				}
				// Of the phase-tab grids, only this one derives editability from its rights.
				dgv.CanEditGrid = dgv.Function.bModification;
			}
		}

		/// <summary>
		/// An explicit level is kept as given. Only Level.Undefined is replaced by the tab's
		/// current level, currentLevel on the contract tab or openLevel on the phase tab.
		/// </summary>
		private (Level level, SP_DataGridView dgv, int[] ids) GetSelectedLevelAndGrid(Level level = Level.Null)
		{
			// The argument is kept as passed so the checks below can tell whether the caller gave
			// a level. The default Level.Null means the tab's own level is used.
			Level requestedLevel = level;
			if (object.ReferenceEquals(base.Form.tabStripGeneral.SelectedTab, base.Form.ContratTabItem))
			{
				if (requestedLevel == Level.Null)
				{
					level = currentLevel;
				}
				// Levels with no grid on the contract tab, such as Phase or Job, drop out of this
				// switch and reach the exception.
				switch (level)
				{
				case Level.Contract:
					return (level, base.Form.dgvContract, GetSelectedIds(level));
				case Level.Project:
					return (level, base.Form.dgvProject, GetSelectedIds(level));
				case Level.Drawing:
					return (level, base.Form.dgvDrawing, GetSelectedIds(level));
				case Level.Assembly:
					return (level, base.Form.dgvAssembly, GetSelectedIds(level));
				case Level.Part:
					return (level, base.Form.dgvPart, GetSelectedIds(level));
				}
			}
			else if (object.ReferenceEquals(base.Form.tabStripGeneral.SelectedTab, base.Form.PhaseTabItem))
			{
				if (requestedLevel == Level.Null)
				{
					level = openLevel;
				}
				// Drawing, Assembly and Part have no grid on the phase tab and fall through to the
				// exception.
				switch (level)
				{
				case Level.Contract:
					return (level, base.Form.dgvPhaseContract, GetSelectedIds(level));
				case Level.Project:
					return (level, base.Form.dgvPhaseProject, GetSelectedIds(level));
				case Level.Phase:
					return (level, base.Form.dgvPhasePhase, GetSelectedIds(level));
				case Level.Job:
					return (level, base.Form.dgvPhaseJob, GetSelectedIds(level));
				}
			}
			// Reached when the level has no grid on the selected tab, or when the selected tab is
			// neither the contract tab nor the phase tab.
			throw new Exception(string.Format("Onglet {0} : niveau {1} non géré", base.Form.tabStripGeneral.SelectedTab.Text, level));
		}

		private ReportContext InitReportContextForBarcode(ReportContext context)
		{
			(Level level, SP_DataGridView dgv, int[] ids) selectedLevelAndGrid = GetSelectedLevelAndGrid();
			Level level = selectedLevelAndGrid.level;
			int[] ids = selectedLevelAndGrid.ids;
			// Item2, the report label, is not read here; Item3 is the barcode label attached to
			// each saved ID.
			ValueTuple<FilterDataType, string, string> selectedLabelFilterDataType = GetSelectedLabelFilterDataType(level);
			FilterDataType filterDataType = selectedLabelFilterDataType.Item1;
			string barcodeLabel = selectedLabelFilterDataType.Item3;
			context.FilterDataType = filterDataType;
			ContextParam idsParam = null;
			// With nothing selected, no ids parameter or ID criteria are added, and only the
			// parent entries below can be saved.
			if (ids.Length != 0)
			{
				idsParam = context.AddParam("ids", ReportParamType.Integer);
				// A single selection is passed as a scalar, several as the whole array. For
				// example, ids {4, 9} adds one criterion holding both, sets the parameter to the
				// array and saves two label entries.
				if (ids.Length == 1)
				{
					context.AddIdListCriteria(filterDataType, check: true, ids[0]);
					idsParam.Value = ids[0];
					context.SavedIdsForBarcode.Add(new ValueTuple<string, int>(barcodeLabel, ids[0]));
				}
				else
				{
					context.AddIdListCriteria(filterDataType, check: true, ids);
					foreach (int id in ids)
					{
						context.SavedIdsForBarcode.Add(new ValueTuple<string, int>(barcodeLabel, id));
					}
					idsParam.Value = ids;
				}
			}
			// Parents are added by level ordinal: contractElement when the ordinal is above 0, projectElement above 1,
			// drawingElement above 2 and assemblyElement above 3. At ordinal 2, for example, contractElement and projectElement are saved. An ID
			// of 0 or less is skipped.
			if (contractElement.ID > 0 && (int)level > 0)
			{
				// The left operand of ?? is a non-null literal, so each parent label is that
				// literal followed by "#".
				context.SavedIdsForBarcode.Add(new ValueTuple<string, int>(("#" ?? "Contrat") + "#", contractElement.ID));
			}
			if (projectElement.ID > 0 && (int)level > 1)
			{
				context.SavedIdsForBarcode.Add(new ValueTuple<string, int>(("#" ?? "Projet") + "#", projectElement.ID));
			}
			if (drawingElement.ID > 0 && (int)level > 2)
			{
				context.SavedIdsForBarcode.Add(new ValueTuple<string, int>(("#" ?? "Dessin") + "#", drawingElement.ID));
			}
			if (assemblyElement.ID > 0 && (int)level > 3)
			{
				context.SavedIdsForBarcode.Add(new ValueTuple<string, int>(("#" ?? "Ensemble") + "#", assemblyElement.ID));
			}
			// The context passed in is returned after being filled, not a copy.
			return context;
		}

		private ValueTuple<FilterDataType, string, string> GetSelectedLabelFilterDataType(Level level)
		{
			int num = (int)level;
			// Shifting the ordinal by one maps -1 to case 0. Ordinal 0 gives the Project filter, 1
			// Drawing, 2 Assembly, 3 Part, 4 Job, 6 Phase and 7 Task. Ordinal 5 and any ordinal
			// outside -1 to 7 reach the exception.
			switch (num + 1)
			{
			case 0:
				// The NULL filter pairs with an empty report label and a null barcode label.
				return new ValueTuple<FilterDataType, string, string>(FilterDataType.NULL, "", null);
			case 1:
				// Each ?? has a non-null literal on its left, so the left-hand text is always the
				// value returned.
				return new ValueTuple<FilterDataType, string, string>(FilterDataType.Project, ("pgde_labProject" ?? "Etiquette projets"), ("#Projet#" ?? "Projets"));
			case 2:
				return new ValueTuple<FilterDataType, string, string>(FilterDataType.Drawing, ("pgde_labPlan" ?? "Etiquette plans"), ("#Plan#" ?? "Plans"));
			case 3:
				return new ValueTuple<FilterDataType, string, string>(FilterDataType.Assembly, ("pgde_labEnsemble" ?? "Etiquette ensembles"), ("#Ensemble#" ?? "Ensembles"));
			case 4:
				return new ValueTuple<FilterDataType, string, string>(FilterDataType.Part, ("pgde_labPart" ?? "Etiquette pièces"), ("#Pièce#" ?? "Pièces"));
			case 5:
				return new ValueTuple<FilterDataType, string, string>(FilterDataType.Job, ("pgde_labJob" ?? "Etiquette Opérations"), ("#Opération#" ?? "Opération"));
			case 6:
				break;
			case 7:
				return new ValueTuple<FilterDataType, string, string>(FilterDataType.Phase, ("pgde_labPhase" ?? "Etiquette Phases"), ("#Phase#" ?? "Phases"));
			case 8:
				return new ValueTuple<FilterDataType, string, string>(FilterDataType.Task, ("pgde_labTask" ?? "Etiquette Tache"), ("#Tache#" ?? "Taches"));
			}
			// Thrown for ordinal 5 and for any ordinal the switch does not list.
			throw new Exception(("pgde_labNotNull" ?? "RS_na pas de correspondance avec le filtre surement un problème de code - contactez le support " + Environment.NewLine + Environment.NewLine));
		}
	}
}
