namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Conversions between the stored metric values (millimetres, kilograms) and the imperial
    /// ones (inches, pounds). Only the conversions that this part's compiled files call are here
    /// yet.
    /// </summary>
    public static class ConversionFunctions
    {
        /// <summary>Millimetres in one inch.</summary>
        private const double MmPerInch = 25.4;

        /// <summary>Kilograms in one pound.</summary>
        private const double KgPerPound = 0.45359237;

        public static double MmToInches(this double mm)
        {
            return mm / MmPerInch;
        }

        public static double InchesToMm(this double inches)
        {
            return inches * MmPerInch;
        }

        /// <summary>
        /// Kilograms to pounds (the value shown to an imperial user).
        /// </summary>
        public static double SetWeight(this double kg)
        {
            return kg / KgPerPound;
        }

        /// <summary>
        /// Pounds back to kilograms (the value stored).
        /// </summary>
        public static double GetWeight(double pounds)
        {
            return pounds * KgPerPound;
        }
    }
}
