namespace NormeLin.BackupLight
{
    /// <summary>
    /// Copy of NormeLin.Duplicate
    /// </summary>
    class Duplicate
    {
        #region Fields
        /// <summary>
        /// Null until Id is set; reading Id while it is null throws InvalidOperationException,
        /// since the getter calls Value without a check.
        /// </summary>
        private int? id;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Notranji ID 
        /// </summary>
        public int Id { get { return id.Value; } set { id = value; } }
        /// <summary>
        /// Ime strežnika iz katerega se je naredila kopija
        /// </summary>
        public string SourceServer { get; set; } = default;
        /// <summary>
        /// Ime baze podatkov katero smo Duplicirali.
        /// Npr. SPsql12
        /// </summary>
        public string SourceDB { get; set; } = default;
        /// <summary>
        /// Čas ko smo naredili kopiranje
        /// </summary>
        public string DuplicateDate { get; set; } = default;
        /// <summary>
        /// Ime strežnika kamor smo naredili kopiranje
        /// </summary>
        public string TargetServer { get; set; } = default;
        /// <summary>
        /// DB Name
        /// </summary>
        public string DBName { get; set; } = default;
        /// <summary>
        /// Direktorij programov
        /// </summary>
        public string DBBaseFolder { get; set; } = default;
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Konstruktor
        /// </summary>
        public Duplicate()
        {

        }
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="SourceServer">Ime izvornega streznika</param>
        /// <param name="SourceDB">Ime izvornega modela</param>
        /// <param name="DuplicateDate">Čas kopije</param>
        /// <param name="TargetServer">Ime ciljnega strežnika</param>
        /// <param name="DBName">Ime podatkovne baze</param>
        /// <param name="DBBaseFolder">Baza projektov</param>
        public Duplicate(string SourceServer,
                            string SourceDB,
                            string DuplicateDate,
                            string TargetServer,
                            string DBName,
                            string DBBaseFolder)
        {
            // Leaves the record without an internal number, so Id must be assigned before it is
            // read, for example after the record is stored.
            id = default;
            this.SourceServer = SourceServer;
            this.SourceDB = SourceDB;
            // Kept as a string as passed in, so no date format is checked or enforced here.
            this.DuplicateDate = DuplicateDate;
            this.TargetServer = TargetServer;
            this.DBName = DBName;
            // Arguments are stored without checks; null or empty values are kept as given.
            this.DBBaseFolder = DBBaseFolder;
        }
        #endregion Constuctors
    }
}
