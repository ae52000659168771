/*
 * Holds the export settings saved by Export: division, SAP connection options and
 * workstation-to-SAP mappings, all created non-null by the constructor.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Nesting;
using Jalvavel.Forms.Plm;
using Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Garvevan.Sap.FabJobExport
{
	public class ExportOptions : LinkOptions
	{
		public string Division { get; set; }
		public List<WorkStationCenter> MachineEquiv { get; set; }
		public SapConnectionOptions ConnectionOptions { get; set; }

		public ExportOptions()
		{
			ConnectionOptions = new SapConnectionOptions();
			MachineEquiv = new List<WorkStationCenter>();
		}

		/// <summary>
		/// Returns the ClName of the first entry with this WsId, or null when none matches. For
		/// example, entries (3,"A") and (3,"B") give "A" for 3.
		/// </summary>
		public string WsToSapCL(int wsId)
		{
			if (MachineEquiv != null)
				return MachineEquiv.Where(me => me.WsId == wsId).Select(me => me.ClName).FirstOrDefault();
			return null;
		}
	}
}
