using System;
using ElnoRa.Data;
using NormeLin;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Arguments passé à l'evenement qui intervient à la selection d'un élément SpCompareNode dans l'arbre
    /// </summary>
    public class UpdateGraphicsEventArgs : EventArgs
    {
        private SpCompareNode _Node;

        /// <summary>
        /// Item associé à l'élément sélectionné dans l'arbre gauche ou droite
        /// </summary>
        public SpCompareNode Node
        {
            get { return _Node; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="node">Item associé à l'élément sélectionné</param>
        public UpdateGraphicsEventArgs(SpCompareNode node)
        {
            // A null node is rejected here, so Node is never null for any handler that receives
            // these arguments.
            if (node == null)
                throw new ArgumentNullException(bl.bfi(16421));

            // The node is fixed at construction and Node is read-only, so every handler sees the
            // same selection.
            _Node = node;
        }
    }

    /// <summary>
    /// Designer du contrôle de comparaison
    /// </summary>
    public class CompareGraphicsControlDesigner : CompareControlDesigner
    {
        /// <summary>
        /// Initialise le designer
        /// </summary>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // This adds no behaviour of its own and behaves like CompareControlDesigner.
            base.Initialize(component);
        }

    }
}
