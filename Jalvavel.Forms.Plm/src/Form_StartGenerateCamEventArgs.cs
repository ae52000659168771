using System;
using ZalneBex;
using System.Windows.Forms;
using ElnoRa;

namespace Jalvavel.Forms.Plm
{
	/// <summary>
	/// Delegate de l'evenement de debut de generation du cam.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e">ElnoRa.ProgressBarEventArgs</param>
	public delegate void StartGenerateCamHandler(object sender, ElnoRa.ProgressBarEventArgs e);
}
