namespace Jalvavel.Logic.Objects.Stock
{
	/// <summary>
	/// OrderSaveKeyList interface.
	/// </summary>
	public interface IOrderSaveKeyList : IKeyList<int, IOrderSave>
	{
	}

	/// <summary>
	/// Orders keyed by their Id. The key is read from the item, so an Id changed after adding is
	/// not reflected in the key, and two orders with the same Id collide as duplicate keys.
	/// </summary>
	public class OrderSaveKeyList : KeyList<int, IOrderSave>, IOrderSaveKeyList, IKeyList<int, IOrderSave>
	{
		/// <summary>
		/// Gets the key from the specified OrderSave object.
		/// </summary>
		/// <param name="orderSave">The OrderSave item.</param>
		/// <returns>The key value.</returns>
		protected override int GetKeyForItem(IOrderSave orderSave)
		{
			return orderSave.Id;
		}

		/// <summary>
		/// Explicit interface indexer that forwards to the base indexer so the list can be read
		/// through IKeyList by key.
		/// </summary>
		IOrderSave IKeyList<int, IOrderSave>.this[int key]
		{
			get
			{
				return this[key];
			}
		}
	}
}
