/*
 * Holds the web and flange angles of one part end; the time calculation fills one per end and
 * leaves zero where no break exists.
 */
namespace Jalvavel.Processes.Plm.TimeCalculation.Part.Xls
{
    public class XlsPartBreak
    {
        private double fWebAngle;
        private double fFlangeAngle;

        public double WebAngle
        {
            get { return fWebAngle; }
            set { fWebAngle = value; }
        }

        public double FlangeAngle
        {
            get { return fFlangeAngle; }
            set { fFlangeAngle = value; }
        }
    }
}
