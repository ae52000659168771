/*
 * Holds a fixed span from StartX to EndX, set once by the constructor, with no check that the
 * start comes before the end.
 */
namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
   public  class Zone
    {
        double startX;

        public double StartX
        {
            get { return startX; }
            
        }
        double endX;

        public double EndX
        {
            get { return endX; }
            
        }

        public Zone(double startX,double endX) {
            this.startX = startX;
            this.endX = endX;
        }
    }
}
