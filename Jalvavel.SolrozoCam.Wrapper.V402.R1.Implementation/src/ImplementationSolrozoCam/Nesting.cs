/*
 * Holds an Actcut.NestingManager.INesting behind the wrapper's INesting interface and returns it
 * untyped; nothing else is added.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Actcut.NestingManager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wrapper de INesting
    /// </summary>
    internal class Nesting : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting
    {
        private Actcut.NestingManager.INesting _nesting;

        public object InternalNesting
        {
            get { return this._nesting; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="nesting"></param>
        public Nesting(Actcut.NestingManager.INesting nesting)
        {
            // Kept as given, null included; no other member assigns it, so the wrapped nesting
            // never changes.
            this._nesting = nesting;
        }
    }
}
