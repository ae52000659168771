/*
 * Parameters for SapDecQty: the OP number, through SourceOdp from SapBaseParams, and the integer
 * quantity to subtract. The parameterless constructor supplies a fixed OP string and a quantity of
 * zero.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public class SapDecQtyParams : SapBaseParams
    {
        #region Fields
        private int qty2Substract;
        #endregion

        #region Properties
        public int Qty2Substract { get => this.qty2Substract; set => qty2Substract = value; }
        #endregion

        #region Constructors
        public SapDecQtyParams()
        {
            this.SourceOdp = "0000000000";
            this.Qty2Substract = 0;
        }

        public SapDecQtyParams(string sourceOdp, int qty2Substract)
        {
            this.SourceOdp = sourceOdp;
            this.Qty2Substract = qty2Substract;
        }
        #endregion
    }
}
