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
			if (attrs.Length == 0 || string.IsNullOrEmpty(attrs[0].ElementName))
			{
				return type.Name;
			}
			// If the attribute is present but its ElementName was left unset, the type name
			// is returned, as the serializer would use.
			return attrs[0].ElementName;
		}
	}
}
