/*
 * Documentation file kinds, each described by its file extension; Null carries the wildcard "*".
 */
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Documentation
{
	public enum DocumentationFileType
	{
		[Description("*")]
		Null = 0,

		[Description("chm")]
		Chm = 1,

		[Description("pdf")]
		Pdf = 2,

		[Description("xps")]
		Xps = 3,

		[Description("html")]
		Html = 4,
	}
}
