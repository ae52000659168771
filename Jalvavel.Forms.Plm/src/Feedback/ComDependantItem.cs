/*
 * Holds an integer id, a name and an item name as public fields, each assigned once by the
 * internal constructor.
 */
namespace Jalvavel.Forms.Plm.Feedback
{
    class ComDependantItem
    {
        public int comId;
        public string comNam;
        public string itemName;
        internal ComDependantItem(int comId, string comNam, string itemName)
        {
            this.comId = comId;
            this.comNam = comNam; 
            this.itemName = itemName;
        }
    }
}
