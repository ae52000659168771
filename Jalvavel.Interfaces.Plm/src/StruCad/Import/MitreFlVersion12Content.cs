namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Extension et hauteur de l'aile de coupe de l'extrémité d'un FL
    /// </summary>
    public class MitreFlVersion12Content
    {
        #region Properties (2)

        /// <summary>
        /// Extension
        /// </summary>
        public double A
        {
            // Extension of the cut at a FL end, paired with the height B.
            get { return this.a; }
            set { this.a = value; }
        }

        /// <summary>
        /// Hauteur
        /// </summary>
        public double B
        {
            get { return this.b; }
            set { this.b = value; }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public MitreFlVersion12Content()
            : base()
        {
        }

        #endregion Constructors

        #region Fields (2)

        //// Extension
        private double a;

        // Hauteur
        private double b;

        #endregion Fields
    }
}
