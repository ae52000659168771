/*
 * Holds two settable doubles, Precision and NurbsLength; the parameterless constructor sets their
 * defaults, and the setters store any value unchecked.
 */
namespace ValvoNia.Cad.Analyzer3D
{
    public class ToolingAnalyzerOptions
    {
        private double _precision;
        private double _nurbsLength;

        public double Precision { get => _precision; set => _precision = value; }
        public double NurbsLength { get => _nurbsLength; set => _nurbsLength = value; }

        public ToolingAnalyzerOptions()
        {
            _precision = 0.01;
            _nurbsLength = 3;
        }
    }
}
