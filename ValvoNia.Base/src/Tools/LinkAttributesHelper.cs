using System;

using ValvoNia.Base.Attributes;

namespace ValvoNia.Base.Tools
{
	/// <summary>
	/// Get all informations linking module
	/// </summary>
	public static class LinkAttributesHelper
	{
		/// <summary>
		/// Get the id of type depending the link table 
		/// </summary>
		public static int? GetLinkIdt(Type type)
		{ 
			int? returnValue = null;

			if(type != null)
			{
				// Only attributes declared on the type itself are read, not inherited ones.
				LinkObjectInfoAttribute[] list = (LinkObjectInfoAttribute[])type.GetCustomAttributes(typeof(LinkObjectInfoAttribute), false);
				if(list.Length > 0)
				{
					// If several attributes are present, the first returned wins. A null type or
					// no attribute gives null.
					returnValue = list[0].LinkIdt;
				}
			}

			return returnValue;
		}
	}
}
