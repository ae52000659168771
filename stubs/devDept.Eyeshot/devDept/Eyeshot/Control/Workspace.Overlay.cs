// Stand-in for the devDept Eyeshot library, which no registry serves: the piece of the partial class
// Workspace where derived viewports paint over the scene.
namespace devDept.Eyeshot.Control
{
    public abstract partial class Workspace
    {
        /// <summary>Paints over the drawn scene; the stand-in draws no scene, so there is nothing under it.</summary>
        protected virtual void DrawOverlay(DrawSceneParams data)
        {
        }
    }
}
