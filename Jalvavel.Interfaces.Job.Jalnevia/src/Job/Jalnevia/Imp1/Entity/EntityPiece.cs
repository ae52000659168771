/*
 * Holds one part line as six text fields and fills them from a semicolon-separated buffer. Read
 * maps fields 0 to 5 to affaire, plan, assemblage, piece, quantity and priority, and never parses
 * quantity or priority as numbers.
 */
using System;

namespace Jalvavel.Interfaces.Job.Jalnevia.Imp1.Entity
{
    /// <summary>
    /// Représente une pièce
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Affaire={this.Affaire}, Plan={this.Plan}, Assemblage={this.Assemblage}, Piece={this.Piece}, Qty={this.Qty}, Priority={this.Priority}")]
    public class EntityPiece
    {
        /// <summary>
        /// All six values stay strings, and the constructor sets each to empty so that none is null
        /// before Read.
        /// </summary>
        private string affaire;
        private string plan;
        private string assemblage;
        private string piece;
        private string qty;
        private string priority;

        /// <summary>
        /// Code de l'affaire
        /// </summary>
        public string Affaire
        {
            get { return this.affaire; }
            set { this.affaire = value; }
        }

        /// <summary>
        /// Numéro de plan
        /// </summary>
        public string Plan
        {
            get { return this.plan; }
            set { this.plan = value; }
        }

        /// <summary>
        /// Numéro d'assemblage
        /// </summary>
        public string Assemblage
        {
            get { return this.assemblage; }
            set { this.assemblage = value; }
        }

        /// <summary>
        /// Repère de la pièce
        /// </summary>
        public string Piece
        {
            get { return this.piece; }
            set { this.piece = value; }
        }

        /// <summary>
        /// Quantité à produire
        /// </summary>
        public string Qty
        {
            get { return this.qty; }
            set { this.qty = value; }
        }

        /// <summary>
        /// Priorité de fabrication
        /// </summary>
        public string Priority
        {
            get { return this.priority; }
            set { this.priority = value; }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public EntityPiece()
        {
            this.affaire = String.Empty;
            this.plan = String.Empty;
            this.assemblage = String.Empty;
            this.piece = String.Empty;
            this.qty = String.Empty;
            this.priority = String.Empty;
        }

        /// <summary>
        /// Lit son buffer
        /// </summary>
        /// <param name="buffer">Buffer</param>
        public void Read(string buffer)
        {
            // Only the whole buffer is trimmed here, so at least five fields are required, and
            // fewer makes the index accesses below throw IndexOutOfRangeException. For example,
            // "A1; P2 ;AS3;R4; 10" gives plan "P2" but quantity " 10".
            string[] vals = buffer.Trim().Split(new char[] { ';' });
            this.qty = vals[4];
            this.piece = vals[3].Trim();
            this.plan = vals[1].Trim();
            this.assemblage = vals[2].Trim();
            this.affaire = vals[0].Trim();

            // Priority is optional, so without a sixth field it keeps its previous value, which is
            // empty after construction. Any fields after the sixth are ignored.
            if (vals.Length > 5)
            {
                this.priority = vals[5];
            }
        }
    }
}
