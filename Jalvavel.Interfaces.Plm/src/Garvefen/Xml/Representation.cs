/*
 * Single representation kind, serialized as its XmlEnum string; Reference is 0.
 */
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
	[System.Serializable]
	public enum Representation
	{
		[XmlEnum("REFERENCE")]
		Reference,
	}
}
