// Stand-in for ARsc34.Tool_Marking of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
namespace ARsc34
{
    public class Tool_Marking : Tool
    {
    }
}
