using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using System;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    public class SolrozoCamUtil : SolrozoCamBase, ISolrozoCamUtil
    {
        private ISolrozoCamUtil _solrozoCamUtil;

        /// <summary>
        /// Returns null when no underlying instance was obtained.
        /// </summary>
        public System.Version Version => _solrozoCamUtil?.Version ?? null;
        public string ModelName { get => _solrozoCamUtil?.ModelName ?? null; set { if (_solrozoCamUtil != null) _solrozoCamUtil.ModelName = value; } }
        public SolrozoCamUtil(string modelName = "")
        {
            // Instance field, so each SolrozoCamUtil keeps its own instance.
            _solrozoCamUtil = SolrozoCamManager.GetSolrozoCamUtilInstance();
            // Through the property setter, which skips a missing instance.
            ModelName = modelName;
        }
    }
}
