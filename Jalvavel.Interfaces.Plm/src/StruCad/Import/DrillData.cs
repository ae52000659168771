/*
 * Holds one drilling item read from a StruCAD file: its X and Y position, its diameter and five
 * short text codes whose allowed values are listed on the fields. The class does no parsing or
 * checking of its own; whatever reads the file sets each property in turn.
 */
namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Données de perçage (CNC)
    /// </summary>
    public class DrillData
    {
        #region Properties (8)

        public double D
        {
            get { return this.d; }
            set { this.d = value; }
        }

        public string Niv
        {
            get { return this.niv; }
            set { this.niv = value; }
        }

        public string Pos
        {
            get { return this.pos; }
            set { this.pos = value; }
        }

        public string Poi
        {
            get { return this.poi; }
            set { this.poi = value; }
        }

        /// <summary>
        /// Typ is the public name for the field t.
        /// </summary>
        public string Typ
        {
            get { return this.t; }
            set { this.t = value; }
        }

        public string Slot
        {
            get { return this.slot; }
            set { this.slot = value; }
        }

        public double X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        public double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// The five text codes start as empty strings, so a field absent from the file reads as ""
        /// and never as null; X, Y and D start at zero.
        /// </summary>
        public DrillData()
            : base()
        {
            this.niv = "";
            this.t = "";
            this.poi = "";
            this.slot = "";
            this.pos = "";
        }

        #endregion Constructors

        #region Fields (8)

        // Adresse en millimètres de l'origine du FL
        private double x,
                       y;

        // diametre du perçage
        private double d;

        // "N", "S", "E"
        private string niv;

        // "0", "G", "R"
        private string pos;

        // "P", "F"
        private string poi;

        // "", "T", "S"
        private string t;

        // "","S" ,"H" ,"P" ,"O"
        private string slot;

        #endregion Fields
    }
}
