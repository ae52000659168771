/*
 * Holds label entries in a collection keyed by their order value. Each entry carries an order
 * value, an id fixed at construction, two keys that default to DBNull and a list of strings.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

#endregion

namespace Jalvavel.Edition
{
    [DebuggerDisplay("Ord={this.Ord}, Id={this.Id}")]
    public class LabelEntity
    {
        /// <summary>
        /// -1 marks an entry with no order set yet.
        /// </summary>
        private int ord = -1;
        public int Ord
        {
            get { return ord; }
            set { ord = value; }
        }

        private int id = -1;
        public int Id { get { return id; } }

        private object keydiId = DBNull.Value;
        public object KeydiId { get { return keydiId; } set { keydiId = value; } }

        private object keyriId = DBNull.Value;
        public object KeyriId { get { return keyriId; } set { keyriId = value; } }

        /// <summary>
        /// The list is created once and exposed read-only as BradavanCle, so callers change its
        /// contents but cannot replace it.
        /// </summary>
        private List<string> _source = new List<string>();

        public List<string> BradavanCle { get { return _source; } }

        public LabelEntity(int ord, int id)
        {
            this.ord = ord;
            this.id = id;
        }
    }

    public class LabelEntityList : KeyedCollection<int, LabelEntity>
    {
        #region constructeurs
        public LabelEntityList()
        {

        }

        #endregion

        #region protected methods

        /// <summary>
        /// Ord must be unique within a list. Changing Ord on an entry already in the list leaves it
        /// stored under its old key.
        /// </summary>
        protected override int GetKeyForItem(LabelEntity item)
        {
            return item.Ord;
        }

        #endregion
    }
}
