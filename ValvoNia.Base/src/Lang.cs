namespace ValvoNia.Base
{
	/// <summary>
	/// Texts of messages by key, through the translation of <see cref="Traduction"/>.
	/// </summary>
	public static class Lang
	{
		/// <summary>
		/// The translated text of the key, with the arguments put in its {0}, {1} ... places.
		/// </summary>
		public static string Get(string key, params object[] args)
		{
			return string.Format(Traduction.TradWord(key), args);
		}
	}
}
