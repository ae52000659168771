// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
namespace ARsc40
{
    /// <summary>A tool as its class lists it: the tool, and the name and description it has there.</summary>
    public class ToolPlace
    {
        public Tool Tool { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
