/*
 * Wraps a blueprint event record, exposing its columns as object-typed properties over Row and
 * composing a text summary of the revision change it records.
 */
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using NormeLin.Base;
using ZalneBex.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.BlueprintEvent
{
    public class BlueprintEvent_Row : Row
    {
        /// <summary>
        /// BPE_ID has only a getter; every other column can be set.
        /// </summary>
        public object BPE_ID
        {
            get { return this[lm.iwe(1926789)]; }
        }
        public object BPR_ID
        {
            get { return this[lm.iwe(1927922)]; }
            set { this[lm.iwe(1927881)] = value; }
        }

        public object BPE_PRC
        {
            get { return this[lm.iwe(1927872)]; }
            set { this[lm.iwe(1927896)] = value; }
        }

        public object BPE_TYP
        {
            get { return this[lm.iwe(1927819)]; }
            set { this[lm.iwe(1927811)] = value; }
        }

        public object BPE_CMT
        {
            get { return this[lm.iwe(1927826)]; }
            set { this[lm.iwe(1927786)] = value; }
        }

        public object BST_ID_FROM
        {
            get { return this[lm.iwe(1927778)]; }
            set { this[lm.iwe(1927806)] = value; }
        }

        public object BST_ID_TO
        {
            get { return this[lm.iwe(1927754)]; }
            set { this[lm.iwe(1927771)] = value; }
        }

        public object BPE_REV_FROM
        {
            get { return this[lm.iwe(1928673)]; }
            set { this[lm.iwe(1928702)] = value; }
        }

        public object BPE_REV_TO
        {
            get { return this[lm.iwe(1928612)]; }
            set { this[lm.iwe(1928639)] = value; }
        }

        /// <summary>
        /// Picks one of three formats. A from-revision of -1 yields a text with only the new
        /// revision, so -1 to 0 gives the first format with 0. Equal revisions such as 2 and 2 give
        /// the single-value format with 2, and 2 to 3 gives the two-value format with 2 and 3.
        /// BPE_REV_TO is read again only after the -1 check.
        /// </summary>
        public string RevisionSummary
        {
            get
            {
                var revOld = BPE_REV_FROM.ToInt32();
                if (revOld == -1) return string.Format(lm.iwe(1928586), BPE_REV_TO.ToInt32());
                var revNew = BPE_REV_TO.ToInt32();
                return revOld == revNew ? string.Format(lm.iwe(1928576), revOld) : string.Format(lm.iwe(1928483), revOld, revNew);
            }
        }

        public BlueprintEvent_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public BlueprintEvent_Row(DataTable dt) : base(dt)
        {
        }
    }
}
