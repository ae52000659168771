/*
 * Identifies a part by its drawing, assembly and part IDs, with value equality over all three. It
 * also maps those IDs onto the generic three-int-plus-float tuple interface. Both Equals overloads
 * defer to operator ==, which handles nulls before comparing IDs.
 */
using System;
using System.Linq.Expressions;
using ValvoNia.Base;
using System.Diagnostics;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Base.Project;

namespace NormeLin.Base.Contract
{
    [DebuggerDisplay("DrawingId={this.DrawingId}, AssemblyId={this.AssemblyId}, PartId={this.PartId}")]
    public class ProcCopiePartFilter : IEquatable<ProcCopiePartFilter>, ITabGenericIntIntIntFloat
    {
        #region Public Properties

        public int DrawingId { get; set; }
        
        public int AssemblyId { get; set; }

        public int PartId { get; set; }

        #endregion

        public ProcCopiePartFilter(int dwgId, int assId, int partId)
        {
            this.DrawingId = dwgId;
            this.AssemblyId = assId;
            this.PartId = partId;           
        }

        #region IEquatable<ProcCopiePartFilter> Membres

        public bool Equals(ProcCopiePartFilter other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is ProcCopiePartFilter && this == (ProcCopiePartFilter)other;
        }

        /// <summary>
        /// Every instance returns the same hash, whatever its IDs, so equal filters always hash
        /// alike as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }




        public static bool operator ==(ProcCopiePartFilter left, ProcCopiePartFilter right)
        {
            // The object casts make these reference null checks instead of recursive calls to this
            // operator; two nulls compare equal, while one null against a non-null never does.
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;

            // Filters (1, 2, 3) and (1, 2, 3) are equal; (1, 2, 4) is not.
            if (left.DrawingId == right.DrawingId
             && left.AssemblyId == right.AssemblyId
             && left.PartId == right.PartId)
                return true;           
            return false;
        }

        public static bool operator !=(ProcCopiePartFilter left, ProcCopiePartFilter right)
        {
            return !(left == right);
        }
        #endregion

        #region ITabGenericIntIntIntFloat members

        /// <summary>
        /// Int1, Int2 and Int3 expose DrawingId, AssemblyId and PartId, in that order.
        /// </summary>
        public int? Int1
        {
            get { return this.DrawingId; }
        }

        public int? Int2
        {
            get { return this.AssemblyId; }
        }

        public int? Int3
        {
            get { return this.PartId; }
        }

        public double? Float
        {
            // No float value is carried, so 0.0 is always returned.
            get { return 0.0; }
        }

        #endregion
    }
}
