using System;
using System.Xml.Serialization;

namespace ValvoNia.Base.Extensions
{
	public static class TypeExtensions
	{
		public static string GetXmlRootName(this Type type)
		{
			// Only the attribute declared on this type is read, not one inherited from a base
			// type.
			XmlRootAttribute[] attrs = type.GetCustomAttributes(typeof(XmlRootAttribute), false) as XmlRootAttribute[];
			if (attrs.Length == 0)
			{
				return type.Name;
			}
			// If the attribute is present but its ElementName was left unset, that value is
			// returned instead of the type name.
			return attrs[0].ElementName;
		}
	}
}
