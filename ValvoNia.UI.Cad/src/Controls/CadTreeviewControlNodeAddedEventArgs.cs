/*
 * Event data naming the tree node that was added; the constructor sets SourceNode once and the
 * private setter keeps it read-only for handlers.
 */
using ElnoRa;
using System;

namespace ValvoNia.UI.Cad.Controls
{
    public class CadTreeviewControlNodeAddedEventArgs : EventArgs
    {
        #region CONSTRUCTOR

        public CadTreeviewControlNodeAddedEventArgs( SpNode sourceNode )
        {
            this.SourceNode = sourceNode;
        }

        #endregion

        #region PROPERTIES

        private SpNode sourceNode;

        public SpNode SourceNode
        {
            get => sourceNode;
            private set => sourceNode = value;
        }

        #endregion
    }
}
