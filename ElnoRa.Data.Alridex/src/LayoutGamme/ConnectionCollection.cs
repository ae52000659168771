using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using NormeLin.Plm;
using ValvoNia.Cad;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Collection of connection class
    /// </summary>
    public class ConnectionCollection : BindingList<Connection>
    {
        /// <summary>
        /// Indexer with Workstation object.
        /// Retrieve the connction belonging to agiven workstation.
        /// </summary>
        public ConnectionCollection this[Workstation item]
        {
            get
            {
                // A new collection is returned on each access, so adding to or removing from the
                // result leaves this list unchanged.
                ConnectionCollection listReturn = new ConnectionCollection();

                for (int i = 0; i < this.Count; i++)
                {
                    // EndConnector is checked for null because a link that is still being drawn
                    // has no end yet; StartConnector is assumed to be set.
                    if ((this[i].StartConnector.Control == item) || ((this[i].EndConnector != null) && (this[i].EndConnector.Control == item)))
                    {
                        // A link is listed once even when both of its ends are on the same
                        // workstation.
                        listReturn.Add(this[i]);
                    }
                }

                return listReturn;
            }
        }

        /// <summary>
        /// Indexer with StartPoint object
        /// Retrieve the connection belongigning to a given start point
        /// </summary>
        public ConnectionCollection this[StartPoint item]
        {
            get
            {
                // As with the workstation indexer, the result is a fresh collection; an item with
                // no links gives an empty one, never null.
                ConnectionCollection listReturn = new ConnectionCollection();

                for (int i = 0; i < this.Count; i++)
                {
                    // EndConnector can be null when line is selected
                    if ((this[i].StartConnector.Control == item) || ((this[i].EndConnector != null) && (this[i].EndConnector.Control == item)))
                    {
                        listReturn.Add(this[i]);
                    }
                }

                return listReturn;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ConnectionCollection()
        {
        }

        /// <summary>
        /// Retrieve all connections starting from a start point
        /// </summary>
        public ConnectionCollection GetForAllStartPoint()
        {
            // Only links whose start is a start point are taken; a link that merely ends on a
            // start point is left out.
            ConnectionCollection listReturn = new ConnectionCollection();

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].StartConnector.Control is StartPoint)
                {
                    listReturn.Add(this[i]);
                }
            }

            return listReturn;
        }
    }
}
