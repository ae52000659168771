/*
 * A mutable holder pairing an ExtrudedSolid with a PartPlane and a ToolingSolidType value. Every
 * constructor starts from no solid, type None and plane Unknown, and the overloads then overwrite
 * plane and type with their arguments.
 */
using ValvoNia.Cad.Cam3D;
using Jalvavel.Graphics.Solids;

namespace ValvoNia.Cad.Graphics
{
    public class ToolingSolid
    {
        private ExtrudedSolid _Solid;
        public ExtrudedSolid Solid
        {
            get { return _Solid; }
            set { _Solid = value; }
        }

        private PartPlane _Plane;
        public PartPlane Plane
        {
            get { return _Plane; }
            set { _Plane = value; }
        }

        private ToolingSolidType _Type;
        public ToolingSolidType ToolingType
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public ToolingSolid()
        {
            _Solid = null;
            _Type = ToolingSolidType.None;
            _Plane = PartPlane.Unknown;
        }

        public ToolingSolid(PartPlane plane):this()
        {
            _Plane = plane;

        }
        /// <summary>
        /// Chaining to the parameterless constructor keeps the solid null, so it has to be supplied
        /// later through Solid.
        /// </summary>
        public ToolingSolid(PartPlane plane,ToolingSolidType toolingType) : this()
        {
            _Type = toolingType;
            _Plane = plane;
        }
    }
}
