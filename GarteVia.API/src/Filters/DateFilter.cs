/*
 * Before an action runs, this filter replaces each UTC-kind DateTime argument with its local-time
 * value and passes every other argument to Tools.DateTimeToLocal; the replacements are collected
 * first and written back after the scan.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http.Filters;
using ZalneBex;

namespace GarteVia.API.Filters {
    public class DateFilter: ActionFilterAttribute {
        public override void OnActionExecuting(System.Web.Http.Controllers.HttpActionContext actionContext)
        {
            // Holds pending replacements, because assigning into ActionArguments while enumerating
            // it would throw InvalidOperationException.
            Dictionary<string, object> d = new Dictionary<string, object>();

            foreach (KeyValuePair<string, object> item in actionContext.ActionArguments)
            {
                if (item.Value is DateTime)
                {
                    DateTime dateUtc = (DateTime)item.Value;
                    // Local and Unspecified values are left unchanged.
                    if (dateUtc.Kind != DateTimeKind.Utc)
                        continue;
                    d.Add(item.Key, dateUtc.ToLocalTime()); // To local time.
                }
                else
                {

                    Tools.DateTimeToLocal(item.Value);
                }
            }
            // Applied only after the enumeration above has finished.
            foreach (var item in d)
            {
                ((Dictionary<string, object>)actionContext.ActionArguments)[item.Key] = item.Value;
            }


            base.OnActionExecuting(actionContext);
        }

        /// <summary>
        /// Adds nothing after the action; it only calls the base behaviour.
        /// </summary>
        public override void OnActionExecuted(System.Web.Http.Filters.HttpActionExecutedContext actionExecutedContext)
        {
            base.OnActionExecuted(actionExecutedContext);
        }
    }
}
