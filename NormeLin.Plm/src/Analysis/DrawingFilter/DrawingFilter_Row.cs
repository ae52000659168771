/*
 * Exposes one drawing row as a filter entry. FilterId is the drawing id, Level is fixed to
 * Drawing, and DisplayName combines the CNT, COM and drawing names. COM_NAM is the only column
 * added to those of Drawing_Row.
 */
using System.Data;
using System.Diagnostics;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Analysis.DrawingFilter
{
    [DebuggerDisplay("{this.DisplayName}")]
    public class DrawingFilter_Row : Drawing_Row, IFilterRow
    {
        // The column names this row reads; each holds its own name.
        public static class Description
        {
            public const string FieldName_COM_NAM = "COM_NAM";
        }

        #region field and property
        
        public object COM_NAM { get => this[Description.FieldName_COM_NAM]; set => this[Description.FieldName_COM_NAM] = value; }


        /// <summary>
        /// ToInt32 converts the raw DWG_ID column value. DWG_ID, CNT_NAM and DWG_NAM come from the
        /// base row.
        /// </summary>
        public int FilterId => DWG_ID.ToInt32();
        
        public string DisplayName
        {
            get
            {
                return StringFunctions.GetDrawingDisplayName(CNT_NAM.ToStringValue(), COM_NAM.ToStringValue(), DWG_NAM.ToStringValue());
          
            }
        }

        public ProjectAnalysisFilter Level => ProjectAnalysisFilter.Drawing;
        #endregion

        #region constructor
        public DrawingFilter_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public DrawingFilter_Row(DataTable dt) : base(dt)
        {
            
        }
        #endregion
    }
}
