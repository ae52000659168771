/*
 * Extends the assembly block tooling row with four columns of the Bridador import table, each read
 * and written by name through the row indexer and typed as object, so no conversion happens here.
 */
using System.Data;
namespace NormeLin.Plm.Import.Bridador_Assembly_Block_Tooling
{
    
    /// <summary>
    /// Description of Bridador_Assembly_Block_Tooling_Row.
    /// </summary>
    public class Bridador_Assembly_Block_Tooling_Row : NormeLin.Plm.AssemblyBlockTooling.AssemblyBlockTooling_Row
    {
        #region Colonnes
        /// <summary>
        /// BRIDADOR_ID is also the column the factory's GetTblEmpty filters on.
        /// </summary>
        public object BRIDADOR_ID
        {
            get { return this["BRIDADOR_ID"];}
            set { this["BRIDADOR_ID"] = value;}
        }
        public object COM_NAM
        {
            get { return this["COM_NAM"];}
            set { this["COM_NAM"] = value;}
        }
        public object ASS_NAM
        {
            get { return this["ASS_NAM"];}
            set { this["ASS_NAM"] = value;}
        }
        public object BOO_ADD
        {
            get { return this["BOO_ADD"];}
            set { this["BOO_ADD"] = value;}
        }
        
        #endregion

        #region Constructeurs
        /// <summary>
        /// Both constructors defer to the base row, one over an existing DataRow and one over a
        /// DataTable.
        /// </summary>
        public Bridador_Assembly_Block_Tooling_Row(DataRow dtRow) : base(dtRow) { }
        public Bridador_Assembly_Block_Tooling_Row(DataTable dt) : base(dt){ }
        #endregion
    }
}
