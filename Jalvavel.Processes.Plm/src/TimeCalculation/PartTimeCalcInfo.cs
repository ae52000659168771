/*
 * Holds the geometric and identifying data of one component for the time calculation. Each value
 * is set once through the constructor and then only read back through get-only properties, each
 * returning its private field. The parameterless constructor leaves every number at zero and the
 * name null.
 */
namespace Jalvavel.Processes.Plm.TimeCalculation
{
    /// <summary>
    /// // Classe che caratterizza le informazioni relative al componente necessarie al calcolo tempo
    /// </summary>
    public class PartTimeCalcInfo
    {
        #region Fields

        /// <summary>
        /// -1 is what ComId returns for an instance built with the parameterless constructor, since
        /// that constructor assigns nothing.
        /// </summary>
        private int comId = -1;
        private double pcePeriInt;
        private double pcePeriExt;
        private double pcePds;
        private double pceSur;
        private double pceLen;
        private double pceWdt;
        private string pceNam;
        #endregion

        #region Proprietà

        public double PcePeriInt => pcePeriInt;

        public double PcePeriExt => pcePeriExt;

        public double PcePds => pcePds;

        public double PceSur => pceSur;

        public double PceLen => pceLen;

        public double PceWdt => pceWdt;

        public string PceNam => pceNam;

        public int ComId => comId;

        #endregion

        #region Costruttori

        public PartTimeCalcInfo() { }

        /// <summary>
        /// Arguments are stored exactly as given, with no range or null check, so negative sizes or
        /// a null name are kept as passed.
        /// </summary>
        public PartTimeCalcInfo(double pcePeriInt, double pcePeriExt, double pcePds, double pceSur, double pceLen, double pceWdt, string pceNam, int comId)
        {
            this.pcePeriInt = pcePeriInt;
            this.pcePeriExt = pcePeriExt;
            this.pcePds = pcePds;
            this.pceSur = pceSur;
            this.pceLen = pceLen;
            this.pceWdt = pceWdt;
            this.pceNam = pceNam;
            this.comId = comId;
        }

        #endregion
    }
}
