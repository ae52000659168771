/*
 * Represents one node of a document's structure tree. It links to its parent and children by id
 * and to entities by position in the owning Gxf's Data list, and it also carries transform
 * matrices and attributes. A value of -1 marks an unset id or parent. GetEntities resolves the
 * positions through the GXF back-reference. The copy constructor and Clone produce a duplicate
 * whose Id is reset to -1.
 */
using ValvoNia.Cad.GXF.Section.Data;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.Base;

namespace ValvoNia.Cad.GXF.Section
{
    internal class StructureItem
        : ICloneable
    {
        private Gxf gxf;

        private int id;
        /// <summary>
        /// Entries are used as indexes into gxf.Data, not as entity ids (see GetEntities).
        /// </summary>
        private List<int> dataIds;
        private int parentId;
        private List<int> childrenIds;

        /// <summary>
        /// Each element is a two-dimensional array. Copies made by the copy constructor share these
        /// arrays rather than duplicating them.
        /// </summary>
        private List<double[,]> matrix;

        private Dictionary<string, object> attributes;

        public int Id 
        { 
            get { return id; } 
            set { id = value; } 
        }

        public int ParentId 
        { 
            get { return parentId; } 
            set { parentId = value; } 
        }

        public List<int> ChildrenIds 
        { 
            get { return childrenIds; } 
            set { childrenIds = value; } 
        }

        public List<int> DataIds 
        { 
            get { return dataIds; } 
            set { dataIds = value; } 
        }

        public List<double[,]> Matrix 
        { 
            get { return matrix; } 
            set { matrix = value; } 
        }
        
        public Dictionary<string, object> Attributes 
        { 
            get { return attributes; } 
            set { attributes = value; } 
        }

        [JsonIgnore]
        public Gxf GXF
        {
            get { return gxf; }
            set { gxf = value; }
        }

        public StructureItem()
        {
            id = -1;
            parentId = -1;
            dataIds = new List<int>();
            childrenIds = new List<int>();
            matrix = new List<double[,]>();
            attributes = new Dictionary<string, object>();
            gxf = null;
        }

        /// <summary>
        /// The Id is reset to -1 while the parent, children, data indexes and owner are carried
        /// over, so the copy has no id until one is assigned. The lists are new, but the matrix
        /// arrays and attribute values are shared with the source.
        /// </summary>
        public StructureItem(StructureItem clone)
        {
            id = -1;
            parentId = clone.ParentId;
            dataIds = new List<int>();
            dataIds.AddRange(clone.dataIds);
            childrenIds = new List<int>();
            childrenIds.AddRange(clone.ChildrenIds);
            matrix = new List<double[,]>();
            matrix.AddRange(clone.Matrix);
            attributes = new Dictionary<string, object>();
            foreach (var item in clone.Attributes)
            {
                attributes.Add(item.Key, item.Value);
            }
            gxf = clone.GXF;

        }

        /// <summary>
        /// Returns an empty list when the item has no owner, as for items built directly without
        /// setting GXF. Indexes past the end of Data are skipped: with three entities and DataIds
        /// [0, 2, 5], the result holds entities 0 and 2. A repeated index adds the same entity
        /// twice.
        /// </summary>
        public List<Entity> GetEntities()
        {
            var entities = new List<Entity>();

            if (null != gxf)
            {
                if (null != dataIds)
                {
                    if (dataIds.Count > 0)
                    {
                        if (null != gxf.Data)
                        {
                            foreach (var item in dataIds)
                            {
                                if (gxf.Data.Count > item)
                                {
                                    entities.Add(gxf.Data[item]);
                                }
                            }
                        }
                    }
                }
            }

            return entities;
        }

        /// <summary>
        /// This is ICloneable's untyped copy, so callers cast the result back to StructureItem.
        /// </summary>
        public object Clone()
        {
            return new StructureItem(this);
        }
    }
} // namespace ValvoNia.Cad.GXF.Section {
