/*
 * Handler signature receiving the sender and a ProjectEntity, returning nothing.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Processes.Plm.Nesting
{
    public delegate void ProjectEntityCreatorEventHandler(object sender, ProjectEntity projectEntity);
}
