/*
 * Holds one part, drawing and assembly identifier with a quantity as a plain mutable record
 * without checks; strings start null and Qty zero.
 */
namespace NormeLin.Plm.CamBuild
{
    internal class GroupDetailObject
    {
        private string partId;
        private string dwgId;
        private string assId;
        private int qty;

        public string PartId { get => partId; set => partId = value; }
        public string DwgId { get => dwgId; set => dwgId = value; }
        public string AssId { get => assId; set => assId = value; }
        public int Qty { get => qty; set => qty = value; }
    }
}
