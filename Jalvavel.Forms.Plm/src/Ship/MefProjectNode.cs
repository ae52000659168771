/*
 * Builds a tree node for a component under a parent id, showing its name, keyed and filtered by
 * the component id, with filter name main.
 */
using ElnoRa.Data;
using ZalneBex;


namespace Jalvavel.Forms.Plm.Ship
{
    public class MefProjectNode : FilterComponentNode
    {
        #region Constructors
        public MefProjectNode(int mefId, int comId, string comNam) : base()
        {
            this.parentId = mefId;
            Text = comNam;
            DataKey = comId;

            ImageKey = "icons8-pan-view-16.png";
            FilterName = "main";
            FilterId = comId;
        }
        #endregion
    }
}
