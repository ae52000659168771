using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using ValvoNia.Base.Extensions;
using BLinq = System.Linq.Enumerable;

namespace ValvoNia.Base.Ini
{
    /// <summary>
    /// Each element of the list is one line of the file in order, so saving writes the lines back
    /// exactly as they were read or added; the section dictionary only indexes those same objects
    /// by lowercased name.
    /// </summary>
    public class IniFile : BindingList<IniLine>, INotifyPropertyChanged
    {
        private string _cheminFichier;

        private Dictionary<string, IniSection> _sectionCollection;

        /// <summary>
        /// Permet de vérifier si l'objet IniFile a été creé et rempli par l'une des 2 méthodes Open proposées.
        /// De manière à empêcher la sauvegarde accidentelle d'un fichier INI via l'objet IniFile.
        /// </summary>
        private bool _IniFileOuvert;

        /// <summary>
        /// Stays null until a read has completed, so callers cannot see or save to a path that was
        /// never successfully loaded.
        /// </summary>
        public string Path => _IniFileOuvert ? _cheminFichier : null;

        /// <summary>
        /// En cas de problème de lecture : on Vide ou Non les Iniline, et les Inisection
        /// </summary>
        public bool ClearOnReadError { get; set; } = true;

        /// <summary>
        /// Événement déclenché quand une propriété est affectée.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Construit un IniFile vierge, sans rien.
        /// </summary>
        public IniFile()
        {
            _IniFileOuvert = false;
            _cheminFichier = null;
            _sectionCollection = new Dictionary<string, IniSection>();
        }

        /// <summary>
        /// Ouvre un IniFile à partir d'un TextReader (en lecture).
        /// </summary>
        /// <param name="reader">TextReader dans lequel lire les données afin de remplir l'objet IniFile.</param>
        /// <param name="trimValueStyle">Action à effectuer concernant les espaces inutiles de chaque valeur (clé).</param>
        /// <returns>True en cas de succès, false si un souci est intervenu.</returns>
        public bool Open(TextReader reader, TrimValueStyle trimValueStyle = TrimValueStyle.Trim)
        {
            bool retour;

            try
            {
                // The path is cleared so a later Save keeps returning false, since this instance
                // was not read from a file.
                _cheminFichier = null;
                Lecture(reader, trimValueStyle);
                retour = true;

                // Raised only after a successful read; on failure no notification is sent.
                OnPropertyChanged("Path");
            }
            catch
            {
                retour = false;
            }


            return retour;
        }

