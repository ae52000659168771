/*
 * Part roles that XmlSerializer writes and reads as their XmlEnum strings, not names.
 */
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
	[System.Serializable]
	public enum PartType
	{
		[XmlEnum("LEADING_PART")]
		LeadingPart,
		[XmlEnum("ATTACHED_PART")]
		AttachedPart
	}
}
