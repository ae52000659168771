/*
 * Keeps the ProductionFeedback entries of a production and finds them by drawing, assembly and
 * part ids. Items hands out a fresh copy of the list, and Clone deep-copies the entries through
 * the copy constructor. The three FindByIds overloads pick out entries at drawing, assembly or
 * part level. Each returns null instead of an empty list when nothing matches.
 */
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Production
{
    public class ProductionFeedbacks : Cam3DList<ProductionFeedback>
    {
        #region Properties

        #region Items
        /// <summary>
        /// Each get builds a new list from the current entries. Adding to or removing from the
        /// result leaves this collection unchanged, but the entries themselves are shared.
        /// </summary>
        public override List<ProductionFeedback> Items
        {
            get { return new List<ProductionFeedback>(this); }
        }
        #endregion

        #endregion


        #region Constructors
        public ProductionFeedbacks()
            : base(ItemType.ProductionFeedback)
        { }

        public ProductionFeedbacks(ProductionFeedbacks clone)
            : base(clone)
        {
            // The entries added here are clones of the source's entries, not the same objects.
            for (int i = 0; i < clone.Count; ++i)
                Add((ProductionFeedback)clone[i].Clone());
        }
        #endregion


        #region Methods

        #region Override Object Clone

        public override object Clone()
        {
            return new ProductionFeedbacks(this);
        }
        #endregion

        #region Find

        /// <summary>
        /// Matches drawing-level entries only, so assemblyId and partId must both be -1. For
        /// example, an entry with drawing 3, assembly 7 and part -1 is not returned by
        /// FindByIds(3), but it is returned by FindByIds(3, 7).
        /// </summary>
        public List<ProductionFeedback> FindByIds(int drawingId)
        {
            List<ProductionFeedback> list = new List<ProductionFeedback>();
            foreach (ProductionFeedback feedback in this)
            {
                if (feedback.PartId == -1 && feedback.DrawingId == drawingId && feedback.AssemblyId == -1)
                    list.Add(feedback);
            }

            return list.Count > 0 ? list : null;
        }

        public List<ProductionFeedback> FindByIds(int drawingId, int assemblyId)
        {
            List<ProductionFeedback> list = new List<ProductionFeedback>();
            foreach (ProductionFeedback feedback in this)
            {
                if (feedback.PartId == -1 && feedback.DrawingId == drawingId && feedback.AssemblyId == assemblyId)
                    list.Add(feedback);
            }

            return list.Count > 0 ? list : null;
        }

        /// <summary>
        /// Unlike the two shorter overloads, this one forces no id to -1. So FindByIds(3, 7, -1)
        /// returns the same entries as FindByIds(3, 7).
        /// </summary>
        public List<ProductionFeedback> FindByIds(int drawingId, int assemblyId, int partId)
        {
            List<ProductionFeedback> list = new List<ProductionFeedback>();
            foreach (ProductionFeedback feedback in this)
            {
                if (feedback.DrawingId == drawingId && feedback.AssemblyId == assemblyId && feedback.PartId == partId)
                    list.Add(feedback);
            }

            return list.Count > 0 ? list : null;
        }
        #endregion

        #endregion
    }
}
