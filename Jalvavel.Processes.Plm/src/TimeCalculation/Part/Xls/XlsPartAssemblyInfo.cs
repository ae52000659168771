using System;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part.Xls
{
    public class XlsPartAssemblyInfo
    {
        private int fQuantity;
        private double fWeight;
        private String fProfileName;

        public int Quantity
        {
            get { return fQuantity; }
            set { fQuantity = value; }
        }

        public double Weight
        {
            get { return fWeight; }
            set { fWeight = value; }
        }

        public string ProfileName
        {
            get { return fProfileName; }
            set { fProfileName = value; }
        }
    }
}
