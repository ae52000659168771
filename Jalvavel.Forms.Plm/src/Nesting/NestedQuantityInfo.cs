/*
 * Holds counts and lengths for one group of stock rows, either one profile or one profile/material
 * pair, which NeststkManager.Compute builds up by adding to the public properties. Lengths are
 * compared and subtracted to tell whether anything is worth writing and how much is still not
 * nested. The identifiers default to -1 when not given.
 */
using System;

namespace Jalvavel.Forms.Plm.Nesting {
    public class NestedQuantityInfo {
        #region Private members
        private int mPrfId;
        private int mMatId;
        private int mQuantity;
        private int mNestedQuantity;
        private double mTotalLen;
        private double mNestedLen;
        #endregion

        #region Public properties

        public int PrfId {
            get {
                return mPrfId;
            }
            set {
                mPrfId = value;
            }
        }

        public int MatId {
            get {
                return mMatId;
            }
            set {
                mMatId = value;
            }
        }


        public int Quantity {
            get {
                return mQuantity;
            }
            set {
                mQuantity = value;
            }
        }

        public int NestedQuantity {
            get {
                return mNestedQuantity;
            }
            set {
                mNestedQuantity = value;
            }
        }

        public double TotalLen {
            get {
                return mTotalLen;
            }
            set {
                mTotalLen = value;
            }
        }

        public double NestedLen {
            get {
                return mNestedLen;
            }
            set {
                mNestedLen = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// NeststkManager's per-profile dictionary creates entries without ids, so those keep -1
        /// for both and GetKeyForMap returns "-1_-1" for them.
        /// </summary>
        public NestedQuantityInfo(int quantity, int nestedQuantity, double totalLen, double nestedLen, int prfId = -1, int matId = -1) {
            mQuantity = quantity;
            mNestedQuantity = nestedQuantity;
            mTotalLen = totalLen;
            mNestedLen = nestedLen;
            mPrfId = prfId;
            mMatId = matId;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Uses the base reference hash and Equals is not overridden, so two instances with equal
        /// values stay distinct keys in hashed collections.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Same format as the key NeststkManager.Compute uses for its profile/material dictionary,
        /// e.g. PrfId 12 and MatId 3 give "12_3".
        /// </summary>
        public string GetKeyForMap() {
            return $@"{mPrfId}_{mMatId}";
        }

        public bool NoValueToWrite() {
            // True only when both lengths are zero or negative; a single positive length means
            // there is something to write.
            if(mTotalLen <= 0 && mNestedLen <= 0) {
                return true;
            }
            return false;
        }
        
        public double GetNotNestedLen() {
            // Clamped at zero, e.g. total 100 and nested 40 give 60, while total 100 and nested
            // 120 give 0 rather than -20.
            return Math.Max(0, mTotalLen - mNestedLen);
        }

        /// <summary>
        /// Lists only the two quantities, not the ids or lengths.
        /// </summary>
        public override string ToString() {
            return $@" Quantity : {mQuantity}, NestedQuantity : {mNestedQuantity}";
        }
        #endregion
    }
}
