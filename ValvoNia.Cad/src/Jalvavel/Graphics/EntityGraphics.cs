/*
 * Holds an entity's graphics as at most one item per GraphicsType, together with an id, an entity
 * kind and error state. Items enter through AddItem, which numbers them by insertion count, and
 * are read back either by GraphicsType or by the type of their graphics data. Equality compares
 * the item kinds and the BinaryData bytes of each item except PartCadFile ones, and
 * ComputeBinaries is what writes those bytes. The copy constructor clones every item, and Dispose
 * drops the dictionary and the error text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;

namespace Jalvavel.Graphics
{
    [DebuggerDisplay("Type={this.type}, NbItems={this.graphicsItems.Count}, ErrorType={this.errorType}")]
    public abstract class EntityGraphics : ICloneable, IDisposable, IEquatable<EntityGraphics>
    {
        #region Properties/Fields

        protected int id;

        protected EntityType type;

        protected Dictionary<GraphicsType, GraphicsItem> graphicsItems;

        protected EntityErrorType errorType;
        protected string errorDetails;

        public int Id { get { return id; } set {id = value; } }

        public EntityType Type { get { return type; } }
        public Dictionary<GraphicsType, GraphicsItem> GraphicsItems { get { return graphicsItems; } set { graphicsItems = value; } }

        public EntityErrorType ErrorType { get { return errorType; } set { errorType = value; } }

        public string ErrorDetails { get { return errorDetails; } set { errorDetails = value; } }

        #endregion Properties/Fields

        #region Constructors
        /// <summary>
        /// Class constructor.
        /// </summary>
        public EntityGraphics()
        {

            // These defaults mark an entity with no assigned id (-1), an unknown kind, no items
            // and no error; the copy constructor runs them first and then overwrites them.
            id = -1;
            type = EntityType.Unknown;

            graphicsItems = new Dictionary<GraphicsType, GraphicsItem>();

            errorType = EntityErrorType.None;
            errorDetails = string.Empty;
        }
        public EntityGraphics(EntityGraphics clone) : this()
        {
            id = clone.Id;
            type = clone.Type;
            

            errorType = clone.ErrorType;
            // If the source text is null, errorDetails keeps the string.Empty that this() set.
            if (clone.ErrorDetails != null) errorDetails = (string)clone.ErrorDetails.Clone();

            // Each item is cloned so the copy shares no GraphicsItem with its source; a null
            // source dictionary leaves the empty one created by this().
            if (clone.GraphicsItems != null)
            {
                graphicsItems = new Dictionary<GraphicsType, GraphicsItem>();

                foreach (GraphicsType k in clone.GraphicsItems.Keys)
                {
                    graphicsItems.Add(k, (GraphicsItem)clone.GraphicsItems[k].Clone());
                }
            }
        }

        #endregion Constructors

        #region Methods

        public virtual void Dispose()
        {
            // After this, GetItem returns null, GetHashCode returns 0 and operator == treats the
            // entity like any other without a dictionary.
            graphicsItems = null;

            errorDetails = null;
        }

        /// <summary>
        /// Recherche de l'item par son type
        /// </summary>
        public GraphicsItem GetItem(GraphicsType type)
        {
            if (graphicsItems != null && graphicsItems.ContainsKey(type)) return graphicsItems[type];
            return null;
        }

        public List<GraphicsItem> GetItems(GraphicsDataType type)
        {
            List<GraphicsItem> l = new List<GraphicsItem>();
            foreach (GraphicsItem item in graphicsItems.Values)
            {
                if (item.GraphicsData != null && item.GraphicsData.Type == type) l.Add(item);
            }

            // When nothing matches, the method returns null rather than an empty list, so callers
            // must test for null.
            if (l.Count > 0) return l;
            return null;
        }

        public void AddItem(GraphicsItem item)
        {
            if (item != null)
            {
                // Set order property
                int ct = GraphicsItems.Count;
                item.Order = ct;

                // Add to dictionnary
                if (!GraphicsItems.ContainsKey(item.GraphicsType))
                {
                    GraphicsItems.Add(item.GraphicsType, item);
                }
            }
        }

        protected internal void ComputeBinaries()
        {
            if (graphicsItems != null && graphicsItems.Count > 0)
            {
                foreach (GraphicsType k in graphicsItems.Keys)
                {
                    // WriteBinaryData(true) refreshes each item's BinaryData, which are the bytes
                    // operator == compares.
                    if (graphicsItems[k] != null) graphicsItems[k].WriteBinaryData(true);
                }
            }
        }

        public virtual object Clone()
        {
            // The base returns null; copying is left to overrides.
            return null;
        }

        public bool Equals(EntityGraphics other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is EntityGraphics && this == (EntityGraphics)other;
        }

        public override int GetHashCode()
        {
            // Hash built from the item kinds only, so entities equal under == share a hash.
            if (graphicsItems == null) return 0;
            int hash = graphicsItems.Count;
            foreach (GraphicsType k in graphicsItems.Keys) hash ^= k.GetHashCode();
            return hash;
        }

        public static bool operator ==(EntityGraphics left, EntityGraphics right)
        {
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;

            if (left.GraphicsItems == null && right.GraphicsItems == null) return true;
            if (left.GraphicsItems == null && right.GraphicsItems != null) return false;
            if (left.GraphicsItems != null && right.GraphicsItems == null) return false;

            // Two empty dictionaries are equal. Otherwise the counts must match, so that finding
            // every left key in right proves both sides hold the same set of kinds.
            if (left.GraphicsItems.Count == 0 && right.GraphicsItems.Count == 0) return true;
            if (left.GraphicsItems.Count != right.GraphicsItems.Count) return false;

            foreach (GraphicsType k in left.GraphicsItems.Keys)
            {
                if (right.GraphicsItems.ContainsKey(k))
                {
                    // PartCadFile items only need to be present on both sides; for example, two
                    // entities with the same kinds whose PartCadFile bytes differ still compare
                    // equal.
                    if (k != GraphicsType.PartCadFile && !ValvoNia.Base.Tools.CompareFunctions.CompareByte(left.GraphicsItems[k].BinaryData, right.GraphicsItems[k].BinaryData)) return false;
                }
                else return false;
            }

            return true;
        }

        public static bool operator !=(EntityGraphics left, EntityGraphics right)
        {
            return !(left == right);
        }

        #endregion Methods
    }
}
