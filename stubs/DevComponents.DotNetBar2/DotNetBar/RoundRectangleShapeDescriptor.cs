// Stand-in for DevComponents.DotNetBar.RoundRectangleShapeDescriptor of the DevComponents DotNetBar control library
// (not served by any registry): a rounded-rectangle outline with its corner radius.
namespace DevComponents.DotNetBar
{
    public class RoundRectangleShapeDescriptor : ShapeDescriptor
    {
        public RoundRectangleShapeDescriptor(int cornerSize)
        {
            CornerSize = cornerSize;
        }

        public int CornerSize { get; set; }
    }
}
