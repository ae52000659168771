/*
 * Adds parametric-profile members on top of TProfileItem for a wrapped ParametricProfileItem,
 * which the default constructor creates. ProfilePrefix reads an empty string and ignores writes
 * when obj is null.
 */
using System;
using Tekla.Structures.Catalogs;
using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Catalogs
{
	/// <summary>
	/// Summary description for TParametricProfileItem.
	/// </summary>
	[Serializable]
	public class TParametricProfileItem
		:TProfileItem,Api.Catalogs.IParametricProfileItem
	{
		 public string ProfilePrefix
		 {
			 get
			 {
				 return (null!=this.obj)
							?((ParametricProfileItem)this.obj).ProfilePrefix
							:string.Empty;
			 }
			 set
			 {
				 if(null!=this.obj)
					 ((ParametricProfileItem)this.obj).ProfilePrefix=	value;
			 }
		 }

			public TParametricProfileItem()
		{
			this.obj = new ParametricProfileItem();
		}
		public TParametricProfileItem(object assembly)
			:base(assembly)
		{
		
		}
	
		/// <summary>
		/// Calls the library's static method and never reads obj, so it works even when no item is
		/// wrapped.
		/// </summary>
		public string GetParametricProfilePrefix(int Subtype)
		{
			return ParametricProfileItem.GetParametricProfilePrefix(Subtype);
		}
		/// <summary>
		/// Unlike ProfilePrefix, casts obj without a null check.
		/// </summary>
		public bool Select(string ProfileName)
		{
			return ((ParametricProfileItem)this.obj).Select(ProfileName);
		}
	}
}
