namespace Jalvavel.Edition.Cr1
{
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using NormeLin;
	using NormeLin.Base.Filter;
	using NormeLin.Base.Trad;
	using Jalvavel.Edition.Cr0;
	using Jalvavel.Forms;
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Core = ValvoNia;
	using ReportParamsPromptManager = Jalvavel.Edition.Cr2.ReportParamsPromptManager;

	/// <summary>
	/// Extensions methods for the ReportDocument object, easier way to use genericity
	/// </summary>
	public static partial class ReportDocumentExtender
	{
		#region Public Methods

		/// <summary>
		/// Filter the report result with a session key
		/// </summary>
		/// <param name="document">The current report document</param>
		/// <param name="sessionGuid">The session guid</param>
		/// <param name="callingContext">The calling context</param>
		public static void SetFilterSession(this ReportDocument document, Guid sessionGuid, ReportContext callingContext)
		{
			int J;
			ReportTableDescription Description;

			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			if (callingContext == null)
			{
				throw new ArgumentNullException("callingContext");
			}

			String Filter = String.Empty;

			for (J = 0; J < Edition.ReportTableList.Length; J++)
			{
				Description = Edition.ReportTableList[J];
				// A table that names a CallingContextParamChecking only takes part when the
				// calling context actually carries that parameter.
				if ((ContainTable(document, Description.TableName, false)) && ((Description.CallingContextParamChecking == null) || (callingContext.GetParam(Description.CallingContextParamChecking) != null)))
				{
					if (Filter != String.Empty)
					{
						Filter += " OR ";
					}
					// With table T, column G and a session guid g, this adds {T.G} = 'g'. Several
					// matching tables are joined with OR.
					Filter += "{" + Description.TableName + "." + Description.GuidColumnName + "} = '" + sessionGuid.ToString() + "'";
				}
			}

			if (Filter != String.Empty)
			{
				// The session clause is joined to any existing formula with AND, so a row passes
				// only if it matches both the report's own selection and the session key.
				String Script = document.RecordSelectionFormula.ToString();
				if (Script.Length > 0)
				{
					Script = "(" + Script + ") AND ";
				}
				Script += "(" + Filter + ")";

				document.RecordSelectionFormula = Script;
			}

			// Subreports in Crystal Reports cannot hold subreports of their own, so recursion
			// starts only from the main report. Each subreport gets its own formula built only
			// from its own tables, because ContainTable is called with subreport checking off.
			if (!document.IsSubreport)
			{
				if (document.Subreports != null)
				{
					foreach (object obj in document.Subreports)
					{
						SetFilterSession(obj as ReportDocument, sessionGuid, callingContext);
					}
				}
			}
		}

