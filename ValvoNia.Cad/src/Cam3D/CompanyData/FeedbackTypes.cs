/*
 * Keeps a company's feedback types as a list typed FeedbackType, the item type that CompanyData
 * searches for when it exposes this list. Copying clones each entry, and equality compares entries
 * in order by value. Three lookups walk the list and return the first stored entry that matches a
 * whole FeedbackType, a name or an order. Each lookup drives the enumerator by hand and disposes
 * it in a finally block, which behaves like a foreach loop.
 */
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.CompanyData
{
    public class FeedbackTypes : Cam3DList<FeedbackType>, ICloneable, IEquatable<FeedbackTypes>
    {
        /// <summary>
        /// Returns a fresh list copied from this collection on each access, so changing the
        /// returned list does not change the collection, and every read of Items inside the
        /// equality operator builds another copy.
        /// </summary>
        public override List<FeedbackType> Items
        {
            get
            {
                return new List<FeedbackType>(this);
            }
        }

        public FeedbackTypes()
            : base(ItemType.FeedbackType)
        { }

        /// <summary>
        /// Adds a clone of each source entry, so the copy does not share the FeedbackType instances
        /// it adds here with the source.
        /// </summary>
        public FeedbackTypes(FeedbackTypes clone)
            : base(clone)
        {
            int i = 0;
            while (i < clone.Count)
            {
                this.Add((FeedbackType)clone[i].Clone());
                i++;
            }
        }

        public override object Clone()
        {
            return new FeedbackTypes(this);
        }

        /// <summary>
        /// Null equals only null. An empty collection equals only another empty one, because the
        /// empty case falls through to the count check and the zero-length loop, which returns
        /// true. Otherwise the counts must match and entries are compared position by position with
        /// the FeedbackType value operator, so order matters.
        /// </summary>
        public static bool operator ==(FeedbackTypes left, FeedbackTypes right)
        {
            if ((object)left == null || (object)right == null)
            {
                if ((object)left != null)
                {
                    return false;
                }

                if ((object)right != null)
                {
                    return false;
                }

                return true;
            }

            if (left.Items == null || right.Items == null)
            {
                if (left.Items != null)
                {
                    return false;
                }

                if (right.Items != null)
                {
                    return false;
                }

                return true;
            }

            if (left.Items.Count == 0 || right.Items.Count == 0)
            {
                if (left.Items.Count != 0)
                {
                    return false;
                }

                if (right.Items.Count != 0)
                {
                    return false;
                }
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

        public static bool operator !=(FeedbackTypes left, FeedbackTypes right)
        {
            return !(left == right);
        }

        public bool Equals(FeedbackTypes other)
        {
            return (this == other ? true : false);
        }

        public override bool Equals(object other)
        {
            return (other is FeedbackTypes
                    ? this == (FeedbackTypes)other
                    : false);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Matches by value through the FeedbackType equality operator and returns the stored
        /// entry, not the argument. Null is returned when nothing matches, and a null argument only
        /// matches a null entry.
        /// </summary>
        public FeedbackType FindItem(FeedbackType feedbackType)
        {
            var findedItem = this.GetEnumerator();
            try
            {
                while (findedItem.MoveNext())
                {
                    FeedbackType feedbackType2 = (FeedbackType)findedItem.Current;
                    if (feedbackType2 == feedbackType)
                    return feedbackType2;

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

        /// <summary>
        /// Uses string equality, which is case-sensitive. A null name finds an entry whose Name is
        /// null, and when several entries share a name only the first is returned.
        /// </summary>
        public FeedbackType FindByName(string feedbackTypeName)
        {
            var findedItem = this.GetEnumerator();
            try
            {
                while (findedItem.MoveNext())
                {
                    FeedbackType feedbackType2 = (FeedbackType)findedItem.Current;
                    if (feedbackType2.Name == feedbackTypeName)
                    {
                        return feedbackType2;
                    }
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

        /// <summary>
        /// New entries default to order -1, so calling this with -1 returns the first entry whose
        /// order was never set.
        /// </summary>
        public FeedbackType FindByOrder(int feedbackTypeOrder)
        {
            var findedItem = this.GetEnumerator();
            FeedbackType feedbackType = null;
            try
            {      
                while (findedItem.MoveNext())
                {
                    FeedbackType feedbackType2 = (FeedbackType)findedItem.Current;
                    if(feedbackType2.Order == feedbackTypeOrder)
                    {
                        feedbackType = feedbackType2;
                        break;
                    }
                }
                return feedbackType;
            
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
