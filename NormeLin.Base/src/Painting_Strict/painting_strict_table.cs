using System.Data;

namespace NormeLin.Base.Painting_Strict
{
    /// <summary>
    /// Table of painting restrictions, keyed by name, holding the PNS_NAM and PNT_ID fields.
    /// </summary>
    public class Painting_Strict_Table : Table<Painting_Strict_Row>
    {
        #region Properties (1) 

        /// <summary>
        /// Champ PNS_NAM length in table Painting_Strict.
        /// </summary>
        public int PNS_NAM_LENGTH => 31;

        #endregion Properties 

        #region Constructors (2) 

        public Painting_Strict_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Painting_Strict_Table() : base()
        {
        }

        #endregion Constructors 

        #region Methods (2) 
        /// <summary>
        /// Declares the table name, its single column, its key and the standard columns; sChampId
        /// is left empty, so no single identity field is named.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = ed.azm(175979);
            sChampId = "";
            CreateColumn(ed.azm(179917));
            CreateKey(ed.azm(179893));
            CreateStandardColumn(ed.azm(174444), ed.azm(174452), ed.azm(174428), ed.azm(177402));
        }

        protected override void GoFactorySave()
        {
            Painting_Strict_Factory.Save(this);
        }
        #endregion Methods 
    }

    /// <summary>
    /// Class layer for table factory Painting_Strict_Factory.
    /// </summary>
    public static class Painting_Strict_Factory
    {
        #region Fields (1) 

        /// <summary>
        /// Fournisseur de données spécifique pour cette table.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;
        #endregion Fields 

        #region Methods (3) 

        /// <summary>
        /// Méthode GetByNam.
        /// </summary>
        /// <param name="PNS_NAM">Nom utilisé pour la recherche (paramètres de type chaîne).</param>
        /// <returns>Table contenant les enregistrements.</returns>
        public static Painting_Strict_Table GetByNam(string PNS_NAM)
        {
            Painting_Strict_Table t;
            SP_DataTable tbl = null;
            try
            {
                // Each fragment ends with a newline so the joined lines of the statement stay
                // separated.
                string sql = ed.azm(179833) + System.Environment.NewLine;
                sql += ed.azm(186602) + System.Environment.NewLine;
                sql += ed.azm(187194) + System.Environment.NewLine;
                System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(186620), DbType.String, PNS_NAM);
                // The adapter produced by this query replaces the shared one, so a later Save goes
                // through the adapter of the most recent load, whichever method made it.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                t = new Painting_Strict_Table(tbl);
            }
            catch
            {
                // Any failure while building or running the query yields null instead of an
                // exception, so callers must check for null.
                return null;
            }
            return t;
        }

        /// <summary>
        /// Méthode GetAll.
        /// </summary>
        /// <returns></returns>
        public static Painting_Strict_Table GetAll()
        {
            // Passes the shared adapter by reference so this load also becomes the one Save will
            // use.
            return new Painting_Strict_Table(ConnexionManager.PlmMain.GetSPAll(ed.azm(186565), ref dataAdapter));
        }

        /// <summary>
        /// Méthode Save.
        /// </summary>
        /// <param name="tblPainting_Strict"></param>
        public static void Save(Painting_Strict_Table tblPainting_Strict)
        {
            // Writes the table through whichever adapter the last GetByNam or GetAll stored;
            // calling it before any load passes a null adapter.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblPainting_Strict);
        }
        #endregion Methods 
    }

    /// <summary>
    /// Class layer for table Painting_Strict.
    /// </summary>
    public class Painting_Strict_Row : Row
    {
        #region Properties (2) 

        /// <summary>
        /// Champ : PNS_NAM - varchar().
        /// </summary>
        public object PNS_NAM
        {
            // The getter and setter use different keys; both must resolve to the same column for a
            // written value to read back.
            get { return this[ed.azm(165711)]; }
            set { this[ed.azm(165654)] = value; }
        }

        /// <summary>
        /// Champ : PNT_ID - int.
        /// </summary>
        public object PNT_ID
        {
            get { return this[ed.azm(165662)]; }
            set { this[ed.azm(171242)] = value; }
        }
        #endregion Properties 

        #region Constructors (2) 

        public Painting_Strict_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public Painting_Strict_Row(System.Data.DataTable dt) : base(dt)
        {
        }
        #endregion Constructors 
        #region Methods (1) 

        /// <summary>
        /// Initialiser les valeurs par défaut de la ligne avant son insertion en base.
        /// Cette méthode est appelée automatiquement par le code de SavTable.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
        #endregion Methods 
    }
}
