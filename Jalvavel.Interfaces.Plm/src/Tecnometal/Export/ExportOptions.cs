/*
 * Serializable settings for the export: the header text written at the top of every piece, whether
 * all pieces go into one file, and the separator used in per-piece file names.
 */
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Api.Model.Link;
using System;

namespace Jalvavel.Interfaces.Plm.Tecnometal.Export
{
	[Serializable]
	public class ExportOptions : LinkOptions
	{
		private string headertext = "00000;H,NOM,MATIERE,UA,B1,B2,ANGLE,UB,C,A1,A2,A3,A4,A5,A6";
		public Boolean GroupByPart { get { return groupByPart; } set { groupByPart = value; } }
		public String HeaderText { get { return headertext; } set { headertext = value; } }
		public String Separator { get { return separator; } set { separator = value; } }
		private Boolean groupByPart;
		private String separator = $"_";
	}
}
