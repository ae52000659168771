/*
 * A brushing step at one point (X, Y); GetDistance returns -1 instead of a length.
 */
namespace ElnoRa.ToolPath.File
{
    public class ToolPathBrushing : ToolPathType
    {
        public ToolPathBrushing(double X, double Y) : base(ToolPathTypeLine.Brushing)
        {
            this.X = X;
            this.Y = Y;
        }

        public override double GetDistance()
        {
            return -1;
        }
    }
}
