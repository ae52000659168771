/*
 * Authorizes a Web API action by getting the caller's rights for one module function and comparing
 * them with the flags given to the attribute. The rights come from a base64 rights header when it
 * already holds an entry for this function, otherwise from a database lookup using parameters
 * taken from the OWIN token. A request without a positive company ID in that header is rejected
 * with 400 before any rights are read. After the decision, the rights just used are merged into
 * the header value and written back onto the request.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Microsoft.Owin;
using Microsoft.Owin.Security.DataHandler;
using Microsoft.Owin.Security.DataHandler.Encoder;
using Microsoft.Owin.Security.DataHandler.Serializer;
using GarteVia.API.Controllers;
using GarteVia.API.Helper;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Providers;
using NormeLin.Base.Providers.Base;
using Jalvavel.Logic.Objects;
using ZalneBex;
using ZalneBex.Enums.Base;
using ZalneBex.Rights;

namespace GarteVia.API.Filters
{
    public class ContributorAuthorizeAttribute : AuthorizationFilterAttribute
    {
        /// <summary>
        /// Cast to int, this is the key for both the header dictionary and the database lookup.
        /// </summary>
        public ModuleFunctionKeys ModuleFunctionKey { get; private set; }
        /// <summary>
        /// The four Check flags choose which rights must hold; when all are false, the HTTP method
        /// decides instead.
        /// </summary>
        public bool CheckRead { get; private set; }
        public bool CheckCreate { get; private set; }
        public bool CheckModify { get; private set; }
        public bool CheckDelete { get; private set; }

        public ContributorAuthorizeAttribute(
            ModuleFunctionKeys moduleFunctionKey,
            bool checkRead = false, bool checkCreate = false, bool checkModify = false, bool checkDelete = false)
        {
            ModuleFunctionKey = moduleFunctionKey;

            CheckRead = checkRead;
            CheckCreate = checkCreate;
            CheckModify = checkModify;
            CheckDelete = checkDelete;
        }


        /// <summary>
        /// The attribute cannot be applied more than once to the same target.
        /// </summary>
        public override bool AllowMultiple => false;

        public override void OnAuthorization(HttpActionContext actionContext)
        {
            XRights xRights = null;

            // Stays -1 when the header is missing, blank, or parses to null, which leads to the
            // 400 below.
            int idcompany = -1;

            if (actionContext.Request.Headers.TryGetValues("x-landetia-rights", out IEnumerable<string> headerValues))
            {
                // Only the first value of the header is read.
                var xr = headerValues.First();
                if (!string.IsNullOrWhiteSpace(xr))
                {
                    xRights = XRights.ToXRights(xr);
                    idcompany = xRights != null ? xRights.CompanyId : -1;
                    // Rights carried in the header count only for a caller who sent a valid token.
                    actionContext.Request.Properties.TryGetValue("MS_OwinContext", out object owin);
                    if (xRights != null && (owin as IOwinContext)?.Authentication?.User?.Claims?.Any() != true)
                    {
                        xRights.Rights = null;
                        xRights.Contributor = null;
                    }
                }
            }

            if (idcompany <= 0)
            {
                actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.BadRequest, "company_id");
                return;
            }
            bool bAuthorized = false;

            string method = actionContext.Request.Method.Method;
            (Function func, bool bRead) = (Function.ReadOnlyFunction(), false);
            IDbParams dbParams = null;

            // Header rights are used only if they survived the token check above and contain this
            // function's key; in every other case the database is asked.
            if (xRights != null && xRights.Rights != null && xRights.Rights.Count > 0 &&
                xRights.Rights.TryGetValue((int)ModuleFunctionKey, out (bool bread, bool bCreation, bool bModification, bool bDelete) rights))
            {
                (func, bRead) =
                (new Function
                {
                    bCreation = rights.bCreation,
                    bModification = rights.bModification,
                    bDelete = rights.bDelete
                }, rights.bread);
            }
            else
            {
                var owinContext = (IOwinContext)actionContext.Request.Properties["MS_OwinContext"];
                if (owinContext == null || owinContext.Authentication?.User?.Claims?.Count() == 0)
                {
                    actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.Forbidden, "Missing or invalid token");
                    return;
                }

                // A null result from ExtractDbParams is answered the same way as a missing token.
                dbParams = owinContext.ExtractDbParams();
                if (dbParams == null)
                {
                    actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.Forbidden, "Missing or invalid token");
                    return;
                }

                // The provider is disposed right after its single lookup, which takes the
                // contributor, the role, the company ID from the header and the function key.
                using (UserProvider tokenProvider = new UserProvider(dbParams)
                {
                    ConnectionProvider = new ConnectionProvider(dbParams)
                })
                {
                    (func, bRead) = tokenProvider.GetContributorRights(dbParams.Contributor, dbParams.ContributorRole, idcompany, ModuleFunctionKey);
                }
            }

            // Combined checks come before single ones, so with CheckCreate and CheckModify set,
            // the third branch requires both rights; CheckRead is only consulted when no write
            // flag is set.
            if (CheckCreate && CheckModify && CheckDelete)
            {
                bAuthorized = func.bCreation && func.bModification && func.bDelete;
            }
            else if (CheckModify && CheckDelete)
            {
                bAuthorized = func.bModification && func.bDelete;
            }
            else if (CheckModify && CheckCreate)
            {
                bAuthorized = func.bModification && func.bCreation;
            }
            else if (CheckCreate && CheckDelete)
            {
                bAuthorized = func.bCreation && func.bDelete;
            }
            else if (CheckCreate)
            {
                bAuthorized = func.bCreation;
            }
            else if (CheckModify)
            {
                bAuthorized = func.bModification;
            }
            else if (CheckDelete)
            {
                bAuthorized = func.bDelete;
            }
            else if (CheckRead)
            {
                bAuthorized = bRead;
            }
            else
            {
                // With no flags set, the verb picks the right: PUT needs creation, PATCH needs
                // modification, and any other verb stays denied.
                switch (method)
                {
                    case "GET":
                        bAuthorized = bRead;
                        break;
                    case "POST":
                        // && binds tighter than ||, so an action whose name starts with Post needs
                        // the read right and any other POST action needs modification; for
                        // example, PostSearch passes with only read, while UpdateItem with only
                        // read fails.
                        bAuthorized = bRead && actionContext.ActionDescriptor.ActionName.StartsWith("Post") || func.bModification && !actionContext.ActionDescriptor.ActionName.StartsWith("Post");
                        break;
                    case "PUT":
                        bAuthorized = func.bCreation;
                        break;
                    case "PATCH":
                        bAuthorized = func.bModification;
                        break;
                    case "DELETE":
                        bAuthorized = func.bDelete;
                        break;
                    default:
                        break;
                }
            }

            // A denial sets the response but does not return, so the header is still rewritten and
            // the base filter still runs.
            if (!bAuthorized)
            {
                actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Forbidden, "You do not have permission to access this resource");
            }

            if (xRights == null)
            {
                xRights = new XRights();
            }

            // Rights is null when the header had none or the token check cleared it, so a fresh
            // dictionary holds the entry written below.
            if (xRights.Rights == null)
            {
                xRights.Rights = new Dictionary<int, (bool, bool, bool, bool)>();
            }
            // Only the database path supplies a contributor here; on the header path dbParams
            // stays null, so the value stays null as well.
            if (string.IsNullOrWhiteSpace(xRights.Contributor))
            {
                xRights.Contributor = dbParams != null ? dbParams.Contributor : null;
            }

            // The entry for this function is overwritten with the rights that were just evaluated,
            // whether or not access was granted.
            xRights.Rights[(int)ModuleFunctionKey] = (bRead, func.bCreation, func.bModification, func.bDelete);

            // Removing first leaves the header with exactly one value, since Add would otherwise
            // append a second one.
            actionContext.Request.Headers.Remove("x-landetia-rights");
            actionContext.Request.Headers.Add("x-landetia-rights", XRights.ToBase64(xRights));

            base.OnAuthorization(actionContext);
        }
    }
}
