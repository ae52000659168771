/*
 * One workstation-to-SAP mapping, looked up by ExportOptions.WsToSapCL.
 */
using System.Windows.Forms;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Garvevan.Sap.FabJobExport
{
	public class WorkStationCenter
	{
		public int WsId { get; set; }
		public string WsName { get; set; }
		public string ClName { get; set; }
	}
}
