using System.Data;

namespace NormeLin.Plm.Nesting
{
    /// <summary>
    /// Représente une ligne de la table <see cref="Nesting_Base_Table"/>.
    /// </summary>
    public abstract class Nesting_Base_Row : Row
    {
        /// <summary>
        /// Gets or sets the NES_ID <see cref="object"/> value in cell "NES_ID".
        /// </summary>
        public object NES_ID
        {
            get { return this["NES_ID"]; }
            set { this["NES_ID"] = value; }
        }
        /// <summary>
        /// Gets or sets the NES_STA <see cref="object"/> value in cell "NES_STA".
        /// </summary>
        public object NES_STA
        {
            get { return this["NES_STA"]; }
            set { this["NES_STA"] = value; }
        }

        /// <param name="dtRow"><see cref="DataRow"/> correspondant à <see cref="Nesting_Base_Row"/>.</param>
        /// <see cref="Nesting_Base_Row"/>
        public Nesting_Base_Row(DataRow dtRow) : base(dtRow) { }
        /// <param name="dt"><see cref="DataTable"/> à associée au <see cref="Nesting_Base_Row"/> ajoutée.</param>
        /// <see cref="Nesting_Base_Row"/>
        public Nesting_Base_Row(DataTable dt) : base(dt) { }
        /// <param name="obj">Objet <see cref="Nesting_Base_Row"/> permettant d'initialiser l'objet.</param>
        /// <param name="dt"><see cref="DataTable"/> à associée au <see cref="Nesting_Base_Row"/> ajoutée.</param>
        /// <see cref="Nesting_Base_Row"/>
        public Nesting_Base_Row(DataTable dt, Nesting_Base_Row obj) : base(dt) { NES_ID = obj.DataRow["NES_ID", DataRowVersion.Original]; NES_STA = obj.DataRow["NES_STA", DataRowVersion.Original]; }
    }
}
