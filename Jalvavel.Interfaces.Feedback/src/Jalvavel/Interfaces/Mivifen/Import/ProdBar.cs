using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Jalvavel.Interfaces.Mivifen.Import
{
    /// <summary>
    /// One bar from the feedback file: built from a header line, closed by SetEndInformations, with
    /// the parts listed between them.
    /// </summary>
    class ProdBar
    {
        private DateTime sttm;//start time of the prodbar
        /// <summary>
        /// Each assignment also refreshes the packed integer date and time, for example 2023-05-07
        /// 14:03:09 gives StartDate 20230507 and StartTime 140309.
        /// </summary>
        internal DateTime StartDateTime { get => sttm; set { sttm = value; StartDate = sttm.Year * 10000 + sttm.Month * 100 + sttm.Day; StartTime = sttm.Hour * 10000 + sttm.Minute * 100 + sttm.Second; } }
        private DateTime enTm;//end time of the prodbar
        /// <summary>
        /// Same packing as StartDateTime; EndDate and EndTime stay 0 until an end time is set.
        /// </summary>
        internal DateTime EndDateTime { get => enTm; set { enTm = value; EndDate = enTm.Year * 10000 + enTm.Month * 100 + enTm.Day; EndTime = enTm.Hour * 10000 + enTm.Minute * 100 + enTm.Second; } }
        public List<Part> Parts;

        int startdate = 0;
        /// <summary>
        /// start date nesting
        /// </summary>
        public int StartDate { get => startdate; set => startdate = value; }

        int starttime = 0; //heure de debut de l'echeancier
        /// <summary>
        /// start time nesting
        /// </summary>
        public int StartTime { get => starttime; set => starttime = value; }

        string runnumbernesting;
        /// <summary>
        /// script nesting
        /// </summary>
        public string RunNumberNesting { get => runnumbernesting; set => runnumbernesting = value; }

        string nestingName;
        /// <summary>
        /// nom du plan le nesting est associé a un idt de debit
        /// </summary>
        public string NestingName { get => nestingName; set => nestingName = value; }

        string profil;
        /// <summary>
        /// nom de la bar
        /// </summary>
        public string Profil { get => profil; set => profil = value; }

        string cast;
        /// <summary>
        /// couleur de la bar
        /// </summary>
        public string Cast { get => cast; set => cast = value; }

        double length = 0;
        /// <summary>
        /// tirée de la bar en mm
        /// </summary>
        public double Length { get => length; set => length = value; }

        double remanentlength = 0;
        /// <summary>
        /// chute en mm
        /// </summary>
        public double RemnantLength { get => remanentlength; set => remanentlength = value; }

        int nbpart = 0;
        /// <summary>
        /// nombre de part
        /// </summary>
        public int NbPart { get => nbpart; set => nbpart = value; }

        float pds = 0;
        /// <summary>
        /// poids de la matiere
        /// </summary>
        public float Pds { get => pds; set => pds = value; }

        double rmt7 = 0;
        /// <summary>
        /// temps de debitage des parts
        /// </summary>
        public double Rmt7 { get => rmt7; set => rmt7 = value; }


        /// <summary>
        /// temps total du nesting
        /// </summary>
        public double Rmt1 => (EndDateTime - StartDateTime).TotalSeconds;

        int endDate = 0;
        /// <summary>
        /// date de fin de l'echeancier
        /// </summary>
        public int EndDate { get => endDate; set => endDate = value; }

        int endtime = 0;
        /// <summary>
        /// heure de fin de l'echeancier
        /// </summary>
        public int EndTime { get => endtime; set => endtime = value; }

        string guid;
        public string GUID { get => guid; set => guid = value; }

        /// <summary>
        /// nombre de nesting associé au fichier NES
        /// </summary>
        public int NesBon
        {
            get
            {
                if (!string.IsNullOrEmpty(NestingName))
                {
                    int id = -1;
                    if (int.TryParse(NestingName, out id))
                    {
                        return id;
                    }
                    else
                        return -1;
                }
                else return -1;
            }
        }


        /// <summary>
        /// id du nesting dans le plan de coupe,
        /// est calculé sur la largeur de la barre de debit
        /// ce qui permet a la fois de connaitre la barre de debit ainsi que le nombre de pieces a debiter
        /// dans chaque plan, 
        /// 
        /// </summary>
        public int BarIdt
        {
            get
            {
                if (!string.IsNullOrEmpty(NestingName))
                {
                    string value;
                    int id = -1;
                    // The nesting name is removed from the run number and the rest is parsed, for
                    // example run "12R3" with name "12" gives "R3", which yields -1.
                    if (RunNumberNesting.Contains(NestingName))
                        value = RunNumberNesting.Replace(NestingName, string.Empty);
                    else
                        value = RunNumberNesting;

                    if (int.TryParse(value, out id))
                    {
                        return id;
                    }
                    else
                        return -1;
                }
                else return -1;
            }
        }

        /// <summary>
        /// string affiché  dans le nesting 
        /// </summary>
        public string FfrNest
        {
            get
            {
                // Falls back to the raw run number when the nesting name is not a positive
                // integer.
                if (NesBon > 0)
                {
                    if (BarIdt > 0)
                        return string.Format("({0}/{1})", NesBon, BarIdt);
                    else
                        return string.Format("({0}/{1})", NesBon, RunNumberNesting);
                }
                return RunNumberNesting;
            }
        }

        public ProdBar(string line)
        {
            string[] values = line.Split(';');
            Parts = new List<Part>();
            // At least 13 fields are needed; fields 3, 7 and 11 are skipped.
            if (values.Count() >= 13)
            {
                try
                {

                    int index = 1;
                    // The date uses the "ddMMyyyy" pattern and the time uses 24-hour "HH:mm:ss",
                    // both with the invariant culture; only the time of day from the second field
                    // is kept.
                    DateTime dt = DateTime.ParseExact(values[index++].Trim(), "ddMMyyyy", CultureInfo.InvariantCulture);
                    DateTime tme = DateTime.ParseExact(values[index++].Trim(), "HH:mm:ss", CultureInfo.InvariantCulture);
                    StartDateTime = dt.Add(tme.TimeOfDay);
                    index++;
                    RunNumberNesting = values[index++].Trim();
                    Profil = values[index++].Trim();
                    // The numbers are parsed with the current culture, so a decimal separator that
                    // does not match the machine culture makes parsing fail.
                    Length = double.Parse(values[index++]);
                    index++;
                    RemnantLength = double.Parse(values[index++]);
                    // The part count may be written with decimals; it is truncated toward zero.
                    NbPart = (int)double.Parse(values[index++]);
                    Pds = float.Parse(values[index++]);
                    index++;
                    Cast = values[index++].Trim();

                    // The nesting name is field 13 and is read only when there are at least 15
                    // fields.
                    if (values.Count() >= 15)
                    {
                        index++;
                        NestingName = values[index].Trim();
                    }
                    else
                        NestingName = string.Empty;
                }
                catch (Exception ex)
                {
                    throw new Exception("une erreur est survenue lors de la lecture des en-têtes Prodbar du fichier PMC importé" + line, ex);
                }
            }
            else
            {
                throw new Exception("en-tete Prodbar mal formatée;" + line);
            }
        }

        /// <summary>
        /// Ajoute au prodbar les informations de fin
        /// </summary>
        /// <param name="line"></param>
        internal void SetEndInformations(string line)
        {
            string[] values = line.Split(';');
            if (values.Count() >= 12)
            {
                try
                {

                    int index = 1;
                    DateTime dt = DateTime.ParseExact(values[index++].Trim(), "ddMMyyyy", CultureInfo.InvariantCulture);
                    DateTime tme = DateTime.ParseExact(values[index++].Trim(), "HH:mm:ss", CultureInfo.InvariantCulture);
                    EndDateTime = dt.Add(tme.TimeOfDay);
                    // The cutting time is always field 11, whatever the header layout.
                    index = 11;
                    Rmt7 = double.Parse(values[index]);
                    // A cutting time under 1 is replaced by the whole bar duration, which depends
                    // on the start time already being set.
                    if (Rmt7 < 1)
                    {
                        Rmt7 = Rmt1;
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("une erreur est survenue lors de la lecture des informations du PMC importé" + line, ex);
                }
            }
            else
            {
                throw new Exception("en-tete Prodbar mal formatée;" + line);
            }
        }

        public ProdBar()
        {

        }
    }
}
