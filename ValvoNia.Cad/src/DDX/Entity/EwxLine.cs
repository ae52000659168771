/*
 * Straight segment entity between two named points with optional notes, serialized as a Line
 * element; it also serves as the base of EwxArc.
 */
namespace ValvoNia.Cad.DDX.Entity
{
    class EwxLine
    {
        /// <summary>
        /// Fields are protected so that EwxArc's ToString can read the endpoints and notes
        /// directly.
        /// </summary>
        protected EwxPoint p0;
        public EwxPoint P0
        {
            get
            {
                return p0;
            }
            set
            {
                p0 = value;
            }
        }

        protected EwxPoint p1;
        public EwxPoint P1
        {
            get
            {
                return p1;
            }
            set
            {
                p1 = value;
            }
        }

        protected EwxNotes notes;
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


        public EwxLine()
        {
            p0 = new EwxPoint("P0", 0, 0, 0);
            p1 = new EwxPoint("P1", 0, 0, 0);
            notes = new EwxNotes();
        }

        public override string ToString()
        {
            string s = string.Format("<Line>{0}{1}",
                p0.ToString(),p1.ToString());
            // Unlike arcs and holes, notes here are appended without a surrounding Notes element.
            if (notes?.Count > 0)
                s += string.Format("{0}", notes.ToString());
            s += "</Line>";
            return s;
        }
    }
}
