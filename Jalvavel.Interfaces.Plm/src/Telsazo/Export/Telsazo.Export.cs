using NormeLin.Plm.Cam3D;
using NormeLin.Plm.NestBar;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Plm.Telsazo.Export
{
	public partial class Export : IProjectExport
	{
		#region Export methods

		/// <summary>
		/// The run's state that the per-bar and per-part program writers read: the export, its
		/// folder and name, the work stations and whether they are Rensaren stations.
		/// </summary>
		private sealed class gd
		{
			public Export dym;
			public string exportFolderPath;
			public string exportName;
			public bool rensaren;
			public bool IsTenPrograms;
			public Processes.Api.Model.Link.ILinkExportParameters parameters;
			public NormeLin.Plm.Ws.Ws_Table wsTable;
		}

		/// <summary>
		/// The bar pass's state: the run's state and the sawing macro mode of the work station.
		/// </summary>
		private sealed class ge
		{
			public Export.gd dyo;
			public SawingMacros sawingMacro;
		}

		/// <summary>
		/// Per-bar export state: the bar row, its handling values and the generated file path.
		/// </summary>
		private sealed class gh
		{
			public NestBar_Row barRow;
			public string fncFilePath;
			public int hanTot;
			public int hanCnw;
			public int hanMod;
			public double hanLen;
			public string hanCst;
			public Export.ge dys;

			internal void dyt()
			{
				// The machine file path is only set by this call, from the bar row and the four
				// han values and cost code, so assign those before calling it.
				fncFilePath = dys.dyo.dym.ExportNestBar(barRow, dys.dyo.exportFolderPath, dys.dyo.exportName, dys.dyo.rensaren, dys.sawingMacro, hanTot, hanCnw, hanMod, hanLen, hanCst);
			}
		}

		private sealed partial class gi
		{
			public Cam3DPartRowManager partRow;
			public string fncFilePath;
			public Export.gd dyu;
		}

		#endregion Export methods
	}
}
