// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
namespace ARsc40
{
    /// <summary>A milling tool.</summary>
    public class Tool_Milling : Tool
    {
    }
}
