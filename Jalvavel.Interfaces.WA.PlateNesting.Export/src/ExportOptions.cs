/*
 * Serializable option set for the plate nesting export. Export reads Cast to choose which lines to
 * rewrite, while Bloc and TandemExportPath are plain stored values.
 */
using System;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.WA.PlateNesting.Export
{
	[Serializable]
	public class ExportOptions : LinkOptions
	{
		#region Fields

		private string tandemExportPath;

		private string bloc;

		private string cast;

		#endregion Fields

		#region Properties

		public string Bloc
		{
			get => bloc;
			set => bloc = value;
		}

		public string Cast
		{
			get => cast;
			set => cast = value;
		}

		public string TandemExportPath
		{
			get => this.tandemExportPath;
			set => this.tandemExportPath = value;
		}


		#endregion Properties
	}
}
