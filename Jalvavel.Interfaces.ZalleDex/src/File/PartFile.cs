/*
 * Reads a line-based part file into a header and lists of drillings and markings. Read resets all
 * of this state and then sends each line one way. Lines between two block delimiter characters are
 * buffered and handed to the IMultiLineBlock registered for the opening character. Lines with M or
 * P that are not markings set the part dimensions. Other lines are typed by Tooling.GetToolingType
 * and parsed into a Drilling or Marking, which receives the previous tooling of the same type. The
 * dimensions are written to the header only after the whole file has been read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Jalvavel.Interfaces.ZalleDex.File
{
    //////////////////////////////////////////////////////////////////////////////
    // Classe
    //////////////////////////////////////////////////////////////////////////////
    // Summary:
    //     Représente le fichier de conversion.
    public class PartFile
    {
        /// <summary>
        /// Null until the first Read, as are both lists; each Read call replaces all three, so
        /// objects taken from an earlier call are left untouched.
        /// </summary>
        private Header header;
        private List<Drilling> drillingList;
        private List<Marking> markingList;

        // Propriétés
        //////////////////////////////////////////////////////////////////////////
        // Summary:
        //     Obtenir l'exploitation.
        public Header Header
        {
            get { return header; }
        }

        // Summary:
        //     Trouage à faire.
        public List<Drilling> DrillingList
        {
            get { return drillingList; }
        }

        // Summary:
        //     Marquage à faire.
        public List<Marking> MarkingList
        {
            get { return markingList; }
        }

        // Constructeur
        //////////////////////////////////////////////////////////////////////////
        // Summary:
        //     Initialisation Classe PartFile.
        public PartFile()
        {
        }

        // Méthodes
        //////////////////////////////////////////////////////////////////////////
        //
        // Summary:
        //     Lire un fichier de conversion.
        //
        // Parameters:
        //   path:
        //     Le path du fichier de conversion.
        public void Read(string path)
        {
            #region Reset
            header = new Header();
            #endregion

            #region Reset Plus
            drillingList = new List<Drilling>();
            markingList = new List<Marking>();
            // Maps the first character of a line to the reader of the block it delimits; a null
            // reader means the block's lines are collected and then dropped.
            Dictionary<Char, IMultiLineBlock> caracLineReader = new Dictionary<Char, IMultiLineBlock>();
            caracLineReader.Add('|', header);
            caracLineReader.Add('%', null);
            #endregion

            #region Lecture Fichier
            using (StreamReader reader = new StreamReader(path))
            {
                #region Caracteristic Value
                double lengthValue = 0;
                double widthValue = 0;
                double thicknessValue = 0;
                #endregion

                // Last parsed tooling, handed to the next one of the same type; block lines and
                // dimension lines set it back to null, so values only carry over between tooling
                // lines.
                Tooling previousTooling = null;
                // Non-null only while a block is open; it holds the lines between the delimiters.
                List<String> buffer = null;
                Char? currentReadCaracLine = null;

                String line;

                #region Boucle lecture
                // A block still open at end of file is never passed to its reader.
                while ((line = reader.ReadLine()) != null)
                {
                    // Empty lines are skipped without resetting previousTooling.
                    if (line.Length > 0)
                    {
                        if (caracLineReader.ContainsKey(line[0]))
                        {
                            #region Reset Outillage
                            previousTooling = null;
                            #endregion
                            // Any registered character closes the open block, not only the one
                            // that opened it; for example '|', two lines, then '%' passes those
                            // two lines to the header.
                            if (buffer == null)
                            {
                                currentReadCaracLine = line[0];
                                buffer = new List<String>();

                                continue;
                            }

                            // The reader is chosen by the opening character saved in
                            // currentReadCaracLine, not by the closing one.
                            if (caracLineReader[(Char)currentReadCaracLine] != null)
                                caracLineReader[(Char)currentReadCaracLine].Read(buffer.ToArray());

                            buffer = null;
                            currentReadCaracLine = null;

                            continue;
                        }

                        if (buffer != null)
                        {
                            #region Reset Outillage
                            previousTooling = null;
                            #endregion
                            buffer.Add(line);

                            continue;
                        }

                        // Checked before 'P' and before operations, so any line containing 'M'
                        // anywhere, other than a marking, is taken as a length line, including
                        // drilling lines that carry a face code.
                        if (line.Contains('M') && Tooling.GetToolingType(line, previousTooling) != ToolingType.Marking)
                        {
                            #region Reset Outillage
                            previousTooling = null;
                            #endregion

                            Dictionary<Char, String> prefixList = new Dictionary<Char, string>();

                            prefixList.Add('X', String.Empty);

                            Tooling.ExtractValues(line, prefixList);

                            // TryParse writes 0 on failure, so an M line without a readable X
                            // value resets the length to 0.
                            double.TryParse(prefixList['X'], NumberStyles.Float, CultureInfo.InvariantCulture, out lengthValue);

                            continue;
                        }

                        // X and Y are scaled by ten while E is kept as read, e.g. "P X12.5 Y3 E8"
                        // gives length 125, width 30, thickness 8; the P itself is not a listed
                        // letter and is skipped, and any value that fails to parse becomes 0.
                        if (line.Contains('P') && Tooling.GetToolingType(line, previousTooling) != ToolingType.Marking)
                        {
                            #region Reset Outillage
                            previousTooling = null;
                            #endregion

                            Dictionary<Char, String> prefixList = new Dictionary<Char, string>();

                            prefixList.Add('X', String.Empty);
                            prefixList.Add('Y', String.Empty);
                            prefixList.Add('E', String.Empty);

                            Tooling.ExtractValues(line, prefixList);

                            double XValue, EValue, YValue;

                            double.TryParse(prefixList['X'], NumberStyles.Float, CultureInfo.InvariantCulture, out XValue);
                            double.TryParse(prefixList['Y'], NumberStyles.Float, CultureInfo.InvariantCulture, out YValue);
                            double.TryParse(prefixList['E'], NumberStyles.Float, CultureInfo.InvariantCulture, out EValue);

                            lengthValue = XValue * 10;
                            widthValue = YValue * 10;

                            thicknessValue = EValue;

                            continue;
                        }

                        #region Restoration Outillage Precedent
                        // The type is tried first without and then with the previous tooling's
                        // type taken into account; null leaves the line unused and previousTooling
                        // unchanged.
                        ToolingType? tooling = Tooling.GetToolingType(line, previousTooling);
                        #endregion
                        if (tooling != null)
                        {
                            ToolingType toolingType = (ToolingType)tooling;

                            if (toolingType == ToolingType.Drilling)
                            {
                                Drilling drilling = new Drilling();
                                // Only a previous tooling of the same type is passed, so a
                                // drilling never takes its position or face from a marking.
                                drilling.Read(previousTooling != null && previousTooling.ToolingType == ToolingType.Drilling ? (Drilling)previousTooling : null, line);
                                drillingList.Add(drilling);
                                previousTooling = drilling;
                            }
                            else if (toolingType == ToolingType.Marking)
                            {
                                Marking marking = new Marking();
                                // Same rule as for drillings: a marking inherits only from the
                                // marking right before it.
                                marking.Read(previousTooling != null && previousTooling.ToolingType == ToolingType.Marking ? (Marking)previousTooling : null, line);
                                markingList.Add(marking);
                                previousTooling = marking;
                            }
                        }
                    }
                }
                #endregion

                #region Return Caracteristic
                // The values from the last M or P line win; with no such line, length, width and
                // thickness stay 0.
                if (header != null)
                {
                    header.Length = lengthValue;
                    header.Width = widthValue;
                    // Thickness is stored only when the header's profile is a plate; for other
                    // profiles the E value is dropped.
                    if (header.Profile != null && header.Profile.ProfileType == ProfileType.Plate)
                        ((PlateProfile)header.Profile).Thickness = thicknessValue;
                }
                #endregion
            }
            #endregion
        }
    }
}
