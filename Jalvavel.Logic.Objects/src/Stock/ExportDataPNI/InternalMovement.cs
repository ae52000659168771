/*
 * Pairs one outgoing stock material record with one incoming record as a single internal movement.
 * Both start null, so each must be assigned before its members are read.
 */
namespace Jalvavel.Logic.Objects.Stock.ExportDataPNI
{
    public class InternalMovement
    {
        private OutputStockMaterial outputItem;
        private InputStockMaterial inputItem;

        public OutputStockMaterial OutputItem
        {
            get { return outputItem; }
            set { outputItem = value; }
        }

        public InputStockMaterial InputItem
        {
            get { return inputItem; }
            set { inputItem = value; }
        }

        public InternalMovement()
        {
            OutputItem = null;
            InputItem = null;
        }
    }
}
