/*
 * Resolves named parameters through a lazily created service and keeps two thread-safe caches. One
 * is keyed by name and holds system-wide values, used when the company id is 0 or below. The other
 * is keyed by company id and name. GetParameter serves one name and GetParameters serves a batch.
 * Both check the cache first, ask the service only for what is missing, and store each non-null
 * result in the cache that matches the company id. Entries are never evicted. Parameters the
 * service does not return are not cached, so they are requested again each time.
 */
using ValvoNia.Base;
using ZalneBex.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Services.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;

namespace Jalvavel.Logic.Configuration
{
    public abstract class SpConfigurationBase
    {

        #region Declarations

        /// <summary>
        /// Lazy, so the service is created only when a cache miss first needs it.
        /// </summary>
        protected Lazy<IBaseInfoService> baseInfoService;
        protected ConcurrentDictionary<string, IParameterDto> generalParameterCache = new ConcurrentDictionary<string, IParameterDto>();
        /// <summary>
        /// Keyed by company id and name, so the same parameter name can hold a different value for
        /// each company.
        /// </summary>
        protected ConcurrentDictionary<(int cpyId, string paramName), IParameterDto> companyParameterCache = new ConcurrentDictionary<(int cpyId, string paramName), IParameterDto>();

        #endregion Declarations

        #region Constructor

        public SpConfigurationBase(Lazy<IBaseInfoService> baseInfoService)
        {
            this.baseInfoService = baseInfoService;
        }

        #endregion Constructor

        #region Cache Methodes
        /// <summary>
        /// Picks the cache by company id: 0 or below reads the name-keyed cache, anything above
        /// reads the company-keyed one. Each hit is logged.
        /// </summary>
        private (bool isExist, IParameterDto param) GetInCache(int cpyId, string paramName)
        {
            bool isExistInCache = false;
            IParameterDto param = null;

            if (cpyId <= 0)
            {
                if (generalParameterCache != null)
                {
                    if (generalParameterCache.TryGetValue(paramName, out IParameterDto generalParam))
                    {
                        isExistInCache = true;
                        param = generalParam;
                        Log.WriteLog(LogEventType.Info, "Get Parameter in cache " + paramName);
                    }
                }
            }
            else
            {
                if (companyParameterCache != null)
                {
                    if (companyParameterCache.TryGetValue((cpyId, paramName), out IParameterDto companyParam))
                    {
                        isExistInCache = true;
                        param = companyParam;
                        Log.WriteLog(LogEventType.Info, "Get Parameter in cache " + paramName);
                    }
                }
            }

            return (isExistInCache, param);
        }
        #endregion Cache Methodes
        #region Public Methodes

        public IParameterDto GetParameter(int cpyId, string paramName)
        {
            IParameterDto ret = null;

            (bool isExist, IParameterDto param) = GetInCache(cpyId, paramName);

            // A cached entry is returned at once, without calling the service.
            if (isExist) return param;

            // Only the first entry returned is kept. If the service returns null or an empty list,
            // the method returns null and nothing is cached.
            var param_list = baseInfoService.Value.GetParameters(cpyId, new string[] { paramName });
            if (param_list != null)
            {
                if (param_list.Any())
                {
                    ret = param_list.FirstOrDefault();
                    //*** Cache ***
                    if (ret != null)
                    {
                        // Company results are written only to the company-keyed cache, and
                        // system-wide results only to the name-keyed cache.
                        if (cpyId > 0)
                        {
                            companyParameterCache[(cpyId, ret.Name)] = ret;
                        }
                        else
                        {
                            generalParameterCache[ret.Name] = ret;
                        }

                    }
                    //*** End Cache ***
                }
            }
            return ret;
        }

        /// <summary>
        /// Cached hits come first, in request order, followed by service results in the order the
        /// service gives them. For example, with "A" cached and "B", "C" missing, the list is A
        /// followed by the service's entries for B and C.
        /// </summary>
        public IEnumerable<IParameterDto> GetParameters(int cpyId, IEnumerable<string> paramNames)
        {
            List<IParameterDto> retParams = new List<IParameterDto>();
            List<string> missingParams = new List<string>();

            foreach (var paramName in paramNames)
            {
                (bool isExist, IParameterDto param) = GetInCache(cpyId, paramName);
                if (isExist)
                {
                    retParams.Add(param);
                }
                else
                {
                    missingParams.Add(paramName);
                }
            }

            if (missingParams.Count > 0)
            {
                // One service call covers all the misses rather than one call per name.
                var param_list = baseInfoService.Value.GetParameters(cpyId, missingParams);
                if (param_list != null)
                {
                    if (param_list.Any())
                    {
                        foreach (var prm in param_list)
                        {
                            //*** Cache ***
                            if (prm != null)
                            {
                                if (cpyId > 0)
                                {
                                    companyParameterCache[(cpyId, prm.Name)] = prm;
                                }
                                else
                                {
                                    generalParameterCache[prm.Name] = prm;
                                }
                            }
                            //*** End Cache ***
                            retParams.Add(prm);
                        }
                    }
                }
            }

            // Can hold fewer entries than the names requested. A null entry from the service is
            // included here even though it is not cached.
            return retParams;
        }

        #endregion Public Methodes
    }
}
