/*
 * Typed table of DrawingFilter_Row, built from an SP_DataTable or empty; SetDescription names it
 * "DrawingFilter" and creates its columns, while GoFactorySave does nothing.
 */
using NormeLin.Base;
using NormeLin.Plm.Analysis;

namespace NormeLin.Plm.Analysis.DrawingFilter
{
    public class DrawingFilter_Table : Table<DrawingFilter_Row>
    {
        public DrawingFilter_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        public DrawingFilter_Table()
        {
        }

     
        protected override void SetDescription()
        {
            nomTable = "DrawingFilter";
            CreateColumn();
        }

        protected override void GoFactorySave()
        {
        }
    }
}
