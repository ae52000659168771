/*
 * Converts between Fabjob table rows and fabjob logic objects in both directions. The read path
 * goes row by row through ToPoco, which ToPocoList and ToPocoDictionaryByNesId call for each row
 * of a table. The write path goes through ToRow, which ToNewRow applies to a freshly created row.
 * ToRow copies back only part of the columns that ToPoco reads: the fabjob's own fields plus
 * CPY_ID.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Providers.Mappers;
using NormeLin.Plm.Fabjob;
using Jalvavel.Logic.Objects.Fabjob;
using ZalneBex.Enums.Fabjob;

namespace NormeLin.Plm.Providers.Mappers.Fabjob
{
	internal static class FabjobMapper
	{
		/// <summary>
		/// Keys each fabjob by its NES_ID, and a null or empty table gives an empty dictionary. Two
		/// rows with the same NES_ID make Dictionary.Add throw ArgumentException, which ends the
		/// whole build.
		/// </summary>
		internal static Dictionary<int, IFabjob> ToPocoDictionaryByNesId(this Fabjob_Table fabjobTable)
		{
			var fabjobList = new Dictionary<int, IFabjob>();
			if (null != fabjobTable && fabjobTable.Count > 0)
			{
				foreach (Fabjob_Row fabjobRow in fabjobTable)
				{
					int? iNesId;
					if ((iNesId = fabjobRow.NES_ID.ToInt32Nullable()).HasValue)
					{
						int iNesIdNoNullable = iNesId.GetValueOrDefault();
						// A null NES_ID and a NES_ID of zero or below both throw the same
						// ArgumentNullException, so for example a NES_ID of 0 fails exactly like a
						// missing one.
						if (iNesIdNoNullable > 0)
						{
							fabjobList.Add(key: iNesIdNoNullable, value: ToPoco(fabjobRow));
						}
						else
						{
							throw new ArgumentNullException(paramName: "Jalvavel.Cx.RailCut.BackgroundThread.LaunchOptimizationsWithEventHandler(...)");
						}
					}
					else
					{
						throw new ArgumentNullException(paramName: "Jalvavel.Cx.RailCut.BackgroundThread.LaunchOptimizationsWithEventHandler(...)");
					}
				}
			}
			return fabjobList;
		}

		/// <summary>
		/// Returns null for a null row. Otherwise it takes the object from
		/// MapperHelper.GetLogicObjectReference for this row and overwrites each mapped property
		/// from its column. Required ids are read with ToInt32, while optional columns such as
		/// JOB_ID, FAS_ID, MEF_PRI and the comments use the nullable converters.
		/// </summary>
		internal static Jalvavel.Logic.Objects.Fabjob.Fabjob ToPoco(this Fabjob_Row fabjobRow)
		{
			Jalvavel.Logic.Objects.Fabjob.Fabjob fabjob = null;
			if (null != fabjobRow)
			{
				fabjob = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Fabjob.Fabjob>(fabjobRow);
				fabjob.ScheduledEndDate = fabjobRow.MEF_DAT_FIN_PROD.ToDateTimeNullable();
				fabjob.Id = fabjobRow.MEF_ID.ToInt32();
				fabjob.DrawingId = fabjobRow.DWG_ID.ToInt32();
				fabjob.CompanyId = fabjobRow.CPY_ID.ToInt32();
				fabjob.JobId = fabjobRow.JOB_ID.ToInt32Nullable();
				// MEF_CALC_PROD and MEF_USI are read with a default of false.
				fabjob.IsProgressUpToDate = fabjobRow.MEF_CALC_PROD.ToBoolean(defaultValue: false);
				fabjob.ProjectId = fabjobRow.COM_ID.ToInt32();
				fabjob.Status = fabjobRow.MEF_STA.ToEnumType<FabjobStatusValue>();
				fabjob.Priority = fabjobRow.MEF_PRI.ToInt32Nullable();
				fabjob.EstimatedProductionDate = fabjobRow.MEF_DAT_PROD.ToDateTimeNullable();
				fabjob.ExternalId = fabjobRow.MEF_XID.ToTrim();
				fabjob.Comment3 = fabjobRow.MEF_CMT3.ToTrimNullable();
				fabjob.Name = fabjobRow.MEF_NAM.ToTrim();
				fabjob.ArchivingStatus = fabjobRow.MEF_DONE_ARCM.ToEnumType<FabjobArchivingStatusValue>();
				fabjob.Comment2 = fabjobRow.MEF_CMT2.ToTrimNullable();
				fabjob.DrawingName = fabjobRow.DWG_NAM.ToTrimNullable();
				fabjob.ProductionCheck = fabjobRow.MEF_CHK_PROD.ToEnumType<FabjobProductionCheckValue>();
				fabjob.PhaseName = fabjobRow.FAS_NAM.ToTrimNullable();
				fabjob.IsToolingsCheckNeeded = fabjobRow.MEF_USI.ToBoolean(defaultValue: false);
				fabjob.PhaseId = fabjobRow.FAS_ID.ToInt32Nullable();
				fabjob.Comment1 = fabjobRow.MEF_CMT.ToTrimNullable();
				fabjob.JobName = fabjobRow.JOB_NAM.ToTrimNullable();
				fabjob.Description = fabjobRow.MEF_DES.ToTrimNullable();
				fabjob.ProjectName = fabjobRow.COM_NAM.ToTrimNullable();
			}
			return fabjob;
		}

		/// <summary>
		/// Maps the rows in table order, giving one entry per row. A null or empty table gives an
		/// empty list.
		/// </summary>
		internal static List<IFabjob> ToPocoList(this Fabjob_Table fabjobTable)
		{
			var fabjobs = new List<IFabjob>();
			if (null != fabjobTable && fabjobTable.Count > 0)
			{
				foreach (Fabjob_Row fabjobRow in fabjobTable)
				{
					fabjobs.Add(item: ToPoco(fabjobRow));
				}
			}
			return fabjobs;
		}

		/// <summary>
		/// MEF_ID, DWG_ID, JOB_ID, COM_ID, FAS_ID and the joined name columns are not written, so
		/// they keep whatever the row already holds. LogicObject points the row back at this
		/// fabjob.
		/// </summary>
		internal static void ToRow(this IFabjob fabjob, Fabjob_Row fabjobRow)
		{
			fabjobRow.LogicObject = fabjob;
			fabjobRow.MEF_CMT2 = fabjob.Comment2;
			fabjobRow.MEF_DAT_FIN_PROD = fabjob.ScheduledEndDate;
			fabjobRow.MEF_PRI = fabjob.Priority;
			fabjobRow.MEF_DES = fabjob.Description;
			fabjobRow.MEF_DAT_PROD = fabjob.EstimatedProductionDate;
			fabjobRow.CPY_ID = fabjob.CompanyId;
			fabjobRow.MEF_NAM = fabjob.Name;
			fabjobRow.MEF_STA = fabjob.Status;
			fabjobRow.MEF_CALC_PROD = fabjob.IsProgressUpToDate;
			fabjobRow.MEF_CMT = fabjob.Comment1;
			fabjobRow.MEF_CHK_PROD = fabjob.ProductionCheck;
			fabjobRow.MEF_USI = fabjob.IsToolingsCheckNeeded;
			fabjobRow.MEF_DONE_ARCM = fabjob.ArchivingStatus;
			fabjobRow.MEF_XID = fabjob.ExternalId;
			fabjobRow.MEF_CMT3 = fabjob.Comment3;
		}

		/// <summary>
		/// Builds the row against the table returned by fabjobTable.GetTable(), then fills it
		/// through ToRow.
		/// </summary>
		internal static Fabjob_Row ToNewRow(this IFabjob fabjob, Fabjob_Table fabjobTable)
		{
			var fabjobRow = new Fabjob_Row(fabjobTable.GetTable());
			fabjob.ToRow(fabjobRow: fabjobRow);
			return fabjobRow;
		}
	}
}
