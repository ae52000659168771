using System;
using System.Diagnostics;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// Used to keep distinct link dorrevik, when we add to optimization cutting line
    /// or when what delete to optimization cutting line for some cut to link dorrevik
    /// with the same grpId
    /// </summary>
    [DebuggerDisplay("PceId={this.PceId}, GrpId={this.GrpId}, Qty={this.Qty}")]
    class DistinctPart : IEquatable<DistinctPart>
    {
        int mintPceId;
        int mintGrpId;
        int mintQty;

        public int PceId
        {
            get
            {
                return mintPceId;
            }
            set
            {
                mintPceId = value;
            }
        }

        public int GrpId
        {
            get
            {
                return mintGrpId;
            }
            set
            {
                mintGrpId = value;
            }
        }

        public int Qty
        {
            get
            {
                return mintQty;
            }
            set
            {
                mintQty = value;
            }
        }

        public DistinctPart(int pceId, int grpId, int qty)
        {
            // No validation is done here, so zero or negative ids and quantities are stored as
            // given.
            mintPceId = pceId;
            mintGrpId = grpId;
            mintQty = qty;
        }

        #region IEquatable<DistinctPart> Members

        /// <summary>
        /// Equality compares only the piece id, so two parts with different GrpId or Qty still
        /// match. Lists searched with Contains or IndexOf therefore keep one entry per piece.
        /// </summary>
        public bool Equals(DistinctPart other)
        {
            return mintPceId == other.PceId;
        }
        #endregion
    }
}
