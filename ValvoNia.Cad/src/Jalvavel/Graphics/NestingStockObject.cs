/*
 * Represents a nesting stock as a graphics object with one optional stock profile item and a
 * placement matrix. The item is exposed through Entities. Cloning deep-copies the item. Equality
 * compares the item and the matrix.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Array;
using System.Drawing;

namespace Jalvavel.Graphics
{
    [System.Diagnostics.DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public class NestingStockObject : GraphicsObject, ICloneable, IEquatable<NestingStockObject>
    {
        protected StockProfileItemGraphics stockProfileItem;
        protected Matrix stockMatrix;

        /// <summary>
        /// Builds a new list on every read, holding the stock profile item when one is set and
        /// empty otherwise, so changing the returned list never changes this object.
        /// </summary>
        public override List<EntityGraphics> Entities
        {
            get
            {
                var entities = new List<EntityGraphics>();
                if(stockProfileItem != null) entities.Add(stockProfileItem);
                return entities;
            }
        }
    
        public StockProfileItemGraphics StockProfileItem
        {
            get { return stockProfileItem; }
            set { stockProfileItem = value; }
        }
        public Matrix StockMatrix
        {
            get { return stockMatrix; }
            set { stockMatrix = value; }
        }
        /// <summary>
        /// Sets the type to NestingStock, leaves the profile item empty and starts the placement as
        /// a 4x4 identity matrix.
        /// </summary>
        public NestingStockObject()
        {
            type = ObjectType.NestingStock;
            StockProfileItem = null;
            StockMatrix = Matrix.Identity(4);
        }

        /// <summary>
        /// Chains to the default constructor first, so the type and identity matrix are set before
        /// the item is stored.
        /// </summary>
        public NestingStockObject(StockProfileItemGraphics stockProfileItem)
            : this()
        {
            this.stockProfileItem = stockProfileItem;
        }

        /// <summary>
        /// Clones the source's profile item, but takes the source's matrix by plain assignment
        /// rather than cloning it; a null item or matrix on the source is skipped.
        /// </summary>
        public NestingStockObject(NestingStockObject clone) : base(clone)
        {
            if(clone.StockProfileItem != null)
                StockProfileItem = (StockProfileItemGraphics)clone.StockProfileItem.Clone();
            if (clone.StockMatrix != null)
                StockMatrix = clone.StockMatrix;
        }

        public override Object Clone()
        {
            return new NestingStockObject(this);
        }

        public bool Equals(NestingStockObject other)
        {
            return this == other;
        }

        /// <summary>
        /// Any argument that is not a NestingStockObject, including null, gives false; otherwise
        /// this defers to the == operator.
        /// </summary>
        public override bool Equals(object other)
        {
            if(other is NestingStockObject) return this == (NestingStockObject)other;
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Two non-null objects are equal only when their StockProfileItem and StockMatrix both
        /// pass those types' own != checks. Two nulls are equal, and exactly one null is unequal.
        /// </summary>
        public static bool operator ==(NestingStockObject left, NestingStockObject right)
        {
            if(((object)left != null) && ((object)right != null))
            {
                if (left.StockProfileItem != right.StockProfileItem)
                    return false;
                if (left.StockMatrix != right.StockMatrix)
                    return false;
                return true;
            }
            if(((object)left != null) && ((object)right == null))
                return false;
            if(((object)left == null) && ((object)right != null))
                return false;
            return true;
        }
        public static bool operator !=(NestingStockObject left, NestingStockObject right)
        {
            return !(left == right);
        }

    }
}
