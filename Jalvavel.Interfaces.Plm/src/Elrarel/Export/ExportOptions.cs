/*
 * Extends LinkOptions with three settings objects, for export, auto-mark and nibbling, each held
 * in a private field and exposed through a read-write property.
 */
using ValvoNia.Cad.Elrarel.Export;
using ValvoNia.Cad.Nibbling;
using ValvoNia.Cad.AutoMark;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Elrarel.Export
{
	public class ExportOptions : LinkOptions
	{
		private ElrarelExportOptions export;

		private NibblingOptions nibblingOptions;

		private Options autoMarkOptions;

		public ElrarelExportOptions Export
		{
			get
			{
				return this.export;
			}
			set
			{
				this.export = value;
			}
		}

		public Options AutoMarkOptions
		{
			get
			{
				return this.autoMarkOptions;
			}
			set
			{
				this.autoMarkOptions = value;
			}
		}

		public NibblingOptions NibblingOptions
		{
			get
			{
				return this.nibblingOptions;
			}
			set
			{
				this.nibblingOptions = value;
			}
		}

		/// <summary>
		/// Creates a default instance of each settings object, so every getter returns a non-null
		/// value until a caller assigns null through a setter.
		/// </summary>
		public ExportOptions()
		{
			this.export = new ElrarelExportOptions();
			this.autoMarkOptions = new Options();
			this.nibblingOptions = new NibblingOptions();
		}
	}
}
