/*
 * Holder linking an initial nest bar row to a new one, exposed read-only as NestBarRow for the
 * initial row and NewNestBarRow for the new row; only the constructor sets them.
 */
namespace NormeLin.Plm.OptimizeCuttingView
{
    internal class NewNestBar
    {
        private NormeLin.Plm.NestBar.NestBar_Row barInit;

        private NormeLin.Plm.NestBar.NestBar_Row newBar;

        public NormeLin.Plm.NestBar.NestBar_Row NestBarRow
        {
            get
            {
                return barInit;
            }
        }

        public NormeLin.Plm.NestBar.NestBar_Row NewNestBarRow
        {
            get
            {
                return newBar;
            }
        }

        public NewNestBar(NormeLin.Plm.NestBar.NestBar_Row barinit, NormeLin.Plm.NestBar.NestBar_Row newbar)
        {
            barInit = barinit;
            newBar = newbar;
        }
    }
}
