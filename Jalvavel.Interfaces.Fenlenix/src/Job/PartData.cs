/*
 * Plain data holder that pairs a CCam with a quantity, an optional delivery date and a
 * fixed-quantity flag, filled either through the setters or through the four-argument constructor.
 */
using ValvoNia.Cad.Cam;
using System;

namespace Jalvavel.Interfaces.Fenlenix.Job
{
    public class PartData
    {
        #region private data

        private CCam cam;
        private int quantity;
        private DateTime? deliveryDate;
        private bool fixedQuantity;

        #endregion

        #region public public properties

        public CCam Cam
        {
            get { return this.cam; }
            set { this.cam = value; }
        }

        public int Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }

        public DateTime? DeliveryDate
        {
            get { return this.deliveryDate; }
            set { this.deliveryDate = value; }
        }

        public bool FixedQuantity
        {
            get { return this.fixedQuantity; }
            set { this.fixedQuantity = value; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Leaves cam and deliveryDate null, quantity 0 and fixedQuantity false until the
        /// properties are set.
        /// </summary>
        public PartData()
        {
        }

        /// <summary>
        /// fixedQuantity defaults to false when omitted, and cam and deliveryDate are stored as
        /// passed, without null checks.
        /// </summary>
        public PartData(CCam cam, int quantity, DateTime? deliveryDate, bool fixedQuantity=false)
        {
            this.cam = cam;
            this.deliveryDate = deliveryDate;
            this.quantity = quantity;
            this.fixedQuantity = fixedQuantity;
        }

        #endregion
    }
}
