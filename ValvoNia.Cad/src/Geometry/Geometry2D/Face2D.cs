/*
 * Holds a planar face as one outer boundary path plus a list of inner paths, serialized to XML
 * with the outline before the inner list. Clone and Round each handle the outline and then every
 * inner path, skipping whichever reference is null.
 */
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    [Serializable]
    [XmlRoot("Face2D")]
    public class Face2D : ICloneable
    {
        protected Path2D outline;
        protected List<Path2D> inlines;

        [XmlElement("Outline", Order = 0)]
        public Path2D Outline
        {
            get => outline;
            set => outline = value;
        }

        [XmlArray("Inlines", Order = 1)]
        public List<Path2D> Inlines
        {
            get => inlines;
            set => inlines = value;
        }

        public Face2D()
        {
            outline = new Path2D();
            inlines = new List<Path2D>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so Inlines starts as an empty list.
        /// </summary>
        public Face2D(Path2D outline) : this()
        {
            this.outline = outline;
        }

        public Face2D(Path2D outline, List<Path2D> inlines) : this()
        {
            this.outline = outline;
            // The caller's list reference is stored directly, so later changes to that list show
            // up in this face.
            this.inlines = inlines;
        }

        public virtual object Clone()
        {
            // MemberwiseClone copies only references; the steps below replace them with path
            // clones so the copy shares no paths with this face.
            Face2D clone = (Face2D)MemberwiseClone();

            if (outline != null)
                clone.Outline = (Path2D)outline.Clone();
            if (inlines != null)
            {
                // A null inlines list stays null in the clone.
                clone.Inlines = new List<Path2D>();
                foreach (Path2D thisLine in inlines)
                    clone.Inlines.Add((Path2D)thisLine.Clone());
            }

            return clone;
        }
        
        /// <summary>
        /// Passes the same precision to the outline and to each inner path.
        /// </summary>
        public void Round(double precision)
        {
            if (outline != null)
                outline.Round(precision);

            if (inlines != null && inlines.Count > 0)
                foreach (Path2D path in inlines)
                    path.Round(precision);
        }
    }
}
