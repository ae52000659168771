/*
 * Exposes an anonymous GET endpoint that returns the version of the assembly holding this
 * controller, read from that assembly's version attribute.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Web.Http;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Dto = ZalneBex;
using Logic = Jalvavel.Logic;
using Log = ValvoNia.Base.Log;

namespace GarteVia.Cn.API.Controllers
{
    /// <summary>
    /// Works with checking version information
    /// </summary>
    [RoutePrefix(prefix:"api/sp/backend/version")]
    public class VersionController:ApiController
    {  
      
        /// <summary>
        /// Neither injected parameter is stored, so the controller keeps no state.
        /// </summary>
        public VersionController(IDbParams dbParams,IContributor contributor) 
        { 
          
        }
        
        /// <summary>
        /// Assembly version.
        /// </summary>
        /// <returns></returns>
        [Route("assembly")]
        [HttpGet]
        [AllowAnonymous]
        public IHttpActionResult AssemblyVersion()
        {
            var version = string.Empty;
            Assembly assembly = Assembly.GetExecutingAssembly();
            if (assembly != null)
            {
                var assemblyName = assembly.GetName();
                var v = assembly.CustomAttributes.Where(a => a.AttributeType.Name == "AssemblyVersionAttribute")
                    .Select(b => b.ConstructorArguments.FirstOrDefault().ToString().Replace("\"","")).FirstOrDefault();
                version = v;
            }

            // With no such attribute, v is null, so the response body is null, not empty.
            return Ok(version);
        }

    }
    
    
}
