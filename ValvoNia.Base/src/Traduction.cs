using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Attributes;




namespace ValvoNia.Base
{
	/// <summary>
	/// Classe statique permettant de gérer la traduction des chaines de caractères
	/// </summary>
	public static partial class Traduction
	{
		#region Membres privés
		/// <summary>
		/// Cleared for the rest of the process once a MissingWord handler answers Cancel, which
		/// stops all further missing-word handling.
		/// </summary>
		private static bool bAjout = true;
		#endregion membres privés

		#region évènements
		public static event MissingWordEventHandler MissingWord;
		#endregion evenements







		public static bool IsLoad
		{
			get
			{
				return (!(Variables.DicoTrad == null));
			}
		}

		#region Méthodes statiques

		/// <summary>
		/// Méthode permettant de récupérer la traduction d'un mot clé
		/// </summary>
		/// <param name="key"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public static string TradWord(string key, string defaultValue, bool bAjout)
		{
			// In the designer the key is shown as is, so forms render without a loaded dictionary.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return key;
			}
			if (((key == null) || (key.Trim() == string.Empty)))
			{
				return "";
			}
			if (!(Variables.DicoTrad == null))
			{
				if (key.Length > 0)
				{
					if (bAjout)
					{
						// Keys are stored upper-cased with French culture rules, so lookups only
						// match when bAjout is true or the caller already upper-cased the key.
						key = ToUpperForTrad(key);

					}

					bool bAcelerator = false;
					// A leading '&' marks a keyboard accelerator; it is stripped for the lookup
					// and put back on the translation, so "&OUVRIR" returns "&" plus the
					// translation of "OUVRIR".
					if ((key[0] == '&'))
					{
						bAcelerator = true;
						key = key.Substring(1);
					}

					string traduction = key;

					try
					{

						if ((Variables.DicoTrad.TryGetValue(key.Trim(), out traduction) == true))
						{
							return ((bAcelerator ? "&" : "") + traduction);
						}

						else
						{

							if ((bAjout))
							{
								if ((Traduction.bAjout))
								{
									// Missing words are reported and added only in debug mode,
									// with a handler able to keep, or cancel further additions.
									if ((Variables.IsModeDebug))
									{
										MissingWordEventArgs args = new MissingWordEventArgs(key, MissingWordAction.Added);
										DoMissingWord(args);
										if ((args.Action == MissingWordAction.Added))
										{
											// Adding the key as its own translation means the same
											// missing word is reported only once.
											Variables.DicoTrad.Add(key, key);
											defaultValue = ToUpperForTrad(key);
										}
										else if (args.Action == MissingWordAction.Cancel)
										{
											Traduction.bAjout = false;
										}
									}

								}

							}



							return defaultValue;
						}

					}
					catch (Exception e)
					{
						// Any lookup failure falls back to the default value rather than
						// propagating.
						return defaultValue;
					}
				}
				else
				{
					return defaultValue;
				}
			}
			else
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Méthode permettant de récupérer la traduction d'un mot clé
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static string TradWord(string key)
		{
			// The default is the upper-cased key, so an untranslated word still displays in
			// capitals.
			return TradWord(key, (key == null ? "" : ToUpperForTrad(key)), true);
		}


		/// <summary>
		/// Méthode permettant de récupérer la traduction d'un mot clé
		/// </summary>
		/// <param name="key"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public static string TradWord(string key, string defaultValue)
		{
			return TradWord(key, defaultValue, true);
		}

		// The form of another version that 053's subcontracting screen calls: its French key with the English and
		// Spanish texts; the key is looked up as the two-text form does, the English text being the default.
		public static string TradWord(string key, string englishText, string spanishText) => TradWord(key, englishText);

		// The form of another version that Jalvavel.Edition (196) calls: the key given as its number.
		public static string TradWord(int key) => TradWord(key.ToString(CultureInfo.InvariantCulture));

		// The same form with a default, which ElnoRa.Graphics' menu (169: GraphicMenu) calls.
		public static string TradWord(int key, int defaultValue) => TradWord(key.ToString(CultureInfo.InvariantCulture), defaultValue.ToString(CultureInfo.InvariantCulture));

		// The form with a default text, which 053's internal movement screen (FormStockInternalMovementManager) calls.
		public static string TradWord(int key, string defaultValue) => TradWord(key.ToString(CultureInfo.InvariantCulture), defaultValue);
		#endregion

