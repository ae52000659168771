namespace ValvoNia.Base
{
	public static partial class Traduction
	{
		/// <summary>
		/// The hidden-string lookup that Velrevia's ODBC connection and feedback table read their texts through
		/// (log prefixes, connection-string keys, column names). It decodes nothing: it hands the id on to the
		/// ResourceStrings runtime linked into this project.
		/// </summary>
		public static string bg(int id) => ResourceStrings.Get(id);
	}
}
