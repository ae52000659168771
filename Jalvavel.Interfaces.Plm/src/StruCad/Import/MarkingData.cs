/*
 * Holds one marking item read from a StruCAD file: its X and Y position, its angle, its level code
 * and the text to mark. It does no parsing or checking; whatever reads the file sets each
 * property.
 */
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Données de marquage (CNC)
    /// </summary>
    public class MarkingData
    {
        #region Properties (5)

        public double Angle
        {
            get { return this.angle; }
            set { this.angle = value; }
        }

        public string Niv
        {
            get { return this.niv; }
            set { this.niv = value; }
        }

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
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
        /// Unlike DrillData, the text fields are not set here, so Niv and Text stay null until they
        /// are assigned.
        /// </summary>
        public MarkingData()
            : base()
        {
        }

        #endregion Constructors

        #region Fields (5)

        // Ordonnée et abscisse du point
        private double x;
        /// <summary>
        /// X and Y share the comment above, and both start at zero.
        /// </summary>
        private double y;

        // Angle par rapport à l'axe principal
        private double angle;

        // "N", "S" ou "E"
        private string niv;

        // Texte du marquage
        private string text;

        #endregion Fields
    }
}
