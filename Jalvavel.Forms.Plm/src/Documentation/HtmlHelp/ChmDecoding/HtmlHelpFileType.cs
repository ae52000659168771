using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Documentation.HtmlHelp.ChmDecoding
{
	// Brief HtmlHelp file type
	internal enum HtmlHelpFileType { CHM, CHI, CHQ, CHW }
}
