/*
 * Holds one text marking with its position, angle, text, Niv and CatProfile. No property has a
 * default, so the strings start as null.
 */
namespace Jalvavel.Interfaces.Plm.Pcs;

public class MarkingData
{
    public double X { get; set; }
    public double Y { get; set; }
    public double Angle { get; set; }
    public string Niv { get; set; }
    public string Text { get; set; }
    public string CatProfile { get; set; }
}
