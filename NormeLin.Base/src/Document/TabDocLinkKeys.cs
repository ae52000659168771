/*
 * Holds a table name with two integer and three string key values, all shown together in the
 * debugger.
 */
namespace NormeLin.Base.Document
{
	[System.Diagnostics.DebuggerDisplay("{TblName}, {Key1}, {Key2}, {Key3}, {Key4}, {Key5}")]
	internal class TabDocLinkKeys : ITabDocLinkKeys
	{
		public string TblName { get; set; }

		public int Key1 { get; set; }

		public int Key2 { get; set; }

		public string Key3 { get; set; }

		public string Key4 { get; set; }

		public string Key5 { get; set; }
	}
}
