/*
 * Holds one named report parameter: an optional table name, a value, and a type that defaults to
 * Integer.
 */
using System;
using ValvoNia.Base.TradCombos;

namespace Jalvavel.Edition
{
	public class ContextParam
	{
		public string Name { get; set; }

		public string TableName { get; set; }

		internal ReportParamType Type { get; set; } = ReportParamType.Integer;

		public object Value { get; set; }
	}
}
