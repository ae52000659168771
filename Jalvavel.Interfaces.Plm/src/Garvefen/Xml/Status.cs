/*
 * Part status values mapped to lowercase XmlEnum strings; XmlSerializer matches that text exactly
 * and fails on any other text.
 */
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
	[System.Serializable]
	public enum Status
	{
		[XmlEnum("imported")]
		Imported,
		[XmlEnum("scanned")]
		Scanned,
		[XmlEnum("assigned2box")]
		Assigned2box,
		[XmlEnum("cut")]
		Cut,
		[XmlEnum("fitted")]
		Fitted,
		[XmlEnum("welded")]
		Welded,
		[XmlEnum("finished")]
		Finished,
	}
}
