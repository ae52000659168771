using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.ZalleDex.File
{
    //////////////////////////////////////////////////////////////////////////////
    // Classe
    //////////////////////////////////////////////////////////////////////////////
    // Summary:
    //     Représente l'outillage à faire.
    public abstract class Tooling
    {
        public const Char XPrefix = 'X';
        public const Char YPrefix = 'Y';
        public const Char FacePrefix = 'M';

        private Point location = new Point();
        private ToolingType toolingType = ToolingType.Marking;

        // Propriétés
        //////////////////////////////////////////////////////////////////////////
        // Summary:
        //     Obtenir ou définir la face où
        //     l'élément le plus proche doit se trouver.
        public Face Face { get; set; }

        // Summary:
        //     Obtenir ou définir le point où l'outillage doit
        //     se trouver.
        public Point Location
        {
            get { return location; }
            set { location = value; }
        }

        //
        // Summary:
        //     Obtenir le type d'outillage.
        public ToolingType ToolingType
        {
            get { return toolingType; }
        }

        // Constructeur
        //////////////////////////////////////////////////////////////////////////
        //
        // Summary:
        //     Initialisation de la classe Tooling.
        //
        // Parameters:
        //   toolingType:
        //     Le type d'outillage.
        public Tooling(ToolingType toolingType)
        {
            this.toolingType = toolingType;
        }

        //
        // Summary:
        //     Extraire les lettres, la les valeurs associer.
        //
        // Parameters:
        //   line:
        //     La ligne de code.
        //
        //   prefixList:
        //     La liste de lettre.
        public static void ExtractValues(string line, Dictionary<Char, string> prefixList)
        {
            // Stays null until the first recognised letter, so any characters before it are
            // dropped rather than attached to a key.
            List<Char> prefix = null;
            string lineCommand = line;
            Char? lastChar = null;

            for (int i = 0; i < lineCommand.Length; i++)
            {
                Char c = lineCommand[i];

                // Every occurrence of a known letter ends the previous value, even inside a
                // number; "X12M3" gives X="12" and M="3".
                if (prefixList.ContainsKey(c))
                {
                    if (lastChar != null)
                    {
                        // A letter followed directly by another letter, or at the end of the line,
                        // leaves its entry untouched, so callers keep their String.Empty default.
                        if (prefix != null && prefix.Count > 0)
                            prefixList[(Char)lastChar] = new String(prefix.ToArray());
                    }

                    // A repeated letter overwrites the earlier value for that key; only the last
                    // occurrence survives.
                    lastChar = c;
                    prefix = new List<Char>();

                    continue;
                }

                // A space ends the value before it, so a parameter with no letter in the list
                // (D900 in "Y105.00 D900;") is not read into it; spaces before a value are skipped.
                if (Char.IsWhiteSpace(c))
                {
                    if (prefix != null && prefix.Count > 0)
                    {
                        prefixList[(Char)lastChar] = new String(prefix.ToArray());
                        prefix = null;
                    }
                    continue;
                }

                if (prefix != null)
                    prefix.Add(c);
            }

            // Flushes the value of the final letter, which no following letter closes.
            if (lastChar != null)
            {
                if (prefix != null && prefix.Count > 0)
                    prefixList[(Char)lastChar] = new String(prefix.ToArray());
            }
        }

        //
        // Summary:
        //     Obtenir le type d'outillage.
        //
        // Parameters:
        //   line:
        //     La ligne de code.
        //
        //   previousTooling:
        //     Le précédent outillage.
        //
        // Returns:
        //     Le type d'outillage.
        public static ToolingType? GetToolingType(string line, Tooling previousTooling)
        {
            #region Trouage
            // Strict forms are tried first for both types so an explicit line never falls to the
            // alternative branch of the other type.
            if (Drilling.IsDrillingLine(line, false))
            {
                return ToolingType.Drilling;
            }
            #endregion

            #region Marquage
            if (Marking.IsMarkingLine(line, false))
            {
                return ToolingType.Marking;
            }
            #endregion

            #region Trouage Alternatif
            // The alternative forms are accepted only when the previous operation is of the same
            // type, so a shorthand line continues the current run.
            if (Drilling.IsDrillingLine(line, previousTooling != null && previousTooling.toolingType == ToolingType.Drilling))
            {
                return ToolingType.Drilling;
            }
            #endregion

            #region Marquage Alternatif
            if (Marking.IsMarkingLine(line, previousTooling != null && previousTooling.toolingType == ToolingType.Marking))
            {
                return ToolingType.Marking;
            }
            #endregion

            // Null means the line is neither drilling nor marking; the caller ignores it.
            return null;
        }
    }
}
