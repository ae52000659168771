/*
 * Extends a nest bar row, built from a DataTable, with a settable link to a part row.
 */
using NormeLin.Plm.Part;
using System.Data;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public class NestBarRowPart:NestBar.NestBar_Row
    {
        public NestBarRowPart(DataTable dt):base(dt)
        {

        }
        private Part_Row partRow;
        /// <summary>
        /// Null until assigned, since the constructor never sets it.
        /// </summary>
        public Part_Row PartRow { get => partRow; set => partRow = value; }
    }
}
