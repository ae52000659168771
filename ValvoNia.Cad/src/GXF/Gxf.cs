/*
 * Holds one GXF document in memory (a header, a flat entity list, structure tree items and labels)
 * and converts it to and from indented JSON with Json.NET. The constructor fills in the header and
 * starts every list empty. Items point back to their owning document through a GXF property.
 * FromJson sets that property on each parsed item, and code that resolves structure items to
 * entities depends on it.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.GXF
{
    [Serializable]
    internal class Gxf
    {
        private Section.Header header;
        private List<Section.Data.Entity> data;
        private List<Section.StructureItem> structure;
        private List<Section.Label> labels;

        public Section.Header Header 
        { 
            get { return header; } 
            set { header = value; }
        }

        public List<Section.Data.Entity> Data 
        { 
            get { return data; } 
            set { data = value; } 
        }

        public List<Section.StructureItem> Structure 
        { 
            get { return structure; } 
            set { structure = value; } 
        }

        public List<Section.Label> Labels 
        { 
            get { return labels; } 
            set { labels = value; } 
        }

        /// <summary>
        /// Content and modeler types go to the header. All three lists start empty rather than
        /// null, so callers can add items straight away.
        /// </summary>
        public Gxf(ContentType content = ContentType.Undefined, ModelerType modeler = ModelerType.Undefined)
        {
            header = new Section.Header(content, modeler);
            data = new List<Section.Data.Entity>();
            structure = new List<Section.StructureItem>();
            labels = new List<Section.Label>();
        }

        public string ToJson()
        {
            try
            {
                var json = JsonConvert.SerializeObject(this, Formatting.Indented);
                if (!string.IsNullOrEmpty(json)) return json;
            }
            catch
            {
                // A serializer failure and a null or empty result both surface as the same bare
                // JsonSerializationException, and the inner exception detail is not passed on.
                throw new JsonSerializationException();
            }

            throw new JsonSerializationException();
        }

        public static Gxf FromJson(string json)
        {
            try
            {
                // A JSON text holding only the literal null deserializes to null, which the next
                // line rejects.
                var obj = JsonConvert.DeserializeObject(json, typeof(Gxf));
                if (null == obj) throw new JsonSerializationException();
                if (!(obj is Gxf)) throw new JsonSerializationException();
                var entity = obj as Gxf;

                // Labels and structure items mark GXF with JsonIgnore, so parsed items arrive with
                // no owner. These loops link each item back to this document. A list missing from
                // the JSON is left null and skipped.
                if ((null != entity.Data) && (entity.data.Count > 0))
                {
                    foreach (var item in entity.Data)
                    {
                        item.GXF = entity;
                    }
                }

                if ((null != entity.Structure) && (entity.Structure.Count > 0))
                {
                    foreach (var item in entity.Structure)
                    {
                        item.GXF = entity;
                    }
                }

                if ((null != entity.labels) && (entity.labels.Count > 0))
                {
                    foreach (var item in entity.labels)
                    {
                        item.GXF = entity;
                    }
                }

                return entity;

            }
            catch
            {
                // Errors from parsing and from the linking loops are all rethrown as one empty
                // JsonSerializationException.
                throw new JsonSerializationException();
            }

            throw new JsonSerializationException();
        }

    }
}
