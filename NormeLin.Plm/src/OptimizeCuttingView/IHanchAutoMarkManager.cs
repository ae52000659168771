/*
 * Maps a Cam3D part row manager to a CCam once Load has taken an optimize-cutting table; the
 * delegate type carries the same mapping.
 */
using ValvoNia.Cad.Cam;
using NormeLin.Plm.Cam3D;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public delegate CCam CamFromManager(Cam3DPartRowManager item);
    public interface IHanchAutoMarkManager
    {
        bool IsLoaded { get; }
        void Load(OptimizeCuttingViewTable optimizeCuttingViewTable);
        void Unload();
        CCam CamFromManager(Cam3DPartRowManager item);
    }
}
