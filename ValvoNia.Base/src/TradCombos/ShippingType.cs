/*
 * Builds a two-entry selection list with values 0 and 1, each with a cd.caa text, newly created on
 * every call.
 */
namespace ValvoNia.Base.TradCombos
{
	public class ShippingType : TradComboListItem
	{
		public ShippingType()
		{
		}
	}

	public class ShippingTypeCollection : TradComboList<ShippingType>
	{
		public static ShippingTypeCollection GetAll()
		{
			ShippingTypeCollection all = new ShippingTypeCollection();
			all.AddNewItem(0, cd.caa(31766));
			all.AddNewItem(1, cd.caa(31816));
			return all;
		}
	}
}
