using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Palletizing
{
    /// <summary>
    /// Root node for PalletSlot. Multiple PalletSlot are grouped under
    /// a node with name SolrozoConfigItemType. 
    /// e.g.: List<SlotConfigParams>
    /// </summary>
    public class ConfigParamsSlotRootNode : BaseCompareNode
    {
        /// <summary>
        /// The enum's integer value is passed to the base as the node's numeric key.
        /// </summary>
        public ConfigParamsSlotRootNode(string name, string text, ValvoNia.Base.Enums.SolrozoConfigItemType rootType) : base(name, text, (int)rootType)
        {
            this.Editable = false;
            // The image key is the enum member's name, so an image with that name must exist.
            this.ImageKey = rootType.ToString();
        }
    }
}
