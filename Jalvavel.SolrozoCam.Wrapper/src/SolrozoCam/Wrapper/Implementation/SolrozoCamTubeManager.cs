/*
 * Forwards tube, nesting and part operations to the tube manager instance from SolrozoCamManager,
 * kept in a static field that every wrapper shares. Each method except GetNestingStages wraps its
 * inner call in the same subscribe, call, unsubscribe sequence, and all of those except
 * FindReferenceTube relay messages as well as errors. When the inner manager is null, the methods
 * skip the call and return their starting value: null for objects and lists, false for bool
 * results, and an empty list for ExportWorkshopSheet. The context property and the second
 * constructor rely on the parameterless constructor having fetched the instance first.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    /// <summary>
    /// Wrapper over the tube manager that SolrozoCamManager provides. Most calls attach this wrapper's
    /// error and message relays for their duration only and remove them in finally, because the
    /// inner manager is static and shared by every wrapper.
    /// </summary>
    internal class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Static: constructing a new SolrozoCamTubeManager replaces the inner manager used by all
        /// existing wrappers.
        /// </summary>
        static ISolrozoCamTubeManager _solrozoCamTubeManager;

        /// <summary>
        /// SolrozoCam object
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get => _solrozoCamTubeManager?.SolrozoCamContext; set { if (_solrozoCamTubeManager != null) _solrozoCamTubeManager.SolrozoCamContext = value; } }

        /// <summary>
        /// A null result from SolrozoCamManager is stored as it is, and every member then falls
        /// back to its null-manager result.
        /// </summary>
        public SolrozoCamTubeManager()
        {
            _solrozoCamTubeManager = SolrozoCamManager.GetSolrozoCamTubeManagerInstance();
        }
        /// <summary>
        /// Runs this() first so the inner manager is in place before the context setter runs, which
        /// silently ignores the value when the manager is null.
        /// </summary>
        public SolrozoCamTubeManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            SolrozoCamContext = solrozoCamContext;
        }

        public List<INestingTube> GetNestingStages(string nestingName)
        {
            // The only call with no relay handlers attached, so errors or messages raised inside
            // it are not relayed through this wrapper; with no manager it yields null.
            return _solrozoCamTubeManager?.GetNestingStages(nestingName);
        }

        public MaterialData ImportStepFileList(MaterialData materialData)
        {
            // Stays null when there is no inner manager, so callers cannot tell that case apart
            // from a null returned by ImportStepFileList itself.
            MaterialData result = null;

            if (_solrozoCamTubeManager != null)
            {
                // Both handlers are attached before the try so the finally detaches them even when
                // the inner call throws; the exception itself still propagates to the caller.
                _solrozoCamTubeManager.SolrozoCamError += RaiseSolrozoCAMError;
                _solrozoCamTubeManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    result = _solrozoCamTubeManager.ImportStepFileList(materialData);
                }
                finally
                {
                    // Without these removals the shared static manager would keep a reference to
                    // this wrapper, and any events it raised later, including during calls through
                    // other wrappers, would also reach this wrapper's handlers, with one more
                    // duplicate attached per call.
                    _solrozoCamTubeManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    _solrozoCamTubeManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return result;
        }

        public bool CreateMachinableTubeList(MaterialData materialData)
        {
            // False is also the result when no inner manager exists, so a false here does not by
            // itself mean the inner call ran and failed.
            var result = false;

            if (_solrozoCamTubeManager != null)
            {
                _solrozoCamTubeManager.SolrozoCamError += RaiseSolrozoCAMError;
                _solrozoCamTubeManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    result = _solrozoCamTubeManager.CreateMachinableTubeList(materialData);
                }
                finally
                {
                    _solrozoCamTubeManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    _solrozoCamTubeManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return result;
        }

        public List<PlateNesting> CreateNestingTubeBatchOrder(MaterialData materialData)
        {
            // Null when there is no inner manager; otherwise whatever CreateNestingTubeBatchOrder
            // returns is passed on unchanged.
            List<PlateNesting> result = null;

            if (_solrozoCamTubeManager != null)
            {
                _solrozoCamTubeManager.SolrozoCamError += RaiseSolrozoCAMError;
                _solrozoCamTubeManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    result = _solrozoCamTubeManager.CreateNestingTubeBatchOrder(materialData);
                }
                finally
                {
                    _solrozoCamTubeManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    _solrozoCamTubeManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return result;
        }

        public bool CheckCustomFields(bool fixError)
        {
            var result = false;

            if (_solrozoCamTubeManager != null)
            {
                _solrozoCamTubeManager.SolrozoCamError += RaiseSolrozoCAMError;
                _solrozoCamTubeManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    // The ?? false maps a null from the conditional access to false, the same
                    // value the method returns when it skips the call.
                    result = _solrozoCamTubeManager?.CheckCustomFields(fixError) ?? false;
                }
                finally
                {
                    _solrozoCamTubeManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    _solrozoCamTubeManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return result;
        }

        public bool DeleteBarList(List<string> removedBarList, bool deleteAllItems)
        {
            var result = false;

            // With no inner manager nothing is deleted and false is returned, the opposite of the
            // stock wrapper's DeleteOffcutList, which reports true in that case.
            if (_solrozoCamTubeManager != null)
            {
                _solrozoCamTubeManager.SolrozoCamError += RaiseSolrozoCAMError;
                _solrozoCamTubeManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    result = _solrozoCamTubeManager.DeleteBarList(removedBarList, deleteAllItems);
                }
                finally
                {
                    _solrozoCamTubeManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    _solrozoCamTubeManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return result;
        }

        public bool Delete3DPartList(List<int> removedPartList)
        {
            var result = false;

            if (_solrozoCamTubeManager != null)
            {
                _solrozoCamTubeManager.SolrozoCamError += RaiseSolrozoCAMError;
                _solrozoCamTubeManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    result = _solrozoCamTubeManager.Delete3DPartList(removedPartList);
                }
                finally
                {
                    _solrozoCamTubeManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    _solrozoCamTubeManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return result;
        }

        /// <summary>
        /// cutMachineId defaults to -1 and is passed through unchanged; this wrapper gives the
        /// value no meaning of its own.
        /// </summary>
        public IEntity FindReferenceTube(string partName, long cutMachineId = -1)
        {
            IEntity result = null;

            if (_solrozoCamTubeManager != null)
            {
                // Only errors are relayed here, not messages.
                _solrozoCamTubeManager.SolrozoCamError += RaiseSolrozoCAMError;
                try
                {
                    result = _solrozoCamTubeManager.FindReferenceTube(partName, cutMachineId);
                }
                finally
                {
                    _solrozoCamTubeManager.SolrozoCamError -= RaiseSolrozoCAMError;
                }
            }

            return result;
        }

        public List<PlateNesting> ReadNestingTube(MaterialData materialData)
        {
            // Same subscribe, call, unsubscribe sequence as the batch order method, with the same
            // null result when no manager exists.
            List<PlateNesting> result = null;

            if (_solrozoCamTubeManager != null)
            {
                _solrozoCamTubeManager.SolrozoCamError += RaiseSolrozoCAMError;
                _solrozoCamTubeManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    result = _solrozoCamTubeManager.ReadNestingTube(materialData);
                }
                finally
                {
                    _solrozoCamTubeManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    _solrozoCamTubeManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return result;
        }

        public Dictionary<MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(List<MaterialData> materialDataList)
        {
            // Returned as the inner manager builds it, without copying or filtering; null when
            // there is no manager.
            Dictionary<MaterialData, List<Tuple<int, string>>> result = null;

            if (_solrozoCamTubeManager != null)
            {
                _solrozoCamTubeManager.SolrozoCamError += RaiseSolrozoCAMError;
                _solrozoCamTubeManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    result = _solrozoCamTubeManager.GetMaterialDataAmperage(materialDataList);
                }
                finally
                {
                    _solrozoCamTubeManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    _solrozoCamTubeManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return result;
        }

        public List<string> ExportWorkshopSheet(List<string> barGuidList)
        {
            // Starts as an empty list so a missing inner manager yields an empty result, but the
            // assignment inside the try replaces it with whatever the inner call returns, null
            // included.
            List<string> result = new List<string>();

            if (_solrozoCamTubeManager != null)
            {
                _solrozoCamTubeManager.SolrozoCamError += RaiseSolrozoCAMError;
                _solrozoCamTubeManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    result = _solrozoCamTubeManager.ExportWorkshopSheet(barGuidList);
                }
                finally
                {
                    _solrozoCamTubeManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    _solrozoCamTubeManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return result;
        }

        public bool UpdatePartReference(Dictionary<int, int> partReferenceList)
        {
            var result = false;

            // The map of part references goes to the inner manager as it is; with no manager the
            // method returns false without touching it.
            if (_solrozoCamTubeManager != null)
            {
                _solrozoCamTubeManager.SolrozoCamError += RaiseSolrozoCAMError;
                _solrozoCamTubeManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    result = _solrozoCamTubeManager.UpdatePartReference(partReferenceList);
                }
                finally
                {
                    _solrozoCamTubeManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    _solrozoCamTubeManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return result;
        }
    }
}
