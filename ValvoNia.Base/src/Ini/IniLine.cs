namespace ValvoNia.Base.Ini
{
    using System.ComponentModel;

    /// <summary>
    /// Représente une ligne d'un fichier initialiation.
    /// </summary>
    public class IniLine : INotifyPropertyChanged
    {
        #region Fields

        private string line;
        private IniFile iniFile;
        private IniLineType iniType;

        #endregion

        #region Properties

        /// <summary>
        /// Obtient la référence au fichier d'initialisation auquel appartient la ligne.
        /// </summary>
        /// <value>Une référence.</value>
        public IniFile IniFile => this.iniFile;

        /// <summary>
        /// Obtient le contenu de la ligne d'initialisation.
        /// </summary>
        /// <value>Une référence.</value>
        public string Line
        {
            get
            {
                return this.line;
            }

            protected set
            {
                // Raises PropertyChanged only when the text really differs, so assigning the same
                // string again notifies no one.
                if (this.line != value)
                {
                    this.line = value;
                    this.OnPropertyChanged("Line");
                }
            }
        }

        /// <summary>
        /// Obtient la nature de la ligne d'initialisation.
        /// </summary>
        /// <value>Une valeur.</value>
        public IniLineType IniType
        {
            get
            {
                return this.iniType;
            }

            protected set
            {
                // Unlike Line, setting the type raises no PropertyChanged event.
                this.iniType = value;
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Evénement correspondant au changement de la valeur d'une propriété.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods
        /// <summary>
        /// Constructeur de la classe <see cref="IniLine"/>.
        /// </summary>
        /// <param name="iniFile">Référence du fichier d'initialisation auquel appartient la ligne.</param>
        /// <param name="line">Contenu de la ligne.</param>
        public IniLine(IniFile iniFile, string line)
        {
            // The owning file is fixed here; nothing in the class changes it afterwards.
            this.iniFile = iniFile;
            // Every line starts as Other; derived types such as IniSection overwrite it in their
            // own constructors.
            this.iniType = IniLineType.Other;
            // Assigned to the field directly, so building a line never raises PropertyChanged.
            this.line = line;
        }

        /// <summary>
        /// Envoie le <see cref="PropertyChanged"/>.
        /// </summary>
        /// <param name="propertyName">Nom de la propriété.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // Checked first so raising the event with no subscribers does not throw.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
