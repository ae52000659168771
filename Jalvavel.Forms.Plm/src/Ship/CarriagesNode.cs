/*
 * Defines an abstract tree-node base that holds a parent id and a filter id, and a group node that
 * sets only the parent id, its text and its image.
 */
namespace Jalvavel.Forms.Plm.Ship
{
    public abstract class FilterGroupNode : DevComponents.AdvTree.Node, IFilterNode
    {
        protected int parentId;
        private int filterId;

        public virtual int FilterId
        {
            get { return filterId; }
            protected set { filterId = value; }
        }

        public int ParentId
        {
            get { return parentId; }
        }

    }

    public class CarriagesNode : FilterGroupNode
    {
        public CarriagesNode(int comId)
        {
            // FilterId is never set here, so it stays zero.
            this.parentId = comId;
            Text = ValvoNia.Base.Traduction.TradWord("Vehicles");
            ImageKey = Ui_Res.ImagesStr.Transport;
        }
    }
}
