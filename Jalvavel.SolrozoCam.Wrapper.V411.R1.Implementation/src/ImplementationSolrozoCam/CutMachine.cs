/*
 * Wraps an Actcut resource cut machine as InterfaceSolrozoCam.ICutMachine. InternalCutMachine
 * returns the stored object as Object, or null when null was passed in.
 */
using System;
using ResourceManager = Actcut.ResourceManager;
using SolrozoCamWrapperInterface = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam
{
    internal class CutMachine : InterfaceSolrozoCam.ICutMachine
    {
        ResourceManager.ICutMachine cutMachine = null;
        public Object InternalCutMachine { 
            get {
                return cutMachine; 
            } 
        }

        public CutMachine(ResourceManager.ICutMachine cutMachine)
        {
            this.cutMachine = cutMachine;
        }
    }
}
