/*
 * Event data wrapping a single Connector; it is assigned by the constructor and exposed through a
 * read-only property.
 */
using System;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public class ConnectorEventArgs : EventArgs
    {
        private Connector connector;
        public Connector Connector
        {
            get
            {
                return this.connector;
            }
        }

        public ConnectorEventArgs(Connector connector)
        {
            this.connector = connector;
        }

    }
}
