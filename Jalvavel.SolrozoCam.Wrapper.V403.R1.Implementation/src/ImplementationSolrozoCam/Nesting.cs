using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Nesting
    /// </summary>
    internal class Nesting : InterfaceSolrozoCam.INesting
    {
        /// <summary>
        /// Property
        /// </summary>
        private Actcut.NestingManager.INesting nesting;

        /// <summary>
        /// Get Internal Nesting
        /// </summary>
        public object InternalNesting => nesting;

        /// <summary>
        /// Create Entity Nesting
        /// </summary>
        /// <param name="nesting">Nesting</param>
        public Nesting(Actcut.NestingManager.INesting nesting)
        {
            // Stored as given, possibly null; InternalNesting returns this same Actcut nesting
            // typed as object, hiding the Actcut types.
            this.nesting = nesting ;
        }
    }
}
