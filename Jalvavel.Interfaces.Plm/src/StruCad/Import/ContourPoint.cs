namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Position (x,y) d'un point
    /// </summary>
    public class ContourPoint
    {
        #region Properties (2)

        /// <summary>
        /// Coordonnée x du point
        /// </summary>
        public double X
        {
            // Coordinate of a contour or scribe point, as read from the StruCAD file.
            get { return this.x; }
            set { this.x = value; }
        }

        /// <summary>
        /// Coordonnée y du point
        /// </summary>
        public double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ContourPoint()
            : base()
        {
        }

        #endregion Constructors

        #region Fields (2)

        //// Abscisse
        private double x;

        // Ordonnée
        private double y;

        #endregion Fields
    }
}
