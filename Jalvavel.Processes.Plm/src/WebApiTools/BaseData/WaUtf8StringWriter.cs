/*
 * A StringWriter reporting UTF-8 as its encoding, so XmlSerializer writes an XML declaration
 * naming utf-8 instead of utf-16.
 */
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using ValvoNia.Base.Enums;
using System.IO;
using System.Text;

namespace Jalvavel.Processes.Plm.WebApiTools.BaseData
{
	public class WaUtf8StringWriter : StringWriter
	{
		public override Encoding Encoding
		{
			get
			{
				return Encoding.UTF8;
			}
		}
	}
}
