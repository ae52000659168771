/*
 * Provides small mutable index holders whose equality compares values rather than references:
 * Index wraps one integer and BiIndex an unordered pair. Both default to -1, route ==, != and
 * Equals(object) through their typed Equals, and return a constant hash code so that hashing
 * agrees with their value equality.
 */
using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Geometry
{
    [DebuggerDisplay("IND={this.ind}")]
    public class Index : IEquatable<Index>
    {
        private Int32 ind;

        public Int32 Ind
        {
            get { return ind; }
            set { ind = value; }
        }

        public Index()
        {
            // -1 marks an index that has not been assigned yet.
            this.ind = -1;
        }

        public Index(Int32 ind) : this()
        {
            this.ind = ind;
        }

        /// <summary>
        /// Two nulls are equal and a null against a non-null is unequal; the casts to object keep
        /// these checks from recursing into this operator.
        /// </summary>
        public static Boolean operator == (Index left, Index right)
        {
            if ((object)left == null && (object)right == null)
            {
                return true;
            }
            else if ((object)left == null)
            {
                return false;
            }
            else if ((object)right == null)
            {
                return false;
            }
            else
            {
                return left.Equals(right);
            }
        }

        public static Boolean operator != (Index left, Index right)
        {
            return !(left == right);
        }
       
        /// <summary>
        /// A constant hash stays consistent with Equals whatever Ind holds, even if Ind changes
        /// after the instance has been put into a hashed collection.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return 0;
        }

        public override Boolean Equals(Object other)
        {
            // A non-Index argument, including null, yields false before the cast runs.
            return (other is Index) && (this == (Index)other);
        }
        
        public Boolean Equals(Index other)
        {
            return other.Ind == ind;
        }
    }

    [DebuggerDisplay("IND1={this.ind1} | IND2={this.ind2}")]
    public class BiIndex : IEquatable<BiIndex>
    {
        private Int32 ind1;
        private Int32 ind2;

        public Int32 Ind1
        {
            get { return ind1; }
            set { ind1 = value; }
        }

        public Int32 Ind2
        {
            get { return ind2; }
            set { ind2 = value; }
        }

        public BiIndex()
        {
            // Both slots start at -1, meaning unassigned.
            this.ind1 = -1;
            this.ind2 = -1;
        }

        public BiIndex(Int32 ind1, Int32 ind2): this()
        {
            this.ind1 = ind1;
            this.ind2 = ind2;
        }

        public static Boolean operator == (BiIndex left, BiIndex right)
        {
            if ((object)left == null && (object)right == null)
            {
                return true;
            }
            else if ((object)left == null)
            {
                return false;
            }
            else if ((object)right == null)
            {
                return false;
            }
            else
            {
                return left.Equals(right);
            }
        }

        public static Boolean operator != (BiIndex left, BiIndex right)
        {
            return !(left == right);
        }
       
        public override Int32 GetHashCode()
        {
            // A constant keeps hashing consistent with the order-insensitive match below, where a
            // hash built from ind1 then ind2 would separate (2, 5) from (5, 2).
            return 0;
        }

        public override Boolean Equals(Object other)
        {
            return (other is BiIndex) && (this == (BiIndex)other);
        }
        
        public Boolean Equals(BiIndex other)
        {
            // Order does not matter: (2, 5) equals (5, 2), because the second test compares the
            // two pairs crossed.
            return (other.Ind1 == ind1 && other.Ind2 == ind2) || (other.Ind1 == ind2 && other.Ind2 == ind1);
        }
    }
}
