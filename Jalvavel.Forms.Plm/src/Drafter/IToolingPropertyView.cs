/*
 * Tooling property view: opens advanced properties and reports its tooling id.
 */
using System.Windows.Controls;

namespace Jalvavel.Forms.Plm.Drafter
{
	public interface IToolingPropertyView
	{
		void OpenAdvancedProperties();

		int GetToolingId();
	}
}
