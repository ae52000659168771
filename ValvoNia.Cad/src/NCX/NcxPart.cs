using ValvoNia.Cad.NCX.Sections;

namespace ValvoNia.Cad.NCX
{
    /// <summary>
    /// Part estratta dai dati di un file NCX prodotto da altro sw cad/cam
    /// </summary>
    public class NcxPart
    {
        private NcxJob _Job;
        private NcxBar _Bar;


        public NcxJob Job { get => _Job; set => _Job = value; }
        public NcxBar Bar { get => _Bar; set => _Bar = value; }

        public NcxPart()
        {
            _Job = new NcxJob();
            _Bar = new NcxBar();
        }
    }
}
