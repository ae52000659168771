/*
 * Pairs a source and a destination ShipmentLocation into a route that cannot change after
 * construction. Routes come only from the static factories, and each factory builds both ends with
 * the ShipmentLocation builders and hands them to the private constructor, which rejects null
 * ends. The six Is predicates each test just the Type of one end, so a caller can branch on the
 * route's direction. Default is a workshop-to-customer route, created once by the static
 * constructor and shared by every caller. The factories cover five source and destination pairs,
 * and none starts at a customer.
 */
using System;
using System.Diagnostics;
using ValvoNia;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Ship.ShipmentComponentView
{
    /// <summary>
    /// The debugger shows both ends through ShipmentLocation.ToString.
    /// </summary>
    [DebuggerDisplay("{this.Source} -> {this.Destination}")]
    public class ShipmentLocations
    {
        #region core
        /// <summary>
        /// The static constructor runs before the class is first used, so Default is assigned
        /// before anyone can read it.
        /// </summary>
        static ShipmentLocations()
        {
            Default = BuildWorkshopToCustomer();
        }

        /// <summary>
        /// A single shared instance; because neither it nor its ends expose a public setter, one
        /// caller cannot change the route another caller sees.
        /// </summary>
        public static readonly ShipmentLocations Default;

        /// <summary>
        /// The factories always pass newly built locations, so these null checks can fire only if
        /// another constructor path is added later.
        /// </summary>
        private ShipmentLocations(ShipmentLocation source, ShipmentLocation destination)
        {
            if (source.IsNull())
                throw new ArgumentNullException("source");

            if (destination.IsNull())
                throw new ArgumentNullException("destination");

            this.Source = source;
            this.Destination = destination;
        }
        #endregion

        #region methods
        /// <summary>
        /// Only the Type is compared, so routes to different subcontractor ids all return true
        /// here.
        /// </summary>
        public bool IsToSubContractor()
        {
            return this.Destination.Type == ShipmentLocationType.Subcontractor;
        }

        public bool IsFromSubContractor()
        {
            return this.Source.Type == ShipmentLocationType.Subcontractor;
        }

        public bool IsToCustomer()
        {
            return this.Destination.Type == ShipmentLocationType.Customer;
        }

        public bool IsFromCustomer()
        {
            return this.Source.Type == ShipmentLocationType.Customer;
        }

        public bool IsToWorkshop()
        {
            return this.Destination.Type == ShipmentLocationType.Workshop;
        }

        public bool IsFromWorkshop()
        {
            return this.Source.Type == ShipmentLocationType.Workshop;
        }
        #endregion //methods

        #region properties

        private ShipmentLocation _source;
        public ShipmentLocation Source
        {
            get { return _source; }
            private set { _source = value; }
        }

        private ShipmentLocation _destination;
        public ShipmentLocation Destination
        {
            get { return _destination; }
            private set { _destination = value; }
        }

        #endregion //properties

        #region static
        public static ShipmentLocations BuildWorkshopToCustomer()
        {
            return new ShipmentLocations(ShipmentLocation.BuildWorkshop(), ShipmentLocation.BuildCustomer());
        }

        /// <summary>
        /// A zero or negative id fails inside ShipmentLocation; for example,
        /// BuildWorkshopToSubContractor(0) throws ArgumentOutOfRangeException.
        /// </summary>
        public static ShipmentLocations BuildWorkshopToSubContractor(int destSubContractorId)
        {
            return new ShipmentLocations(ShipmentLocation.BuildWorkshop(), ShipmentLocation.BuildSubcontractor(destSubContractorId));
        }

        /// <summary>
        /// Source and destination may carry the same id, because nothing here compares them.
        /// </summary>
        public static ShipmentLocations BuildSubContractorToSubContractor(int srcSubContractorId, int destSubContractorId)
        {
            return new ShipmentLocations(ShipmentLocation.BuildSubcontractor(srcSubContractorId), ShipmentLocation.BuildSubcontractor(destSubContractorId));
        }

        public static ShipmentLocations BuildSubContractorToWorkshop(int srcSubContractorId)
        {
            return new ShipmentLocations(ShipmentLocation.BuildSubcontractor(srcSubContractorId), ShipmentLocation.BuildWorkshop());
        }

        public static ShipmentLocations BuildSubContractorToCustomer(int srcSubContractorId)
        {
            return new ShipmentLocations(ShipmentLocation.BuildSubcontractor(srcSubContractorId), ShipmentLocation.BuildCustomer());
        }
        #endregion //static
    }
}
