using Jalvavel.Forms.Plm.Plan;
using System;
using System.Diagnostics;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// The debugger summary shows only the carriage, shipment, type and filter fields, so the
    /// package, site, subcontractor and double-click values have to be read from the object itself.
    /// </summary>
    [DebuggerDisplay("CarId={this.carId}, ShpId={this.shpId}, TypeData={this.typedata}, FilterId={this.filterId}")]
    public class NodeShipExplorerEventArgs : EventArgs
    {
        /// <summary>
        /// Type du noeud TreeView ayant déclenché l'évènement
        /// </summary>
        public TvShipDataType TypeData { get { return typedata; } }
        TvShipDataType typedata = TvShipDataType.Filter;

        /// <summary>
        /// Identifiant de carriage dont la case a été validée
        /// </summary>
        public int CarId { get { return carId; } }
        /// <summary>
        /// Every identifier defaults to -1, so -1 means the constructor used did not set that id.
        /// </summary>
        int carId = -1;

        /// <summary>
        /// Identifiant de shipement dont la case a été validée
        /// </summary>
        public int ShpId { get { return shpId; } }
        int shpId = -1;

        /// <summary>
        /// Identifiant de package dont la case a été validée
        /// </summary>
        public int PkgId { get { return pkgId; } }
        /// <summary>
        /// No constructor shown here sets pkgId, so PkgId is always -1.
        /// </summary>
        int pkgId = -1;

        /// <summary>
        /// Identifiant de filter associé au noeud sélectionné
        /// </summary>
        public int FilterId { get { return filterId; } }
        int filterId = -1;

        /// <summary>
        /// Identifiant de site associé au noeud sélectionné
        /// </summary>
        public int SiteId { get { return siteId; } }
        int siteId = -1;
        /// <summary>
        /// Identifiant de subcontractor associé au noeud sélectionné
        /// </summary>
        public int SupId { get { return supId; } }
        int supId = -1;

        /// <summary>
        /// boolean décrivant le déclenchement par un double-click tvNode.
        /// </summary>
        public bool DoubleClick => doubleClick;
        private bool doubleClick = false;


        // OPERATION
        public NodeShipExplorerEventArgs(int filterId)
        {
            typedata = TvShipDataType.Filter;
            this.filterId = filterId;
        }

        /// <summary>
        /// With a carId of zero or less, the type stays Filter and CarId stays -1, so handlers
        /// treat the event as a filter event that carries only filterId.
        /// </summary>
        public NodeShipExplorerEventArgs(int carId, 
            int filterId = -1)
        {
            this.filterId = filterId;
            if (carId > 0)
            {
                this.carId = carId;
                typedata = TvShipDataType.Carriage;
            }
        }

        /// <summary>
        /// Constructeur générique d'eventArgs dans le carriage "carId"
        /// par le double-click == copier le carriage
        /// </summary>
        /// <param name="carId">Identifiant de carriage</param>
        /// <param name="shpId">Identifiant de shipment</param>
        public NodeShipExplorerEventArgs(int carId, int shpId, 
            int filterId = -1, 
            bool doubleClick = false)
        {
            this.carId = carId;
            this.shpId = shpId;
            // A shpId above zero makes this a Shipment event, and zero or below makes it a
            // Carriage event. The carId is stored in both cases, even when it is not positive.
            typedata = (shpId > 0 ? TvShipDataType.Shipment : TvShipDataType.Carriage);
            this.filterId = filterId;
            this.doubleClick = doubleClick;
        }

        /// <summary>
        /// Constructeur générique d'eventArgs dans le carriage "carId"
        /// par le double-click == copier le carriage
        /// </summary>
        /// <param name="carId">Identifiant de carriage</param>
        /// <param name="shpId">Identifiant de shipment</param>
        public NodeShipExplorerEventArgs(int carId, int shpId, int filterId,
            bool doubleClick,
            TvShipDataType typeData) : this(carId,shpId,filterId,doubleClick)
        {
            // The explicit type is assigned after the chained constructor has run, so it replaces
            // the type that constructor derived from shpId.
            typedata = typeData;
        }

        /// <summary>
        /// Constructeur générique d'eventArgs des evenements des FilterNode associé à un filtre
        /// </summary>
        /// <param name="selectedNode">Noeud du groupe de filtres</param>
        public NodeShipExplorerEventArgs(FilterGroupNode selectedNode)
        {
            // The filter group's ParentId is carried as FilterId, and the type is Other instead of
            // Filter.
            filterId = selectedNode.ParentId;
            typedata = TvShipDataType.Other;
        }


        /// <summary>
        /// Constructeur particulier pour le noeud Site associé au subcontractor
        /// </summary>
        /// <param name="siteNode"></param>
        public NodeShipExplorerEventArgs(SiteNode siteNode, int comId)
        {
            // SiteId is taken from the node's CarriageElt, and comId travels in FilterId.
            siteId = siteNode.CarriageElt.ID;
            filterId = comId;
            typedata = TvShipDataType.Site;
        }

        /// <summary>
        /// Constructeur particulier pour le noeud Subcontractor
        /// </summary>
        /// <param name="subcontractorNode"></param>
        public NodeShipExplorerEventArgs(SubcontractorNode subcontractorNode, int comId)
        {
            // SupId is taken from the subcontractor node's FilterId, and comId travels in
            // FilterId.
            supId = subcontractorNode.FilterId;
            filterId = comId;
            typedata = TvShipDataType.Subcontractor;
        }
    }
}
