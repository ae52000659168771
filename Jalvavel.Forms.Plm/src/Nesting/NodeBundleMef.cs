/*
 * A tree node whose text is built from its lot number, holding three ids that are fixed at
 * construction; AllProduct combines the flag of the same name on its NodeBarreTole children.
 */
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal class NodeBundleMef : DevComponents.AdvTree.Node
    {
        private int nesId;
        private int nesLotNum;
        private int nesBdlId;

        public int NesId
        {
            get { return nesId; }
        }

        public int LotNum
        {
            get
            {
                return nesLotNum;
            }

            // Keeps Text in step with the number, so lot 3 shows as TradWord("Panier") followed by
            // " 3".
            set
            {
                nesLotNum = value;
                Text = Traduction.TradWord("Panier") + " " + nesLotNum;
            }
        }

        public int BdlId
        {
            get { return nesBdlId; }
        }

        /// <summary>
        /// True unless some NodeBarreTole child reports false. Children of other types are skipped,
        /// so a node with no such child returns true, and the loop stops at the first false.
        /// </summary>
        public bool AllProduct
        {
            get
            {
                var result = true;
                foreach (var node in Nodes)
                {
                    if (node is not NodeBarreTole barre)
                    {
                        continue;
                    }

                    result = barre.AllProduct;

                    if (!result)
                    {
                        break;
                    }
                }

                return result;
            }
        }

        public NodeBundleMef(int nesId, int lotNum, int bdlId)
        {
            this.nesId = nesId;
            // Assigned through the property so that Text is set on creation.
            LotNum = lotNum;
            ImageIndex = 5;
            nesBdlId = bdlId;
        }
    }
}
