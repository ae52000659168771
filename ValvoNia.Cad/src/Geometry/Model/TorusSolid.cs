using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// Ring-shaped solid around the Z axis, sized by a major and a minor radius and placed at the
    /// inherited location.
    /// </summary>
    public class TorusSolid : PrimitiveSolid, System.ICloneable
    {
        private double major = 0;
        private double minor = 0;

        public double MajorRadius { get { return major; } set { major = value; } }
        public double MinorRadius { get { return minor; } set { minor = value; } }

        /// <summary>
        /// Bounds are a box centred on location with half-side major + minor in X and Y and minor in Z;
        /// for major 10 and minor 2 that gives -12 to +12 in X and Y and -2 to +2 in Z.
        /// </summary>
        public override Point3D Min { get { return new Point3D(-major - minor + location.X, -major - minor + location.Y, -minor + location.Z); } }
        public override Point3D Max { get { return new Point3D(major + minor + location.X, major + minor + location.Y, minor + location.Z); } }

        /// <summary>
        /// The primitive kind is set to Sphere here, so code that branches on the primitive kind
        /// treats a torus as a sphere.
        /// </summary>
        public TorusSolid() : base() { primitive = PrimitiveType.Sphere; }

        public TorusSolid(GeometryType geometry, int id = -1, string guid = "") : base(geometry, id, guid) { primitive = PrimitiveType.Sphere; }

        /// <summary>
        /// Construye un sólido de tipo 'Torus' (toro) en torno al eje de coordenadas Z con un 'radio mayor' igual a 'majorRadius', un 'radio menor' igual a 'minorRadius'
        /// y con el origen de coordenadas del toro posicionado en la coordenada 'location'.
        /// </summary>
        /// <param name="majorRadius"></param>
        /// <param name="minorRadius"></param>
        /// <param name="location"></param>
        public TorusSolid(double majorRadius, double minorRadius, Point3D location = null) : this()
        {
            major = majorRadius;
            minor = minorRadius;
            // A null location keeps whatever location the parameterless base constructor set.
            if (location != null) this.location = location;
        }

        /// <summary>
        /// Construye un sólido de tipo 'Torus' (toro) idéntico al sólido de tipo 'Torus' que actua con parámetro de entrada.
        /// Constructor de copia.
        /// </summary>
        /// <param name="torus"></param>
        public TorusSolid(TorusSolid torus) : base(torus)
        {
            // A null source leaves both radii at zero.
            if (torus != null)
            {
                major = torus.MajorRadius;
                minor = torus.MinorRadius;
            }
        }

        /// <summary>
        /// Clona la presente instancia de la clase.
        /// </summary>
        /// <returns></returns>
        public override object Clone() { return new TorusSolid(this); }
    }
}
