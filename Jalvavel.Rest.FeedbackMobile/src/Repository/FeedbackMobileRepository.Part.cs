/*
 * Records a worker's manual feedback for one part at a workstation. Each entry point loads the
 * manual-feedback view rows for the part's piece id using workstation and company parameters,
 * applies the part to a row, and adds tables to an SP_Database before SaveLastTrackingId and a
 * single Save. In SavePart and SavePartialProductionForPart, quantity beyond what the row can
 * still take, or a part with no view row at all, is written as a Feedback_Error row instead.
 * SavePart hands off to SavePartAfterPartialProduction when the part's time-tracking job has
 * CHJ_ACT 3; that method resets the job to 0 and folds the job's recorded times and traceability
 * into the row.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Part = Jalvavel.Rest.FeedbackMobile.Model.Feedback.Part;
using Jalvavel.Rest.FeedbackMobile.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using AssemblyTrackingInfo = NormeLin.Plm.Feedback.AssemblyTrackingInfo;
using TimeTracking = Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
	public partial class FeedbackMobileRepository : BaseRepository
	{
		/// <summary>
		/// A null TimeTrackingInfo or a job id of zero or less skips the job lookup and takes the
		/// normal feedback path below.
		/// </summary>
		public void SavePart(int employeeId, int cpyId, int wsId, Part part)
		{
			TimeTracking.TimeTrackingProcessingInfo oTimeTrackingProcessingInfo = part.TimeTrackingInfo;

			int? iPartialProductJobId = oTimeTrackingProcessingInfo?.TimeTrackingJobId;
			#region Add feedback for partial production
			if (iPartialProductJobId != null && iPartialProductJobId > 0)
			{
				CheckingProductionJob_Row jobRow = new CheckingProductionJob_Row(CheckingProductionJob_Factory.GetEmptyTable().GetTable());
				
				// Only a job whose CHJ_ACT is 3 is diverted; any other value falls through to
				// normal feedback. The return keeps the part from also being saved by the code
				// below.
				if (CheckingProductionJob_Factory.GetById(iPartialProductJobId.Value).GetFirst().CHJ_ACT.ToInt32(0) == 3)
				{
					SavePartAfterPartialProduction(employeeId, cpyId, wsId, iPartialProductJobId.Value, part);
					return;
				}
			}
            #endregion
            // The set holds only this part's piece id, so the view query is narrowed to that
            // piece.
            HashSet<int> pcs = new HashSet<int>();
			pcs.Add(part.PcsId);

			Workstation oWorkstation = GetWorkstation(employeeId, cpyId, wsId, false);
			CompanyParam oCompanyParams = GetCompanyParameters(cpyId);

			View_Feedback_Man_Table oFbkManTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId, ProductionEntityType.Part, false, pcs, false, sqlConnection, oWorkstation.WsAlias, oCompanyParams.GestionGuid, oCompanyParams.bPreAssemblage, oCompanyParams.PreparationDegreeManagement, oCompanyParams.DefaultPreparationDegree, oCompanyParams.ProdPriorityMode);

			using (SP_Database data = new SP_Database())
			{
				if (oFbkManTable.HasData())
				{
					// First throws if the view has rows but none with this PCS_ID.
					View_Feedback_Man_Row row = oFbkManTable.Where(c => c.PCS_ID.ToInt32() == part.PcsId).First();
					row = part.PartToRow(row);
					data.Add(oFbkManTable);

					double? quantity = part.Quantity;
					// This is the quantity the row can still accept, with null columns counted as
					// 0. For example, remaining 10, checking 3 and partial production 2 give 5.
					double reference = row.REMAINING_QTY.ToInt32(0) - row.CHECKING_QTY.ToInt32(0) - row.PARTIAL_PROD_QTY.ToInt32(0);
					// A null quantity compares false here, so it never produces an error row.
					if (quantity > reference)
					{
						// Continuing the example, an input of 8 leaves 3, and that excess is what
						// PartToFbkErrorRow copies into the error row.
						part.Quantity = quantity - reference;

						Feedback_Error_Table tableFbkErr = Feedback_Error_Factory.GetEmptyTable(sqlConnection);
						Feedback_Error_Row rowFbkErr = new Feedback_Error_Row(tableFbkErr.GetTable());
						tableFbkErr.NewRow(rowFbkErr);
						part.PartToFbkErrorRow(rowFbkErr);
						data.Add(tableFbkErr);
					}
				}
				else
				{
					// With no view row for the piece, the whole part is recorded as a feedback
					// error.
					Feedback_Error_Table table = Feedback_Error_Factory.GetEmptyTable(sqlConnection);
					Feedback_Error_Row newrow = new Feedback_Error_Row(table.GetTable());
					table.NewRow(newrow);
					part.PartToFbkErrorRow(newrow);

					data.Add(table);
				}

				#region Save LastTrackingID

				// Runs in both branches so the tracking id is stored with the same Save as the
				// feedback.
				SaveLastTrackingId(wsId, part, data);
				
				#endregion

				data.Save(); 
			}
		}
		/// <summary>
		/// Completes feedback for a part whose production was already recorded under the given
		/// checking-production job. Unlike SavePart, it applies no over-quantity check.
		/// </summary>
		public void SavePartAfterPartialProduction(int employeeId, int cpyId, int wsId, int jobId, Part part)
		{
			#region Check feedback quantity
			HashSet<int> pcs = new HashSet<int>();
			pcs.Add(part.PcsId);
			Workstation oWorkstation = GetWorkstation(employeeId, cpyId, wsId, false);
			CompanyParam oCompanyParams = GetCompanyParameters(cpyId);

			var oFbkManTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId, ProductionEntityType.Part, false, pcs, false, sqlConnection, oWorkstation.WsAlias, oCompanyParams.GestionGuid, oCompanyParams.bPreAssemblage, oCompanyParams.PreparationDegreeManagement, oCompanyParams.DefaultPreparationDegree, oCompanyParams.ProdPriorityMode);
			#endregion

			using (SP_Database data = new SP_Database())
			{
				if (oFbkManTable.HasData())
				{
					var jobRow = CheckingProductionJob_Factory.GetById(jobId);

					data.Add(jobRow);
					// The job table is added before CHJ_ACT is changed, so the reset to 0 is saved
					// through the same table object.
					jobRow.GetFirst().CHJ_ACT = 0;
					data.Add(oFbkManTable);

					View_Feedback_Man_Row row = oFbkManTable.Where(c => c.PCS_ID.ToInt32() == part.PcsId).First();
					row = part.PartToRow(row);

					row.PartialProductionJobId = jobId;
					// A null quantity stores 0 as partial production quantity, while INPUT_QTY
					// below keeps the null.
					row.PARTIAL_PROD_QTY = part.Quantity != null ? part.Quantity.ToInt32(0) : 0;
					row.CHJ_ID = jobId;
					row.INPUT_QTY = part.Quantity;

					// Input time adds up over all checking-production records of the job, starting
					// from the row's current value or 0.
					foreach (var item in CheckingProduction_Factory.GetByJobId(jobId))
					{
						// For example, a record from 08:00:00 to 08:02:30 adds 150 seconds;
						// Convert.ToInt32 rounds fractional seconds.
						var executionTime = item.CHP_DAT_FIN.ToDateTime(true) - item.CHP_DAT_DEB.ToDateTime(true);
						var execTimeInSec = Convert.ToInt32(executionTime.TotalSeconds);
						row.INPUT_TIM = row.INPUT_TIM.ToInt32(0) + execTimeInSec;

						foreach (var trace in CheckingProductionInfos_Factory.GetByCheckingProductionId(item.CHP_ID.ToInt32(0)))
						{
							// Each traceability record under the checking production becomes one
							// entry on the row, pairing its CPI_TRA and CPI_SUPPLIER values.
							AssemblyTrackingInfo assemblyTrackingInfo = new AssemblyTrackingInfo(trace.CPI_TRA.ToString(), trace.CPI_SUPPLIER.ToString());
							row.ListTraceability.Add(assemblyTrackingInfo);
						}
					}
				}
				else 
				{
					Feedback_Error_Table table = Feedback_Error_Factory.GetEmptyTable(sqlConnection);	
					Feedback_Error_Row newrow = new Feedback_Error_Row(table.GetTable());	
					table.NewRow(newrow);	
					part.PartToFbkErrorRow(newrow);	

					data.Add(table);	
				}

                #region Save LastTrackingID

                SaveLastTrackingId(wsId, part, data);

                #endregion

                data.Save();
            }
		}
		/// <summary>
		/// Records partial production for a part through the same flow as SavePart, but it does not
		/// look at the time-tracking job.
		/// </summary>
		public void SavePartialProductionForPart(int employeeId, int cpyId, int wsId, Part part)
		{
			#region Check feedback quantity
			HashSet<int> pcs = new HashSet<int>();
			pcs.Add(part.PcsId);
			
			Workstation oWorkstation = GetWorkstation(employeeId, cpyId, wsId, false);
			CompanyParam oCompanyParams = GetCompanyParameters(cpyId);

			var oFbkManTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId, ProductionEntityType.Part, false, pcs, false, sqlConnection, oWorkstation.WsAlias, oCompanyParams.GestionGuid, oCompanyParams.bPreAssemblage, oCompanyParams.PreparationDegreeManagement, oCompanyParams.DefaultPreparationDegree, oCompanyParams.ProdPriorityMode);
			#endregion

			using (SP_Database data = new SP_Database())
			{
				if (oFbkManTable.HasData())
				{
					// Takes the first view row instead of searching by PCS_ID; the query is
					// limited to this part's piece id.
					View_Feedback_Man_Row row = oFbkManTable.GetFirst();
					row = part.PartToRow(row);
					data.Add(oFbkManTable);

					double? quantity = part.Quantity;
					// Partial production quantity is not subtracted here, so with remaining 10 and
					// checking 3 an input of 8 overflows by 1.
					double reference = row.REMAINING_QTY.ToInt32(0) - row.CHECKING_QTY.ToInt32(0);
					if (quantity > reference)
					{
						part.Quantity = quantity - reference;

						Feedback_Error_Table tableFbkErr = Feedback_Error_Factory.GetEmptyTable(sqlConnection);
						Feedback_Error_Row rowFbkErr = new Feedback_Error_Row(tableFbkErr.GetTable());
						tableFbkErr.NewRow(rowFbkErr);
						part.PartToFbkErrorRow(rowFbkErr);
						data.Add(tableFbkErr);
					}
				}
				else 
				{
					Feedback_Error_Table table = Feedback_Error_Factory.GetEmptyTable(sqlConnection);
					Feedback_Error_Row newrow = new Feedback_Error_Row(table.GetTable());
					table.NewRow(newrow);
					part.PartToFbkErrorRow(newrow);

					data.Add(table);
				}

				#region Save LastTrackingID

				SaveLastTrackingId(wsId, part, data);

				#endregion

				data.Save();
			}
		}
	}
}
