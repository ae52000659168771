/*
 * These extension methods on a Crystal Reports ReportDocument limit the rows a report shows,
 * delete per-session temporary rows, translate labels and collect parameter values.
 * SetFilterSession and CleanTempData both go through NormeLin.Edition.ReportTableList. The first
 * adds a session GUID test to the record selection formula for each listed table found in the
 * document; the second deletes that session's rows from those tables. The private criteria
 * builders turn each checked filter criterion into a formula fragment, and
 * MatchFilterInFilterString joins the fragments with AND. ContainTable is the presence check that
 * all of them use before touching a table.
 */
using System;
using System.Collections.Generic;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using NormeLin;
using NormeLin.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Filter;
using ReportParamsPromptManager = Jalvavel.Edition.Cr2.ReportParamsPromptManager;

namespace Jalvavel.Edition.Cr0
{
	public static partial class ReportDocumentExtender
	{
		/// <summary>
		/// The formula is built from the listed tables that appear in this document. For two tables
		/// A and B with GUID column Sid, the added text is "{A.Sid} = 'g' AND {B.Sid} = 'g'", where
		/// g is the session GUID.
		/// </summary>
		public static void SetFilterSession(this ReportDocument document, Guid sessionGuid, ReportContext callingContext)
		{
			if (document == null) throw new ArgumentNullException("document");
			if (callingContext == null) throw new ArgumentNullException("callingContext");
			
			var filterQuery = string.Empty;

			foreach (var t in NormeLin.Edition.ReportTableList)
			{                
				// Passing false limits the check to this document's own tables, so a table found
				// only in a subreport gets its condition from the recursive call on that
				// subreport.
				if (document.ContainTable(t.TableName, false) == false) continue;

				// A table that names a calling-context parameter is filtered only when the context
				// supplies that parameter.
				if (t.CallingContextParamChecking != null &&
										callingContext.GetParam(t.CallingContextParamChecking) == null) continue;

				if (filterQuery != string.Empty) filterQuery += " AND ";
				
                filterQuery += "{" + t.TableName + "." + t.GuidColumnName + "} = '" + sessionGuid.ToString() + "'";
			}

			if (filterQuery != string.Empty)
			{
                var s = document.RecordSelectionFormula.ToString();

                // An existing formula such as "x OR y" becomes "(x OR y) AND ...", so the OR
                // cannot absorb the session condition.
                if (s.Length > 0) s = "(" + s + ") AND ";
                s += filterQuery;

                document.RecordSelectionFormula = s;
			}

			// Only the main report walks its subreports, so the recursion goes one level deep.
			if (document.IsSubreport == true) return;

			if (document.Subreports != null)
			{                
				foreach (ReportDocument rpt in document.Subreports) rpt.SetFilterSession(sessionGuid, callingContext);
			}
		}

		/// <summary>
		/// A table counts as present if either its TableName or its TableSQL matches, and the check
		/// includes subreports. A failure on one table is ignored so the remaining tables are still
		/// cleaned.
		/// </summary>
		public static void CleanTempData(this ReportDocument document, Guid sessionGuid)
		{
			foreach (var t in NormeLin.Edition.ReportTableList)
			{
				if (document.ContainTable(t.TableName) == false && document.ContainTable(t.TableSQL) == false) continue;

				try
				{
					t.DeleteRows(sessionGuid);
				}
				catch 
				{
					//perhaps there is not support to do CleanerData, in that case do nothing
				} 
			}
		}
        
		/// <summary>
		/// Only text objects whose name starts with "IDT_" are changed. Their current text is
		/// turned into a key, trimmed and looked up for idLang, and the result replaces the text.
		/// The flag returned by SentenceToKey is not used.
		/// </summary>
		public static void TradDocument(this ReportDocument document, Langue idLang)
		{
			foreach(var ro in document.ReportDefinition.ReportObjects)
			{
				if (ro is TextObject)
				{
					var to = (TextObject)ro;

					// Only objects named with the "IDT_" prefix are translated; the length test
					// guards against a bare "IDT_" name. Names shorter than four characters are
					// not translated.
					if (to.Name.StartsWith("IDT_", StringComparison.OrdinalIgnoreCase))
					{
						if (to.Name.Length > 4)
						{
							var p = false;
							var s = ValvoNia.Base.Traduction.SentenceToKey(to.Text, out p);

							to.Text = NormeLin.Base.Trad.Trad_Factory.GetStringTradLangCle(idLang, s.Trim(), null);
						}
					}
				}
			}

			if (document.IsSubreport == true) return;

			foreach (ReportDocument document2 in document.Subreports)
				document2.TradDocument(idLang);
		}
		
		
#region Check document
		