		#region Traduction d'une phrase en mot clé
		/// <summary>
		/// Convertit une phrase en mot clé de traduction
		/// </summary>
		/// <param name="sentence"></param>
		/// <param name="accel"></param>
		/// <returns></returns>
		public static string SentenceToKey(string sentence, out bool accel)
		{
			byte[] array;
			accel = false;
			if (((sentence == null) || (sentence.Trim() == string.Empty)))
			{
				return "";
			}
			else
			{
				if ((sentence[0] == '&'))
				{
					accel = true;

				}

				// Code page 1251 has no Latin accented letters, so such characters become '?'
				// bytes before ASCII decoding; the key is then upper-cased.
				array = System.Text.Encoding.GetEncoding(1251).GetBytes(sentence);

				sentence = ToUpperForTrad(System.Text.Encoding.ASCII.GetString(array));


				// The accelerator is reported through accel and removed from the returned key.
				if ((sentence[0] == '&'))
				{
					sentence = sentence.Substring(1);
				}
				return sentence;
			}
		}

		#endregion

		#region Traduction d'une valeur d'énumération


		/// <summary>
		/// Méthode permettant de retourner le mot clé associé à une valeur d'une enumération
		/// </summary>
		/// <param name="type"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string GetTradEnumKeyWord(Type type, object value)
		{
			// Récupère le nom
			string sResult = Enum.GetName(type, value);
			// test si on a pas un retour null
			if ((!string.IsNullOrEmpty(sResult)))
			{
				// Chercher les attributs struct taggé avec TradKeyWord
				object[] aAttributes = type.GetField(sResult).GetCustomAttributes(typeof(TradKeyWordAttribute), false);
				// A TradKeyWord attribute on the enum field overrides the member name as the key;
				// otherwise the name is the key, and null if the value has no name.
				if ((aAttributes.Length > 0))
				{
					sResult = ((((TradKeyWordAttribute)(aAttributes[0])).Keyword));
				}
			}
			return sResult;
		}

		/// <summary>
		/// Méthode permettant de retourner le mot clé associé à une valeur d'une enumération
		/// </summary>

		/// <param name="value"></param>
		/// <returns></returns>
		public static string GetTradEnumKeyWord<T>(T value) where T : Enum
		{
			if ((typeof(T).IsEnum != true))

				// L'exception à levée est une erreur de programmation, il suffit de modifier le code
			{
				throw new ArgumentException("DiagGeneral_TypeNotEnum");
			}

			// Récupère le nom
			string sResult = Enum.GetName(typeof(T), value);
			// test si on a pas un retour null
			if ((!string.IsNullOrEmpty(sResult)))
			{
				// Chercher les attributs struct taggé avec TradKeyWord
				object[] aAttributes = typeof(T).GetField(sResult).GetCustomAttributes(typeof(TradKeyWordAttribute), false);
				if ((aAttributes.Length > 0))
				{
					sResult = ((((TradKeyWordAttribute)(aAttributes[0])).Keyword));
				}
			}
			return sResult;
		}

		#endregion

		#region Editer
		/// <summary>
		/// Déclenche l'évènement MissingWord
		/// </summary>
		/// <param name="e"></param>
		private static void DoMissingWord(MissingWordEventArgs e)
		{
			if ((MissingWord != null))
			{
				MissingWord(e);
			}
		}


		/// <summary>
		/// Retourne la culture correspondant à la valeur d'énumération du langage.
		/// </summary>
		/// <param name="enumLangue">Valeur d'énumération décrivant le langage</param>
		/// <returns></returns>
		public static CultureInfo GetCultureFromLangEnum(Enums.Langue enumLangue)
		{
			return new CultureInfo(GetCultureNameFromLangEnum(enumLangue));
		}

		/// <summary>
		/// Retourne le nom Windows de la Culture correspondant à la valeur d'énumération du langage.
		/// </summary>
		/// <param name="enumLangue">Valeur d'énumération décrivant le langage</param>
		/// <returns></returns>
		public static string GetCultureNameFromLangEnum(Enums.Langue enumLangue)
		{
			// GetByValue returns null for an unlisted language, which makes this throw
			// NullReferenceException.
			return LanguageCollection.GetAll().GetByValue((int)enumLangue).WindowsCulture;
		}


		/// <summary>
		/// Convertit une chaine de caractère en Majuscule
		/// </summary>
		/// <param name="stringValue"></param>
		/// <returns></returns>
		public static string ToUpperForTrad(string stringValue)
		{
			// Always fr-FR so keys upper-case identically whatever the current culture; a null
			// argument throws.
			CultureInfo oFR = new CultureInfo("fr-FR");
			return stringValue.ToUpper(oFR);
		}
		#endregion

	}
}
