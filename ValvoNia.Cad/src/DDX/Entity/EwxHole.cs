/*
 * Drilled-hole entity holding a position, diameter, depth, passing flag, notes and countersink
 * values, and serializing itself as a Hole element.
 */
namespace ValvoNia.Cad.DDX.Entity
{
    class EwxHole
    {
        private EwxPoint pos;
        public EwxPoint Pos
        {
            get
            {
                return pos;
            }
            set
            {
                pos = value;
            }
        }
        private double diam;
        public double Diam
        {
            get
            {
                return diam;
            }
            set
            {
                diam = value;
            }
        }
        private double depth;
        public double Depth
        {
            get
            {
                return depth;
            }
            set
            {
                depth = value;
            }
        }
        private bool passing;
        public bool Passing
        {
            get
            {
                return passing;
            }
            set
            {
                passing = value;
            }
        }
        private EwxNotes notes;
        public EwxNotes Notes
        {
            get
            {
                return notes;
            }
            set
            {
                notes = value;
            }
        }

        private double countersink_angle;
        public double Countersink_angle
        {
            get
            {
                return countersink_angle;
            }
            set
            {
                countersink_angle = value;
            }
        }

        private double countersink_depth;
        public double Countersink_depth
        {
            get
            {
                return countersink_depth;
            }
            set
            {
                countersink_depth = value;
            }
        }

        public EwxHole()
        {
            // Position defaults to a point named p0 at the origin and notes to an empty list, so
            // ToString can run before any property is set.
            pos = new EwxPoint("p0", 0, 0, 0);
            notes = new EwxNotes();
        }

        public override string ToString()
        {
            // Diameter and depth are written with at most three decimals, so 12.34567 becomes
            // 12.346 and 8.0 becomes 8; passing is written as True or False.
            string s = string.Format("<Hole>{0}<diameter>{1}</diameter><depth>{2}</depth><passing>{3}</passing>",
                pos.ToString(), diam.ToString("0.###"), depth.ToString("0.###"), passing.ToString());
            // Notes is null-checked, so setting the Notes property to null produces no Notes
            // element.
            if (notes?.Count > 0)
                s += string.Format("<Notes>{0}</Notes>", notes.ToString());
            s += "</Hole>";
            return s;
        }
    }
}
