/*
 * Filters a shared dataset's rows to those linked both to this part's PCE_ID and to one given
 * TOL_ID, and returns the filtered sequence untyped.
 */
using System.Linq;
using NormeLin;
using NormeLin.Base;
using System.Data;
using System.Xml.Serialization;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base;
using ZalneBex.Enums;
using Newtonsoft.Json;
using ValvoNia;

namespace NormeLin.Plm.Part
{
    [global::System.Diagnostics.DebuggerDisplayAttribute("PCE_ID={this.PCE_ID}, PCE_NAM={this.PCE_NAM}, PCE_SRC={this.PCE_SRC}, PRD_ID={this.PRD_ID}, PRD_NAME={this.PRD_NAME}")]
    public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Callers get a dynamic value, so the element type and query methods are resolved only at
        /// run time.
        /// </summary>
        public dynamic ToolingUsiCores(int toolingUsiCor)
        {
            // Both ids go through ToInt32(0) before comparing, and the Where filter runs only when
            // the caller enumerates the result.
            return Datasets.Corrispondenze_Utensili_Pezzi.Items.Where(p => p.PCE_ID.ToInt32(0) == PCE_ID.ToInt32(0) && p.TOL_ID.ToInt32(0) == toolingUsiCor);
        }
       
    }
}
