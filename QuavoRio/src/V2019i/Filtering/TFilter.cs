/*
 * Wraps a Tekla Filter built from an expression, from a filter file path with an optional format
 * provider, or from an existing object. Each constructor passes a null expression to the API base
 * and then sets obj itself. The expression property and CreateFile both cross between API and
 * Tekla types.
 */
using System;
using QuavoRio.Api.Filtering;
using Tekla.Structures.Filtering;

namespace QuavoRio.V2019i.Filtering;

[Serializable]
public class TFilter : QuavoRio.Api.Filtering.TFilter
{
	public override IFilterExpression FilterExpression
	{
		get
		{
			if (obj == null)
			{
				return null;
			}
			// Each read wraps the current Tekla expression in a new TFilterExpression, so two
			// reads give two distinct wrappers.
			return new TFilterExpression(((Filter)obj).FilterExpression);
		}
		set
		{
			if (obj != null)
			{
				((Filter)obj).FilterExpression = (global::Tekla.Structures.Filtering.FilterExpression)value.Obj;
			}
		}
	}

	public TFilter(IFilterExpression FilterExpression)
		: base((QuavoRio.Api.Filtering.TFilterExpression)null)
	{
		obj = new Filter((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj);
	}

	public TFilter(string FullFileName, IFormatProvider Provider = null)
		: base((QuavoRio.Api.Filtering.TFilterExpression)null)
	{
		obj = new Filter(FullFileName, Provider);
	}

	public TFilter(object obj)
		: base((QuavoRio.Api.Filtering.TFilterExpression)null)
	{
		this.obj = obj;
	}

	public override string CreateFile(QuavoRio.Api.Filtering.FilterExpressionFileType FilterExpressionFileType, string FullFileName)
	{
		// Maps the API file type to Tekla's FilterExpressionFileType through Enum.GetName and
		// Enum.Parse before forwarding the path.
		return ((Filter)obj).CreateFile((global::Tekla.Structures.Filtering.FilterExpressionFileType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType), FilterExpressionFileType)), FullFileName);
	}

	public override string ToString()
	{
		return ((Filter)obj).ToString();
	}
}
