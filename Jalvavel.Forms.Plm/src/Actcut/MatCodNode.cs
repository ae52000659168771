using DevComponents.AdvTree;

namespace Jalvavel.Forms.Plm.Actcut
{
    /// <summary>
    /// Noeud de type Code matériau
    /// </summary>
    internal class MatCodNode : ActcutCompareNode
    {

        /// <summary>
        /// The material code name is used both as key and text, with -1 as the number; the node
        /// cannot be edited.
        /// </summary>
        public MatCodNode(string matCodName) : base(matCodName, matCodName,-1)
        {
            Editable = false;
            ImageKey = "config.theo";
        }
    }
}
