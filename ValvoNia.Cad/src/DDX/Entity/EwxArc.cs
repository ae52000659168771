/*
 * Arc segment entity that extends a line's start and end points with a center and a clockwise
 * flag, and writes itself as an Arc element listing start, center and end points.
 */
namespace ValvoNia.Cad.DDX.Entity
{
    class EwxArc : EwxLine
    {
        private EwxPoint center;
        public EwxPoint Center
        {
            get
            {
                return center;
            }
            set
            {
                center = value;
            }
        }

        private bool cw;
        public bool CW
        {
            get
            {
                return cw;
            }
            set
            {
                cw = value;
            }
        }

        public EwxArc() : base()
        {
            center = new EwxPoint("C", 0, 0, 0);
            cw = true;
        }

        public override string ToString()
        {
            // Points come out in start, center, end order, then the flag as True or False;
            // inherited notes are wrapped in a Notes element only when there is at least one.
            string s = string.Format("<Arc> {0}{1}{2} <cw>{3}</cw>",
               p0.ToString(), center.ToString(), p1.ToString(), cw.ToString());
            if (notes?.Count > 0) 
                s += string.Format("<Notes>{0}</Notes>",notes.ToString());
            s += "</Arc>";

            return s;
        }
    }
}
