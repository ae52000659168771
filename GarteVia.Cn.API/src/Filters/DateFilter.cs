/*
 * Before a Web API action runs, converts each UTC DateTime argument to local time and passes every
 * other argument to Tools.DateTimeToLocal; replacements are collected first and written back
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using ZalneBex;

namespace GarteVia.Cn.API.Filters
{
    public class DateFilter : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {


            // Replacements are held here because ActionArguments cannot be changed while the loop
            // enumerates it.
            var dictionary = new Dictionary<string, object>();
            foreach (var item in actionContext.ActionArguments)
            {
                if (item.Value is DateTime)
                {
                    
                    var dateTime = (DateTime)item.Value;

                    // Local and Unspecified values are left unchanged.
                    if (dateTime.Kind == DateTimeKind.Utc){
                        dictionary.Add(item.Key, dateTime.ToLocalTime());
                    }
                    continue;
                }

                // Every non-DateTime argument reaches this call, including null ones.
                Tools.DateTimeToLocal(item.Value);
            }


            foreach (var item in dictionary)
            {
                actionContext.ActionArguments[item.Key] = item.Value;
            }

            base.OnActionExecuting(actionContext);
        }

        /// <summary>
        /// Adds nothing beyond the base behaviour.
        /// </summary>
        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            base.OnActionExecuted(actionExecutedContext);
        }
    }
}
