/*
 * Wraps a Wpm.Implement.Manager context as InterfaceSolrozoCam.IContext and hands it back untyped
 * through InternalContext, so callers must cast it.
 */
using System;
using SolrozoWpmImplementManager = Wpm.Implement.Manager; 

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam
{
    internal class Context : InterfaceSolrozoCam.IContext
    {
        private SolrozoWpmImplementManager.IContext context = null;
        public Object InternalContext {
            get {
                return context;
            } 
        }

        public Context(SolrozoWpmImplementManager.IContext context)
        {
            this.context = context;
        }
    }
}
