using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using System;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    public class SolrozoCamUtil : SolrozoCamBase, ISolrozoCamUtil
    {
        private static ISolrozoCamUtil _solrozoCamUtil;

        /// <summary>
        /// Returns null when no underlying instance was obtained.
        /// </summary>
        public System.Version Version => _solrozoCamUtil?.Version ?? null;
        public string ModelName { get => _solrozoCamUtil?.ModelName ?? null; set { if (_solrozoCamUtil != null) _solrozoCamUtil.ModelName = value; } }
        public SolrozoCamUtil(string modelName = "")
        {
            // Static field, so constructing any SolrozoCamUtil replaces the instance seen by all
            // others.
            _solrozoCamUtil = SolrozoCamManager.GetSolrozoCamUtilInstance();
            // Dereferenced without a null check, unlike the property setter above.
            _solrozoCamUtil.ModelName = modelName;
        }
    }
}
