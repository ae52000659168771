/*
 * Point3D with a name, serialized as a self-closing Point element carrying the name and
 * coordinates.
 */
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.DDX.Entity
{
    class EwxPoint : Point3D
    {
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        string name;

        public EwxPoint(string name, double x, double y, double z) : base(x, y, z)
        {
            this.name = name;
        }

        public EwxPoint(string name, Point3D p)
            : this(name, p.X, p.Y, p.Z)
        {
          
        }

        /// <summary>
        /// Copies the vector's X, Y and Z as the point's coordinates, which is how axis directions
        /// are stored in references.
        /// </summary>
        public EwxPoint(string name, Vector3D v)
            : this(name, v.X, v.Y, v.Z)
        {
           
        }

        public override string ToString()
        {
            // Coordinates keep at most three decimals, so 1.23456 is written as 1.235.
            return string.Format("<Point Name=\"{0}\" X=\"{1}\" Y=\"{2}\" Z=\"{3}\" />",
                name, X.ToString("0.###"), Y.ToString("0.###"), Z.ToString("0.###"));
        }
    }
}
