// The text table the TDK tooling rows (JalnoRa) read their remove-tools text from, written from its caller: it is in no part.
using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// Another version's translation lookup by key and text id. Its table did not come with the commit, so each read throws.
	/// </summary>
	internal static class SafeTranslator
	{
		public static string GetValue(string key, int id) => throw new NotImplementedException("SafeTranslator.GetValue(" + key + ", " + id + "): the text table is in no part");
	}
}
