/*
 * Builds a status heading node from an integer code. The five known codes -1, 0, 1, 2 and 99
 * choose its text, and codes 0 and 99 also receive the part columns from CreateTreeViewColumn.
 */
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal class NodeType : DevComponents.AdvTree.Node
    {
        public NodeType(int type)
        {
            // Only positive codes other than 99 expand and reuse the code as ImageIndex, so 1 and
            // 2 do, while -1, 0 and 99 stay collapsed with their ImageIndex untouched.
            if (type > 0 && type != 99)
            {
                Expanded = true;
                ImageIndex = type;
            }

            // A code outside the five cases leaves Text unset.
            switch (type)
            {
                case -1:
                    {
                        Text = Traduction.TradWord("Stockée");
                        break;
                    }

                case 0:
                    {
                        Text = Traduction.TradWord("A traiter");
                        break;
                    }

                case 1:
                    {
                        Text = Traduction.TradWord("Traitée");
                        break;
                    }

                case 2:
                    {
                        Text = Traduction.TradWord("En préparation");
                        break;
                    }

                case 99:
                    {
                        Text = Traduction.TradWord("Panier");
                        break;
                    }
            }

            // Codes -1, 1 and 2 get no columns from this constructor.
            if (type == 0 || type == 99)
            {
                CreateTreeViewColumn.AddPartColumns(this);
            }
        }
    }
}
