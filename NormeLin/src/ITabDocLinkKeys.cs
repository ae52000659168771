/*
 * Exposes a table name with two integer keys and three string keys.
 */
namespace NormeLin
{
	/// <summary>
	/// interface ITabDocLinkKeys
	/// </summary>
	public interface ITabDocLinkKeys
	{

		string TblName { get; }

		int Key1 { get; }

		int Key2 { get; }

		string Key3 { get; }

		string Key4 { get; }

		string Key5 { get; }
	}
}
