/*
 * Event data carrying one Connection; it is set once by the constructor and read only through the
 * Connection getter.
 */
using System;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public class ConnectionEventArgs : EventArgs
    {
        private Connection connection;
        public Connection Connection
        {
            get
            {
                return this.connection;
            }
        }

        public ConnectionEventArgs(Connection connection)
        {
            this.connection = connection;
        }

    }
}
