// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
namespace devDept.Eyeshot.Control
{
    public delegate void WorkspaceDrawForSelectionEntityDelegate(devDept.Graphics.RenderContextBase renderContext, devDept.Eyeshot.Entities.Entity entity);
}
