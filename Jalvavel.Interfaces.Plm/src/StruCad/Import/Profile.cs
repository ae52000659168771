/*
 * Holds a profile as a point count and one X and Y pair. Nothing links the count to the stored
 * pair; each value is whatever the caller sets.
 */
namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Description d'un profilé
    /// </summary>
    public class Profile
    {
        #region Fields (3)

        //// Ordonnée et abscisse du point
        private double x;
        private double y;

        // Nombre de points
        private int points;

        #endregion Fields

        #region Properties (3)

        /// <summary>
        /// Points is stored apart and never checked against the coordinates, since the class keeps
        /// only one X and Y.
        /// </summary>
        public int Points
        {
            get { return this.points; }
            set { this.points = value; }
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
        /// Constructeur par défaut
        /// </summary>
        public Profile()
            : base()
        {
        }

        #endregion Constructors
    }
}
