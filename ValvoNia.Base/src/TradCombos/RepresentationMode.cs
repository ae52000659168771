/*
 * Builds a two-entry selection list with values 0 and 2, each given its text from cd.caa.
 */
namespace ValvoNia.Base.TradCombos
{
	public class RepresentationMode : TradComboListItem
	{
		public RepresentationMode()
		{
		}
	}

	public class RepresentationModeCollection : TradComboList<RepresentationMode>
	{
		public static RepresentationModeCollection GetAll()
		{
			RepresentationModeCollection all = new RepresentationModeCollection();
			all.AddNewItem(0, cd.caa(31412));
			all.AddNewItem(2, cd.caa(31366));
			return all;
		}
	}
}
