/*
 * Extends the assembly weld row with four Bridador import columns, each read and written by name
 * through the row indexer and typed as object, so no conversion takes place.
 */
using System.Data;
namespace NormeLin.Plm.Import.Bridador_Assembly_Weld
{
    
    /// <summary>
    /// Description of Bridador_Assembly_Weld_Row.
    /// </summary>
    public class Bridador_Assembly_Weld_Row : NormeLin.Plm.AssemblyWeld.AssemblyWeld_Row
    {
        #region Colonnes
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
        /// Both constructors defer to the base weld row, one over an existing DataRow and one over
        /// a DataTable.
        /// </summary>
        public Bridador_Assembly_Weld_Row(DataRow dtRow) : base(dtRow) { }
        public Bridador_Assembly_Weld_Row(DataTable dt) : base(dt){ }
        #endregion
    }
}
