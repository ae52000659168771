using System;
using Jalvavel.DorviLia.Loader;

namespace Jalvavel.SolrozoCam.Loader
{
    /// <summary>
    ///   The base of the SolrozoCam loaders: DorviLiaRemotingBase under the product's former name. The
    ///   wrapper members are called with their arguments listed one by one.
    /// </summary>
    public class SolrozoCamRemotingBase : DorviLiaRemotingBase
    {
        /// <summary>
        ///   The wrapper object SolrozoCamRemotingAgi sends parts, plates and nestings to (chosen: nothing in the
        ///   tree names it).
        /// </summary>
        public const string solrozoCamType = "DorviLiaAgiManager";

        /// <summary>
        ///   The wrapper object SolrozoCamRemotingAgi runs Optimize on: the nesting manager, which holds Optimize in
        ///   the wrappers of the tree (048, 040 ...).
        /// </summary>
        public const string solrozoCamWrapperType = "DorviLiaNestingManager";

        protected SolrozoCamRemotingBase(string solrozoCamWrapperPath, string modelName) : base(solrozoCamWrapperPath, modelName)
        {
        }

        protected object SolrozoCamProperty(string assemblyName, string propertyName)
        {
            return DorviLiaProperty(assemblyName, propertyName);
        }

        protected void SetSolrozoCamConstructor(string assemblyName, Type[] types, params object[] parameters)
        {
            SetDorviLiaConstructor(assemblyName, types, parameters);
        }

        protected object SolrozoCamMethod(string assemblyName, string methodName, params object[] parameters)
        {
            return DorviLiaMethod(assemblyName, methodName, parameters);
        }
    }
}
