// FormSendToProductionManager.Missing.cs: written from its callers (no piece declares it).
// aaa is the delegate held in wrn, through which the preview's Invoke hands the built
// GraphicsObject to wsu on the UI thread (the same signature as wsu).
using Jalvavel.Graphics;

namespace Jalvavel.Forms.Plm.Production
{
    public sealed partial class FormSendToProductionManager
    {
        private delegate void aaa(GraphicsObject graphics);
    }
}
