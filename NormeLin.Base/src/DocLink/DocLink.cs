/*
 * Models document links. DocLink holds a company id, a document number and a start and end
 * revision. DocLinkCollection gathers them, can be searched by value, and can be streamed as
 * four-integer SqlDataRecord rows, the form SQL Server table-valued parameters take.
 * TabDocLinkKeys holds a table name and five keys, and compares and hashes them by value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

namespace NormeLin.Base.DocLink
{
    public partial class DocLink
    {
        #region PROPRETE

        private int _cpyId;
        public int CPY_ID
        {
            get
            {
                return _cpyId;
            }
            set
            {
                _cpyId = value;
            }
        }

        private int _docNum;
        public int DOC_NUM
        {
            get
            {
                return _docNum;
            }
            set
            {
                _docNum = value;
            }
        }

        private int _docRevStart;
        public int DOC_REV_START
        {
            get
            {
                return _docRevStart;
            }
            set
            {
                _docRevStart = value;
            }
        }

        private int _docRevEnd;
        public int DOC_REV_END
        {
            get
            {
                return _docRevEnd;
            }
            set
            {
                _docRevEnd = value;
            }
        }

        #endregion



        /// <summary>
        /// Stores the four values as given; no order between the start and end revisions is
        /// checked.
        /// </summary>
        public DocLink(int cpyId
                       , int docNum
                       , int docRevStart
                       , int docRevEnd)
        {
            this.CPY_ID = cpyId;
            this.DOC_NUM = docNum;
            this.DOC_REV_START = docRevStart;
            this.DOC_REV_END = docRevEnd;
        }

        /// <summary>
        /// Compares all four fields. It is an overload, not an override of Equals(object). A null
        /// item throws when its fields are read.
        /// </summary>
        public bool Equals(DocLink item)
        {
            return
                this.CPY_ID == item.CPY_ID &&
                this.DOC_NUM == item.DOC_NUM &&
                this.DOC_REV_START == item.DOC_REV_START &&
                this.DOC_REV_END == item.DOC_REV_END;
        }
    }

    public class DocLinkCollection : List<DocLink>, IEnumerable<SqlDataRecord>
    {
        #region method

        /// <summary>
        /// Explicit implementation, so it runs only when the collection is used as
        /// IEnumerable&lt;SqlDataRecord&gt;; a foreach over the list itself still yields DocLink
        /// items.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // One record is created and refilled for every item, so every yield returns the same
            // object. A consumer must read each record's values before advancing, because stored
            // references all end up showing the last item.
            var row = new SqlDataRecord(
                new SqlMetaData(global::ed.azm(240760), SqlDbType.Int),
                new SqlMetaData(global::ed.azm(240727), SqlDbType.Int),
                new SqlMetaData(global::ed.azm(240735), SqlDbType.Int),
                new SqlMetaData(global::ed.azm(240683), SqlDbType.Int));

            foreach (var item in this)
            {
                row.SetInt32(0, item.CPY_ID);
                row.SetInt32(1, item.DOC_NUM);
                // Ordinal 2 takes the end revision and ordinal 3 the start revision, the reverse
                // of the constructor's parameter order. The metadata declared above decides which
                // column receives each value.
                row.SetInt32(2, item.DOC_REV_END);
                row.SetInt32(3, item.DOC_REV_START);
                yield return row;
            }
        }

        /// <summary>
        /// The end revision comes before the start revision in the parameter list. Returns true at
        /// the first match by value, and false for an empty collection.
        /// </summary>
        public bool Contains(int cpyId, int docNum, int docRevEnd, int docRevStart)
        {
            // OfType skips null entries, which would otherwise throw when their fields are read.
            foreach (var item in this.OfType<DocLink>())
            {
                if (item.DOC_REV_END == docRevEnd &&
                    item.DOC_NUM == docNum &&
                    item.DOC_REV_START == docRevStart &&
                    item.CPY_ID == cpyId)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }

    [DebuggerDisplay("{TblName}, {Key1}, {Key2}, {Key3}, {Key4}, {Key5}")]
    public class TabDocLinkKeys : ITabDocLinkKeys, IEquatable<TabDocLinkKeys>
    {
        public string TblName { get; set; }
        public int Key1 { get; set; }
        public int Key2 { get; set; }
        public string Key3 { get; set; }
        public string Key4 { get; set; }
        public string Key5 { get; set; }

        /// <summary>
        /// Delegates to the == operator, so a null other gives false.
        /// </summary>
        public bool Equals(TabDocLinkKeys other)
        {
            return this == other;
        }
        public override bool Equals(Object other)
        {
            // The is test fails for null and for other types, so both give false.
            return other is TabDocLinkKeys && this == (TabDocLinkKeys)other;
        }
        public override int GetHashCode()
        {
            // Every instance gets the same hash code, so it stays consistent with the field-wise
            // equality even after a settable property changes. Hashed collections then resolve
            // every lookup through Equals.
            return 0;
        }
        public static bool operator ==(TabDocLinkKeys left, TabDocLinkKeys right)
        {
            // Two null references count as equal; a null against a non-null is unequal.
            if (object.ReferenceEquals(left, null) && object.ReferenceEquals(right, null)) return true;
            if (object.ReferenceEquals(left, null)) return false;
            if (object.ReferenceEquals(right, null)) return false;

            // Strings use ordinal, case-sensitive equality, and two null keys match. For example,
            // Key3 "A" against "a" is unequal.
            return
                left.TblName == right.TblName && 
                left.Key1 == right.Key1 &&
                left.Key2 == right.Key2 &&
                left.Key3 == right.Key3 &&
                left.Key4 == right.Key4 &&
                left.Key5 == right.Key5;
        }
        public static bool operator !=(TabDocLinkKeys left, TabDocLinkKeys right)
        {
            return !(left == right);
        }
    }

}
