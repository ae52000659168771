using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;

namespace Jalvavel.Interfaces.GarraNix.JobExport
{
	[Serializable]
	public class ExportOptions : Jalvavel.Processes.Api.Model.Link.LinkOptions
	{
		/// <summary>
		/// These are the same tags that Export.Run writes as the first field of each line.
		/// </summary>
		public const string BAR_ENTITY_KEY = "BAR";
		public const string PART_ENTITY_KEY = "POS";
		
		Unite unit = Param.Unite;
		public Unite Unit { get => unit; set => unit = value; }

		GarraNixImportFileFormat format;
		public GarraNixImportFileFormat Format { get => format; set => format = value; }

		/// <summary>
		/// One character, because SaveWorkBook parses it with char.Parse; left empty, ';' is written.
		/// </summary>
		string csvSeparator = ";";
		public string CSVSeparator { get => csvSeparator; set => csvSeparator = value; }
	}
}
