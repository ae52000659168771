/*
 * Wraps an Actcut nesting as InterfaceSolrozoCam.INesting and holds the object given to the
 * constructor. InternalNesting returns it untyped, so callers must cast it to
 * NestingManager.INesting.
 */
using System;
using SolrozoWpmImplementManager = Wpm.Implement.Manager;
using NestingManager = Actcut.NestingManager; 
using SolrozoCamWrapperInterface = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam
{
    internal class Nesting : InterfaceSolrozoCam.INesting
    {
        private NestingManager.INesting nesting = null;
        public Object InternalNesting
        {
            get
            {
                return nesting;
            }
        }

        public Nesting(NestingManager.INesting nesting)
        {
            this.nesting = nesting;
        }
    }
}