		/// <summary>
		/// Clean the temp data
		/// </summary>
		/// <param name="document">The document</param>
		/// <param name="sessionGuid">The session guid</param>
		public static void CleanTempData(this ReportDocument document, Guid sessionGuid)
		{
			int J;
			ReportTableDescription Description;

			for (J = 0; J < Edition.ReportTableList.Length; J++)
			{
				Description = Edition.ReportTableList[J];
				// Both the table name and its SQL name are searched, across subreports too, since
				// subreport checking defaults to on.
				if ((ContainTable(document, Description.TableName)) || (ContainTable(document, Description.TableSQL)))
				{
					// Failures are swallowed so that one table that cannot be cleaned does not
					// stop the deletion for the remaining tables.
					try
					{
						Description.DeleteRows(sessionGuid);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Traduit le document courant
		/// </summary>
		/// <param name="document">Le document a traduire</param>
		/// <param name="idLang">La langue dans laquelle traduire</param>
		public static void TradDocument(this ReportDocument document, Langue idLang)
		{
			Boolean found = false;
			foreach (ReportObject rptObj in document.ReportDefinition.ReportObjects)
			{
				if (rptObj is TextObject)
				{
					TextObject txtObj = (TextObject)rptObj;
					// Only names longer than four characters whose first four letters are TRAD, in
					// any case, are translated. A name of exactly TRAD is left as it is.
					if (txtObj.Name.Length > 4)
					{
						if (txtObj.Name.Substring(0, 4).ToUpperInvariant() == "TRAD")
						{
							// The displayed text is turned back into its translation key, then
							// looked up in the target language.
							String key = Traduction.SentenceToKey(txtObj.Text, out found);
							txtObj.Text = Trad_Factory.GetStringTradLangCle(idLang, key.Trim(), null);
						}
					}
				}
			}

			if (!document.IsSubreport)
			{
				// Translation only recurses from the main report, matching the single level of
				// subreports.
				foreach (object obj in document.Subreports)
				{
					TradDocument(obj as ReportDocument, idLang);
				}
			}
		}

		/// <summary>
		/// Check presence of a table a ReportDocument
		/// </summary>
		/// <param name="reportdocument">A report document</param>
		/// <param name="tableName">The table name</param>
		/// <param name="subReportChecking">The subreport checking</param>
		/// <returns>True if the table is present in the reportdocument</returns>
		public static Boolean ContainTable(this ReportDocument reportdocument, String tableName, Boolean subReportChecking = true)
		{
			// Table names are compared with ordinal, case-sensitive equality.
			foreach (Table tb in reportdocument.Database.Tables)
			{
				if (tb.Name == tableName)
				{
					return true;
				}
			}

			if (subReportChecking)
			{
				// The main report's own tables are searched first. Its subreports are searched
				// only when none match there.
				if (!reportdocument.IsSubreport && (reportdocument.Subreports.Count > 0))
				{
					foreach (object obj in reportdocument.Subreports)
					{
						if (ContainTable(obj as ReportDocument, tableName))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Create the filter string for the IdListCriteria
		/// </summary>
		/// <param name="reportdocument">The report document</param>
		/// <param name="criteria">The criteria</param>
		/// <returns>The filter string</returns>
		private static String GetIdListCriteria(this ReportDocument reportdocument, ReportFilterIdListCriteria criteria)
		{
			String filter = String.Empty;
			foreach (FilterTable table in criteria.Tables)
			{
				if (criteria.Check)
				{
					if (ContainTable(reportdocument, table.Name, false))
					{
						// Only the first field of the table is used for matching IDs.
						if (ContainField(reportdocument.Database.Tables[table.Name], table.Fields[0]))
						{
							foreach (Int32 id in criteria.Values)
							{
								if (filter.Length > 0)
								{
									filter += " OR ";
								}
								// Each ID adds an equality on that field. An empty ID list yields
								// an empty filter.
								filter += String.Format("{0} = {1}", ReportHelper.GetTableField(table.Name, table.Fields[0]), id);
							}
						}
					}
				}
			}

			return filter;
		}

		/// <summary>
		/// Create the filter string for the stringCriteria
		/// </summary>
		/// <param name="reportdocument">The report document</param>
		/// <param name="criteria">The criteria</param>
		/// <returns>The filter string</returns>
		private static String GetStringCriteria(this ReportDocument reportdocument, ReportFilterStringCriteria criteria)
		{
			String filter = String.Empty;
			foreach (FilterTable table in criteria.Tables)
			{
				if (criteria.Check)
				{
					if (ContainTable(reportdocument, table.Name, false))
					{
						if (ContainField(reportdocument.Database.Tables[table.Name], table.Fields[0]))
						{
							// Text that is blank after trimming adds no condition.
							if (criteria.Text.Trim().Length > 0)
							{
								// Single quotes are doubled so the text stays inside the quoted
								// literal. The % wildcards on both sides make this a contains
								// match.
								if (filter.Length > 0)
								{
									filter += " OR ";
								}
								filter += String.Format("{0} like '%{1}%'", ReportHelper.GetTableField(table.Name, table.Fields[0]), criteria.Text.Trim().Replace("'", "''"));
							}
						}
					}
				}
			}

			return filter;
		}

		/// <summary>
		/// Create the filter string for the periodCriteria
		/// </summary>
		/// <param name="reportdocument">The report document</param>
		/// <param name="criteria">The criteria</param>
		/// <param name="isoTables">List of the tables supporting iso parameter</param>
		/// <returns>The filter string</returns>
		private static String GetPeriodCriteria(this ReportDocument reportdocument, ReportFilterPeriodCriteria criteria, List<String> isoTables)
		{
			Boolean EndDate, StartDate;
			EndDate = criteria.UseEndDate;
			StartDate = criteria.UseStartDate;
			String filter = String.Empty;
			if (criteria.Check)
			{
				if (EndDate || StartDate)
				{
					foreach (FilterTable table in criteria.Tables)
					{
						if (ContainTable(reportdocument, table.Name, false))
						{
							// An empty ISO list means no table is restricted, so every table
							// qualifies.
							if ((isoTables.Count == 0) || (isoTables.IndexOf(table.Name) >= 0))
							{
								Boolean found;
								Int32 j;
								found = true;
								String[] Fields = table.Fields;
								// Every listed field must exist in the table. Otherwise the whole
								// table is left out of the period filter.
								for (j = 0; j < Fields.Length; j++)
								{
									String Field = Fields[j];
									if (!ContainField(reportdocument.Database.Tables[table.Name], Field.Trim()))
									{
										found = false;
										break;
									}
								}
								if (found)
								{
									Fields = table.Fields;
									for (j = 0; j < Fields.Length; j++)
									{
										String Field = Fields[j];
										if (filter.Length > 0)
										{
											// Clauses on fields of a table already present in the
											// filter are joined with OR. A clause for a new table
											// is joined with AND. The check is a plain substring
											// search on the table name.
											if (filter.Contains(table.Name))
											{
												filter += " OR ";
											}
											else
											{
												filter += " AND ";
											}
										}
										if (EndDate && StartDate)
										{
											filter += String.Format("{0} BETWEEN {1} AND {2}", new Object[]
											{
									ReportHelper.GetTableField(table.Name, Field),
									ReportHelper.GetDate(criteria.StartDate),
									ReportHelper.GetTableField(table.Name, Field),
									ReportHelper.GetDate(criteria.EndDate)
											});
										}
										else
										{
											if (EndDate && !StartDate)
											{
												filter += String.Format("{0} <= {1}", ReportHelper.GetTableField(table.Name, Field), ReportHelper.GetDate(criteria.EndDate));
											}
											else
											{
												if (!EndDate && StartDate)
												{
													filter += String.Format("{0} >= {1}", ReportHelper.GetTableField(table.Name, Field), ReportHelper.GetDate(criteria.StartDate));
												}
												else
												{
													// Not reachable while the outer test requires at
													// least one of the two dates.
													throw new InvalidOperationException();
												}
											}
										}
									}
									if (filter.Length > 0)
									{
										filter = "(" + filter + ")";
									}
								}
							}
						}
					}
				}
			}
			if (filter.Length > 0)
			{
				filter = "(" + filter + ")";
			}

			return filter;
		}

		/// <summary>
		/// Create the filter string according the parameters
		/// </summary>
		/// <param name="reportdocument">The report document</param>
		/// <param name="reportFilter">the report filter</param>
		/// <param name="xmlParam">The xml parameters</param>
		/// <returns>The filter string</returns>
		public static String MatchFilterInFilterString(this ReportDocument reportdocument, ReportFilter reportFilter, String xmlParam)
		{
			List<String> ListTableIso = null;
			List<ReportParam> ListParamIso = null;
			String Filter = String.Empty;
			foreach (FilterCriteria criteria in reportFilter.GetCriteriaList())
			{
				if (criteria.Check)
				{
					String cString = String.Empty;
					if (criteria is ReportFilterIdListCriteria)
					{
						cString = GetIdListCriteria(reportdocument, (ReportFilterIdListCriteria)criteria);
					}
					else
					{
						if (criteria is ReportFilterStringCriteria)
						{
							cString = GetStringCriteria(reportdocument, (ReportFilterStringCriteria)criteria);
						}
						else
						{
							if (criteria is ReportFilterPeriodCriteria)
							{
								// The ISO parameters are parsed again for every period criterion.
								// Only parameters named ReportParameters_Iso contribute a table
								// name.
								ListParamIso = ReportParam.ParseXML(xmlParam);
								ListTableIso = new List<String>();
								if (ListParamIso != null)
								{
									foreach (ReportParam rp in ListParamIso)
									{
										if (rp.Name == ReportHelper.DefaultReportParamName)
										{
											ListTableIso.Add(rp.TableName);
										}
									}
								}
								cString = GetPeriodCriteria(reportdocument, (ReportFilterPeriodCriteria)criteria, ListTableIso);
							}
						}
					}
					if (cString.Length > 0)
					{
						if (Filter.Length > 0)
						{
							Filter += " AND ";
						}
						// Each criterion's clause is wrapped in parentheses and the clauses are
						// joined with AND, so the OR inside one criterion cannot leak into
						// another.
						Filter += "(" + cString + ")";
					}
				}
			}

			return Filter;
		}

		/// <summary>
		/// Gestion des ReportParameters
		/// </summary>
		/// <param name="reportDocument">le document</param>
		/// <param name="forceReportParam">On les force? Utilisateurs ou report?</param>
		/// <param name="reportName">Le nom du state</param>
		/// <param name="reportUserParams">La liste des parameteres</param>
		public static Boolean SetReportParametersValues(this ReportDocument reportDocument, Boolean forceReportParam, String reportName, ref CrystalDecisions.Shared.ParameterFields reportUserParams)
		{
			Boolean AskForValues = false;
			foreach (ParameterField param in reportDocument.ParameterFields)
			{
				if (param.ReportParameterType == ParameterType.ReportParameter)
				{
					// Forcing prompts the user even when every report parameter already has a
					// value. Parameters of other types never trigger the prompt.
					if ((param.CurrentValues.Count == 0) | forceReportParam)
					{
						AskForValues = true;
						break;
					}
				}
			}

			if (AskForValues)
			{
				using (ReportParamsPromptManager reportparams = new ReportParamsPromptManager(reportName))
				{
					reportparams.ParameterFields = reportDocument.ParameterFields;

					reportparams.ParameterUserValues = reportUserParams;

					reportparams.Load();

					// Short-circuit order matters. When values are not forced and the prompt
					// manager already holds a complete set, the dialog is never shown. Otherwise
					// the user is asked, and cancelling returns false.
					if (((!forceReportParam) && reportparams.IsReportParamsOk()) || (reportparams.ShowDialog() == DialogResult.OK))
					{
						if (reportparams.ParameterUserValues != null)
						{
							foreach (ParameterField field in reportparams.ParameterUserValues)
							{
								if (field.HasCurrentValue)
								{
									reportDocument.SetParameterValue(field.Name, field.CurrentValues);
								}
							}
						}

						// The caller's parameter set is replaced only on success, so the next
						// report can reuse the values the user entered.
						reportUserParams = reportparams.ParameterUserValues;
					}
					else
					{
						return false;
					}
				}
			}

			// True also when no report parameter needed a value and nothing was asked.
			return true;
		}

		#endregion Public Methods
	}
}
