using ElnoRa;
using NormeLin;
using NormeLin.Plm.Ship.Shipment;

namespace Jalvavel.Forms.Plm.Analysis
{
    internal partial class BuildShipAnalysisColumns
    {
    }
}
