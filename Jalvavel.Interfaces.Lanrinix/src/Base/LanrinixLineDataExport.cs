/*
 * Holds one timesheet line for one technician on one day and builds it from a list of text fields
 * read by position. The parameterless constructor sets fixed defaults, and the list constructor
 * chains to it before parsing the site code, work code, date and normal hours. It also derives an
 * HH:mm form of the hours. ToString renders some of the fields as semicolon-joined Name:value
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Jalvavel.Interfaces.Lanrinix.Base
{
    /// <summary>
    /// Information on one pointage(one day for one tech)
    /// </summary>
    public class LanrinixLineDataExport
    {
        #region Constants

        /// <summary>
        /// Upper bound applied when CodeChantier is read from a line, so longer codes are cut to
        /// their first seven characters.
        /// </summary>
        private const int codeChantierMaxLength = 7;

        #endregion

        #region Fields

        /// <summary>
        /// Set only in the parameterless constructor and exposed through the getter-only NbHeure1,
        /// so every instance carries "B".
        /// </summary>
        private readonly string _NbHeure1;

        /// <summary>
        /// Set only in the parameterless constructor and exposed through the getter-only CodeZone,
        /// so every instance holds an empty string.
        /// </summary>
        private readonly string _CodeZone;

        #endregion

        #region Properties

        public string MatriculeOptim
        {
            get;
            set;
        }

        public string CodeChantier
        {
            get;
            set;
        }

        public string CodePtvx
        {
            get;
            set;
        }
        public string CodeAbsence
        {
            get;
            set;
        }
        public DateTime Date
        {
            get;
            set;
        }

        public float NbHeureNormale
        {
            get;
            set;
        }

        public string NbHeure1
        {
            get
            {
                return _NbHeure1;
            }
        }

        public float NbHeure2
        {
            get;
            set;
        }
        public float NbHeure3
        {
            get;
            set;
        }

        public float TauxHoraire
        {
            get;
            set;
        }

        public int CoefFG
        {
            get;
            set;
        }

        public int MtFG
        {
            get;
            set;
        }

        public int NbDeplacement
        {
            get;
            set;
        }

        public string CodeZone
        {
            get
            {
                return _CodeZone;
            }
        }
        public int MtDeplacement
        {
            get;
            set;
        }

        public int NbRepas
        {
            get;
            set;
        }

        public int MtRepas
        {
            get;
            set;
        }

        /// <summary>
        /// Filled only by the list constructor from NbHeureNormale, so setting NbHeureNormale later
        /// does not refresh it.
        /// </summary>
        public string NbHeureNormalHHmm
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public LanrinixLineDataExport()
        {
            // Fixed starting values for every instance; the list constructor runs this first
            // through this().
            MatriculeOptim = "I";
            _CodeZone = "";
            _NbHeure1 = "B";
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        public LanrinixLineDataExport(List<string> lineContent) : this()
        {

            // A null or empty list leaves only the defaults: the other strings stay unset, Date
            // keeps its default value and every number is zero.
            if (lineContent != null && lineContent.Count > 0)
            {

                // Fields are picked by position: index 0 and anything past index 4 are ignored,
                // and a shorter list leaves the later fields unset.
                for (int i = 0; i < lineContent.Count; i++)
                {
                    switch (i)
                    {
                        case 1:
                            // The value is trimmed before cutting, so a 10-character code keeps
                            // its first 7 characters; a null element throws.
                            CodeChantier = lineContent[i].Trim().Substring(
                            0,
                            Math.Min(codeChantierMaxLength, lineContent[i].Trim().Length));
                            break;
                        case 2:
                            CodePtvx = lineContent[i].Trim();
                            break;
                        case 3:
                            // Only the exact dd/MM/yyyy form is accepted, read with the invariant
                            // culture, so other layouts throw FormatException; the time part is
                            // then dropped.
                            DateTime tmpDate = DateTime.ParseExact(lineContent[i].Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
                            this.Date = tmpDate.Date;
                            break;
                        case 4:
                            // float.Parse uses the current culture, so whether "7.5" or "7,5"
                            // parses depends on it.
                            this.NbHeureNormale = float.Parse(lineContent[i].Trim());
                            TimeSpan tmp = TimeSpan.FromHours(NbHeureNormale);
                            // The hours go through a TimeSpan and are shown as hours and minutes,
                            // so 7.5 gives 07:30; hours come from truncated TotalHours, so 30
                            // hours give 30:00 rather than wrapping.
                            NbHeureNormalHHmm = string.Format("{0:00}:{1:00}", (int)tmp.TotalHours, tmp.Minutes);
                            break;
                    }
                }
                // The remaining amounts are set to zero once the list has content; NbHeure2 is not
                // touched here.
                NbHeure3 = 0F;
                TauxHoraire = 0F;
                CoefFG = 0;
                MtFG = 0;
                NbDeplacement = 0;
                MtDeplacement = 0;
                NbRepas = 0;
                MtRepas = 0;
            }
        }

        /// <summary>
        /// Convert <see cref="LanrinixLineDataExport"/> to string
        /// </summary>
        public override string ToString()
        {
            // Six Name:value entries are built, and Date and NbHeureNormale are formatted with the
            // current culture.
            List<string> retVal = new List<string>();
            retVal.Add("MatriculeOptim:" + MatriculeOptim);
            retVal.Add("CodeChantier:" + CodeChantier);
            retVal.Add("CodePtvx:" + CodePtvx);
            retVal.Add("NbHeureNormale:" + NbHeureNormale.ToString());
            retVal.Add("NbHeure1:" + NbHeure1);
            retVal.Add("Date:" + Date.ToString());
            if (retVal.Count > 0)
            {
                // Commas in each entry become dots, so a comma decimal separator shows as a dot,
                // and each entry ends in CRLF before the ";" join, giving
                // "MatriculeOptim:I\r\n;CodeChantier:...".
                return string.Join(";", retVal.Select(str => str.Replace(",", ".") + "\r\n"));
            }
            else
            {
                return base.ToString();
            }
        }

        #endregion
    }
}
