/*
 * Holds the API callers and company id for one nesting session and resolves the company's default
 * stock type on first read. The type is fetched from the base-info caller's parameter
 * DEFAULT_STOCK_MATERIAL_TYPE_ID, checked against StockType and cached, with Plate as the
 * fallback.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Api.BackendApi;
using Jalvavel.Processes.Base.BackendApi;
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class NestingContext
    {
        /// <summary>
        /// Stays null until a lookup returns a non-empty parameter dictionary.
        /// </summary>
        private StockType? _defaultStockType;

        internal BackendApiCallerNesting NestingApiCaller { get; private set; }
        internal IBackendApiCallerBaseInfo BaseInfoApiCaller { get; private set; }

        public int CompanyId { get; private set; }

        public StockType DefaultStockType
        {
            get
            {
                if (!_defaultStockType.HasValue)
                {
                    // The call is only made while nothing is cached, so a null or empty result
                    // makes every later read query again.
                    var resultDic = BaseInfoApiCaller.GetParameters(CompanyId, new[] { "DEFAULT_STOCK_MATERIAL_TYPE_ID" });
                    if (resultDic != null)
                    {
                        object value;
                        if (resultDic.Count > 0)
                        {
                            resultDic.TryGetValue("DEFAULT_STOCK_MATERIAL_TYPE_ID", out value);
                            // An id outside StockType, for example 999 when no such member exists,
                            // falls back to Plate and is cached.
                            _defaultStockType = Enum.IsDefined(typeof(StockType), value.ToInt32(0))
                                ? (StockType)value.ToInt32(0) : StockType.Plate;
                        }
                    }
                }

                // When nothing was cached, Plate is returned without being stored.
                return _defaultStockType ?? StockType.Plate;
            }
        }

        /// <summary>
        /// Internal, so only this assembly builds contexts; the arguments are stored unchecked, and
        /// DefaultStockType dereferences BaseInfoApiCaller.
        /// </summary>
        internal NestingContext(IBackendApiCallerBaseInfo baseInfoApiCaller, BackendApiCallerNesting nestingApiCaller, int companyId)
        {
            this.BaseInfoApiCaller = baseInfoApiCaller;
            this.CompanyId = companyId;
            this.NestingApiCaller = nestingApiCaller;
        }
    }
}
