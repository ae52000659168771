/*
 * Donnees holds one configured data field (type id, column, length, text, position and an optional
 * alternate value), and each setter raises PropertyChanged only when the value actually changes.
 * DonneesList.GetList fills a list for the format chosen in the import options by reading numbered
 * lines from Donnees.ini. It keeps only lines whose first field matches a known DonneesTypes Champ
 * and returns them sorted by Position. Nom is not stored; it is looked up from IdDonneesType each
 * time it is read.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Text;
using ValvoNia.Base.Collections;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    /// <summary>
    /// The debugger display reads Nom, so viewing an instance in the debugger runs the same
    /// DonneesTypesList lookup as code does.
    /// </summary>
    [DebuggerDisplay("IdDonneesType={this.IdDonneesType}, Nom={this.Nom}, Colonne={this.Colonne}, Texte={this.Texte}")]
    public class Donnees : INotifyPropertyChanged
    {
        int idDonneesType;
        int colonne;
        int longueur;
        string texte;
        int position;
        string alternate;

        public event PropertyChangedEventHandler PropertyChanged;

        public int IdDonneesType
        {
            get => idDonneesType;
            set
            {
                // Assigning the current id again raises no events.
                if (idDonneesType != value)
                {
                    idDonneesType = value;
                    // Nom derives from the id, so it is notified as well; Colonne, Longueur, Texte
                    // and Position are also notified even though their fields are not changed
                    // here, while Alternate is not.
                    OnPropertyChanged("IdDonneesType");
                    OnPropertyChanged("Nom");
                    OnPropertyChanged("Colonne");
                    OnPropertyChanged("Longueur");
                    OnPropertyChanged("Texte");
                    OnPropertyChanged("Position");
                }
            }
        }

        /// <summary>
        /// Computed on each read by searching DonneesTypesList.GetList() for the entry with the
        /// same IdDonneesType and taking its Nom.
        /// </summary>
        public string Nom => DonneesTypesList.GetList().Find(a => a.IdDonneesType == IdDonneesType).Nom;

        public int Colonne
        {
            get => colonne;
            set
            {
                if (colonne != value)
                {
                    colonne = value;
                    OnPropertyChanged("Colonne");
                }
            }
        }

        public int Longueur
        {
            get => longueur;
            set
            {
                if (longueur != value)
                {
                    longueur = value;
                    OnPropertyChanged("Longueur");
                }
            }
        }

        public string Texte
        {
            get => texte;
            set
            {
                // String != compares contents, so assigning an equal string from another source
                // raises nothing.
                if (texte != value)
                {
                    texte = value;
                    OnPropertyChanged("Texte");
                }
            }
        }

        public int Position
        {
            get => position;
            set
            {
                if (position != value)
                {
                    position = value;
                    OnPropertyChanged("Position");
                }
            }
        }

        public string Alternate
        {
            get => alternate;
            set
            {
                if (alternate != value)
                {
                    alternate = value;
                    OnPropertyChanged("Alternate");
                }
            }
        }

        /// <summary>
        /// Fields are assigned directly rather than through the setters, so building an instance
        /// raises no PropertyChanged; alternate stays null when the ini line has no sixth field.
        /// </summary>
        public Donnees(int idDonneesType, int colonne, int longueur, string texte, int position, string alternate = null)
        {
            this.idDonneesType = idDonneesType;
            this.colonne = colonne;
            this.texte = texte;
            this.longueur = longueur;
            this.position = position;
            this.alternate = alternate;
    }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class DonneesList : SortableBindingList<Donnees>
    {
        #region Constructors

        public DonneesList() { }

        #endregion

        #region Methods

        public static DonneesList GetList(ImportOptions options)
        {
            var list = new DonneesList();

            var iniFile = new ValvoNia.Base.Ini.IniFile();

            var i = 0;
            string iniLine;

            // The NomenclatureFormat id is mapped to a format name, which names the ini section
            // read below.
            var sFormatType = FormatsTypesList.GetList().Find(l => l.IdFormatsTypes == options.NomenclatureFormat).Nom;
            iniFile.Open(System.IO.Path.Combine(ValvoNia.Base.Param.sBaseFolder, @"InterfacePlm\FichierIni\Dstv Export\Donnees.ini"));

            // Loaded once and reused for the Champ lookup of every line.
            var donneesTypesList = DonneesTypesList.GetList();

            // Keys Donnees0, Donnees1 and so on are read in order, and reading stops at the first
            // one that returns an empty string; for example, if Donnees2 is empty, Donnees3 and
            // later are never read.
            while ((iniLine = iniFile.GetString(sFormatType, string.Format("Donnees{0}", i), "")) != "")
            {
                if (iniLine == "")
                {
                    break;
                }

                // Field 0 is Champ, then column, length, text and position, with an optional
                // alternate at index 5. Fewer than five fields throws IndexOutOfRangeException,
                // and non-numeric values at 1, 2 or 4 make Convert.ToInt32 throw FormatException.
                var iniFileLineSplitted = iniLine.Split(',');

                // A line whose Champ matches no known type is skipped instead of failing the whole
                // list.
                if(donneesTypesList.Find(l => l.Champ == iniFileLineSplitted[0]) != null)
                {
                    list.Add(new Donnees(donneesTypesList.Find(l => l.Champ == iniFileLineSplitted[0]).IdDonneesType, Convert.ToInt32(iniFileLineSplitted[1]), Convert.ToInt32(iniFileLineSplitted[2]), iniFileLineSplitted[3], Convert.ToInt32(iniFileLineSplitted[4]), iniFileLineSplitted.Length > 5 ? iniFileLineSplitted[5] : null));
                }
                
                // The counter also advances for skipped lines, so it follows ini keys rather than
                // kept entries.
                i++;
            }

            // The result is ordered by Position, not by key order: Donnees0 at position 3 and
            // Donnees1 at position 1 come back with Donnees1 first.
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(typeof(Donnees))["Position"];
            list.Sort(propertyDescriptor, ListSortDirection.Ascending);

            return list;
        }

        #endregion
    }
}
