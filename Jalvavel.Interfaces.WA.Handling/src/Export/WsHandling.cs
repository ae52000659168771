/*
 * Represents a workstation entry on a handling path, adding a rank and a parent id to the base
 * workstation, with value equality and deep cloning. The copy constructor backs Clone, and the ==
 * operator backs both Equals overloads, so equality is defined in one place. Equality looks only
 * at WsId, Name, ParentId and Rank; the image and the operations play no part in it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Serialization;

using Jalvavel.Interfaces.WA.Handling.PathSelector;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    [DebuggerDisplay("{this.DebuggerDisplay,nq}")]
    internal class WsHandling : Workstation, IEquatable<WsHandling>, ICloneable
    {
        #region Properties

        internal string DebuggerDisplay =>
            $"{this.Id} {this.Rank} {this.ParentId} {this.WsId} {this.Name}";

        public int Rank { get; set; }

        public int ParentId { get; set; }

        #endregion Properties

        #region Constructors

        public WsHandling()
        {
        }

        /// <summary>
        /// Builds an independent copy: the image is cloned and each operation is recreated from its
        /// name and time, so adding time to the copy's operations leaves the source unchanged. The
        /// source's Image must not be null, since Clone is called on it directly.
        /// </summary>
        public WsHandling(WsHandling source)
        {
            this.Name = source.Name;
            this.Image = source.Image.Clone() as Image;
            this.Rank = source.Rank;
            this.ParentId = source.ParentId;
            this.WsId = source.WsId;

            foreach (var operation in source)
            {
                var op = new Operation
                {
                    Name = operation.Name,
                    Time = operation.Time
                };
                this.Add(op);
            }
        }

        #endregion Constructors

        #region IEquatable implementation

        public bool Equals(WsHandling other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is WsHandling && this == (WsHandling) other;
        }

        /// <summary>
        /// A constant hash keeps equal instances hashing alike even though the compared fields are
        /// mutable.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public static bool operator ==(WsHandling left, WsHandling right)
        {
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
            {
                return true;
            }
            if (ReferenceEquals(left, null))
            {
                return false;
            }
            if (ReferenceEquals(right, null))
            {
                return false;
            }
            // Names are compared with the invariant culture and the comparison is case-sensitive,
            // so names that differ only in case make the instances unequal.
            if (left.WsId == right.WsId && string.Compare(left.Name, right.Name, StringComparison.InvariantCulture) == 0 &&
                left.ParentId == right.ParentId && left.Rank == right.Rank)
            {
                return true;
            }

            return false;
        }

        public static bool operator !=(WsHandling left, WsHandling right)
        {
            return !(left == right);
        }

        #endregion IEquatable implementation

        #region ICloneable implementation

        public object Clone()
        {
            return new WsHandling(this);
        }

        #endregion ICloneable implementation
    }
}
