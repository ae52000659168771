using System.Data;
using NormeLin.Plm.Phase;

namespace NormeLin.Plm.Import.Bridador_Phase
{
    /// <summary>
    /// Adds the import columns to a phase row; the fields of the base phase row stay available.
    /// </summary>
    public class Bridador_Phase_Row : Phase_Row
    {
        #region public Properties

        /// <summary>
        /// Id import de la ligne
        /// </summary>
        public object BRIDADOR_ID
        {
            get { return this["BRIDADOR_ID"]; }
            set { this["BRIDADOR_ID"] = value; }
        }

        /// <summary>
        /// Lien avec le bridador_fasTable
        /// </summary>
        public object FAS_ID
        {
            get { return this["FAS_ID"]; }
            set { this["FAS_ID"] = value; }
        }

        /// <summary>
        /// Nom de la phase en fonction du logiciel de base donc champlan ou sp 
        /// </summary>
        public object COM_NAM
        {
            get { return this["COM_NAM"]; }
            set { this["COM_NAM"] = value; }
        }

        /// <summary>
        /// Set once the phase has been added to the main data; it is 0 by default on a new row.
        /// </summary>
        public object BOO_ADD
        {
            get { return this["BOO_ADD"]; }
            set { this["BOO_ADD"] = value; }
        }
        #endregion

        #region Constructeur

        /// <summary>
        /// Wraps a row that already exists, as loaded from the staging table.
        /// </summary>
        public Bridador_Phase_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Creates a new row that follows the schema of dt.
        /// </summary>
        public Bridador_Phase_Row(DataTable dt) : base(dt)
        {
        }
        #endregion
    }
}
