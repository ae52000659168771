/*
 * Holds a stock article key made of three integer IDs and compares two keys by those IDs.
 */
namespace Jalvavel.Processes.Plm.Stock {
    using System.Diagnostics;

    [DebuggerDisplay("PrfID={this.PrfID}, MatID={this.MatID}, TrtID={this.TrtID}")]
    class StockArt : System.IEquatable<StockArt> {
        #region Private Fields

        private int _PrfID;
        private int _MatID;
        private int _TrtID;
        #endregion
        #region Public Properties

        public int PrfID { get => _PrfID; set => _PrfID = value; }
        public int MatID { get => _MatID; set => _MatID = value; }
        /// <summary>
        /// Exposed as double but stored as int, so the setter drops any fraction, storing 2 for
        /// 2.9.
        /// </summary>
        public double TrtID { get => _TrtID; set => _TrtID = (int)value; }
        #endregion

        #region Public Constructors

        /// <summary>
        /// MatID and TrtID stay 0 unless a longer constructor sets them.
        /// </summary>
        public StockArt(int prfID) {
            PrfID = prfID;
        }

        public StockArt(int prfID, int matID) : this(prfID) {
            MatID = matID;
        }

        public StockArt(int prfID, int matID, int trtID) : this(prfID, matID) {
            _TrtID = trtID;
        }

        #endregion

        /// <summary>
        /// Equal only when all three IDs match.
        /// </summary>
        public bool Equals(StockArt other) {
            return this.PrfID == other.PrfID && this.MatID == other.MatID && this.TrtID == other.TrtID;
        }
    }
}
