/*
 * Event data carrying two nest bar rows, NestBarRow and NestBarRowBase, which are set once by the
 * constructor and are read-only afterwards. In the constructor the row argument comes before the
 * base row.
 */
namespace NormeLin.Plm.OptimizeCuttingView
{
    public class NewNestBarRowEventArgs : System.EventArgs
    {
        private NormeLin.Plm.NestBar.NestBar_Row nestBarRow;

        private NormeLin.Plm.NestBar.NestBar_Row nestBarRowBase;

        public NormeLin.Plm.NestBar.NestBar_Row NestBarRow
        {
            get
            {
                return nestBarRow;
            }
        }

        public NormeLin.Plm.NestBar.NestBar_Row NestBarRowBase
        {
            get
            {
                return nestBarRowBase;
            }
        }

        public NewNestBarRowEventArgs(NormeLin.Plm.NestBar.NestBar_Row nestBarRow, NormeLin.Plm.NestBar.NestBar_Row nestBarRowBase)
        {
            this.nestBarRow = nestBarRow;
            this.nestBarRowBase = nestBarRowBase;
        }
    }
}
