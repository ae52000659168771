/*
 * Holds an Actcut.ResourceManager.ICutMachine behind the wrapper's ICutMachine interface and
 * returns it untyped; nothing else is done with it.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Actcut.ResourceManager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wrapper de ICutMachine
    /// </summary>
    internal class CutMachine : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.ICutMachine
    {
        private Actcut.ResourceManager.ICutMachine _cutMachine;

        public object InternalCutMachine
        {
            get { return this._cutMachine; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="cutMachine"></param>
        public CutMachine(Actcut.ResourceManager.ICutMachine cutMachine)
        {
            // The reference is kept as given, so a null machine yields a null InternalCutMachine
            // rather than an error.
            this._cutMachine = cutMachine;
        }
    }
}
