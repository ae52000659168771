/*
 * Plain holder pairing a quantity with a produced quantity, both freely settable after
 * construction; nothing here keeps ProducedQuantity within Quantity or non-negative.
 */
namespace Jalvavel.Forms.Plm.Nesting {
    public class ProducedQuantityInfo {
        #region Private members
        private int mQuantity;
        private int mProducedQuantity;
        #endregion

        #region Public properties
        public int Quantity {
            get {
                return mQuantity;
            }
            set {
                mQuantity = value;
            }
        }

        public int ProducedQuantity {
            get {
                return mProducedQuantity;
            }
            set {
                mProducedQuantity = value;
            }
        }

        #endregion
        #region Constructor

        public ProducedQuantityInfo(int quantity, int producedQuantity) {
            mQuantity = quantity;
            mProducedQuantity = producedQuantity;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Keeps the base reference hash, and with no Equals override two instances holding the
        /// same values stay distinct in hashed collections.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override string ToString() {
            // The result starts with a space before "Quantity".
            return $@" Quantity : {mQuantity}, ProducedQuantity : {mProducedQuantity}";
        }

        #endregion
    }
}
