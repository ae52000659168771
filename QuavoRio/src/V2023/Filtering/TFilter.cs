/*
 * Holds a library Filter in obj and exposes it through the Api filter. A filter can be built from
 * an Api expression, read from a file, or wrapped from an existing library object; each
 * constructor passes null to the base and then sets obj itself. The FilterExpression getter builds
 * a new TFilterExpression on every read, so two reads return different wrapper objects.
 */
using System;
using Api=QuavoRio.Api;
using Sys=QuavoRio.V2023;

namespace QuavoRio.V2023.Filtering
{
	/// <summary>
	/// Summary description for TFilter.
	/// </summary>
	[Serializable]
	public class TFilter
		: Api.Filtering.TFilter
	{
		public override Api.Filtering.IFilterExpression FilterExpression
		{
			get
			{
			return (null!=this.obj)
						?new Sys.Filtering.TFilterExpression(((global::Tekla.Structures.Filtering.Filter)this.obj).FilterExpression) 
						:null;
			}
			set
			{
				// Unwraps value through Obj, so value must be non-null and must hold a library
				// FilterExpression, or the cast fails.
				if(null!=this.obj)
					((global::Tekla.Structures.Filtering.Filter)this.obj).FilterExpression =(global::Tekla.Structures.Filtering.FilterExpression)value.Obj;
			}
		}
		public TFilter(Api.Filtering.IFilterExpression	FilterExpression)
			:base(null)
		{
			// The expression must also be non-null here, because its Obj is read before the Filter
			// is built.
			this.obj = new global::Tekla.Structures.Filtering.Filter((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj); 
		}
		public TFilter(string FullFileName,System.IFormatProvider Provider=null)
			:base(null)
		{
			this.obj = new global::Tekla.Structures.Filtering.Filter(FullFileName,Provider);
		}
		public TFilter(object obj)
			:base(null)	
		{
			this.obj = obj;
		}
		public override string CreateFile(Api.Filtering.FilterExpressionFileType FilterExpressionFileType,string FullFileName)
		{
			// Maps the file type to the library enum by numeric value before calling the library.
			return ((global::Tekla.Structures.Filtering.Filter)this.obj).CreateFile(
				(global::Tekla.Structures.Filtering.FilterExpressionFileType)System.Enum.Parse(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType),System.Enum.GetName(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType),FilterExpressionFileType)),FullFileName);
		}
		public override string ToString()
		{
			return ((global::Tekla.Structures.Filtering.Filter)this.obj).ToString();
		}

	}
}
