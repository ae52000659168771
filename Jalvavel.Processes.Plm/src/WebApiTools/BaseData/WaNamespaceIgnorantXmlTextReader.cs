/*
 * An XmlTextReader that reports every node's namespace URI as empty, so XmlSerializer matches
 * elements by local name even when the XML declares namespaces.
 */
using System.Xml;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using ValvoNia.Base.Enums;
using System.IO;

namespace Jalvavel.Processes.Plm.WebApiTools.BaseData
{
	public class WaNamespaceIgnorantXmlTextReader : XmlTextReader
	{
		public override string NamespaceURI
		{
			get
			{
				return string.Empty;
			}
		}

		public WaNamespaceIgnorantXmlTextReader(System.IO.TextReader reader) : base(reader)
		{
		}
	}
}
