/*
 * Stores IBookingSave items in a KeyList whose key for each item is its Id, and gives a
 * getter-only lookup by Id through the IKeyList interface.
 */
namespace Jalvavel.Logic.Objects.Stock
{
  /// <summary>
  /// BookingSaveKeyList interface.
  /// </summary>
  public interface IBookingSaveKeyList : IKeyList<int, IBookingSave>
  {
  }

  public class BookingSaveKeyList : KeyList<int, IBookingSave>, IBookingSaveKeyList
  {
    protected override int GetKeyForItem(IBookingSave bookingSave)
    {
      return bookingSave.Id;
    }

    IBookingSave IKeyList<int, IBookingSave>.this[int key]
    {
      get { return base[key]; }
    }
  }
}
