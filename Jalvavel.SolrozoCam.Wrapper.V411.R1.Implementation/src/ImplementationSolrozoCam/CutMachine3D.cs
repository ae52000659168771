/*
 * Wraps an Actcut resource 3D cut machine as InterfaceSolrozoCam.ICut3DMachine. InternalCutMachine
 * returns the stored object untyped, so callers cast it back to the 3D type.
 */
using System;
using ResourceManager = Actcut.ResourceManager;
using SolrozoCamWrapperInterface = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam
{
    internal class CutMachine3D : InterfaceSolrozoCam.ICut3DMachine
    {
        ResourceManager.ICut3DMachine cutMachine = null;
        public Object InternalCutMachine { 
            get {
                return cutMachine; 
            } 
        }

        public CutMachine3D(ResourceManager.ICut3DMachine cutMachine)
        {
            this.cutMachine = cutMachine;
        }
    }
}
