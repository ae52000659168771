using ZalneBex;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
	/// <summary>
	/// Gestionnaire d'evenements de fin de generation du cam.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void EndGenerateCamHandler(object sender, EndGenerateCamArgs e);
}
