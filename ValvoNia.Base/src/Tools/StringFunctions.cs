using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Static helpers for trimming, padding, path separators, row-filter escaping, display names,
    /// XML indentation, accent removal, Code128 text and SQL column lists.
    /// </summary>
    public static partial class StringFunctions
    {
        /// <summary>
        /// Retourne la partie de la chaine value se trouvant entre les index index et index+Length
        /// </summary>
        /// <param name="value">chaine de caractère source</param>
        /// <param name="index">index de début</param>
        /// <param name="length">nb de caractère</param>
        public static string SP_Substring(this string value, int index, int length)
        {
            if (value == null) return string.Empty;

            // length is cut so that index + length never passes the end. A negative index is not
            // guarded and makes Substring throw.
            if (value.Length < length + index)
                length = value.Length - index;

            if (length <= 0) return string.Empty;
            else return value.Substring(index, length);
        }

        /// <summary>
        /// Retourne les caractères de value se trouvant à droite de index
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <returns>Retourne les caractères de value se trouvant à droite de index</returns>
        public static string SP_Substring(this string value, int index)
        {
            if (value == null) return string.Empty;

            // An index equal to Length gives an empty string through Substring. Only an index past
            // the end returns the whole value.
            if (value.Length < index) return value;

            return value.Substring(index);
        }

        /// <summary>
        /// Obtenir les N premiers caractères d'une chaîne de caractères
        /// </summary>
        /// <param name="value">Chaîne de caractères dont il faut retourner les N premiers</param>
        /// <param name="maxLength">N premiers caractères</param>
        /// <returns></returns>
        public static string GetFirstSubString(string value, int maxLength)
        {
            if (maxLength <= 0) throw new ArgumentOutOfRangeException("maxLength doit être strictement positif");
            // Null or empty input comes back unchanged, not as an empty string.
            if (String.IsNullOrEmpty(value) || value.Length <= maxLength) return value;
            return value.Substring(0, maxLength);
        }
        /// <summary>
        /// Retourne la chaine en remplaçant le caractère d'index par newChar
        /// </summary>
        /// <param name="input">Chaine de caractère</param>
        /// <param name="index">Position du caractère à remplacer</param>
        /// <param name="newChar">Nouveau caractère</param>
        /// <returns></returns>
        public static string ReplaceAt(this string input, int index, char newChar)
        {
            if (input == null) throw new ArgumentNullException("input");
            char[] chars = input.ToCharArray();
            // An index outside 0..Length-1 throws IndexOutOfRangeException.
            chars[index] = newChar;
            return new string(chars);
        }
        /// <summary>
        /// Obtenir les N derniers caractères d'une chaîne de caractères
        /// </summary>
        /// <param name="value">Chaîne de caractères dont il faut retourner les N derniers</param>
        /// <param name="maxLength">N derniers caractères</param>
        /// <returns></returns>
        public static string GetLastSubString(string value, int maxLength)
        {
            if (maxLength <= 0) throw new ArgumentOutOfRangeException("maxLength doit être strictement positif");
            if (String.IsNullOrEmpty(value) || value.Length <= maxLength) return value;
            return value.Substring(value.Length - maxLength, maxLength);
        }

        /// <summary>
        /// Ajoute le slash (ou antislash selon la conf) si la chaine ne se termine pas par l'un deux
        /// </summary>
        /// <param name="sChaine"></param>
        /// <returns></returns>
        public static string AddSlashToDirectory(this string sChaine)
        {
            // A null argument throws. An empty string is returned as is, with no separator added.
            if (sChaine.Length > 0)
            {
                if (sChaine[sChaine.Length - 1] != Path.DirectorySeparatorChar)
                    sChaine += Path.DirectorySeparatorChar.ToString();
            }
            return sChaine;
        }
        /// <summary>
        /// Supprime le dernier slash (ou antislash selon la conf) si la chaine se termine par l'un deux
        /// </summary>
        /// <example>c:\windows\ =>c:\windows</example>
        public static string RemoveSlashToDirectory(string sChaine)
        {
            if (sChaine.Length > 0)
            {
                if (sChaine[sChaine.Length - 1] == Path.DirectorySeparatorChar)
                    sChaine = sChaine.Substring(0, sChaine.Length - 1);
            }
            return sChaine;
        }
        /// <summary>
        /// Remplace les antislash par des slash
        /// </summary>
        /// <param name="string1"></param>
        /// <returns></returns>
        public static string ToUnixDirectorySeparatorChar(string string1)
        {
            // On a platform where the separator is already '/', the string comes back unchanged
            // and backslashes are left in place.
            return string1.Replace(Path.DirectorySeparatorChar, UnixDirectorySeparatorChar);
        }
        /// <summary>
        /// Permet de transformer l'expression du code en une expression acceptable par la fonction RowFilter du ADO.NET
        /// </summary>
        /// <param name="sChaine"></param>
        /// <returns></returns>
        public static string StringToRowFilterLike(string sChaine)
        {
            string sDebugWord = "";
            string sDebugWordEnd = "";

            if (!String.IsNullOrEmpty(sChaine))
            {
                string resultat = "";
                int i;

                char sChar;
                //On regarde si le word débute par une étoile ou un signe %
                if (sChaine[0] == '*' || sChaine[0] == '%')
                {
                    sChar = sChaine[0];
                    sDebugWord = sChar.ToString();
                    sChaine = SP_Substring(sChaine, 1);
                }

                if (sChaine.Length > 0)
                {
                    if (sChaine[sChaine.Length - 1].Equals('*') || sChaine[sChaine.Length - 1].Equals('%'))
                    {
                        sChar = sChaine[sChaine.Length - 1];
                        sDebugWordEnd = sChar.ToString();
                        sChaine = SP_Substring(sChaine, 0, sChaine.Length - 1);
                    }
                }

                // '[' is escaped before ']' so the brackets added by this replace are not escaped
                // a second time.
                sChaine = sChaine.Replace("[", "[[]");

                // The scan runs from the end so that growing the string at i does not shift the
                // positions still to be read.
                for (i = sChaine.Length - 1; i >= 0; i--)
                {
                    if (sChaine[i] == ']')
                    {
                        // A ']' within two chars after a '[' is treated as part of an escape
                        // already in place. i < 2 guards the look-back at the start of the string.
                        if (i < 2 || (sChaine[i - 1] != '[' && sChaine[i - 2] != '['))
                        {
                            sChaine = SP_Substring(sChaine, 0, i) + "[]]" + SP_Substring(sChaine, i + 1);
                        }
                    }
                }

                // "[]-[]]" is folded back to "[]-]" after the ']' escaping pass.
                sChaine = sChaine.Replace("[]-[]]", "[]-]");
                // The first '*' of each "**" pair stays a wildcard and the second becomes literal,
                // e.g. "a**b" gives "a*[*]b".
                sChaine = sChaine.Replace("**", "*[*]");

                // Single quotes are doubled last so the value can sit inside a quoted RowFilter
                // literal.
                sChaine = StringToRowFilter(sChaine);

                resultat = sDebugWord + sChaine + sDebugWordEnd;
                return resultat;
            }
            return sChaine;
        }

        public static string StringToRowFilter(this string sChaine)
        {
            return sChaine.Replace("'", "''");
        }
        /// <summary>
        /// Retourne une chaine "nettoyée" des espaces et virgules en trop
        /// </summary>
        /// <param name="sChaine"></param>
        /// <example>"toto ,titi ,tata" deviendra "toto,titi,tata"</example>
        /// <returns></returns>
        public static string ReplaceSpaceComma(string sChaine)
        {
            if (!string.IsNullOrEmpty(sChaine))
            {
                // Space-comma-space sequences are replaced first, then any remaining space before
                // a comma is removed.
                sChaine = sChaine.Replace(" , ", ",");
                return sChaine.Replace(" ,", ",");
            }
            return string.Empty;
        }

        /// <summary>
        /// Supprime les caractères interdits du nom de fichier fourni
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string ReplaceInvalidFileChars(this string fileName)
        {
            return ReplaceInvalidFileChars(fileName, string.Empty);
        }

        /// <summary>
        /// Supprime les caractères interdits du nom de fichier fourni
        /// </summary>
        /// <param name="substitute">Chaîne de caractère pour remplacer les caractères interdits</param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string ReplaceInvalidFileChars(this string fileName, string substitute)
        {
            // Clone returns the same string instance, and Replace builds new strings, so the
            // caller's value is not changed. A null fileName throws.
            string sClone = (string)fileName.Clone();
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                sClone = sClone.Replace(c.ToString(), substitute);
            }
            return sClone;
        }
        /// <summary>
        /// Retourne la chaine trimmée
        /// </summary>
        /// <param name="value"></param>
        /// <remarks>Permet d'éviter la Référence d'objet non définie sur une instance d'objet</remarks>
        /// <returns></returns>
        public static string ToTrimmedString(this object value)
        {
            if (value == null) return string.Empty;
            return Convert.ToString(value).Trim();
        }
        /// <summary>
        /// Remplace certains caractères de la chaine pour pouvoir l'afficher dans une page Internet
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToHtmlString(this string value)
        {
            if (value == null) return null;

            if (value == string.Empty)
            {
                return string.Empty;
            }

            // Order matters. '%' is replaced before '+', so the '%' in "%2b" is kept as is.
            value = value.Replace("%", "%25");
            value = value.Replace("+", "%2b");
            value = value.Replace("?", "%3F");
            value = value.Replace("#", "%23");
            value = value.Replace("=", "%3D");
            return value;
        }
        /// <summary>
        /// "ContratNom / ProjetNom" si ProjetNom n'est pas nulle sinon "ContratNom"
        /// </summary>
        /// <param name="contractName"></param>
        /// <param name="projectName"></param>
        /// <returns></returns>
        public static string GetProjectDisplayName(string contractName, string projectName)
        {
            // A blank project name becomes the translated "NoProject", so the project part is
            // never empty. A blank contract name drops the leading "contract / " part.
            projectName = string.IsNullOrWhiteSpace(projectName) ? Traduction.TradWord("NoProject") : projectName;
            if (!string.IsNullOrWhiteSpace(projectName))
                projectName = projectName.ToString().TrimEnd();
            if (!string.IsNullOrWhiteSpace(contractName))
                contractName = contractName.ToString().TrimEnd() + " / ";

            return (contractName + projectName).TrimEnd();
        }

        /// <summary>
        /// "ContratNom / ProjetNom / DessinNom" si ProjetNom n'est pas nulle sinon "ContratNom"
        /// </summary>
        /// <param name="contractName"></param>
        /// <param name="projectName"></param>
        /// <param name="drawingName"></param>
        /// <returns></returns>
        public static string GetDrawingDisplayName(string contractName, string projectName, string drawingName)
        {
            projectName = string.IsNullOrWhiteSpace(projectName) ? Traduction.TradWord("NoProject") : projectName;
            // A blank drawing name shows as "-" so the " / " slots keep their places.
            drawingName = string.IsNullOrWhiteSpace(drawingName) ? "-" : drawingName;

            if (!string.IsNullOrWhiteSpace(projectName))
                projectName = projectName.ToString().TrimEnd();
            if (!string.IsNullOrWhiteSpace(drawingName))
                drawingName = drawingName.ToString().TrimEnd();
            if (!string.IsNullOrWhiteSpace(contractName))
                contractName = contractName.ToString().TrimEnd() + " / ";

            return string.Format("{0} / {1}", (contractName + projectName).TrimEnd(), drawingName).TrimEnd();
        }

        /// <summary>
        /// "ContratNom / ProjetNom /DessinNom/Ensemble"
        /// </summary>
        /// <param name="contractName"></param>
        /// <param name="projectName"></param>
        /// <param name="drawingName"></param>
        /// <param name="assemblyName"></param>
        /// <returns></returns>
        public static string GetAssemblyDisplayName(string contractName, string projectName, string drawingName, string assemblyName)
        {
            if (!string.IsNullOrWhiteSpace(contractName))
                contractName = contractName.ToString().TrimEnd() + " / ";

            return (contractName + GetAssemblyDisplayName(projectName, drawingName, assemblyName)).TrimEnd();
        }

        /// <summary>
        /// "ProjetNom /DessinNom/Ensemble"
        /// </summary>
        /// <param name="projectName"></param>
        /// <param name="drawingName"></param>
        /// <param name="assemblyName"></param>
        /// <returns></returns>
        public static string GetAssemblyDisplayName(string projectName, string drawingName, string assemblyName)
        {
            projectName = string.IsNullOrWhiteSpace(projectName) ? Traduction.TradWord("NoProject") : projectName;
            drawingName = string.IsNullOrWhiteSpace(drawingName) ? "-" : drawingName;
            assemblyName = string.IsNullOrWhiteSpace(assemblyName) ? "-" : assemblyName;

            if (!string.IsNullOrWhiteSpace(projectName))
                projectName = projectName.ToString().TrimEnd();

            if (!string.IsNullOrWhiteSpace(drawingName))
                drawingName = drawingName.ToString().TrimEnd();

            if (!string.IsNullOrWhiteSpace(assemblyName))
                assemblyName = assemblyName.ToString().TrimEnd();

            return string.Format("{0} / {1} / {2}", projectName, drawingName, assemblyName).TrimEnd();
        }

        public static string GetNestingDisplayName(string nesBon, string barIdt, bool isPlate)
        {
            var strProfil = isPlate ? Traduction.TradWord("Plate") : Traduction.TradWord("Profile");
            return string.Format("{0}:{1}/{2}:{3}", Traduction.TradWord("Nesting"), nesBon, strProfil, barIdt).TrimEnd();
        }

        /// <summary>
        /// "ProjetNom / DessinNom / Ensemble / Piece"
        /// </summary>
        /// <param name="projectName"></param>
        /// <param name="drawingName"></param>
        /// <param name="assemblyName"></param>
        /// <param name="partName"></param>
        /// <returns></returns>
        public static string GetPartDisplayName(string projectName, string drawingName, string assemblyName, string partName)
        {
            projectName = string.IsNullOrWhiteSpace(projectName) ? Traduction.TradWord("NoProject") : projectName;
            // A blank drawing or assembly shows as "-" so the " / " slots keep their places.
            drawingName = string.IsNullOrWhiteSpace(drawingName) ? "-" : drawingName;
            assemblyName = string.IsNullOrWhiteSpace(assemblyName) ? "-" : assemblyName;

            if (!string.IsNullOrWhiteSpace(projectName))
                projectName = projectName.ToString().TrimEnd();

            if (!string.IsNullOrWhiteSpace(drawingName))
                drawingName = drawingName.ToString().TrimEnd();

            if (!string.IsNullOrWhiteSpace(assemblyName))
                assemblyName = assemblyName.ToString().TrimEnd();

            // A null partName is formatted as empty, and the trailing " / " is then left without
            // its last space by TrimEnd.
            return string.Format("{0} / {1} / {2} / {3}", projectName, drawingName, assemblyName, partName).TrimEnd();
        }
        /// <summary>
        /// Ajoute des espaces à gauche jusqu'à ce que value comporte lgChaine caractères
        /// </summary>
        /// <param name="value"></param>
        /// <param name="lgChaine"></param>
        public static string SpaceLeft(string value, int lgChaine)
        {
            // Leading and trailing spaces are removed before padding. A value already at lgChaine
            // or longer is returned trimmed but never cut.
            value = value.Trim();
            int count = value.Length;
            while (count < lgChaine)
            {
                value = " " + value;
                count++;
            }
            return value;
        }
        /// <summary>
        /// Met un xml en forme pour le rendre plus lisible
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string Beautify(string xml)
        {
            var sb = new StringBuilder();
            // This Encoding is ignored when writing to a StringBuilder, which always receives
            // UTF-16 text.
            var settings = new XmlWriterSettings() { Indent = true, Encoding = System.Text.Encoding.Unicode };

            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                // The input is encoded as UTF-16 bytes so that the loader reads back the same
                // text.
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(xml)))
                {
                    ms.Flush();
                    ms.Position = 0;

                    // Load the XmlDocument with the XML.
                    XmlDocument document = new XmlDocument();
                    // With a null resolver, external DTDs and entities are not fetched during the
                    // load. Invalid XML throws XmlException.
                    document.XmlResolver = null;
                    document.Load(ms);

                    // Write the XML into a formatting XmlWriter
                    document.Save(writer);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Retourne la chaine passée en paramètre dont on a remplacé les espaces multiples par un seul espace
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks>"Titi    toto   tata" =>  "Titi toto tata"</remarks>
        public static string RemoveMultiSpace(string value)
        {
            if (value == null || value.Length == 0 || !value.Contains(" ")) return value;

            List<char> l = new List<char>();

            for (int i = 0; i < value.Length; i++)
            {
                //Suppression des espaces multiples
                if (value[i] == ' ')
                {
                    if (i < value.Length - 1)
                    {
                        // All spaces that follow are skipped by moving i forward, so the last
                        // space of a run is the one added below.
                        for (int j = i + 1; j < value.Length; j++)
                        {
                            if (value[j] != ' ') break;
                            else i++;
                        }
                    }
                }
                l.Add(value[i]);
            }
            return new string(l.ToArray());
        }
        /// <summary>
        /// Retourne la chaine passée en paramètre dont on a supprimé les accents
        /// </summary>
        /// <param name="value"></param>
        /// <param name="toUpper"></param>
        /// <returns>Il n'y a plus d'accents, et la chaine est en majuscule</returns>
        /// <remarks>"Galvanisé à l'étau Ô" => "GALVANISE A L'ETAU O"</remarks>
        public static string RemoveDiacritics(string value, bool toUpper = false)
        {
            // FormD splits each accented letter into its base letter and combining marks, which
            // are then dropped as NonSpacingMark.
            string normalizedString = value.Normalize(NormalizationForm.FormD);
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < normalizedString.Length; i++)
            {
                char c = normalizedString[i];
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(c);
            }

            // The result is always upper-cased in the invariant culture, whatever toUpper says, so
            // the toUpper flag makes no difference.
            string newValue = stringBuilder.ToString().Normalize(NormalizationForm.FormC).ToUpper(CultureInfo.InvariantCulture);
            if (toUpper) newValue = newValue.ToUpper(CultureInfo.InvariantCulture);
            return newValue;
        }

        /// <summary>
        /// Encodes the value as a Code128 string (character sets B and C) followed by its checksum
        /// </summary>
        /// <param name="code">The value to be encoded as Code128</param>
        /// <returns>The encoded value, or null if the value is empty or contains characters that cannot be encoded</returns>
        public static string ToCode128(string code)
        {
            // Code128 build: a start char is prepended, the text is split into set-B chars and
            // set-C digit pairs, then a mod-103 checksum and a stop char are appended. Returns
            // null for blank input or any char outside 32..126.
            bool noNumeric = true;
            int num1 = 0, num2 = 0, num3 = 0, num4 = 0;
            string str = null;

            if (string.IsNullOrWhiteSpace(code))
            {
                return null;
            }
            else
            {
                code = (char)203 + code;

                // Every character after the start char is checked for the printable range 32..126.
                for (num1 = 1; num1 < code.Length; num1++)
                {
                    if (code[num1] < 32 || code[num1] > 126)
                    {
                        // Setting num1 to 0 marks the input as rejected, so the encoding block
                        // below is skipped and str stays null.
                        num1 = 0;
                        break;
                    }
                }

                if (num1 > 0)
                {
                    num1 = 1;
                    while (num1 < code.Length)
                    {
                        if (noNumeric)
                        {
                            // At least 4 digits are needed to switch to set C at the start or when
                            // exactly 4 chars remain, otherwise 6, so short digit runs are not
                            // worth the switch overhead.
                            num2 = num1 != 1 && num1 + 3 != code.Length - 1 ? 6 : 4;
                            CheckDigits(code, ref num2, num1);
                            // num2 below zero means every char in the window was a digit. The
                            // first window opens with the set-C start 'Ò', a later one appends the
                            // code-C switch (char)204.
                            if (num2 < 0)
                            {
                                if (num1 == 1)
                                    str = 'Ò'.ToString();
                                else
                                    str += ((char)204).ToString();
                                noNumeric = false;
                            }
                            else if (num1 == 1)
                                str = 'Ñ'.ToString();
                        }

                        if (!noNumeric)
                        {
                            num2 = 2;
                            CheckDigits(code, ref num2, num1);
                            // If the next two chars are not both digits, 'Í' switches back to set
                            // B and the current char is emitted as text below.
                            if (num2 >= 0)
                            {
                                str += "Í";
                                noNumeric = true;
                            }
                            else
                            {
                                // Two digits become one symbol value 0..99. Values under 95 map to
                                // value+32, the rest to value+105, e.g. "42" gives char 74 and
                                // "97" gives char 202.
                                num3 = Convert.ToInt32(code.Substring(num1, 2));
                                num3 = (num3 < 95 ? num3 + 32 : num3 + 105);
                                str += ((char)num3).ToString();
                                num1 += 2;
                            }
                        }

                        if (noNumeric)
                        {
                            str += code.Substring(num1, 1);
                            ++num1;
                        }
                    }

                    num1 = 1;
                    // Checksum: the start symbol's value is counted once, and each later symbol
                    // value is weighted by its 1-based position after the start, all mod 103. E.g.
                    // start 104 and data values 17, 18 give (104 + 1*17 + 2*18) % 103 = 54.
                    while (num1 < str.Length + 1)
                    {
                        num3 = str[num1 - 1];
                        // This reverses the offset used when emitting, so chars under 127 lose 32
                        // and the others lose 105 to get back the symbol value.
                        num3 = (num3 < 127 ? num3 - 32 : num3 - 105);
                        if (num1 == 1)
                            num4 = num3;

                        num4 = (num4 + (num1 - 1) * num3) % 103;
                        ++num1;
                    }

                    // The checksum goes through the same value-to-char offset, then (char)211 is
                    // appended as the stop char.
                    num4 = (num4 < 95 ? num4 + 32 : num4 + 105);
                    str = str + ((char)num4).ToString() + (char)211;
                }
            }

            return str;
        }

        private static void CheckDigits(string value, ref int count, int position)
        {
            // count comes in as a window size and leaves as -1 if the whole window is digits. If
            // the window runs past the end of value, it returns with count still >= 0, meaning not
            // all digits.
            count = count - 1;
            if (position + count > value.Length - 1)
                return;

            while (count >= 0)
            {
                // Digits '0' to '9' extend the run.
                if (value[position + count] >= '0' && value[position + count] <= '9')
                    count = count - 1;
                else
                    break;
            }
        }

        public static string ToTitleCase(string value)
        {
            // This goes through the shared culture's TextInfo. Words that are all upper-case are
            // left as they are.
            return Variables.Culture.TextInfo.ToTitleCase(value);
        }

        /// <summary>
        /// Convertit la chaine en ASCII lorsque l'encoder est un ExportEncoder ou un InternalEncoder, sinon la retourne telle quelle
        /// </summary>
        /// <param name="encoder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string StringToASCII(Encoder encoder, string value)
        {
            // Only ExportEncoder and InternalEncoder values are converted. Any other encoder, or
            // null, returns value unchanged.
            if (encoder != null)
            {
                if (encoder is ExportEncoder)
                    return encoder.ToASCII(value);
                else if (encoder is InternalEncoder)
                    return encoder.ToASCII(value);
                return value;
            }
            return value;
        }

        public static string JoinIgnoreNull(string Separator, params string[] values)
        {
            // Null, empty and whitespace-only entries are skipped, so no separators are doubled.
            // Separator is the string placed between the kept entries.
            return string.Join(Separator, values.Where(s => !string.IsNullOrWhiteSpace(s)));
        }

        public static string GetTableField(object table, object field)
        {
            // Only the field name is put in brackets. The table part is inserted as is.
            return $"{table}.[{field}]";
        }

        public static string GetTableFields(string table, List<string> fields)
        {
            // fields must hold at least one entry, otherwise fields[0] throws.
            string result = GetTableField(table, fields[0]);
            for (int i = 1; i < fields.Count; i++)
            {
                result += "," + GetTableField(table, fields[i]);
            }
            return result;
        }

        public static string GetTableFieldsIsNull(string table, List<string> fields, string defaultvalue, bool giveName = false)
        {
            // Quotes are doubled so the default fits inside a SQL string literal. A null default
            // gives ''.
            defaultvalue = defaultvalue?.Replace("'", "''");
            string result = "ISNULL(" + GetTableField(table, fields[0]) + ",'" + defaultvalue + "')";
            if (giveName)
                result += " as " + fields[0];

            for (int i = 1; i < fields.Count; i++)
            {
                result += ",ISNULL(" + GetTableField(table, fields[i]) + ",'" + defaultvalue + "')";
                if (giveName)
                    result += " as " + fields[i];
            }
            return result;
        }

        public static string GetConditionEqualsID(string table1, string table2, List<string> fields)
        {
            // Each equality ends with a space, and the joiner also holds spaces, so the output has
            // double spaces, e.g. "a.[x] = b.[x]  AND a.[y] = b.[y] ".
            string result = GetTableField(table1, fields[0]) + " = " + GetTableField(table2, fields[0]) + " ";
            for (int i = 1; i < fields.Count; i++)
            {
                result += " AND " + GetTableField(table1, fields[i]) + " = " + GetTableField(table2, fields[i]) + " ";
            }
            return result;
        }

        public static string SetStringCam(string val)
        {
            if (val != null)
            {
                if (val.Length > 0)
                {
                    // Multi-line text is joined with no separator after each line is trimmed. An
                    // all-blank multi-line value gives an empty string, not null.
                    if (val.Contains(Environment.NewLine) || val.Contains("\n"))
                    {
                        string result = null;
                        using (var sr = new StringReader(val))
                        {
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                result += line.Trim();
                            }
                        }
                        return result;
                    }
                    return val.Trim();
                }
            }
            return string.Empty;
        }
        public static string PrecisionToString(double nb, int nbDecimal)
        {
            // With nbDecimal at 0 the format ends with '.', which gives no decimals. The
            // formatting uses the current culture.
            string result = "#####0.";
            for (int i = 0; i < nbDecimal; i++)
            {
                result += "0";
            }
            return nb.ToString(result);
        }
        /// <summary>
        /// Char separator in linux filenames
        /// </summary>
        public static readonly char UnixDirectorySeparatorChar = '/';
    }
}
