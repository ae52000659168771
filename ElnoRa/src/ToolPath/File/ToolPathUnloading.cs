/*
 * Describes an unloading step at a point (X, Y) with an integer Unlo that defaults to 0; the base
 * is tagged Unloading, and GetDistance returns -1 as in the base class.
 */
namespace ElnoRa.ToolPath.File
{
    public class ToolPathUnloading : ToolPathType
    {
        private int _Unlo;

        public int Unlo
        {
            get
            {
                return _Unlo;
            }
            set
            {
                _Unlo = value;
            }
        }

        public ToolPathUnloading(double X, double Y, int Unlo = 0) : base(ToolPathTypeLine.Unloading)
        {
            this.X = X;
            this.Y = Y;
            this.Unlo = Unlo;
        }



        public override double GetDistance()
        {
            return -1;
        }
    }
}
