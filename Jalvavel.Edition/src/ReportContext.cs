/*
 * Gathers the inputs for running a report: module, user, file pattern, default filter criteria
 * keyed by FilterDataType, named parameters, and entity ids saved for barcodes. DefaultCriteria
 * and the parameter dictionary are created on first use, so both stay null until something is
 * added; GetParam handles that case.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using NormeLin.Base.Filter;

namespace Jalvavel.Edition
{
	public class ReportContext
	{
		public const string RptNameTag = "${rptName}";

		public ReportModule ReportModule { get; set; } = ReportModule.Undetermined;

		public int UserId { get; set; } = -1;

		public Dictionary<FilterDataType, FilterCriteria> DefaultCriteria { get; private set; }

		public string FilePattern { get; set; }
	
		public FilterDataType FilterDataType { get; set; } = FilterDataType.Undetermined;

		private Dictionary<string, ContextParam> m_params;

		public List<(string entityName, int entityId)> SavedIdsForBarcode { get; } = new List<(string entityName, int entityId)>();

		/// <summary>
		/// Assigns through the indexer, so a second call for the same FilterDataType replaces the
		/// earlier criteria instead of merging. An empty values array gives criteria with no ids.
		/// </summary>
		public void AddIdListCriteria(FilterDataType filterDataType, bool check, params int[] values)
		{
			if (this.DefaultCriteria == null)
			{
				this.DefaultCriteria = new Dictionary<FilterDataType, FilterCriteria>();
			}

			ReportFilterIdListCriteria criteria = new ReportFilterIdListCriteria(filterDataType, FilterData.GetTable(filterDataType));
			criteria.Check = check;
            
			var idx = 0;

			while (idx < values.Length)
			{
				var id = values[idx];
				criteria.Values.Add(id);

				idx++;
			}

			this.DefaultCriteria[filterDataType] = criteria;
		}
		
		public ContextParam AddParam(string name, ReportParamType type)
		{
			ContextParam param = new ContextParam();
			param.Name = name;
			param.Type = type;

			if (this.m_params == null)
			{
				this.m_params = new Dictionary<string, ContextParam>();
			}
			
			// Dictionary.Add throws on a duplicate name, and on a null name, so each name can be
			// registered only once.
			this.m_params.Add(name, param);
			return param;
		}

		public ContextParam AddParam(string name, string tableName, ReportParamType type)
		{
			// Delegates to the overload above, so the same duplicate-name rule applies before
			// TableName is set.
			ContextParam param = this.AddParam(name, type);
			param.TableName = tableName;

			return param;
		}

		/// <summary>
		/// Returns null both when no parameter was ever added and when the name is unknown.
		/// </summary>
		public ContextParam GetParam(string name)
		{
			if (this.m_params != null)
			{
				if (this.m_params.ContainsKey(name))
				{
					return this.m_params[name];
				}
			}
			return null;
		}
	}
}