		/// <summary>
		/// The name comparison is exact and case-sensitive. The recursive call keeps the default of
		/// true, but each subreport stops at its own IsSubreport test, so only the main report's
		/// direct subreports are searched.
		/// </summary>
		public static bool ContainTable(this ReportDocument reportdocument, string tableName, bool subReportChecking = true)
		{
            foreach (var j in reportdocument.Database.Tables)
			{
				if (((CrystalDecisions.CrystalReports.Engine.Table)j).Name == tableName) return true;
			}
			
			if (subReportChecking == true)
			{
				if (reportdocument.IsSubreport == false && reportdocument.Subreports != null && reportdocument.Subreports.Count > 0)
				{
					foreach (var j in reportdocument.Subreports)
					{
						if (ContainTable((ReportDocument)j, tableName) == true) return true;
					}
				}
			}
			return false;
		}
		#endregion

		#region report filter query
		/// <summary>
		/// Each table uses only its first field, and tables that lack that field are skipped. With
		/// no values, a table adds nothing, so the result can be empty even when the criterion is
		/// checked.
		/// </summary>
		static string GetIdListCriteriaQuery(this ReportDocument e, ReportFilterIdListCriteria criteria)
		{
			var query = string.Empty;
			
			if (criteria.Check == true)
			{
				foreach (var t in criteria.Tables)
				{
				    if (e.ContainTable(t.Name, false) == false) continue;                    
                    if (ContainField(e.Database.Tables[t.Name], t.Fields[0]) == false) continue;

					var part = string.Empty;
					foreach (var v in criteria.Values)
					{
						// Each ID adds a separate equality joined with OR, e.g. (F=3 OR F=5);
						// tables are joined with AND.
						if (part.Length > 0) part += " OR ";
						part += string.Format("{0}={1}", ReportHelper.GetTableField(t.Name, t.Fields[0]), v);
					}
					if (part.Length > 0) query += (query.Length > 0 ? " AND " : string.Empty) + "(" + part + ")";
				}
			}

			return query;
		}

		/// <summary>
		/// A blank or whitespace-only text adds nothing for any table.
		/// </summary>
		static string GetStringCriteriaQuery(this ReportDocument e, ReportFilterStringCriteria criteria)
		{
			var query = string.Empty;
			if (criteria.Check == true)
			{
				foreach (var t in criteria.Tables)
				{
				    if (e.ContainTable(t.Name, false) == false) continue;
				    if (ContainField(e.Database.Tables[t.Name], t.Fields[0]) == false) continue;
					if (criteria.Text.Trim().Length <= 0) continue;

					// Each qualifying table adds its condition, joined with AND. Single quotes are
					// doubled so the text stays inside the string literal.
					if (query.Length > 0) query += " AND ";
					// The condition combines two tests with AND: the field compared with 0, and
					// INSTR finding the trimmed text in the field.
					query += string.Format("({0}>0 AND INSTR({0} , '{1}')>0)", ReportHelper.GetTableField(t.Name, t.Fields[0]), criteria.Text.Trim().Replace("'", "''"));
				}
			}
			return query;
		}

		/// <summary>
		/// An empty tableInReportParams applies no table restriction. Otherwise a table must be in
		/// that list. A table is also skipped unless every one of its fields exists.
		/// </summary>
		static string GetPeriodCriteriaQuery(this ReportDocument e, ReportFilterPeriodCriteria criteria, List<string> tableInReportParams)
		{
			var query = string.Empty;

			if (criteria.Check == true)
			{
                var startDateCheck = criteria.UseStartDate;
                var endDateCheck = criteria.UseEndDate;

				if (startDateCheck == true || endDateCheck == true)
				{
					foreach (var t in criteria.Tables)
					{
					    if (e.ContainTable(t.Name, false) == false) continue;
					    if (tableInReportParams.Count != 0 && tableInReportParams.IndexOf(t.Name) < 0) continue;

                        var checkField = true;
						foreach (var field in t.Fields)
						{
							if (ContainField(e.Database.Tables[t.Name], field.Trim()) == false)
							{
								checkField = false;
								break;
							}
						}
						
						if(checkField == true) 
                        {
						    foreach (var field in t.Fields)
						    {
							    // The text already holding this table's name means an earlier
							    // field of the same table was added, so the fields are joined with
							    // OR. A new table is joined with AND. For table T with fields D1
							    // and D2 this gives "(D1 cond OR D2 cond)".
							    if (query.Length > 0)
							    {
								    if (query.Contains(t.Name) == true)
								    {
									    query += " OR ";
								    }
								    else query += " AND ";
							    }

							    // The case where neither date is used is not reached, because the
							    // test above excludes it.
							    if (startDateCheck == true && endDateCheck == true) 
							    {
								    query += string.Format("({0} >=date('{1}') and {2} <=date('{3}'))", ReportHelper.GetTableField(t.Name, field), ReportHelper.GetDate(criteria.StartDate), ReportHelper.GetTableField(t.Name, field), ReportHelper.GetDate(criteria.EndDate));
							    }
							    else if (startDateCheck == false && endDateCheck == true) 
							    {
								    query += string.Format("({0} <=date('{1}'))", ReportHelper.GetTableField(t.Name, field), ReportHelper.GetDate(criteria.EndDate));
							    }
							    else if (startDateCheck == true && endDateCheck == false) 
							    {
								    query += string.Format("({0} >=date('{1}'))", ReportHelper.GetTableField(t.Name, field), ReportHelper.GetDate(criteria.StartDate));
							    }
						    }

						    // The whole text built so far is wrapped after each table, so earlier
						    // tables get nested in extra parentheses.
						    if (query.Length > 0) query = "(" + query + ")";
                        }
					}
				}
			}
			
			if (query.Length > 0) query = "(" + query + ")";
			return query;
		}
		#endregion