        /// <summary>
        /// Ouvre un IniFile à partir d'un fichier existant.
        /// Créée une copie de sauvegarde du fichier en cas d'erreur.
        /// </summary>
        /// <param name="path">Chemin du fichier à ouvrir.</param>
        /// <param name="trimValueStyle">Action à effectuer concernant les espaces inutiles de chaque valeur (clé).</param>
        /// <returns>True en cas de succès, false si un souci est intervenu.</returns>
        public bool Open(string path, TrimValueStyle trimValueStyle = TrimValueStyle.Trim)
        {
            // A second Open on the same instance does nothing and returns false, because Lecture
            // refuses to read twice.
            if (!_IniFileOuvert)
            {
                _cheminFichier = path;
                OnPropertyChanged("Path");

                try
                {
                    // Files are read with code page 1252, and SaveAs writes with the same
                    // encoding, so bytes outside ASCII come back unchanged.
                    using (TextReader tr = new StreamReader(_cheminFichier, Encoding.GetEncoding(1252)))
                    {
                        Lecture(tr, trimValueStyle);
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    try //sauvegarde du fichier erroné.
                    {
                        // This cast throws when the exception is not an IniFileReadException or
                        // has no line number; the surrounding catch then skips the backup copy.
                        string numeroLigne = $"Ligne.{((IniFileReadException)ex).LineNumber.Value}";

                        // The copy name is the original path plus ".erreur.", the line text when
                        // present, and a sortable local timestamp, e.g.
                        // "app.ini.erreur.Ligne.12.2024-01-05T10:30:00".
                        File.Copy(path, path + $".erreur.{numeroLigne.If(ex is IniFileReadException readException && readException.LineNumber.HasValue)}." + DateTime.Now.ToString("s"));
                    }
                    catch
                    { }

                    // A file whose content fails to parse loses its path, so Save has no file to
                    // write to and returns false. A missing file keeps it, so Save creates it.
                    if (ex is IniFileReadException)
                        _cheminFichier = null;
                }

                // Set even after a failed read, so further Open calls are ignored.
                _IniFileOuvert = true;
            }

            return false;
        }

        /// <summary>
        /// Effectue la lecture à proprement parler du TextReader (ou d'un fichier ini ouvert).
        /// Permet de trier chaque ligne (Iniline) en fonction des sections et du contenu.
        /// </summary>
        /// <param name="textReader">TextReader dans lequel effectuer la lecture.</param>
        /// <param name="trimValeurs">Action à effectuer concernant les espaces des valeurs (clé).</param>
        private void Lecture(TextReader textReader, TrimValueStyle trimValeurs = TrimValueStyle.Trim)
        {
            if (!_IniFileOuvert)
            {
                int rangLigne = 0;
                string ligne;
                string avantLigne = null;
                IniSection sectionCourante = null;

                //tant que des lignes existent.
                try
                {
                    // rangLigne counts from 1, so the number reported in the exception matches the
                    // line a user sees in an editor.
                    while ((ligne = textReader.ReadLine()) != null)
                    {
                        rangLigne++;

                        // The untrimmed original text is kept for each stored line so that
                        // indentation survives a save.
                        avantLigne = ligne;
                        ligne = ligne.TrimStart(' ');

                        if (ligne.Length <= 0)
                        {
                            Add(new IniLine(this, avantLigne));
                            continue;
                        }

                        char premierCaractere = ligne.Substring(0, 1).ToCharArray()[0];

                        // A line starting with '[' but without ']' is not a section and falls
                        // through to the key and syntax checks below.
                        if (premierCaractere == '[' && ligne.Contains(']'))
                        {//alors section.

                            // Anything after the first ']' is ignored; "[Main] ; note" gives the
                            // section "Main".
                            string nomSection = ligne.Substring(1, ligne.IndexOf(']') - 1).Trim();

                            // A repeated section header is dropped without being stored, and
                            // sectionCourante keeps pointing at the previous section, so its keys
                            // are added there.
                            if (!_sectionCollection.ContainsKey(nomSection.ToLower()))
                            {
                                //information supplémentaire permettant de remonter la ligne dans le fichier ini.
                                IniSection iniSection = AjoutNouvelleSection(nomSection.ToLower(), avantLigne);

                                if (iniSection != null)
                                {
                                    sectionCourante = iniSection;
                                }
                            }

                            continue;
                        }

                        // Comments and blank lines are kept as plain lines so their position is
                        // preserved when written back.
                        if (premierCaractere == ';' || ligne.Trim() == "" || ligne.StartsWith("#")) //commentaire ou white space
                        {
                            Add(new IniLine(this, avantLigne));
                            continue;
                        }

                        if (sectionCourante != null)
                        {
                            // Inside a section, a line with no '=' is silently dropped from the
                            // list and will be missing on save.
                            if (ligne.Contains('='))
                            {
                                // Splitting into at most two parts keeps any further '=' in the
                                // value, e.g. "a=b=c" gives name "a" and value "b=c".
                                var tableaunomValeur = ligne.Split(new[] { '=' }, 2);

                                string nom;
                                string valeur;

                                if (tableaunomValeur.Length == 2)
                                {
                                    nom = tableaunomValeur[0].Trim();

                                    if (trimValeurs == TrimValueStyle.Trim || trimValeurs == TrimValueStyle.Both)
                                    {
                                        valeur = tableaunomValeur[1].Trim();
                                    }
                                    else if (trimValeurs == TrimValueStyle.TrimRight)
                                    {
                                        valeur = tableaunomValeur[1].TrimEnd();
                                    }
                                    else if (trimValeurs == TrimValueStyle.NONE)
                                    {
                                        valeur = tableaunomValeur[1];
                                    }
                                    else if (trimValeurs == TrimValueStyle.OnlySurroundingQuotes)
                                    {
                                        // Only one pair of double quotes around the value goes; spaces stay.
                                        valeur = tableaunomValeur[1];
                                        if (valeur.Length >= 2 && valeur[0] == '"' && valeur[valeur.Length - 1] == '"')
                                            valeur = valeur.Substring(1, valeur.Length - 2);
                                    }
                                    else
                                    {
                                        throw new InvalidOperationException("Unknown trim style");
                                    }

                                    sectionCourante.AddKey(nom, valeur, avantLigne);
                                    continue;
                                }
                                else
                                {
                                    throw new Exception("Problème de syntaxe dans la chaîne.");
                                }
                            }
                        }

                        // Any non-comment content before the first section header makes the whole
                        // read fail.
                        if (sectionCourante == null)
                        {
                            throw new Exception("Problème de syntaxe dans la chaîne.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // With ClearOnReadError false, lines and sections read before the failing line
                    // stay in the object.
                    if (ClearOnReadError)
                    {
                        Clear();
                        _sectionCollection.Clear();
                    }

                    // Logging failures are swallowed so the original read error is the one
                    // reported.
                    try
                    {
                        string titre = $"Error reading IniFile at line {rangLigne}";
                        Log.WriteLog(ex, titre, "", false);
                    }
                    catch
                    {

                    }

                    // The inner exception carries the real cause; this exception only adds the
                    // line number.
                    throw new IniFileReadException(rangLigne, ex);
                }

                // Only reached after the whole reader has been consumed without error.
                _IniFileOuvert = true;
            }
            else
            {
                throw new IniFileReadException("Le fichier IniFile possède déjà un chemin, Utilisez d'abord la méthode IniFile.Open(TextReader reader)");
            }
        }

        /// <summary>
        /// Sauvegarde le fichier INI dans le fichier indiqué, qui devient le chemin courant.
        /// </summary>
        /// <param name="path">chemin du nouveau fichier à écrire.</param>
        /// <returns>Booléen indiquant si l'opération s'est déroulée sans encombres.</returns>
        public bool SaveAs(string path)
        {
            // The new path is kept even if writing fails below.
            _cheminFichier = path;

            TextWriter textWriter = null;
            bool retour = false;

            try
            {
                textWriter = new StreamWriter(path, false, Encoding.GetEncoding(1252));

                foreach (IniLine ligne in this)
                {
                    textWriter.WriteLine(ligne.Line);
                }

                retour = true;
            }
            catch
            {
                retour = false;
            }
            finally
            {
                // Closing in finally releases the file handle when a write throws part way.
                textWriter?.Close();
                textWriter?.Dispose();
                textWriter = null;
            }

            return retour;
        }

        /// <summary>
        /// Sauvegarde le fichier INI dans le même fichier (écrase).
        /// </summary>
        /// <returns>Booléen indiquant si l'opération s'est déroulée sans encombres.</returns>
        public bool Save()
        {
            // Returns false without writing for an instance never opened from a file or after a
            // failed read.
            return (_IniFileOuvert) && SaveAs(_cheminFichier);
        }

        /// <summary>
        /// Permet de savoir si la section spécifiée au paramètre "name" existe dans le document INI.
        /// </summary>
        /// <param name="name">name de la section.</param>
        /// <returns>Si la section existe.</returns>
        public bool ContainSection(string name)
        {
            // The name must already be trimmed and lowercased, since the dictionary keys are
            // stored that way; GetSection does that normalisation.
            return !string.IsNullOrEmpty(name) && _sectionCollection.ContainsKey(name);
        }

        /// <summary>
        /// Ajoute une nouvelle section à la fin du fichier INI.
        /// </summary>
        /// <param name="nomSection">name de la section</param>
        /// <returns>Objet IniSection.</returns>
        private IniSection AjoutNouvelleSection(string nomSection)
        {
            return AjoutNouvelleSection(nomSection, null);
        }

        /// <summary>
        /// Ajoute une nouvelle section à la fin du fichier INI.
        /// </summary>
        /// <param name="nomSection">name de la section</param>
        /// <returns>Objet IniSection.</returns>
        private IniSection AjoutNouvelleSection(string nomSection, string enTete)
        {
            // The section keeps the name as passed, while the dictionary key below is trimmed and
            // lowercased.
            IniSection section = new IniSection(this, enTete, nomSection);

            nomSection = nomSection.Trim().ToLower();

            if (!ContainSection(nomSection))
            {
                // Appended to the end of the line list, so a new section is written after all
                // existing content.
                Add(section);
                _sectionCollection.Add(nomSection, section);
                return section;
            }
            else
            {
                // A duplicate returns null, so callers must check before using the result.
                return null;
            }
        }

        ///<summary>
        ///Retourne, si elle existe, la section dont le nom est passé en paramètre.
        ///</summary>
        public IniSection GetSection(string name)
        {
            if (name == null)
            {
                return null;
            }
            name = name.Trim();

            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // Lowercasing makes "Main", "MAIN" and " main " all find the same section.
            name = name.Trim().ToLower();

            if (_sectionCollection.ContainsKey(name))
            {
                return _sectionCollection[name];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Levée de l'événement PropertyChanged.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Pour utilisation interne.
        /// Retourne un énumérateur accédant à la collection des sections.
        /// </summary>
        /// <returns>Énumérateur accédant à la collection des sections.</returns>
        public Dictionary<string, IniSection>.Enumerator GetSectionEnumerator()
        {
            return _sectionCollection.GetEnumerator();
        }

        /// <summary>
        /// Pour utilisation interne.
        /// Retourne la collection des sections.
        /// </summary>
        /// <returns>Collection des sections.</returns>
        public Dictionary<string, IniSection> GetSectionCollection()
        {
            return _sectionCollection;
        }

        ///<summary>
        ///Retourne la valeur d'une clé sous forme de string.
        ///</summary>
        public string GetString(string section, string key, string defaultValue)
        {
            IniSection sect = GetSection(section);

            if (sect != null)
            {
                // A missing key gives null from the section indexer, which is what lets the
                // default be returned.
                string dl = sect[key];

                return dl ?? defaultValue;
            }

            return defaultValue;
        }

        ///<summary>
        ///Retourne la valeur d'une clé sous forme d'entier.
        ///</summary>
        public int GetInt(string section, string key, int defaultValue)
        {
            string dl;

            if ((dl = GetString(section, key, null)) != null)
            {
                // A value that is not a valid integer, such as "12abc" or one beyond the int
                // range, gives the default instead of an error.
                if (int.TryParse(dl, out int minombre))
                {
                    return minombre;
                }
            }

            return defaultValue;
        }

        ///<summary>
        ///Définit la valeur d'une clé sous la forme d'un string.
        ///</summary>
        public void SetString(string section, string key, string value)
        {
            IniSection tmp = GetSection(section);

            if (tmp != null)
            {
                tmp[key] = value;
            }
            else
            {
                // The section is created at the end of the file before the key is added to it.
                tmp = AjoutNouvelleSection(section);
                tmp.AddKey(key, value);
            }
        }

        /// <summary>
        /// Retourne une chaîne de caractère contenant le fichier INI (avec les commentaires, l'ordre, etc).
        /// </summary>
        /// <returns>String du fichier INI converti.</returns>
        public string GetAll()
        {
            string chaine = "";
            foreach (IniLine ligne in this)
            {
                // Lines are joined with "\n" only, unlike SaveAs, which uses the platform line
                // ending.
                chaine += ligne.Line + "\n";
            }

            return chaine;
        }


        /// <summary>
        /// Vérification du nom d'une clé (ou d'une section).
        /// </summary>
        /// <param name="chaine">Nom à vérifier.</param>
        internal static void CheckName(string chaine)
        {
            if (chaine == null)
            {
                throw new Exception("Key name must not be null");
            }

            chaine = chaine.Trim();

            if (string.IsNullOrEmpty(chaine))
            {
                throw new Exception("Key name must not be null");
            }

            // Names containing '[', ']' or '=' are refused because they would be read back as a
            // section header or split at the wrong '='.
            if (!BLinq.Contains(chaine, '[') && !BLinq.Contains(chaine, ']') && !BLinq.Contains(chaine, '='))
            {
            }
            else
            {
                throw new Exception("Key name must not contain '[', ']' and '='");
            }
        }

        /// <summary>
        /// Vérification de la valeur d'une IniLine.
        /// </summary>
        /// <param name="value">Valeur à vérifier.</param>
        internal static void CheckValue(string value)
        {
            if (value == null)
            {
                throw new Exception("La valeur spécifiée pour une clé ne doit pas être null");
            }

            // Only a leading '[' or trailing ']' is refused, since either could make the written
            // line look like a section header; brackets elsewhere are allowed.
            if (BLinq.Contains(value, '[') && (value.IndexOf('[') == 0))
            {
                throw new Exception("La valeur spécifiée pour une clé ne doit pas contenir de crochet ouvrant ou fermant.");
            }

            if (BLinq.Contains(value, ']') && (value.IndexOf(']') == value.Length - 1))
            {
                throw new Exception("La valeur spécifiée pour une clé ne doit pas contenir de crochet ouvrant ou fermant.");
            }
        }
    }
}
