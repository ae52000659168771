namespace NormeLin.Plm.FabjobPi
{
    public partial class FabjobPi_Row
    {
        /// <summary>
        /// The kinds of a job's workstation figures (another version): Jalvavel.Processes.Plm's MultiTimeCalcProcess (082) sums
        /// the welding time of a job's rows of this kind before its computed machining time.
        /// </summary>
        public enum eMDT_WSC
        {
            Welding = 0, // chosen
        }
    }
}
