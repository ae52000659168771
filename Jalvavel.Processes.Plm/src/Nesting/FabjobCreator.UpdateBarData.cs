/*
 * Private helpers of the fabjob creation process that fill in and adjust nesting, stock, job and
 * project rows. UpdateBarData copies workstation defaults into a nesting bar row for settings the
 * bar entity leaves null. CheckMefParameters validates the MEF list and sets three shared flags.
 * UpdateCountrySetting and UpdateJobComment look up, create or fill rows in cached tables.
 * UpdateLmfProjectEntity resolves guid key ids. AdjustNestingAndStock zeroes matched quantities
 * when pre-assembly is on, saving the database before it reloads and saves per-MEF fabdet tables.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Processes.Base.Nesting;
using System;
using System.Data;
using System.Linq;

namespace Jalvavel.Processes.Plm.Nesting
{
    /// <summary>
    /// Class FabjobCreator.
    /// Implements the <see cref="ValvoNia.Base.ApplicationProcess{Sp.Processes.Plm.FabjobCreatorArgs}" />
    /// Implements the <see cref="System.IDisposable" />
    /// </summary>
    /// <seealso cref="ValvoNia.Base.ApplicationProcess{Sp.Processes.Plm.FabjobCreatorArgs}" />
    /// <seealso cref="System.IDisposable" />
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs,FabjobCreatorResult>, IDisposable
    {
		#region Methodes privées

		/// <summary>
		/// Mises à jour bar data
		/// </summary>
		/// <param name="barEntity">The bar entity.</param>
		/// <param name="nestingBar">The nesting bar.</param>
		private void UpdateBarData(Processes.Base.Nesting.BarEntity barEntity,NormeLin.Plm.NestBar.NestBar_Row nestingBar)
		{
			double? value;
			// Returns early unless BAR_FORC_PRM converts to zero or more; -1 is the fallback, so a
			// value that cannot be converted skips the whole update.
			if (!(ObjectExtensions.ToInt32(nestingBar.BAR_FORC_PRM,-1) >= 0))
			{
				return;
			}
			int workstationId=ObjectExtensions.ToInt32(nestingBar.WS_ID,0);
			// Every default below is read per workstation, so a missing or non-positive id leaves
			// the row untouched.
			if (workstationId <= 0)
			{
				return;
			}
			// Each block below works the same way: the row field is overwritten only when the
			// entity value is null. For example, with FirstCut null and workstation 5, BAR_SC gets
			// GetSCValue(5). When the entity value is set, the row field is left as it was.
			value = barEntity.FirstCut;
			if (!value.HasValue)
			{
				nestingBar.BAR_SC = WsParamGetter.GetSCValue(workstationId);
			}
			value = barEntity.SawThickness;
			if (!value.HasValue)
			{
				nestingBar.BAR_SL = WsParamGetter.GetSLValue(workstationId);
			}
			bool? addSawThickness;
			addSawThickness = barEntity.AddSawThickness;
			if (!addSawThickness.HasValue)
			{
				nestingBar.BAR_ASL = WsParamGetter.GetAddSawThicknessValue(workstationId);
			}
			value = barEntity.NotParallelGap;
			if (!value.HasValue)
			{
				nestingBar.BAR_SRS = WsParamGetter.GetSRSValue(workstationId);
			}
			ValvoNia.Base.Enums.LinearNestingTec? remnantPosition;
			remnantPosition = barEntity.RemnantPosition;
			if (!remnantPosition.HasValue)
			{
				// The remnant position is stored in the row as its int value.
				nestingBar.BAR_TEC = (int)WsParamGetter.GetRemnantPositionValue(workstationId);
			}
			value = barEntity.EndScrap;
			if (!value.HasValue)
			{
				nestingBar.BAR_SP = (int)WsParamGetter.GetSPValue(workstationId);
			}
			// A BAR_R90 of 1 is cleared to 0 only when the workstation's optimize-flange-cut value
			// is exactly 0.
			if (ObjectExtensions.ToInt32(nestingBar.BAR_R90,0)==1&&WsParamGetter.GetOptimizeFlangeCutValue(workstationId)==0d)
			{
				nestingBar.BAR_R90 = 0;
			}
		}
		/// <summary>
		/// Checks the mef parameters.
		/// </summary>
		/// <exception cref="System.Exception">Tous les identifiants de mef doivent être renseignés.</exception>
		private void CheckMefParameters()
		{
			foreach (MefEntity mef in _param.Args.MefList)
			{
				// A positive NestingId is required only when importing into existing MEFs, and the
				// first offending MEF stops the process.
				if (_param.Args.ImportInExistingMef && mef.NestingId <= 0)
				{
					throw new Exception("Tous les identifiants de mef doivent être renseignés.");
				}
				// Each flag only moves from false to true and is not re-evaluated once set. After
				// all three are true the loop returns, so later MEFs are not checked for their
				// NestingId.
				if (!_MultiThread)
				{
					_MultiThread = mef.NestingGaps.Count>0;
				}
				if (!_SaveLater)
				{
					_SaveLater = mef.Entities.Any(prjEnt=>!prjEnt.EdgeGaps.IsEmpty());
				}
				if (!_FabjobTableSaved)
				{
					// This flag needs a single entity with both a non-blank JobName and a
					// non-blank JobComment.
					_FabjobTableSaved = mef.Entities.Any(prjEnt=>!string.IsNullOrWhiteSpace(prjEnt.JobName)&&!string.IsNullOrWhiteSpace(prjEnt.JobComment));
				}
				if (_MultiThread && _SaveLater && _FabjobTableSaved)
				{
					return;
				}
			}
		}
		/// <summary>
		/// Mises à jour country setting
		/// </summary>
		/// <param name="neststk">The neststk.</param>
		/// <param name="countryName">Name of the country.</param>
		private void UpdateCountrySetting(NormeLin.Plm.Neststk.Neststk_Row neststk,string countryName)
		{
			DataRow[] rows;
			NormeLin.Base.Country.Country_Row country;
			country = null;
			if (_countryTable!=null && _countryTable.Count>0)
			{
				// The name is upper-cased and escaped for the row filter, so the match is by
				// upper-cased CTY_NAM.
				rows = _countryTable.SelectDataRows("CTY_NAM = '"+StringFunctions.StringToRowFilter(countryName.ToUpperInvariant())+"'");
				if (rows.Length!=0)
				{
					country = rows[0].ToSpRow<NormeLin.Base.Country.Country_Row>();
				}
			}
			if (country==null)
			{
				// When there is no match, or the cached table is empty, a new row with the
				// upper-cased name is added to _countryTable and its CTY_ID is used.
				country = new NormeLin.Base.Country.Country_Row(_countryTable.GetTable());
				country.CTY_NAM = countryName.ToUpperInvariant();
				_countryTable.NewRow(country);
			}
			if (country != null)
			{
				neststk.CTY_ID = country.CTY_ID;
			}
		}
		/// <summary>
		/// Mises à jour lmf project entity
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <exception cref="Sp.Processes.Plm.FabjobCreatorException">
		/// Can't manage the guid : {0}, {1}, {2}
		/// or
		/// Can't manage the guid : {0}, {1}, {2}
		/// </exception>
		private void UpdateLmfProjectEntity(ProjectEntity entity)
		{
			if (!Param.GestionGuid)
			{
				return;
			}
			// The assembly guid is resolved only with a non-blank guid and positive drawing and
			// assembly ids. Otherwise the method returns before the part guid is examined.
			if (string.IsNullOrWhiteSpace(entity.AssemblyGuid) || entity.DrawingId<=0 || entity.AssemblyId<=0)
			{
				return;
			}
			entity.KeydiId = FindKeyDrawingGuidId(entity.ProjectId,entity.DrawingId,entity.AssemblyId,entity.AssemblyGuid);
			if (entity.KeydiId==-1)
			{
				// A -1 from the lookup is reported through HandleException with the entity, a
				// translated label and the guid.
				HandleException(new FabjobCreatorException(string.Format("Can't manage the guid : {0}, {1}, {2}",entity,Traduction.TradWord("Guid assemblage"),entity.AssemblyGuid),"",true));
			}
			// The part guid lookup also needs a positive PartId.
			if (!string.IsNullOrWhiteSpace(entity.PartGuid) && entity.DrawingId>0 && entity.AssemblyId>0 && entity.PartId>0)
			{
				entity.KeyriId = FindKeyAssemblyGuidId(entity.ProjectId,entity.DrawingId,entity.AssemblyId,entity.PartId,entity.PartGuid);
				if (entity.KeyriId==-1)
				{
					HandleException(new FabjobCreatorException(string.Format("Can't manage the guid : {0}, {1}, {2}",entity,Traduction.TradWord("Guid pièce"),entity.PartGuid),"",true));
				}
			}
		}
		/// <summary>
		/// Mises à jour job comment
		/// </summary>
		/// <param name="projectEntity">The project entity.</param>
		private void UpdateJobComment(ProjectEntity projectEntity)
		{
			if (projectEntity==null || string.IsNullOrWhiteSpace(projectEntity.JobComment) || _Job==null)
			{
				return;
			}
			NormeLin.Plm.Job.Job_Row job;
			job = null;
			int jobId = projectEntity.JobId;
			// A positive JobId takes precedence, and the lookup by name within the project is used
			// only when there is no id.
			if (jobId>0)
			{
				job = _Job.FindPrimaryKey(jobId);
			}
			else if (!string.IsNullOrWhiteSpace(projectEntity.JobName))
			{
				job = _Job.FindName(projectEntity.ProjectId,projectEntity.JobName);
			}
			// Only a comment that is empty after trimming is filled in, so an existing job comment
			// is kept.
			if (job!=null && string.IsNullOrWhiteSpace(ObjectExtensions.ToTrim(job.JOB_CMT)))
			{
				job.JOB_CMT = projectEntity.JobComment;
			}
		}
		/// <summary>
		/// Nesting and stock adjustment
		/// </summary>
		private void AdjustNestingAndStock()
		{
			bool hasSubAssemblyParts;
			hasSubAssemblyParts = false;
			// Work is done only with pre-assembly enabled and at least one entity in any MEF
			// having sub-assembly parts.
			if (!Param.bPreAssemblage)
			{
				return;
			}
			foreach (ProjectEntity entity in _param.Args.MefList.SelectMany(m=>m.Entities))
			{
				if (entity.SubAssemblyParts!=null && entity.SubAssemblyParts.Count>0)
				{
					hasSubAssemblyParts = true;
					break;
				}
			}
			if (!hasSubAssemblyParts)
			{
				return;
			}
			foreach (NormeLin.Plm.Nestdet.Nestdet_Row nestdetRow in _NestdetTable)
			{
				se nestdetScope = new se();
				nestdetScope.nestdet = nestdetRow;
				// NED_QTY is set to 0 for each nesting detail row that some entity matches through
				// its scope predicate.
				if (_param.Args.MefList.SelectMany(p=>p.Entities).FirstOrDefault(nestdetScope.gwe) != null)
				{
					nestdetScope.nestdet.NED_QTY = 0;
				}
			}
			// Pending changes, including the zeroed NED_QTY values, are saved before the per-MEF
			// fabdet tables are loaded.
			_Db.Save(null);
			// One table is loaded for each distinct MEF_ID in _Fabdet, and every _Fabdet row is
			// tested against each loaded table.
			foreach (int mefId in _Fabdet.Select(f=>f.MEF_ID.ToInt32(0)).Distinct())
			{
				NormeLin.Plm.Fabdet.Fabdet_Table fabdets;
				fabdets = NormeLin.Plm.Fabdet.Fabdet_Factory.GetByMefId(mefId);
				foreach (NormeLin.Plm.Fabdet.Fabdet_Row fabdetRow in _Fabdet)
				{
					sf fabdetScope = new sf();
					fabdetScope.fabdet = fabdetRow;
					// Rows with a nonzero RAT_LMF_ID are skipped.
					if (fabdetScope.fabdet.RAT_LMF_ID.ToInt32(0)!=0)
					{
						continue;
					}
					if (!fabdets.Any(fabdetScope.gwf))
					{
						continue;
					}
					// LMF_QTY is copied from the cached row to the first matching loaded row, then
					// set to 0 there if any entity matches.
					NormeLin.Plm.Fabdet.Fabdet_Row lmfRow = fabdets.First(fabdetScope.gwg);
					if (lmfRow != null)
					{
						lmfRow.LMF_QTY = fabdetScope.fabdet.LMF_QTY;
					}
					if (_param.Args.MefList.SelectMany(p=>p.Entities).Any(fabdetScope.gwh))
					{
						lmfRow.LMF_QTY = 0;
					}
				}
				// Each loaded table is saved after all of the _Fabdet rows have been applied to
				// it.
				fabdets.FactorySave();
			}
		}
		#endregion
	} // class
} //namespace