		#region report ui
		/// <summary>
		/// Each criterion's fragment is wrapped in parentheses and joined with AND, in the order
		/// GetCriteriaList returns them. Criteria of other types give an empty fragment and are
		/// left out.
		/// </summary>
		public static string MatchFilterInFilterString(this ReportDocument reportdocument, ReportFilter reportFilter, string xmlParam)
		{
			var reportFilterString = string.Empty;

			foreach (var criteria in reportFilter.GetCriteriaList())
			{
				if (criteria.Check == true)
				{
					string str = string.Empty;

					//Get query for current criteria
					if (criteria is ReportFilterIdListCriteria)
					{
						str = GetIdListCriteriaQuery(reportdocument, (ReportFilterIdListCriteria)criteria);
					}

					else if (criteria is ReportFilterStringCriteria)
					{
						str = GetStringCriteriaQuery(reportdocument, (ReportFilterStringCriteria)criteria);
					}

					else if (criteria is ReportFilterPeriodCriteria)
					{
						List<ReportParam> reportParamList = null;
						List<string> reportParamTablesNames = null;

						//Get reportParamTablesNames
						reportParamTablesNames = new List<string>();
						// If parsing yields null, the name list stays empty, so the period
						// criterion is applied without any table restriction.
						reportParamList = ReportParam.ParseXML(xmlParam);
						if (reportParamList != null)
						{
							foreach (var rp in reportParamList)
							{
								if (rp.Name == ReportHelper.DefaultReportParamName)
									reportParamTablesNames.Add(rp.TableName);
							}
						}

						//Query
						str = GetPeriodCriteriaQuery(reportdocument, (ReportFilterPeriodCriteria)criteria, reportParamTablesNames);

					}

					//Check if query is not empty
					if (str.Length > 0)
					{
						//Concat all criteria with AND
						if (reportFilterString.Length > 0)
							reportFilterString += " AND ";

						//Add criteria
						reportFilterString += "(" + str + ")";
					}
				}
			}

			return reportFilterString;
		}

		#region report criteria
		/// <summary>
		/// Return true if report params are filled correctly or false if user stopped reportparams entry form
		/// </summary>
		/// <param name="forceReportParam">If true, forces to show the report params form</param>
		public static bool SetReportParametersValues(this ReportDocument reportDocument, bool forceReportParam, string reportName, ref ParameterFields reportUserParams)
		{
			// The prompt is needed when any parameter of type ReportParameter has no current
			// values, or when forceReportParam is true.
			var continueChecking = false;

			//Check is there are not valued options
			foreach (ParameterField p in reportDocument.ParameterFields)
			{
				if (p.ReportParameterType == ParameterType.ReportParameter) 
				{
					if (((System.Collections.ArrayList)p.CurrentValues).Count == 0 | forceReportParam == true) 
					{
						continueChecking = true;
						break;
					}
				}
			}
			
			if (continueChecking == true) 
			{
				using (var paramsForm = new ReportParamsPromptManager(reportName))
				{
					paramsForm.ParameterFields = reportDocument.ParameterFields;					
					paramsForm.ParameterUserValues = reportUserParams;
					paramsForm.Load();

					//Check if form is ok with old params
					var checkParamsOk1 = forceReportParam == false && paramsForm.IsReportParamsOk() == true;
					if (checkParamsOk1 || paramsForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						//Set filled cells to newereportoptionform

						if (paramsForm.ParameterUserValues != null)
						{
							foreach (ParameterField pf in paramsForm.ParameterUserValues)
							{
								// Only entries that have a current value are copied into the
								// document, so empty entries leave the document's existing values
								// unchanged.
								if (pf.HasCurrentValue == true)
								{
									reportDocument.SetParameterValue(pf.Name, pf.CurrentValues);
								}
							}
						}

						//Save settings to popup again with same config
						reportUserParams = paramsForm.ParameterUserValues;
					}
					else
					{
						// False is returned only when the dialog is closed without OK. In every
						// other case, including when no prompt is needed, the method returns true.
						return false;
					}
				}
			}
			
			return true;
		}
		#endregion
		#endregion
	}
}
