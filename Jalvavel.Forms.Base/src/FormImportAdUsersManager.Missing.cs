// Missing piece of FormImportAdUsersManager: the names its directory search, wizard buttons and progress text read,
// which no part holds (another version's classes of this assembly), written from this manager.
namespace Jalvavel.Forms.Base
{
	public sealed partial class FormImportAdUsersManager
	{
		/// <summary>
		/// The directory attributes the search reads: each constant is the LDAP attribute of its name.
		/// </summary>
		private static class Design
		{
			public const string adsPath = "adsPath";
			public const string displayName = "displayName";
			public const string distinguishedName = "distinguishedName";
			public const string givenName = "givenName";
			public const string mail = "mail";
			public const string sAMAccountName = "sAMAccountName";
			public const string sn = "sn";
			public const string userPrincipalName = "userPrincipalName";
		}

		/// <summary>
		/// The wizard buttons' formats, each given the translated word of the step.
		/// </summary>
		private static class Language
		{
			// chosen: the translated word alone
			public const string _Back = "{0}";
			// chosen: the translated word alone
			public const string _Next = "{0}";
		}

		/// <summary>
		/// The translation keys of the wizard's words.
		/// </summary>
		private static class eTradWord
		{
			// chosen: each key its own name
			public const string Back = "Back";
			public const string LastWord = "LastWord";
			public const string Next = "Next";
			public const string OU = "OU";
			public const string Over = "Over";
			public const string Search = "Search";
		}
	}
}
