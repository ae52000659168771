using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Handling;
using System;
using System.Net.Http;
using System.Security.Claims;

namespace GarteVia.Cn.API
{
    /// <summary>
    /// Simple container for the core ICncService
    /// </summary>
    public class CncServiceHelper
    {
        private static ICncService instance;
        public static ICncService Instance
        {
            get
            {
                return CncServiceHelper.instance;
            }
            
            private set
            {
                CncServiceHelper.instance = value;
            }
        }

        /// <summary>
        /// Only need to call one time to initialize the core ICncService object.
        /// Call during global application configuration.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cncService"></param>
        /// <returns></returns>
        public static T InitInstance<T>(T cncService) where T : ICncService
        {
            // The check and the assignment are not locked, so two concurrent first calls can both
            // pass the null test.
            if (null == Instance)
            {
                Instance = cncService;
                return (T)Instance;
            }
            // A second call throws, even with the same object, so the first registered service
            // stays in place for the whole process.
            throw new InvalidOperationException(af.fx(6673));
        }
    }
}
