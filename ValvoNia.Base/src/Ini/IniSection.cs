namespace ValvoNia.Base.Ini
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Représente une section dans un fichier d'initialisation.
	/// </summary>
	public class IniSection : IniLine
	{
		#region Fields

		private string name;
		private Dictionary<string, IniKey> dicKeys;
		private IniKey lastRegisteredKey = null;

		#endregion

		#region Properties

		/// <summary>
		/// Obtient le nom de la section.
		/// </summary>
		/// <value>Une chaîne de caractères.</value>
		public string Name => this.name;

		/// <summary>
		/// Obtient ou définit la valeur d'une clé de cette section.
		/// </summary>
		/// <param name="name">Nom de la clé dans la section.</param>
		public string this[string name]
		{
			get
			{
				if (name == null)
				{
					return null;
				}

				// Keys are stored under their trimmed lower-case name, so " Port" and "port" find
				// the same entry.
				name = name.Trim().ToLower();

				if (this.dicKeys.ContainsKey(name))
				{
					return this.dicKeys[name].Value;
				}

				return null;
			}
			set
			{
				// A null name makes the setter do nothing at all.
				string lowerName = null;

				if (name != null)
				{
					// The trimmed name keeps its case for AddKey, while only the dictionary uses
					// the lower-case form.
					name = name.Trim();
					lowerName = name.ToLower();

					if (this.dicKeys.ContainsKey(lowerName) == true)
					{
						// An existing key only gets its value replaced; its position in the file
						// stays the same.
						this.dicKeys[lowerName].Value = value;
						return;
					}

					this.AddKey(name, value);
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Constructeur de la classe <see cref="IniSection"/>.
		/// </summary>
		/// <param name="iniFile">Référence du fichier d'initialisation auquel appartient la section.</param>
		/// <param name="line">Contenu de la ligne dans le fichier d'initialisation.</param>
		/// <param name="name">L'attribut Name qui peut être à null.</param>
		public IniSection(IniFile iniFile, string line, string name)
			: base(iniFile, line)
		{
			// Runs before Trim so that name is checked before it is used.
			IniFile.CheckName(name);

			this.name = name.Trim();
			this.dicKeys = new Dictionary<string, IniKey>();

			// A section built without source text gets "[name]" as its line, for example "[Main]".
			if (this.Line == null)
			{
				// The Line setter raises PropertyChanged, but no handler can be attached yet
				// inside the constructor.
				this.Line = this.ToString();
			}

			this.IniType = IniLineType.Section;
			this.lastRegisteredKey = null;
		}

		/// <summary>
		/// Ajoute la clé dans cette section.
		/// </summary>
		/// <param name="name">L'attribut Name  obligatoire.</param>
		/// <param name="value">L'attribut Value  obligatoire.</param>
		public IniKey AddKey(string name, string value)
		{
			return this.AddKey(name, value, null);
		}

		/// <summary>
		/// Ajoute la clé dans cette section.
		/// </summary>
		/// <param name="name">L'attribut Name  obligatoire.</param>
		/// <param name="value">L'attribut Value  obligatoire.</param>
		internal IniKey AddKey(string name, string value, string line)
		{
			IniKey iniKey = new IniKey(this.IniFile, line, name, value);

			// The IniKey above is built before this duplicate check, so a duplicate name still
			// creates a key object that is then dropped.
			name = name.Trim().ToLower();

			if (this.dicKeys.ContainsKey(name) == false)
			{
				// The first key goes straight after the section line; later keys go after the last
				// key added, so keys stay grouped in adding order.
				if (this.dicKeys.Count == 0)
				{
					this.IniFile.Insert(this.IniFile.IndexOf(this) + 1, iniKey);
				}
				else
				{
					// Relies on lastRegisteredKey still being in the file's lines; IndexOf gives
					// its current position.
					this.IniFile.Insert(this.IniFile.IndexOf(this.lastRegisteredKey) + 1, iniKey);
				}

				this.dicKeys.Add(name, iniKey);
				this.lastRegisteredKey = iniKey;

				return iniKey;
			}
		

			// A duplicate name, ignoring case and surrounding spaces, returns null and leaves the
			// file unchanged.
			return null;
		}

		/// <summary>
		/// Renvoie une représentation de la section sous forme de chaine de caractère.
		/// </summary>
		/// <returns>Une chaîne de caractères.</returns>
		public override string ToString()
		{
			return $"[{this.name}]";
		}

		/// <summary>
		/// Obtient le <see cref="Dictionary{TKey, TValue}.Enumerator"/> sur les clés de cette section.
		/// </summary>
		/// <returns>Un <see cref="Dictionary{TKey, TValue}.Enumerator"/>.</returns>
		public Dictionary<string, IniKey>.Enumerator GetEnumerator()
		{
			return this.dicKeys.GetEnumerator();
		}

		/// <summary>
		/// Renvoie la liste des noms de clé de cette section qui ont une valeur donnée.
		/// </summary>
		/// <param name="value">Valeur recherchée</param>
		public List<string> GetKeys(string value)
		{
			List<string> ls = new List<string>();

			foreach(KeyValuePair<string, IniKey> pair in this.dicKeys)
			{
				// Values are compared with ordinary string equality, so the match is
				// case-sensitive; the returned names are the lower-case dictionary keys.
				if (pair.Value.Value == value)
				{
					ls.Add(pair.Key);
				}
			}

			return ls;
		}
		
		/// <summary>
		/// Retourne un nouveau <see cref="IniFile"/> contenant toutes les clefs de cette section.
		/// </summary>
		/// <param name="sectionName">Nom de section dans le <see cref="IniFile"/> retourné. Valeur par défaut : Nom de cette section.</param>
		public IniFile ExtractInNewFile(string sectionName = null)
		{
			if (sectionName == null)
			{
				sectionName = this.name;
			}

			IniFile iniFile = new IniFile();

			// Goes through this section's own GetEnumerator, so it iterates the key dictionary.
			foreach (KeyValuePair<string, IniKey> pair in this)
			{
				// Uses the key's Name rather than the lower-case dictionary key, so the new file
				// keeps the original spelling.
				iniFile.SetString(sectionName, pair.Value.Name, pair.Value.Value);
			}

			return iniFile;
		}

		#endregion
	}
}
