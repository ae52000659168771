/*
 * Builds per-request database connection parameters from the caller's OWIN claims. When the
 * connection fields are complete, it opens a UserProvider on them to complete the parameters
 * according to the contributor role. Copy duplicates the settings for use elsewhere. A failure
 * while filling in is logged and leaves UserId and EmpId at -1 instead of throwing.
 */
using System;
using System.Linq;
using System.Net.Http;
using Autofac;
using Microsoft.Owin;
using Jalvavel.Logic.Objects;
using GarteVia.API.Helper;
using NormeLin.Base;
using NormeLin.Base.Providers.Base;
using ValvoNia.Base;
using System.Diagnostics;
using ValvoNia.Base.Enums;
using Autofac.Core.Resolving.Pipeline;

namespace GarteVia.API
{
    [DebuggerDisplay("DbServer={this.DbServer}, DbDatabase={this.DbDatabase}, DbUser={this.DbUser}, Contributor={this.Contributor}")]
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

        public IDbParams Copy()
        {
            return new DbParams() { DbServer = DbServer, DbDatabase = DbDatabase, DbUser = DbUser, DbPassword = DbPassword, UserId = UserId, EmpId = EmpId, Contributor = Contributor };
        }

        /// <summary>
        /// With no request or no claims this returns a default, empty DbParams; otherwise
        /// ExtractDbParams supplies the values.
        /// </summary>
        public static IDbParams FromToken(Autofac.IComponentContext iocContext)
        {
            var dbParam = new DbParams();
            var request = iocContext.Resolve<HttpRequestMessage>();
            if (request != null)
            {
                var owinContext = (IOwinContext)request.Properties["MS_OwinContext"];
                if (owinContext != null && owinContext.Authentication?.User?.Claims?.Count() > 0)
                {
                    dbParam = Helper.Extensions.ExtractDbParams(owinContext) as DbParams;
                    // The provider is opened only when server, database, user and password are all
                    // non-blank; otherwise the extracted values are returned unchanged.
                    if(!string.IsNullOrWhiteSpace(dbParam.DbServer) && !string.IsNullOrWhiteSpace(dbParam.DbDatabase) && !string.IsNullOrWhiteSpace(dbParam.DbUser) && !string.IsNullOrWhiteSpace(dbParam.DbPassword))
                    {
                        try
                        {
                            using (var userProvider = new UserProvider(dbParam) { ConnectionProvider = new NormeLin.Base.Providers.ConnectionProvider(dbParam) })
                            {
                                // "Role", "SESSION" and "NONE" call FillInDbParam with false as
                                // the second argument, and "RootAdministrator" uses the
                                // one-argument form. Any other role, null included, skips the
                                // lookup.
                                switch (dbParam.ContributorRole)
                                {
                                    case "Role":
                                    case "SESSION":
                                    case "NONE":
                                        userProvider.FillInDbParam(dbParam.Contributor, false);
                                        break;
                                    case "RootAdministrator":
                                        userProvider.FillInDbParam(dbParam.Contributor);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // -1 in UserId and EmpId marks a failed lookup, while the connection
                            // fields stay as extracted.
                            Log.WriteLog(LogEventType.Error, "Impersonation no valid FillInDbParam "+ex.Message,"", "");
                            dbParam.UserId = -1;
                            dbParam.EmpId = -1;
                        }
                    }
                }
            }
            return dbParam;
        }
    }
}
