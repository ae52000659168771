// Stand-in for ActcutInterop.Tool_Drill of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
namespace ActcutInterop
{
    public class Tool_Drill : Tool
    {
        public double Diameter { get; set; }
    }
}
