/*
 * Keeps per-id results of package queries in static dictionaries keyed by int: package details,
 * part lists by mef id, and project, customer and mef weights. Each getter queries only the first
 * time an id is asked for, stores the result, and returns the stored object on later calls. Clear
 * empties all five caches, while ClearMefParts and ClearPackageDet drop one cache or one entry.
 * GetAssemblies and GetParts are not cached and go to the factory on every call.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cn;
using Newtonsoft.Json;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;

namespace NormeLin.Plm.Ship.Commons
{
    public static class PackageEltMgr
    {
        /// <summary>
        /// Part tables by mef id. The stored table is the one built with the currentPkgQty of the
        /// first call for that id.
        /// </summary>
        private static Dictionary<int, PackageComponentView_Table> _dicMefParts;
        private static Dictionary<int, double> _dicProjectWeights;
        private static Dictionary<int, double> _dicCustomerWeights;
        private static Dictionary<int, double> _dicMefWeights;
        /// <summary>
        /// This one is created inline and the others in the static constructor, so all five
        /// dictionaries exist before any method runs.
        /// </summary>
        private static Dictionary<int, PackageDet_Table> _dicPkgDet = new Dictionary<int, PackageDet_Table>();

        static PackageEltMgr()
        {
            _dicMefParts = new Dictionary<int, PackageComponentView_Table>();
            _dicProjectWeights = new Dictionary<int, double>();
            _dicCustomerWeights = new Dictionary<int, double>();
            _dicMefWeights = new Dictionary<int, double>();
        }

        /// <summary>
        /// Resets every cache, so the next lookup for any id queries again.
        /// </summary>
        public static void Clear()
        {
            _dicPkgDet.Clear();
            _dicMefWeights.Clear();
            _dicCustomerWeights.Clear();
            _dicProjectWeights.Clear();
            _dicMefParts.Clear();
        }

        public static void ClearComponents()
        {
          
        }

        public static void ClearComponents(int comId)
        {
            
        }

        public static void ClearMefParts()
        {
           
            _dicMefParts.Clear();
        }

        /// <summary>
        /// Dictionary.Remove returns false for an id that is not stored and does not throw, so this
        /// is harmless for an uncached id.
        /// </summary>
        public static void ClearPackageDet(int pkgId) 
        {
            _dicPkgDet.Remove(pkgId);
        }

        /// <summary>
        /// cnxObject is used only when the id is not cached yet. Later calls with another
        /// connection get the already stored table.
        /// </summary>
        public static PackageDet_Table GetPackageDet(int pkgId, ConnectionMsSql cnxObject = null, bool forPlanning = false) 
        {
            PackageDet_Table dt = null;
            if (_dicPkgDet.ContainsKey(pkgId))
            {
                dt = _dicPkgDet[pkgId];
            }
            else
            {
                dt = PackageDet_Factory.GetByPkgId(pkgId, cnxObject);
                _dicPkgDet.Add(pkgId, dt);
            }
            // The flag is written onto the shared cached table on every call, so it holds the last
            // caller's value. For example, GetPackageDet(5, forPlanning: true) followed by
            // GetPackageDet(5) leaves that same table with ForPlanning false.
            dt.ForPlanning = forPlanning;
            return dt;
        }

        public static PackageAssemblyView_Table GetAssemblies(int comId, int? wsId = null, ConnectionMsSql cnxObject = null, int currentPkgQty = 0) 
        {
            return PackageComponentView_Factory.GetAssembliesByComId(comId, wsId,cnxObject, currentPkgQty);
        }

        public static PackagePartView_Table GetParts(int comId, int? wsId = null, ConnectionMsSql cnxObject = null, int currentPkgQty = 0) 
        {
            return PackageComponentView_Factory.GetPartsByComId(comId, wsId,cnxObject, currentPkgQty);
        }
        /// <summary>
        /// currentPkgQty matters only on a cache miss. GetMefParts(7, 3) followed by GetMefParts(7,
        /// 10) returns the table built with 3.
        /// </summary>
        public static PackageComponentView_Table GetMefParts(int mefId, int currentPkgQty = 0)
        {
            PackageComponentView_Table dt = null;
            if (_dicMefParts.ContainsKey(mefId))
            {
                dt = _dicMefParts[mefId];
            }
            else
            {
                dt = PackageComponentView_Factory.GetPartsByMefId(mefId, currentPkgQty);
                _dicMefParts.Add(mefId, dt);
            }
            return dt;
        }
        /// <summary>
        /// A fetched value, including 0, is stored and reused until Clear runs, so later changes in
        /// the database are not seen.
        /// </summary>
        public static double GetProjectWeight(int comId)
        {
            double weight = 0;
            if (_dicProjectWeights.ContainsKey(comId))
            {
                weight = _dicProjectWeights[comId];
            }
            else 
            {
                weight = QueriesFactory.GetProjectWeight(comId);
                _dicProjectWeights.Add(comId, weight);
            }
            return weight;
        }
        /// <summary>
        /// Same caching as GetProjectWeight, keyed by customer id.
        /// </summary>
        public static double GetCustomerWeight(int cliId)
        {
            double weight = 0;
            if (_dicCustomerWeights.ContainsKey(cliId))
            {
                weight = _dicCustomerWeights[cliId];
            }
            else
            {
                weight = QueriesFactory.GetCustomerWeight(cliId);
                _dicCustomerWeights.Add(cliId, weight);
            }
            return weight;
        }
        /// <summary>
        /// Same caching pattern, keyed by mef id, in a separate dictionary from the mef part
        /// tables.
        /// </summary>
        public static double GetMefWeight(int mefId)
        {
            double weight = 0;
            if (_dicMefWeights.ContainsKey(mefId))
            {
                weight = _dicMefWeights[mefId];
            }
            else
            {
                weight = QueriesFactory.GetMefWeight(mefId);
                _dicMefWeights.Add(mefId, weight);
            }
            return weight;
        }

        
    }
}
