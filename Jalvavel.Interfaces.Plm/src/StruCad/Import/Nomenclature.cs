
namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Description d'une nomenclature
    /// </summary>
    public class Nomenclature
    {
        #region Fields (2)

        //// Quantité de pièces
        private int pceQty;

        // Section
        private string sec;

        #endregion Fields

        #region Properties (2)

        /// <summary>
        /// Quantité de pièces
        /// </summary>
        public int PceQty
        {
            // Number of pieces for the section named by Sec.
            get { return this.pceQty; }
            set { this.pceQty = value; }
        }

        /// <summary>
        /// Section
        /// </summary>
        public string Sec
        {
            get { return this.sec; }
            set { this.sec = value; }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public Nomenclature()
            : base()
        {
        }

        #endregion Constructors
    }

}
