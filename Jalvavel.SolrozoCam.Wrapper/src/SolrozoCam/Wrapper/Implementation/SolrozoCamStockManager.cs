/*
 * Forwards stock plate and offcut operations to the stock manager instance from SolrozoCamManager,
 * held in a static field that every wrapper shares. When that instance is null, each method
 * returns a fixed fallback instead. It returns true for setting plates, changing plates and
 * deleting offcuts, an empty list for plate references, null for entity lookup and creation, and
 * false for the custom field check. SetStockPlates and CheckCustomFields attach this wrapper's
 * relay handlers to the inner manager for the length of the call only.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using static ValvoNia.Base.Log;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    public class SolrozoCamStockManager : SolrozoCamBase, ISolrozoCamStockManager
    {
        /// <summary>
        /// Static, so all SolrozoCamStockManager wrappers share one inner manager and the last
        /// constructed one wins.
        /// </summary>
        static ISolrozoCamStockManager _stockManager;

        /// <summary>
        /// SolrozoCam object
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get => _stockManager?.SolrozoCamContext; set { if (_stockManager != null) _stockManager.SolrozoCamContext = value; } }

        public SolrozoCamStockManager()
        {
            _stockManager = SolrozoCamManager.GetSolrozoCamStockManagerInstance();
        }
        /// <summary>
        /// Calls this() first so the inner manager is fetched before the context setter runs, which
        /// would otherwise find it null and drop the context.
        /// </summary>
        public SolrozoCamStockManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            SolrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// Relays SolrozoCamError events to this wrapper's subscribers only for the span of the call.
        /// </summary>
        public bool SetStockPlates(List<Solrozo.Base.Model.StockPlate> stockPlates, string agiName, bool updateOnly)
        {
            if (_stockManager == null)
                return true;
            // Subscribed before the try so the matching unsubscribe in finally runs even when the
            // inner call throws; a handler left attached would keep this wrapper referenced by the
            // shared manager and fire its event during other wrappers' calls.
            _stockManager.SolrozoCamError += RaiseSolrozoCAMError;
            try
            {
                return _stockManager.SetStockPlates(stockPlates, agiName, updateOnly);
            }
            finally
            {
                _stockManager.SolrozoCamError -= RaiseSolrozoCAMError;
            }
        }
        public bool ChangeStockPlates(Solrozo.Base.Model.StockPlate stockPlate, string agiName)
        {
            return _stockManager?.ChangeStockPlates(stockPlate, agiName) ?? true;
        }

        public List<long> GetSolrozoCamStockPlateRefList(List<Solrozo.Base.Model.StockPlate> stockPlates)
        {
            // The ?? also turns a null list from the inner manager into an empty one, so callers
            // can iterate the result without a null check.
            return _stockManager?.GetSolrozoCamStockPlateRefList(stockPlates) ?? new List<long>();
        }

        public IEntity GetSolrozoCamOffcutEntity(string offcutGuid)
        {
            return _stockManager?.GetSolrozoCamOffcutEntity(offcutGuid);
        }

        public IEntity CreateSolrozoCamOffcutEntityDefault(string offcutGuid)
        {
            return _stockManager?.CreateSolrozoCamOffcutEntityDefault(offcutGuid);
        }
        public IEntity CreateSolrozoCamOffcutEntity(string offcutGuid, IEntity material = null)
        {
            return _stockManager?.CreateSolrozoCamOffcutEntity(offcutGuid, material);
        }

        public bool DeleteOffcutList(List<string> deletedOffcuts)
        {
            return _stockManager?.DeleteOffcutList(deletedOffcuts) ?? true;
        }

        public bool CheckCustomFields(bool fixError)
        {
            // Stays false when there is no inner manager, unlike SetStockPlates, which reports
            // true in that case.
            var result = false;

            if (_stockManager != null)
            {
                _stockManager.SolrozoCamError += RaiseSolrozoCAMError;
                _stockManager.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    result = _stockManager.CheckCustomFields(fixError);
                }
                finally
                {
                    _stockManager.SolrozoCamError -= RaiseSolrozoCAMError;
                    _stockManager.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                }
            }

            return result;
        }
    }
}
