using System.Data;
using NormeLin.Plm.PartTool;

namespace NormeLin.Plm.Import.Bridador_PartTool
{
    /// <summary>
    /// Classe row pour l'import des partTool
    /// </summary>
    public class Bridador_PartTool_Row : PartTool_Row
    {
        #region public Properties

        /// <summary>
        /// Id de la ligne sur l'id d'imports
        /// </summary>
        public object BRIDADOR_ID
        {
            get { return this["BRIDADOR_ID"]; }
            set { this["BRIDADOR_ID"] = value; }
        }

        /// <summary>
        /// Reads and writes the COM_NAM column of the underlying row as a plain object.
        /// </summary>
        public object COM_NAM
        {
            get { return this["COM_NAM"]; }
            set { this["COM_NAM"] = value; }
        }
        
        /// <summary>
        /// Nom de la piéce au niveau du xml
        /// </summary>
        public object PCE_NAM
        {
            get { return this["PCE_NAM"]; }
            set { this["PCE_NAM"] = value; }
        }

        /// <summary>
        /// Si la mise a jour a fonctionner
        /// </summary>
        public object BOO_ADD
        {
            // Can be NULL in the database, so check for DBNull before casting to bool.
            get { return this["BOO_ADD"]; }
            set { this["BOO_ADD"] = value; }
        }
        #endregion

        #region Constructeur

        /// <summary>
        /// Wraps a row that already exists in a loaded table.
        /// </summary>
        public Bridador_PartTool_Row(DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Creates a new row that follows the schema of dt.
        /// </summary>
        public Bridador_PartTool_Row(DataTable dt) : base(dt)
        {
        }
        #endregion
    }
}
