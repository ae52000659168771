/*
 * Pairs a Part with three numbers, x, y and t, and holds no logic.
 */
namespace Jalvavel.Hmi.Models.Preview
{
    public class NestedPart
    {
        public double x { get; set; }
        public double y { get; set; }
        public double t { get; set; }
        public Part part { get; set; }
    }
}
