/*
 * Holds one nest item row together with how many copies of it are placed in a bundle, starting at
 * one copy.
 */
namespace NormeLin.Plm.LinearNesting
{
    public class ItemBundle
    {
        private NestItem.NestItem_Row nestItemRow;

        public NestItem.NestItem_Row NestItemRow => nestItemRow;

        public int Qty { get => this.qty; set => this.qty = value; }

        private int qty = 1;

        public ItemBundle(NestItem.NestItem_Row item)
        {
            nestItemRow = item;
        }
    }
}
