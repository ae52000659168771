/*
 * Keeps a company's folding parameters as a list typed FoldingParameter, the type CompanyData uses
 * to find it among its children. It mirrors FeedbackTypes: copying clones each entry, equality
 * compares entries pairwise in order, and FindItem returns the first stored entry equal to the
 * given one.
 */
namespace ValvoNia.Cad.Cam3D.CompanyData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ValvoNia.Cad.Cam3D;

    public  class FoldingParameters: Cam3DList<FoldingParameter>, ICloneable, IEquatable<FoldingParameters>
    {

        /// <summary>
        /// Builds a new list from the collection on each read, so edits to the result do not reach
        /// the collection.
        /// </summary>
        public override List<FoldingParameter> Items
        {
            get
            {
                return new List<FoldingParameter>(this);
            }
        }

        public FoldingParameters()
            : base(ItemType.FoldingParameter)
        { }

        /// <summary>
        /// Adds a clone of each source entry, made through that entry's own Clone.
        /// </summary>
        public FoldingParameters(FoldingParameters clone)
            : base(clone)
        {
            int i = 0;
            while (i < clone.Count)
            {
                this.Add((FoldingParameter)clone[i].Clone());
                i++;
            }
        }

        public override object Clone()
        {
            return new FoldingParameters(this);
        }

        /// <summary>
        /// Null equals only null and two empty collections are equal. Otherwise the counts must
        /// match and entries are compared in order with the != operator of FoldingParameter; if
        /// that type declares no such operator, this is a reference comparison.
        /// </summary>
        public static bool operator ==(FoldingParameters left, FoldingParameters right)
        {
            if ((object)left == null || (object)right == null)
            {
                return (object)left == null && (object)right == null;
            }

            if (left.Items == null || right.Items == null)
            {
                return left.Items == null && right.Items == null;
            }

            if (left.Items.Count == 0 && right.Items.Count == 0)
            {
                return true;
            }

            if (left.Items.Count != right.Items.Count)
            {
                return false;
            }

            for (int i = 0; i < left.Items.Count; i++)
            {
                if (i >= right.Items.Count)
                {
                    return false;
                }

                if (left.Items[i] != right.Items[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static bool operator !=(FoldingParameters left, FoldingParameters right)
        {
            return !(left == right);
        }

        public bool Equals(FoldingParameters other)
        {
            return (this == other ? true : false);
        }

        public override bool Equals(object other)
        {
                return (other is FoldingParameters
                        ? this == (FoldingParameters)other
                        : false);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        
        /// <summary>
        /// Applies the == operator of FoldingParameter to each entry and returns the stored entry,
        /// or null when none matches; the enumerator is disposed in the finally block as a foreach
        /// loop would.
        /// </summary>
        public FoldingParameter FindItem(FoldingParameter foldingParam)
        {
            var findedItem = this.GetEnumerator();
            try
            {      
                while (findedItem.MoveNext())
                {
                    FoldingParameter foldingParam2 = (FoldingParameter)findedItem.Current;
                    if(foldingParam2 == foldingParam)
                    return foldingParam2;
                }
                return null;
            
            }
            finally
            {
                IDisposable disposable = findedItem as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
    }
}
