/*
 * Declares a handler delegate that takes a GetCellValueEvent and returns a DataView.
 */
using NormeLin;
using System.Data;
using ZalneBex.Enums;

namespace ElnoRa.Data
{
	public delegate DataView GetCellValueEventHandler(object sender, GetCellValueEvent e);
}
