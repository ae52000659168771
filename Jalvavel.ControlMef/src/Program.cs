using System;
using System.Windows.Forms;

namespace Jalvavel.ControlMef
{
	// Written: the part came with no Main (nothing in the tree opens its form); the shortest start of its window.
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.Run(new FormControlMef());
		}
	}
}
