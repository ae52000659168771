/*
 * Carries an assembly and its preview graphics together as one argument object with settable
 * properties.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public class OrientAssemblyProcessRunArgs
    {
        public Assembly Assembly { get; set; }
        public Jalvavel.Graphics.ProjectPreviewObject Graphics { get; set; }

        /// <summary>
        /// Both parameters are optional and default to null, so either can be assigned later
        /// through the properties.
        /// </summary>
        public OrientAssemblyProcessRunArgs(Assembly assembly = null, Jalvavel.Graphics.ProjectPreviewObject graphics = null)
        {
            this.Assembly = assembly;
            this.Graphics = graphics;
        }
    }
}
