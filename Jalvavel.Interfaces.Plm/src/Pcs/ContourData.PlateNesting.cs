/*
 * Holds one contour point as X and Y coordinates with a Niv string.
 */
namespace Jalvavel.Interfaces.Plm.Pcs;

public class ContourData
{
    public double X { get; set; }
    public double Y { get; set; }
    public string Niv { get; set; }
}
