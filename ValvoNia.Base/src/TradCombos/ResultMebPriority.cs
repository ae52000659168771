/*
 * Builds a four-entry selection list with values 0 through 3 in ascending order, each with a
 * cd.caa text, as a new collection on every call.
 */
namespace ValvoNia.Base.TradCombos
{
	public class ResultMebPriority : TradComboListItem
	{
		public ResultMebPriority()
		{
		}
	}

	public class ResultMebPriorityCollection : TradComboList<ResultMebPriority>
	{
		public static ResultMebPriorityCollection GetAll()
		{
			ResultMebPriorityCollection all = new ResultMebPriorityCollection();
			all.AddNewItem(0, cd.caa(31486));
			all.AddNewItem(1, cd.caa(31427));
			all.AddNewItem(2, cd.caa(32059));
			all.AddNewItem(3, cd.caa(32007));
			return all;
		}
	}
}
