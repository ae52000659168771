/*
 * Holds an Actcut.ResourceManager.ICut3DMachine behind the wrapper's ICut3DMachine interface and
 * returns it untyped through InternalCutMachine, the same property name the 2D wrapper uses.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Actcut.ResourceManager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wrapper de ICut3DMachine
    /// </summary>
    internal class CutMachine3D : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICut3DMachine
    {
        private Actcut.ResourceManager.ICut3DMachine _cutMachine;

        public object InternalCutMachine
        {
            // Returned as object; a caller casts it back to ICut3DMachine to use it.
            get { return this._cutMachine; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="cutMachine"></param>
        public CutMachine3D(Actcut.ResourceManager.ICut3DMachine cutMachine)
        {
            this._cutMachine = cutMachine;
        }
    }
}
