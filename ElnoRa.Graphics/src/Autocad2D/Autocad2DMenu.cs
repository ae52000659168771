/*
 * Menu for the Autocad2D graphic control: after the base menu is built, the camera change-view,
 * advanced mode, debug mode and options entries stay visible only in debug-tech mode.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;

namespace ElnoRa.Graphics.Autocad2D;

public class Autocad2DMenu: GraphicMenu
{
    internal Autocad2DMenu(GraphicControl control): base(control){}
    
    public override void Build()
    {
        base.Build();
        mnuCommandsCameraChangeView.Visible = Variables.IsModeDebugTech;
        MnuMenuAdvancedMode.Visible = Variables.IsModeDebugTech;
        MnuMenuDebugMode.Visible = Variables.IsModeDebugTech;
        MnuOptions.Visible = Variables.IsModeDebugTech;
    }
}
