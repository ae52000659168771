/*
 * Disposes the designer's component container when disposing is true, then calls the base Form
 * Dispose in both cases.
 */
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

namespace Jalvavel.GardaVan
{
	public partial class Options
	{
		// Dispose
		protected override void Dispose(bool disposing)
		{
            if (disposing == true)
			if (components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
