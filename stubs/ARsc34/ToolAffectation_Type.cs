// Stand-in for ARsc34.ToolAffectation_Type of the CAM program's resource-editor automation API (no registry serves it); only the members
// the project calls.
namespace ARsc34
{
    public enum ToolAffectation_Type
    {
        ToolAffectation_Perimeter,
        ToolAffectation_Surface,
    }
}
