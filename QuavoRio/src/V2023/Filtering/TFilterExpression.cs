/*
 * Base wrapper for library filter expressions; it adds IsEnable, which reads false and ignores
 * writes when obj is null. The protected constructor clears obj so derived constructors can set
 * their own.
 */
using System;
using Api=QuavoRio.Api;
namespace QuavoRio.V2023.Filtering
{
	/// <summary>
	/// Summary description for TFilterExpression.
	/// </summary>
	[Serializable]
	public class TFilterExpression
		: TExpression,Api.Filtering.IFilterExpression
	{
		public bool IsEnable
		{
			get 
			{
				return (null!=this.obj)?((global::Tekla.Structures.Filtering.FilterExpression)this.obj).IsEnable:false;
			}
			set
			{
				if(null!=this.obj)
					((global::Tekla.Structures.Filtering.FilterExpression)this.obj).IsEnable=value;
			}
		}
		protected TFilterExpression()
		{
			this.obj=null;
		}
		public TFilterExpression(object obj)
			:base(obj)
		{
		}
	}
}
