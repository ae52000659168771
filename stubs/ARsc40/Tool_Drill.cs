// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
namespace ARsc40
{
    /// <summary>A drill: a tool with the tool it is derived from (whose post-processor parameters it follows).</summary>
    public class Tool_Drill : Tool
    {
        public Tool Parent { get; set; }
    }
}
