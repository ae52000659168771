/*
 * Lists viewport toolbar buttons; each trailing comment gives that member's implicit integer
 * value, counting from zero.
 */
namespace ValvoNia.UI.Cad
{
    public enum ToolbarButton
    {
        Unknown, //0
        Refresh, //1
        Menu, //2
        Zoom,//3
        ZoomWindow, //4
        ZoomFit, //5
        Rotate,//6
        Pan, //7
        PartialPreview, //8
        View3D, //9
        Minimize, //10
    }
}
