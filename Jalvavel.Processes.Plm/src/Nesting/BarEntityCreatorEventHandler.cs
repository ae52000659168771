/*
 * Handler signature receiving the sender, a MefEntity and a BarEntity.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Processes.Plm.Nesting
{
    public delegate void BarEntityCreatorEventHandler(object sender, MefEntity mefEntity, BarEntity barEntity);
}
