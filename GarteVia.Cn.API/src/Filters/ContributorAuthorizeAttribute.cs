 /*
  * Authorizes a Web API action for a contributor against one module function. It reads the rights
  * header, which must carry a positive company id, and takes the database session parameters from
  * the OWIN claims. It then asks the user provider for that contributor's rights on the configured
  * function and grants or denies from the constructor flags or the HTTP method. Whether or not
  * access is granted, it re-encodes the rights header with the freshly loaded values for this
  * function.
  */
 using System.Linq;
 using System.Net;
 using System.Net.Http;
 using System.Web.Http.Controllers;
 using System.Web.Http.Filters;
using GarteVia.Cn.API.Helper;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Base.Providers;
using NormeLin.Base.Providers.Base;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums.Base;
using ZalneBex.Rights;

namespace GarteVia.Cn.API.Filters
{
    /// <summary>
    /// Each target carries at most one instance, because AllowMultiple is false.
    /// </summary>
    public class ContributorAuthorizeAttribute : AuthorizationFilterAttribute
    {
        #region --Properties
        public ModuleFunctionKeys ModuleFunctionKey { get; private set; }
        public bool CheckRead { get; private set; }
        public bool CheckCreate { get; private set; }
        public bool CheckModify { get; private set; }
        public bool CheckDelete { get; private set; }
        #endregion

        #region CTor
        /// <summary>
        /// All check flags default to false. When none is set, the request's HTTP method decides
        /// which right is needed.
        /// </summary>
        public ContributorAuthorizeAttribute( ModuleFunctionKeys moduleFunctionKey, bool checkRead = false, bool checkCreate = false, bool checkModify = false, bool checkDelete = false )
        {
            this.ModuleFunctionKey = moduleFunctionKey;
            this.CheckDelete = checkDelete;
            this.CheckRead = checkRead;
            this.CheckModify = checkModify;
            this.CheckCreate = checkCreate;
        }
        #endregion

        public override bool AllowMultiple => false;

        public override void OnAuthorization(HttpActionContext actionContext)
        {

            XRights rights = null;
            // Starting at -1 means a missing, blank or unparsable header leaves companyId
            // non-positive, so the check below rejects it.
            var companyId = -1;
            IDbParams dbParams = null;

            if (actionContext.Request.Headers.TryGetValues(XRights.HEADER_NAME, out var values))
            {

                // Only the first value of a repeated header is considered.
                var stringValue = values.First();
                if (!string.IsNullOrWhiteSpace(stringValue))
                {

                    rights = XRights.ToXRights(stringValue);

                    if (rights != null)
                        companyId = rights.CompanyId;

                }

            }

            // A zero or negative company id ends the request with 400 before any session or
            // database work.
            if (companyId <= 0)
            {

                actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Error: unable to receive given user rights!");
                return;

            }

            // Holen Werte aus dem Request
            const bool defaultValue = false;
            // These placeholders hold until the provider call below replaces both values.
            var (function, bRead) = (Function.ReadOnlyFunction(), defaultValue);
            { // Retrieve values from DB

                // Notwendig für das Holen der Claims!
                var owinContext = (Microsoft.Owin.IOwinContext)actionContext.Request.Properties["MS_OwinContext"];
                // If Authentication, User or Claims is null, the null-conditional chain yields
                // null, which is not equal to 0, so execution continues to ExtractDbParams.
                if (owinContext == null || owinContext.Authentication?.User?.Claims?.Count() == 0)
                {

                    actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.Forbidden, "Error: no valid session could be determined. No Claims found!!");
                    return;

                }

                dbParams = owinContext.ExtractDbParams();

                if (dbParams == null)
                {

                    actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.Forbidden, "Error: no valid session could be determined. No DB Params found!!");
                    return;

                }


                // The user provider is created per request and disposed right after the single
                // rights lookup.
                using (var userProvider = new UserProvider(dbParams) {ConnectionProvider = new ConnectionProvider(dbParams)})
                    (function, bRead) = userProvider.GetContributorRights(dbParams.Contributor, dbParams.ContributorRole, companyId, ModuleFunctionKey);
            }



            // Handling, ob der angefragte Typ auch freigegeben ist.
            bool result;
            // Branches are tested from the widest combination down, and CheckRead only counts when
            // no write flag is set. For example, CheckCreate plus CheckModify falls to the third
            // branch and needs both rights.
            if (CheckCreate && CheckModify && CheckDelete)
            {
                result = function.bCreation && function.bModification && function.bDelete;
            }
            else if (CheckModify && CheckDelete)
            {
                result = function.bModification && function.bDelete;
            }
            else if (CheckModify && CheckCreate)
            {
                result = function.bModification && function.bCreation;
            }
            else if (CheckCreate && CheckDelete)
            {
                result = function.bCreation && function.bDelete;
            }
            else if (CheckCreate)
            {
                result = function.bCreation;
            }
            else if (CheckModify)
            {
                result = function.bModification;
            }
            else if (CheckDelete)
            {
                result = function.bDelete;
            }
            else if (CheckRead)
            {
                result = bRead;
            }
            else
            {
                // With no flags set, GET maps to read, POST to create, PATCH to modify and DELETE
                // to delete.
                var method = actionContext.Request.Method.Method;

                // GET Request
                if (method == "GET")
                {
                    result = bRead;
                }
                else if (method == "POST")
                {
                    result = function.bCreation;
                }
                else if (method == "PUT")
                {
                    // Because && binds tighter than ||, PUT to an action whose name starts with
                    // "Modify" needs only read. Any other PUT needs modification. For example, a
                    // PUT to ModifyItem with read true and modification false is allowed.
                    result = bRead && actionContext.ActionDescriptor.ActionName.StartsWith("Modify") || function.bModification && !actionContext.ActionDescriptor.ActionName.StartsWith("Modify");
                }
                else if (method == "PATCH")
                {
                    result = function.bModification;
                }
                else if (method == "DELETE")
                {
                    result = function.bDelete;
                }
                else
                {

                    // Any other verb, such as HEAD or OPTIONS, is denied.
                    result = false;
                }
            }



            // A denial only sets the 403 response. Execution continues, so the header is still
            // rewritten below.
            if (!result)
            {

                actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Forbidden, "Not enough rights for this action");

            }

            if (rights == null)
                rights = new XRights();

            if (rights.Rights == null)
                rights.Rights = new System.Collections.Generic.Dictionary<int, (bool, bool, bool, bool)>();

            // The contributor is filled from the session parameters when the header did not name
            // one.
            if (string.IsNullOrWhiteSpace(rights.Contributor))
                rights.Contributor = dbParams?.Contributor;

            // The integer key replaces any earlier entry for this function. The tuple order is
            // read, create, modify, delete.
            rights.Rights[(int)ModuleFunctionKey] = (bRead, function.bCreation, function.bModification, function.bDelete);

            // Update rights header to contain the latest value
            if (actionContext.Request.Headers.Contains(XRights.HEADER_NAME))
                actionContext.Request.Headers.Remove(XRights.HEADER_NAME);

            // The header is removed first, so the request carries a single encoded value.
            actionContext.Request.Headers.Add(XRights.HEADER_NAME, XRights.ToBase64(rights));
            base.OnAuthorization(actionContext);
        }
    }
}
