/*
 * Selector control for picking FileNameElement values; it adds nothing to its generic base.
 */
using ElnoRa;
using ValvoNia.UI.Cad;

namespace Jalvavel.Interfaces.Plm.Ged
{
    public class FilePartElementControl
		:  EnumItemSelectorControl < FileNameElement >
	{

		public FilePartElementControl()
		{
            
		}
	}
}
