/*
 * Event data holding the start and end connectors of a connection, which are fixed at
 * construction. It also has two settable slots, a path row and an XML serialization object, which
 * the constructor leaves null. Any code holding the same instance can fill these slots in and read
 * them back.
 */
using System;
using NormeLin.Plm.WsPathViewView;
using NormeLin.Plm;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public class ConnectionAddingEventArgs : EventArgs
    {
        Connector startConnector;
        Connector endConnector;

        /// <summary>
        /// Stays null until assigned through WsPathRow, because the constructor never sets it.
        /// </summary>
        NormeLin.Plm.WsPathViewView.WsPathViewRow wsPathRow;
        ElnoRa.Data.Alridex.LayoutGamme.Serialization.ConnectionXmlSerialize xmlSerialize;

        public Connector StartConnector
        {
            get
            {
                return this.startConnector;
            }
        }

        public Connector EndConnector
        {
            get
            {
                return this.endConnector;
            }
        }

        public NormeLin.Plm.WsPathViewView.WsPathViewRow WsPathRow
        {
            get
            {
                return this.wsPathRow;
            }
            set
            {
                this.wsPathRow = value;
            }
        }

        public ElnoRa.Data.Alridex.LayoutGamme.Serialization.ConnectionXmlSerialize ConnectionXmlSerialize
        {
            get
            {
                return this.xmlSerialize;
            }
            set
            {
                this.xmlSerialize = value;
            }
        }

        /// <summary>
        /// Neither connector is checked, so a null end connector is stored as given.
        /// </summary>
        public ConnectionAddingEventArgs(Connector startConnector, Connector endConnector)
        {
            this.startConnector = startConnector;
            this.endConnector = endConnector;
        }
    }
}
