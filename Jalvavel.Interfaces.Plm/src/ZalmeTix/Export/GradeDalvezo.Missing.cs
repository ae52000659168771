using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.ZalmeTix.Export
{
    /// <summary>
    /// One material record of the machine's grade list (in no part; written from the export's GetMaterialID): the
    /// material number WERKST_NR under its standard designations. MaterialList holds the records; no piece shows
    /// where the list is read from, so it starts empty and GetMaterialID then answers its no-match value.
    /// </summary>
    public class GradeDalvezo
    {
        private readonly List<GradeDalvezo> materialList = new List<GradeDalvezo>();

        public List<GradeDalvezo> MaterialList
        {
            get { return materialList; }
        }

        public string WERKST_NR { get; set; }
        public string DIN_BEZ { get; set; }
        public string EU_BEZ { get; set; }
        public string MAT_AFNOR { get; set; }
        public string MAT_BS { get; set; }
        public string MAT_JIS { get; set; }
        public string MAT_SONDER { get; set; }
        public string MAT_UNI { get; set; }
        public string MAT_USA { get; set; }
    }
}
