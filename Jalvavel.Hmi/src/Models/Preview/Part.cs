/*
 * Holds a part's name, project, index (default 1) and two contour step arrays, segments and
 * innnerSegments, both initially empty rather than null.
 */
namespace Jalvavel.Hmi.Models.Preview
{
    public class Part
    {
        public string name { get; set; }
        public string project { get; set; }
        public int index { get; set; } = 1;
        public ContourSection[] segments { get; set; } = new ContourSection[0];
        public ContourSection[] innnerSegments { get; set; } = new ContourSection[0];
    }
}
