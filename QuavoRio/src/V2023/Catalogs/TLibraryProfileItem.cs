/*
 * Adds library-profile members on top of TProfileItem. ProfileName reads and writes the wrapped
 * LibraryProfileItem's name, with an empty string on read and no effect on write when obj is null.
 * The default constructor supplies a new LibraryProfileItem.
 */
using System;
using Tekla.Structures.Catalogs;
using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Catalogs
{
	/// <summary>
	/// Summary description for TLibraryProfileItem.
	/// </summary>
	[Serializable]
	public  class TLibraryProfileItem
		:TProfileItem,Api.Catalogs.ILibraryProfileItem
	{
		public string ProfileName
		{
			get
			{
				return (null!=this.obj)
							?((LibraryProfileItem)this.obj).ProfileName
							:string.Empty;
			}
			set
			{
				if(null!=this.obj)
					((LibraryProfileItem)this.obj).ProfileName=value;
			}
		}
		public TLibraryProfileItem()
		{
			this.obj = new LibraryProfileItem();
		}
		public TLibraryProfileItem(object assembly)
			:base(assembly)
		{
		}
		/// <summary>
		/// Casts obj without a null check; it sits beside the inherited parameterless Select.
		/// </summary>
		public bool Select(string profileName)
		{
			return ((LibraryProfileItem)this.obj).Select(profileName);
		}
	}
}
