/*
 * Builds the database connection and identity values for one Web API request, and can copy them
 * for use in another scope. FromToken resolves the current HttpRequestMessage from the container
 * and takes the OWIN context stored in its properties. When the authenticated user has claims, it
 * uses the values extracted from that context. If all four connection values are present, a user
 * provider then fills in the ids for the contributor. When the request, OWIN context or claims are
 * missing, the caller gets a new DbParams with null strings and zero ids.
 */
using Autofac;
using Microsoft.Owin;
using GarteVia.Cn.API.Helper;
using ValvoNia.Base;
using Jalvavel.Logic.Objects;
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Web;

namespace GarteVia.Cn.API
{
    /// <summary>
    /// The DbParams class is meant to decouple the Web API database authorization
    /// parameters from the lower layers.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("DbServer={this.DbServer}, DbDatabase={this.DbDatabase}, DbUser={this.DbUser}, Contributor={this.Contributor}")]
    public class DbParams : IDbParams
    {
        public string DbServer { get; set; }
        public string DbDatabase { get; set; }
        public string DbUser { get; set; }
        public string DbPassword { get; set; }
        public int UserId { get; set; }
        public int EmpId { get; set; }
        public string Contributor { get; set; }
        public string ContributorRole { get; set; }

        /// <summary>
        /// Returns a new DbParams holding the values listed below, so the copy can be changed or
        /// handed to another scope without touching this instance.
        /// </summary>
        public IDbParams Copy()
        {
            return new DbParams
            {
                DbServer = this.DbServer,
                DbDatabase = this.DbDatabase,
                DbUser = this.DbUser,
                DbPassword = this.DbPassword,
                UserId = this.UserId,
                EmpId = this.EmpId,
                Contributor = this.Contributor
            };
        }

        public static IDbParams FromToken(IComponentContext iocContext)
        {
            var dbParams = new DbParams();
            // Autofac's Resolve throws rather than returning null when no HttpRequestMessage is
            // registered in this context.
            var request = iocContext.Resolve<HttpRequestMessage>();

            if (null != request)
            {
                // The properties indexer throws if the MS_OwinContext key is absent, and the cast
                // assumes the stored value is an IOwinContext.
                IOwinContext owinContext = (Microsoft.Owin.IOwinContext)request.Properties["MS_OwinContext"];
                if (null != owinContext)
                {
                    var auth = owinContext.Authentication;
                    if (null != auth && null != auth.User && null != auth.User.Claims && auth.User.Claims.Count() > 0)
                    {
                        //Add db params values
                        dbParams = owinContext.ExtractDbParams() as DbParams;

                        //with certain types of logins we need to ensure that we are using the proper x-user-id and x-emp-id
                        if (!string.IsNullOrWhiteSpace(dbParams.DbServer) && !string.IsNullOrWhiteSpace(dbParams.DbDatabase) && !string.IsNullOrWhiteSpace(dbParams.DbUser) && !string.IsNullOrWhiteSpace(dbParams.DbPassword))
                            try
                            {
                                // The provider and its connection provider are both built from
                                // this same dbParams object, and the contributor is passed to
                                // FillInDbParam.
                                var pp = new NormeLin.Base.Providers.Base.UserProvider(dbParams)
                                {
                                    ConnectionProvider = new NormeLin.Base.Providers.ConnectionProvider(dbParams)
                                };
                                using (pp)
                                {
                                    //if the person logging in matches this then it is a client login
                                    var role = dbParams.ContributorRole;
                                    // Four role values pass false to FillInDbParam, and any other
                                    // role passes true.
                                    if (role == af.fx(6745) || role == af.fx(6748) || role == af.fx(6727) || role == af.fx(6829))
                                        pp.FillInDbParam(dbParams.Contributor, false);
                                    else
                                        pp.FillInDbParam(dbParams.Contributor, true);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure while building the provider or looking up ids is
                                // logged and swallowed, so the request still gets its connection
                                // values.
                                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Looking up user-id and emp-id " + ex.Message, "", "");
                                {
                                    //no user or emp info available -- set to -1
                                    dbParams.UserId = -1;
                                    // -1 marks both ids as unknown, unlike the 0 that is left when
                                    // no lookup ran.
                                    dbParams.EmpId = -1;
                                }
                            }
                    }
                }
            }
            return dbParams;
        }

    }
}
