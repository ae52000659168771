/*
 * Describes a repositioning step to a point (X, Y) with an extra Cr value that defaults to 0; the
 * base is tagged Repositioning, and GetDistance returns -1 as in the base class.
 */
namespace ElnoRa.ToolPath.File
{
    public class ToolPathRepositioning : ToolPathType
    {
        private double _Cr;

        public double Cr
        {
            get
            {
                return _Cr;
            }
            set
            {
                _Cr = value;
            }
        }

        public ToolPathRepositioning(double X, double Y, double Cr = 0) : base(ToolPathTypeLine.Repositioning)
        {
            this.X = X;
            this.Y = Y;
            this.Cr = Cr;
        }



        public override double GetDistance()
        {
            return -1;
        }
    }
}
