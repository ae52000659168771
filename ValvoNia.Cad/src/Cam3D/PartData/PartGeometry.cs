/*
 * Wraps one CadGeometry of a part together with where it came from, a guid string and a
 * deformation type. The default constructor sets every field to its Unknown, empty or null state,
 * and the other constructors chain to it before filling in values. The copy constructor makes a
 * deep copy of the geometry. GetPart finds the owning part by walking up to the parent
 * PartGeometries collection.
 */
using ValvoNia.Cad.Geometry;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.PartData
{

    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Source={this.source}, Type={(geometry != null) ? geometry.Type : ValvoNia.Cad.Geometry.GeometryType.Unknown}, DeformationType={this.deformationType}]")]
    public class PartGeometry : Cam3DList<ICam3DItem>
    {
        private GeometrySource source;
        private string guid;
        private CadGeometry geometry;
        private GeometryDeformationType deformationType;

        public GeometrySource Source { get => source; set => source = value; }
        public string Guid { get => guid; set => guid = value; }
        public CadGeometry Geometry { get => geometry; set => geometry = value; }
        public GeometryDeformationType DeformationType { get => deformationType; set => deformationType = value; }

        public PartGeometry() : base(ItemType.PartGeometry)
        {
            geometry = null;
            source = GeometrySource.Unknown;
            guid = string.Empty;
            deformationType = GeometryDeformationType.Unknown;
        }
        public PartGeometry(GeometrySource source, CadGeometry geometry3D) : this()
        {
            this.source = source;
            this.geometry = geometry3D;
        }
        public PartGeometry(GeometrySource source, string guid, CadGeometry geometry3D) : this()
        {
            this.source = source;
            this.guid = guid;
            this.geometry = geometry3D;
        }
        public PartGeometry(PartGeometry clone) : base(clone)
        {
            source = clone.Source;
            deformationType = clone.deformationType;
            // Type and Id are set from the source after Clone, so the copy keeps both whatever
            // Clone itself carries over; a null source geometry leaves the copy's geometry null.
            if (clone.Geometry != null)
            {
                geometry = (CadGeometry)clone.Geometry.Clone();
                geometry.Type = clone.Geometry.Type;
                geometry.Id = clone.Geometry.Id;

            }
            // The copy constructor does not chain to the default constructor, so a null source
            // Guid stays null in the copy rather than becoming empty.
            if (clone.Guid != null)
            {
                guid = (string)clone.Guid.Clone();
            }
        }
        public override object Clone()
        {
            return new PartGeometry(this);
        }
        public ProjectStructure.Part GetPart()
        {
            if(ItemParent != null)
                return ((PartGeometries)ItemParent).GetPart();
            return null;
        }

    }
}
