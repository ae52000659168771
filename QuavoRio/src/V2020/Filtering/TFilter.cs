/*
 * Wraps a Tekla Filter that can be built from a filter expression, from a file or from an existing
 * object. Each constructor passes a null expression to the base and then sets obj itself. The
 * FilterExpression getter wraps the filter's current Tekla expression in a new TFilterExpression,
 * and the setter stores the Tekla object behind value.Obj. CreateFile and ToString forward to the
 * wrapped filter.
 */
using System;
using QuavoRio.Api.Filtering;

namespace QuavoRio.V2020.Filtering
{
	[Serializable]
	public class TFilter : QuavoRio.Api.Filtering.TFilter
	{
		public override QuavoRio.Api.Filtering.IFilterExpression FilterExpression
		{
			get
			{
				if (obj != null)
				{
					// Each read builds a new wrapper, so two reads of the same filter are never
					// the same reference.
					return new TFilterExpression(((global::Tekla.Structures.Filtering.Filter)obj).FilterExpression);
				}
				// Null here means no filter is wrapped.
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Filtering.Filter)obj).FilterExpression = (global::Tekla.Structures.Filtering.FilterExpression)value.Obj;
				}
			}
		}

		public TFilter(IFilterExpression FilterExpression) : base((QuavoRio.Api.Filtering.TFilterExpression)null)
		{
			// FilterExpression.Obj must hold a Tekla FilterExpression, or the cast throws
			// InvalidCastException.
			obj = new global::Tekla.Structures.Filtering.Filter((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj);
		}

		public TFilter(string FullFileName, IFormatProvider Provider = null) : base((QuavoRio.Api.Filtering.TFilterExpression)null)
		{
			// Provider defaults to null and is forwarded as it is; parsing the file is left to the
			// Tekla Filter constructor.
			obj = new global::Tekla.Structures.Filtering.Filter(FullFileName, Provider);
		}

		public TFilter(object obj)
			: base((QuavoRio.Api.Filtering.TFilterExpression)null)
		{
			// This assignment runs after the base constructor, so it replaces anything the base
			// stored in obj.
			this.obj = obj;
		}

		public override string CreateFile(FilterExpressionFileType FilterExpressionFileType, string FullFileName)
		{
			return ((global::Tekla.Structures.Filtering.Filter)obj).CreateFile((global::Tekla.Structures.Filtering.FilterExpressionFileType)(object)Enum.Parse(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType), FilterExpressionFileType)), FullFileName);
		}

		public override string ToString()
		{
			// This returns the Tekla filter's own text rather than the wrapper's type name, and it
			// needs a non-null obj.
			return ((global::Tekla.Structures.Filtering.Filter)this.obj).ToString();
		}
	}
}
