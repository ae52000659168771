// acp: the delegate type of the bar nesting manager's preview field helper (FormImbricationManager.cs declares it; .13
// hands it with a nesting detail's graphics to the preview's Invoke, on the preview's thread). In no part; written from
// its callers (s34, imblin): a routine taking the graphics. No piece assigns helper, so that Invoke stops at run.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal delegate void acp(Jalvavel.Graphics.GraphicsObject graphics);
}
