/*
 * Runs the feedback quarantine: InitQuarantine makes four factory calls in a fixed order, and
 * AutoValidateQuarantine loads quarantined feedback rows and checks them. Validation groups the
 * rows into bars with their attached parts plus loose parts, then fetches the matching part and
 * nest-bar records. Each bar, then each loose part, gets an error bit mask that is written back
 * through SetFlag as its negated value, or 2 when no error remains. Each entry point catches any
 * exception and logs its message, plus the inner exception's message, under "Feedback".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;

namespace Jalvavel.Processes.Plm.Feedback.ConsistenceAndShaping
{
	static class QuarantineManager
	{
		internal static int InitQuarantine()
		{
			int result = 0;

			// An exception in any call skips the calls after it, and the method still returns 0.
			try
			{
				FeedbackFbkRaw_Factory.QuarantineInitGroups();
				FeedbackFbkRaw_Factory.QuarantineInitParts();
				FeedbackFbkRaw_Factory.RetainGroupsNotConsolidated();
				FeedbackFbkRaw_Factory.RetainPartsNotConsolidated();
			}
			catch (Exception ex)
			{
				string msg = ex.Message;
				if (ex.InnerException != null) msg += Environment.NewLine + ex.InnerException.Message;
				Log.WriteLog(LogEventType.Error, msg, "Feedback", string.Empty);
			}
				
			return result;
		}

		/// <summary>
		/// autoValidate Quarantine Rows
		/// </summary>
		internal static int AutoValidateQuarantine()
		{
			int result = 0;
			try
			{
				ValidateQuarantine();
			}
			catch (Exception ex)
			{
				string msg = ex.Message;
				if (ex.InnerException != null) msg += Environment.NewLine + ex.InnerException.Message;
				Log.WriteLog(LogEventType.Error, msg, "Feedback", string.Empty);
			}
			return result;
		}

		private static void ValidateQuarantine()
		{
			// Part records are fetched only for parts attached to bars, by distinct Identifier,
			// and nest-bar items only by the bars' distinct NbrId values.
			var tbl = FeedbackFbkRaw_Factory.QuarantinedRecords(0);

			GroupingManager.BuildBarPartTree(tbl, false, out List<QBar> bars, out List<QPart> parts);

			var idsPart = bars.SelectMany(b => b.BarParts).Select(p => p.PartRecord[FeedbackFbkPropNames.Identifier].ToInt32()).Distinct().ToArray();
			var tblPart = Part_Factory.GetByIdList(idsPart);
			var idsBar = bars.Select(b => b.BarRecord[FeedbackFbkPropNames.NbrId].ToInt32()).Distinct();
			var tblNestBar = NestBar_Factory.GetBarsItems(new HashSet<int>(idsBar));
			ValidateQuarantine(bars, parts, tblPart, tblNestBar);

			// The table is saved once, after every bar and part has been checked.
			tbl.FactorySave();
		}

		/// <summary>
		/// Walks the rows in order. A change of WS_ID finishes the open bar and starts a new
		/// station. A bar row finishes the previous bar and opens a new one. A bar-part row joins
		/// the open bar only if PartDateTimeFits accepts it, and is otherwise kept as a loose part.
		/// </summary>
		private static void BuildBarPartTree(FeedbackFbkRaw_Table table, out List<QBar> bars, out List<QPart> parts)
		{
			Ws_Table allws = Ws_Factory.GetAnyBarCuttingMachine();
			QStation station = null;
			int i = 0;
			QBar bar = null;

			bars = new List<QBar>();
			var allws2 = Ws_Factory.GetAll();

            parts = new List<QPart>();

			for (; i<table.Count; i++)
			{
				FeedbackFbkRaw_Row f = table[i];

				if (station?.WsID != (f.WS_ID.ToInt32()))
				{
					if (bar != null)
					{
						bar.Finish();
						bar = null;
					}
					var tmp = new QStation(f.WS_ID.ToInt32()) { StationName = allws2.Select($"WS_ID = {f.WS_ID.ToInt32()}").FirstOrDefault()?.WS_NAM.ToString(), IsBarCuttingMachine = allws.Select($"WS_ID = {f.WS_ID.ToInt32()}").Count() > 0 };
					station = tmp;
				}

				// Rows from stations with NoQuarantine are given FFR_PRC_CNT 2 and are never
				// grouped.
				if (station.NoQuarantine)
				{
					f.FFR_PRC_CNT = 2;
				}
				else
				{
					if (f.FFR_TYP.ToString() == RowTypeConstants.BarRowType)
					{
						if (bar != null)
						{
							bar.Finish();
							bar = null;
						}
						bar = new QBar(f, station);
						bars.Add(bar);
					}
					else if (f.FFR_TYP.ToString() == RowTypeConstants.BarPartRowType)
					{
						var part = new QPart(f, station);
						if (bar?.PartDateTimeFits(part) == true)	//non attacca se non può essere abbinato ad una barra.. in modo che rimanga in quarantena
						{
							bar.BarParts.Add(part); continue;
						}
						//se la barra non viene consolidata i pezzi rimangono in quarantena
						parts.Add(part);
					}
				}
			}
			if (bar != null)
			{
				bar.Finish();
				bar = null;
			}

			//Per completezza saranno qui dentro in caso intervengano
			//cambi di macchinario che spezzano le sequenze delle barre e degli elementi
			foreach (var p in parts.Where(p => p.Guid != Guid.Empty).ToList())
			{
				var b = bars.Where(x => x.Guid == p.Guid).FirstOrDefault();
				if (b != null)
				{
					b.BarParts.Add(p);
					parts.Remove(p);
				}
			}
		}

		/// <summary>
		/// Bars are checked before parts, because the part check reads the Flag of its matched bar.
		/// </summary>
		private static void ValidateQuarantine(List<QBar> bars, List<QPart> parts, Part_Table tblParts, DataTable tblNestBars)
		{
			foreach (var b in bars)
			{
				ValidateQuarantine(b, tblParts, tblNestBars);
			}
			foreach (var p in parts)
			{
				ValidateQuarantine(bars, p, tblParts);
			}
		}

		private static void ValidateQuarantine(QBar bar, Part_Table tblParts, DataTable tblNestBars)
		{
			QuarantineError flag = QuarantineError.None;

			// Part-id checks are skipped when the distinct-material parameter for the bar's kind
			// is false. BrdType "Drt" reads MetDistinctMaterial, and any other type reads
			// MebDistinctMaterial.
			bool checkPartsId = true;

			if (GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.BrdType).ToString() == "Drt" && Param.MetDistinctMaterial == false ||
				GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.BrdType).ToString() != "Drt" && Param.MebDistinctMaterial == false)
				checkPartsId = false;

			if (!bar.CheckDates()) flag |= QuarantineError.Dates;
			if (bar.BarParts.Count <= 0) flag |= QuarantineError.BarParts;
			if (GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.BrdLen).ToInt32(-1) <= 0) flag |= QuarantineError.BarMaxLen;
			if (GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.BrdId).ToInt32(-1) <= 0 && checkPartsId) flag |= QuarantineError.PartId;

			if (!GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.NbrId).IsNullOrDbNull())
			{
				//Eseguo dei controlli se ne conosco l'id della barra provvisoria al fine di allineare il nuovo elemento di quarantena
				int id = GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.NbrId).ToInt32();
				DataRow[] rows = tblNestBars.Select($"B_ID = {id}");
				// Only the first matching nest-bar row supplies CtlFlag, the length and the id.
				// The expected part count is the sum of ItLenQt over all matching rows: for
				// example, rows with 2 and 3 expect 5 attached parts.
				if (rows != null && rows.Length > 0)
				{
					bar.CtlFlag = rows[0][FeedbackFbkPropNames.B_IsProd].ToInt32() > 0 || rows[0][FeedbackFbkPropNames.B_Stato].ToInt32() == 1;
					// These comparisons run only when the matching basic check did not already
					// fail, so a bar is not flagged both as missing a value and as having changed
					// it.
					if (!flag.HasFlag(QuarantineError.BarMaxLen) && rows[0][FeedbackFbkPropNames.BrdLen].ToInt32() != GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.BrdLen).ToInt32()) flag |= QuarantineError.BarMaxLenChanged;
					if (checkPartsId && !flag.HasFlag(QuarantineError.PartId) && rows[0][FeedbackFbkPropNames.BrdId].ToInt32() != GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.BrdId).ToInt32()) flag |= QuarantineError.PartIdChanged;
					if (!flag.HasFlag(QuarantineError.BarParts) && bar.BarParts.Count != rows.Sum(r => r[FeedbackFbkPropNames.ItLenQt].ToInt32())) flag |= QuarantineError.BarPartsReduced;
				}
			}
			else
			{
				// With no NbrId, CtlFlag holds only when both scrap rests are below 0.01. The
				// whole mask, including a Dates error, is then cleared unless the station uses
				// manual quarantine.
				bar.CtlFlag = GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.EndScrRest).ToDouble() < 0.01 && GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.StartScrRest).ToDouble() < 0.01;
				if (bar.Workstation.QuarantineManual) flag |= QuarantineError.ConsolidationError; else flag = 0;
			}

			// These GrossLength checks replace the entire mask rather than adding to it, and
			// NoQuarantine on the next lines clears everything last.
			if (GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.GrossLength).ToInt32() == 97)
			{
				if (!bar.Workstation.IsBarCuttingMachine || !bar.CtlFlag) flag = QuarantineError.SourceBarRestNotFound2;
			}
			if (!bar.Workstation.IsBarCuttingMachine && GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.GrossLength).ToInt32() == 96) flag = QuarantineError.SourceBarRestNotFound2;
			if (bar.Workstation.NoQuarantine) flag = 0;
			int ret = (int)flag;
			// For example, a combined mask of 5 is stored as -5, so any negative value marks an
			// error and 2 marks a clean record.
			if (ret > 0)
			{
				bar.SetFlag(ret *= -1);
			}
			else
			{
				bar.SetFlag(2);
			}
		}

		/// <summary>
		/// A loose part is matched to the first bar whose Nest property equals the part's NestName.
		/// </summary>
		private static void ValidateQuarantine(List<QBar> bars, QPart part, Part_Table tblParts)
		{
			QuarantineError flag = QuarantineError.None;

			if (!part.CheckDates()) flag |= QuarantineError.Dates;
			if (part.Workstation.IsBarCuttingMachine) flag |= QuarantineError.BarCuttingStation;
			// NoQuarantine clears the date and station errors, but a matched bar flagged
			// SourceBarRestNotFound2 can still set the flag below.
			if (part.Workstation.NoQuarantine) flag = 0;

			string nest = GroupingManager.GetFbkProp(part.PartRecord, FeedbackFbkPropNames.NestName).ToString();

			var bar = bars.Where(b => GroupingManager.GetFbkProp(b.BarRecord, FeedbackFbkPropNames.Nest).ToString() == nest).FirstOrDefault();

			if (bar != null)
			{
				if (bar.Flag.HasFlag(QuarantineError.SourceBarRestNotFound2))
				{
					flag = QuarantineError.SourceBarRestNotFound2;
					// The part takes the bar's OriginalBarID along with the bar's error.
					GroupingManager.SetFbkProp(part.PartRecord, FeedbackFbkPropNames.OriginalBarID, GroupingManager.GetFbkProp(bar.BarRecord, FeedbackFbkPropNames.OriginalBarID));
				}
				
			}

			int ret = (int)flag;
			// Uses the same encoding as bars: the negated mask on error, otherwise 2.
			if (ret > 0)
			{
				part.SetFlag(ret *= -1);
			}
			else
			{
				part.SetFlag(2);
			}
		}
	}



}
