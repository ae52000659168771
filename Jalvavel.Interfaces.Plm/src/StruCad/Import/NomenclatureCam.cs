namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Description d'une nomenclature (CAM)
    /// </summary>
    public class NomenclatureCam
    {
        #region Fields (4)

        //// Code de la pièce mère
        private string assNam;

        // Quantité de pièces mères
        private int assQty;

        // Code de la pièce
        private string pceNam;

        // Quantité de pièces
        private int pceQty;

        #endregion Fields

        #region Properties (4)

        /// <summary>
        /// Code de la pièce mère
        /// </summary>
        public string AssNam
        {
            // Written into the AssNam header of every part whose PceNam matches.
            get { return this.assNam; }
            set { this.assNam = value; }
        }

        /// <summary>
        /// Quantité de pièces mères
        /// </summary>
        public int AssQty
        {
            // Only values above zero are written into the part, and they multiply PceQty.
            get { return this.assQty; }
            set { this.assQty = value; }
        }

        /// <summary>
        /// Code de la pièce
        /// </summary>
        public string PceNam
        {
            // Compared with the PceNam header of each machining entity to find the parts to
            // update.
            get { return this.pceNam; }
            set { this.pceNam = value; }
        }

        /// <summary>
        /// Quantité de pièces
        /// </summary>
        public int PceQty
        {
            // Used only when AssQty is also above zero, as pieces per assembly.
            get { return this.pceQty; }
            set { this.pceQty = value; }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public NomenclatureCam()
            : base()
        {
        }

        #endregion Constructors
    }
}
