/*
 * Represents one end of a shipment as a workshop, a customer or a subcontractor, and only a
 * subcontractor carries an id, which must be greater than zero. Instances come only from the
 * static Build methods, which pass through the private constructor that checks that id.
 * GetInternalId turns each location into a single integer: the subcontractor's own id, or a fixed
 * negative constant for workshop and customer, so these can never equal a valid subcontractor id.
 */
using System;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Ship.ShipmentComponentView
{
    public class ShipmentLocation
    {
        #region core

        /// <summary>
        /// Negative sentinels returned by GetInternalId; valid subcontractor ids are at least 1, so
        /// they never clash.
        /// </summary>
        public const int WorkshopInternalId = -1000;
        public const int CustomerInternalId = -2000;

        private int? _id;

        /// <summary>
        /// The id is checked and stored only for a subcontractor; for any other type it is ignored
        /// and _id stays null.
        /// </summary>
        private ShipmentLocation(ShipmentLocationType locType, int? id = null)
        {
            this.Type = locType;
            if (this.Type == ShipmentLocationType.Subcontractor)
            {
                if (id.IsNull())
                    throw new ArgumentNullException("id");
                if (id.Value <= 0)
                    throw new ArgumentOutOfRangeException("id");
                this._id = id;
            }
        }
        #endregion //core

        #region methods
        public override string ToString()
        {
            return string.Format("Type {0}{1}", this.Type, string.Format("_Id_{0}", this._id).If(this.Type == ShipmentLocationType.Subcontractor));
        }

        public int GetInternalId()
        {
            if (Type == ShipmentLocationType.Subcontractor)
                return this.Id;

            if (Type == ShipmentLocationType.Workshop)
                return ShipmentLocation.WorkshopInternalId;

            if (Type == ShipmentLocationType.Customer)
                return ShipmentLocation.CustomerInternalId;

            // Reached only for a ShipmentLocationType value other than the three handled above.
            throw new InvalidOperationException();
        }
        #endregion //methods

        #region properties
        /// <summary>
        /// Throws for workshop and customer locations, because only a subcontractor construction
        /// sets _id.
        /// </summary>
        public int Id
        {
            get
            {
                if (this._id.HasValue)
                    return this._id.Value;

                throw new InvalidOperationException();
            }
        }

        private ShipmentLocationType _locType;
        public ShipmentLocationType Type
        {
            get { return _locType; }
            private set { _locType = value; }
        }
        #endregion //properties

        #region static
        public static ShipmentLocation BuildWorkshop()
        {
            return new ShipmentLocation(ShipmentLocationType.Workshop);
        }

        public static ShipmentLocation BuildSubcontractor(int id)
        {
            return new ShipmentLocation(ShipmentLocationType.Subcontractor, id);
        }

        public static ShipmentLocation BuildCustomer()
        {
            return new ShipmentLocation(ShipmentLocationType.Customer);
        }
        #endregion //static
    }
}
